/*
 * Generic reply wrapper; statusMsg starts as OK and is not changed when Exception is set.
 */
using System;

namespace webapi.DTO
{
    public class Message7V<T>
    {
        public T Data { get; set; }
        public Exception Exception { get; set; }
        public StatusCode7V statusMsg { get; set; } = StatusCode7V.OK;
        public enum StatusCode7V
        {
            OK,
            Error
        }
    }
    
}
