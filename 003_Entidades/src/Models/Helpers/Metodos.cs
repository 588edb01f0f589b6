/*
 * Declares two helper types. Error7v is a Key, Value and StackTrace triple. Message7V<T> wraps a
 * Data value of type T with an Exception and a status of OK (0) or Error (1).
 */
using System;
using System.Xml.Serialization;
using Entidades;

namespace Models.Helpers
{
    public class Error7v
    {
        public string Key
        {
            get; set;
        }
        public string Value
        {
            get; set;
        }
        public string StackTrace
        {
            get; set;
        }
    }

    public class Message7V<T>
    {
        public enum StatusCode7V
        {
            OK = 0,
            Error = 1
        }
        public T Data { get; set; }
        public Exception Exception { get; set; }
        public StatusCode7V statusMsg { get; set; }
    }
}
