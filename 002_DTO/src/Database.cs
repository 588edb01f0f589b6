/*
 * Attribute holding a DatabaseName, given a fixed default by its constructor.
 */
using System;

namespace DTO
{
    public class Database : Attribute
    {
        public string DatabaseName { get; set; }

        public Database()
        {
            DatabaseName = "DetNEW..";
        }
    }
}
