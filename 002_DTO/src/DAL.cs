/*
 * Reads and writes the SQLite file VS140.db in the app's personal folder through Android's
 * SQLiteDatabase. Consulta, ListT and myExecSQL reopen the file through OpenDataBase into the
 * shared _sqldb field, run their SQL, catch their exceptions and report failure as null or false.
 * Consulta returns a single value, ListT maps rows onto objects by property name, myExecSQL runs a
 * command, and CriarDatabase starts a fresh file.
 */
using Android.Database.Sqlite;
using System;
using Android.Database;
using System.Collections.Generic;
using Extensions;


namespace DTO
{
    public class DAL
    {
        /// <summary>
        /// This handle is replaced by each OpenDataBase or CriarDatabase call.
        /// </summary>
        private SQLiteDatabase _sqldb;

        /// <summary>
        /// Opens an existing database only and never creates one. Missing files and exceptions both
        /// return false. OpenReadwrite opens the file read-write.
        /// </summary>
        private bool OpenDataBase()
        {
            try
            {
                // The folder lookup may create the personal folder, but the database file itself
                // must already exist.
                string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal, System.Environment.SpecialFolderOption.Create), "VS140.db");
                if (System.IO.File.Exists(path))
                {
                    _sqldb = SQLiteDatabase.OpenDatabase(path, null, DatabaseOpenFlags.OpenReadwrite);
                    if (_sqldb.IsOpen)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the first column of the first row as a string. It returns null when the file
        /// cannot be opened, the query fails, or there is no row to read.
        /// </summary>
        public object Consulta(string SQLQuery)
        {
            if (OpenDataBase())
            {
                ICursor cursor = null;
                try
                {
                    cursor = _sqldb.RawQuery(SQLQuery, null);
                    if (cursor == null)
                    {
                        return null;
                    }
                    cursor.MoveToPosition(0);
                    return cursor.GetString(0);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Each row becomes a new T whose public properties are matched to column names exactly;
        /// columns with no matching property are ignored. A query with no rows returns an empty
        /// list, while a failed open or query returns null, so callers must check for both.
        /// </summary>
        public List<T> ListT<T>(string SQLQuery) where T : new()
        {
            List<T> x = new List<T>();

            if (OpenDataBase())
            {
                ICursor cursor = null;
                try
                {
                    cursor = _sqldb.RawQuery(SQLQuery, null);
                    if (cursor == null)
                    {
                        return null;
                    }
                    for (int i = 0; i < cursor.Count; i++)
                    {
                        // The cursor starts before the first row, so MoveToNext is needed before
                        // each read.
                        cursor.MoveToNext();
                        T clsT = new T();
                        for (int j = 0; j < cursor.ColumnCount; j++)
                        {
                            string nomeColuna = cursor.GetColumnName(j);
                            object objectValue = null;
                            System.Reflection.PropertyInfo oProperty = typeof(T).GetProperty(nomeColuna);
                            if (oProperty != null)
                            {
                                if (oProperty.PropertyType == typeof(string))
                                {
                                    objectValue = cursor.GetString(j);
                                }
                                if (oProperty.PropertyType == typeof(int))
                                {
                                    objectValue = cursor.GetInt(j);
                                }
                                if (oProperty.PropertyType == typeof(long))
                                {
                                    objectValue = cursor.GetLong(j);
                                }
                                if (oProperty.PropertyType == typeof(decimal))
                                {
                                    // Decimals are read as double, so money keeps its cents.
                                    objectValue = (decimal)(cursor.GetDouble(j));
                                }
                                if (oProperty.PropertyType == typeof(decimal?))
                                {
                                    objectValue = (decimal)(cursor.GetDouble(j));
                                }
                                if (oProperty.PropertyType == typeof(bool))
                                {
                                    // Booleans are stored as integers and converted with ToBool.
                                    objectValue = cursor.GetInt(j).ToBool();
                                }
                                if (oProperty.PropertyType == typeof(bool?))
                                {
                                    objectValue = cursor.GetInt(j).ToBool();
                                }
                                // Dates are stored as text, so they are read with GetString and
                                // parsed; a NULL column yields null.
                                if (oProperty.PropertyType == typeof(DateTime) || oProperty.PropertyType == typeof(DateTime?))
                                {
                                    if (cursor.GetString(j) == null)
                                    {
                                        objectValue = null;
                                    }
                                    else
                                    {
                                        objectValue = cursor.GetString(j).ToDateTime();
                                    }
                                }
                                // For property types not handled above, objectValue is still null
                                // when it is set.
                                oProperty.SetValue(clsT, objectValue, null);
                            }
                        }
                        x.Add(clsT);
                    }
                    // The database is closed only after all rows have been read.
                    _sqldb.Close();
                    return x;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public bool myExecSQL(string SQLQuery)
        {
            // An empty command, which InsertListString returns for an empty list, counts as
            // success without opening the file.
            if (SQLQuery.Length == 0)
            {
                return true;
            }
            try
            {
                if (!OpenDataBase())
                {
                    return false;
                }
                // A semicolon is appended, so DELETE FROM cidades runs as DELETE FROM cidades;.
                _sqldb.ExecSQL(SQLQuery + ";");
                _sqldb.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes any existing VS140.db, losing its data, then creates an empty one and leaves it
        /// open in _sqldb. If the file is still present after the delete, it returns true without
        /// creating anything.
        /// </summary>
        public bool CriarDatabase()
        {
            try
            {
                string pathFile = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal, System.Environment.SpecialFolderOption.Create), "VS140.db");
                if (System.IO.File.Exists(pathFile))
                {
                    System.IO.File.Delete(pathFile);
                }
                if (System.IO.File.Exists(pathFile))
                {
                    return true;
                }
                _sqldb = SQLiteDatabase.OpenOrCreateDatabase(pathFile, null);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
