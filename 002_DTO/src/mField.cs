/*
 * Builds CREATE TABLE text from an object's fields, read through Field.GetFields, in two dialects:
 * GenerateSQLite and GenerateCreateTable, whose per-field helper is named for SQL Server. Each
 * field adds a fragment ending in ', ', and the final two characters are cut off before the
 * closing parenthesis is added.
 */
using System;
using System.Text;
using Entidades;
using System.Collections.Generic;

namespace DTO.AcessoDados
{
    public class mField : Attribute
    {
        public string GenerateCreateTable<T>(T objectType)
        {
            StringBuilder cmdCreate = new StringBuilder().Append("CREATE TABLE ").Append(TableName(objectType)).Append(" (");
            List<Field> fields = Field.GetFields(objectType);
            foreach (Field item in fields)
            {
                cmdCreate.Append(TrataTipoSQLServer(item));
            }

            string strSql = cmdCreate.ToString();

            // Cutting two characters removes the last fragment's ', '. A field with type code
            // Object adds nothing, so the cut still lands on the previous fragment's separator.
            strSql = strSql.Substring(0, strSql.Length - 2) + ")";

            return strSql;
        }

        public string GenerateSQLite<T>(T objectType)
        {
            StringBuilder cmdCreate = new StringBuilder().Append("CREATE TABLE ").Append(TableName(objectType)).Append(" (");
            List<Field> fields = Field.GetFields(objectType);
            foreach (Field item in fields)
            {
                // Both flags are passed as true, so SQLite columns never get NOT NULL or
                // AUTOINCREMENT. Example: a type Entidades.cidades with an int key Codigo and a
                // string Nome gives CREATE TABLE cidades (Codigo INT , Nome VARCHAR(150)).
                cmdCreate.Append(TrataTipoSQLite(item, true, true));
            }

            string strSql = cmdCreate.ToString();

            strSql = strSql.Substring(0, strSql.Length - 2) + ")";

            return strSql;
        }

        private string TrataTipoSQLite(Field field, bool removeNotNULL, bool removeAutoIncrement)
        {
            switch (field.FieldTypeCode)
            {
                case TypeCode.Boolean:
                    return field.FieldName + " BOOL, ";
                case TypeCode.Int16:
                case TypeCode.Int32:
                    if (field.IsPrimaryKey)
                    {
                        return field.FieldName + " INT " + (removeAutoIncrement ? "" : "AUTOINCREMENT ") + (removeNotNULL ? "" : "NOT NULL, ") + ", ";
                    }
                    else
                    {
                        return field.FieldName + " INT " + (removeNotNULL ? "" : "NOT NULL ") + ", ";
                    }

                case TypeCode.Int64:
                    return field.FieldName + " INTEGER, ";
                case TypeCode.Decimal:
                case TypeCode.Double:
                    return field.FieldName + " DECIMAL(8,3) DEFAULT 0, ";
                case TypeCode.DateTime:
                    // Dates become VARCHAR(25) text, in line with the quoted dd/MM/yyyy strings
                    // that CommandSQL writes.
                    return field.FieldName + " VARCHAR(25), ";
                case TypeCode.String:
                    return field.FieldName + " VARCHAR(150), ";
                // Fields whose type code is Object produce no column.
                case TypeCode.Object:
                    return "";
                default:
                    throw new Exception("Tipo inválido");
            }
        }

        private string TrataTipoSQLServer(Field field)
        {
            // Unlike the SQLite helper, this one has no Object case, so such a field throws.
            switch (field.FieldTypeCode)
            {
                case TypeCode.Boolean:
                    return field.FieldName + " BOOL, ";
                case TypeCode.Int16:
                case TypeCode.Int32:
                    if (field.IsPrimaryKey)
                    {
                        return field.FieldName + " INT AUTOINCREMENT NOT NULL, ";
                    }
                    else
                    {
                        return field.FieldName + " INT NOT NULL, ";
                    }

                case TypeCode.Int64:
                    return field.FieldName + " BIGINT, ";
                case TypeCode.Decimal:
                case TypeCode.Double:
                    return field.FieldName + " DECIMAL(8,3) DEFAULT 0, ";
                case TypeCode.DateTime:
                    return field.FieldName + " DATETIME, ";
                case TypeCode.String:
                    return field.FieldName + " VARCHAR(150), ";
                default:
                    throw new Exception("Tipo inválido");
            }
        }

        private string TableName<T>(T objectType)
        {
            // The table name is the second dot-separated part of ToString, so Entidades.cidades
            // gives cidades. This relies on a default ToString with a one-part namespace.
            return objectType.ToString().Split('.')[1];
        }
    }
}
