using System;

namespace Entidades
{
    /// <summary>
    ///     Attribute that marks a class as a table in the database.
    /// </summary>
    public class Database : Attribute
    {
        /// <summary>
        ///     Name of the table in the database.
        /// </summary>
        public string DatabaseName { get; set; }

        public Database()
        {
            // The default value is a database name followed by "..", ready for a table name to be
            // appended.
            DatabaseName = "DetNEW..";
        }
    }
}
