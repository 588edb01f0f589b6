/*
 * Turns entity objects into SQL text by reflection. Each method reads the object's fields through
 * Field.GetFields, takes the table name from the runtime type name, and writes the values inline
 * as literals chosen by their CLR type name. InsertListString makes one multi-row INSERT,
 * InsertString a single-row INSERT, and UpdateString an UPDATE keyed on the Codigo field. Strings
 * are trimmed and have single quotes doubled, blank strings become NULL, booleans become 0 or 1,
 * and DateTime values are written as dd/MM/yyyy text. Ordinary fields flagged NotFieldTable are
 * skipped.
 */
using Entidades;
using Extensions;
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;

namespace DTO
{
    public class CommandSQL
    {


        /// <summary>
        /// Column names come from the first item and values from each item in turn, so every item
        /// must yield its fields in the same order. An empty list returns an empty string. Example:
        /// two items of type T with fields Ativo and Obs, holding (true, null) and then (false,
        /// null), give INSERT INTO T(Ativo,Obs)VALUES(1,NULL ),(0,NULL ).
        /// </summary>
        public static string InsertListString<T>(List<T> lstT)
        {
            if (lstT.Count == 0)
            {
                return "";
            }

            StringBuilder Consulta = new StringBuilder();
            T objLst = lstT[0];
            int CampCont = 0;
            int c = 0;
            int ContTuple = 0;
            List<Field> campos = new List<Field>();


            // The table name is the runtime type name of the first item, without its namespace.
            Consulta.Append("INSERT INTO " + lstT[0].GetType().Name + "(");
            campos = Field.GetFields<T>(objLst);
            CampCont = campos.Count;
            foreach (Field F in campos)
            {
                c++;
                // The separator is chosen against the full field count, so the closing parenthesis
                // is written only by the field that comes last in GetFields order. That field has
                // to be one that is written as a column.
                char charC = (c < campos.Count ? ',' : ')');
                if (!F.NotFieldTable)
                {
                    // Here agora is written as a column and excluido is left out. InsertString
                    // leaves out both.
                    switch (F.FieldName.ToLower())
                    {
                        case "excluido":
                            break;
                        default:
                            Consulta.Append(F.FieldName + charC);
                            break;
                    }
                }
            }

            Consulta.Append("VALUES");
            foreach (T item in lstT)
            {
                ContTuple++;
                Consulta.Append("(");
                c = 0;
                // Fields are read again for each item, so each tuple carries that item's own
                // values.
                campos = Field.GetFields<T>(item);
                foreach (Field objF in campos)
                {
                    c++;
                    if (!objF.NotFieldTable)
                    {
                        switch (objF.FieldName.ToLower())
                        {
                            // A null agora becomes SQLite's date('now'). Otherwise the value is
                            // parsed again and written with milliseconds. In both cases it appends
                            // its own ', ' and skips the shared separator below, which is why it
                            // may not be the last field.
                            case "agora":
                                if (c == CampCont)
                                {
                                    throw new Exception("Campos excluido, agora e excluido não podem estar na ultima posição.");
                                }
                                if (objF.FieldValue == null)
                                {
                                    Consulta.Append("date('now'), ");
                                    break;
                                }
                                Consulta.Append("'").Append(((objF.FieldValue).ToString().ToDateTime().ToString("dd/MM/yyyy HH:mm:ss.fff"))).Append("', ");
                                break;
                            // excluido adds nothing to the tuple, which matches its absence from
                            // the column list.
                            case "excluido":
                                if (c == CampCont)
                                {
                                    throw new Exception("Campos excluido, agora e excluido não podem estar na ultima posição.");
                                }
                                break;
                            default:

                                if (objF.FieldValue == null)
                                {
                                    Consulta.Append("NULL");
                                }
                                else
                                {
                                    // The case key is the second dotted segment of the lowercased
                                    // runtime type name: System.Int32 gives int32, and a
                                    // System.Collections.Generic list gives collections. Byte is
                                    // not listed here, so a byte value reaches the default throw,
                                    // whereas InsertString accepts it.
                                    switch (objF.FieldValue.GetType().ToString().ToLower().Split('.')[1])
                                    {
                                        case "decimal":
                                        case "float":
                                        case "single":
                                        case "double":
                                        case "int32":
                                        case "int64":
                                            Consulta.Append(objF.FieldValue.TrocaVirgula());
                                            break;
                                        case "timespan":
                                            // A TimeSpan keeps its default ToString text inside
                                            // quotes.
                                            Consulta.Append("'").Append(objF.FieldValue.ToString()).Append("'");
                                            break;
                                        case "datetime":
                                            // As in the single insert, a DateTime with a time of
                                            // day keeps it; a bare date is written as dd/MM/yyyy.
                                            Consulta.Append("'").Append((objF.FieldValue).ToString().ToDateTime().ToString(objF.FieldValue.ToDateTime().TimeOfDay > TimeSpan.Zero ? "dd/MM/yyyy HH:mm:ss" : "dd/MM/yyyy")).Append("'");
                                            break;
                                        case "string":
                                            // Strings that are only whitespace are stored as NULL,
                                            // not as empty text.
                                            if (objF.FieldValue.ToString().Trim().Length == 0)
                                            {
                                                Consulta.Append("NULL");
                                            }
                                            else
                                            {
                                                Consulta.Append("'").Append(objF.FieldValue.ToString().Trim().Replace("'", "''").RemoverAcentos()).Append("'");
                                            }
                                            break;
                                        case "boolean":
                                            // The direct cast holds because this branch only runs
                                            // for System.Boolean values.
                                            Consulta.Append((((bool)objF.FieldValue) == false ? "0" : "1"));
                                            break;
                                        // Collections add no value text, but the separator below
                                        // is still appended.
                                        case "collections":
                                            break;
                                        default:
                                            throw new Exception("Tipo de dados inválido");
                                    }
                                }
                                // Each value is followed by ',' except the value of the last field
                                // by count, which gets a space before the tuple's closing
                                // parenthesis.
                                char c1 = (c < CampCont ? ',' : ' ');
                                Consulta.Append(c1);
                                break;
                        }
                    }
                }
                // Tuples are joined by '),' and the final one closes with ')' alone. ContTuple
                // counts the items written so far.
                Consulta.Append(ContTuple < lstT.Count ? ")," : ")");
            }
            return Consulta.ToString();
        }

        /// <summary>
        /// Writes one row the same way as InsertListString, except that agora and excluido are left
        /// out of both the column list and the value list, and byte values are accepted. Example:
        /// an object of type T with fields Ativo (false) and Obs (null) gives INSERT INTO
        /// T(Ativo,Obs) VALUES (0,NULL).
        /// </summary>
        public static string InsertString<T>(T objectType)
        {
            StringBuilder Consulta = new StringBuilder();
            int CampCont = 0;
            int ContTuple = 0;
            int c = 0;
            List<Field> campos = new List<Field>();

            Consulta.Append("INSERT INTO " + objectType.GetType().Name + "(");
            campos = Field.GetFields<T>(objectType);
            CampCont = campos.Count;
            foreach (Field F in campos)
            {
                c++;
                // As in InsertListString, the closing parenthesis depends on the last field in
                // order being written as a column.
                char charC = (c < campos.Count ? ',' : ')');
                switch (F.FieldName.ToLower())
                {
                    case "agora":
                    case "excluido":
                        break;
                    default:
                        if (!F.NotFieldTable)
                        {
                            Consulta.Append(F.FieldName + charC);
                        }
                        break;
                }
            }

            Consulta.Append(" VALUES ");
            ContTuple++;
            Consulta.Append("(");
            c = 0;
            foreach (Field objF in campos)
            {
                c++;
                switch (objF.FieldName.ToLower())
                {
                    case "agora":
                    case "excluido":
                        // This position check fires even though neither field is written by this
                        // method.
                        if (c == CampCont)
                        {
                            throw new Exception("Campos excluido, agora e excluido não podem estar na ultima posição.");
                        }
                        break;
                    default:
                        if (!objF.NotFieldTable)
                        {
                            if (objF.FieldValue == null)
                            {
                                Consulta.Append("NULL");
                            }
                            else
                            {

                                // Uses the same type-name key as InsertListString. Here byte is
                                // accepted and goes through TrocaVirgula like the other numbers.
                                switch (objF.FieldValue.GetType().ToString().ToLower().Split('.')[1])
                                {
                                    case "collections":
                                        break;
                                    case "decimal":
                                    case "float":
                                    case "single":
                                    case "double":
                                    case "int32":
                                    case "int64":
                                    case "byte":
                                        Consulta.Append(objF.FieldValue.TrocaVirgula());
                                        break;
                                    case "timespan":
                                        Consulta.Append("'").Append(objF.FieldValue.ToString()).Append("'");
                                        break;
                                    case "datetime":
                                        // A DateTime with no time of day is stored as a date only.
                                        if (objF.FieldValue.ToDateTime().TimeOfDay > TimeSpan.Zero)
                                        {
                                            Consulta.Append("'").Append((objF.FieldValue).ToString().ToDateTime().ToString("dd/MM/yyyy HH:mm:ss")).Append("'");
                                        }
                                        else
                                        {
                                            Consulta.Append("'").Append((objF.FieldValue).ToString().ToDateTime().ToString("dd/MM/yyyy")).Append("'");
                                        }
                                        break;
                                    case "string":
                                        if (objF.FieldValue.ToString().Trim().Length == 0)
                                        {
                                            Consulta.Append("NULL");
                                        }
                                        else
                                        {
                                            Consulta.Append("'" + objF.FieldValue.ToString().Trim().Replace("'", "''").RemoverAcentos() + "'");
                                        }
                                        break;
                                    case "boolean":
                                        Consulta.Append((((bool)objF.FieldValue) == false ? "0" : "1"));
                                        break;
                                    default:
                                        throw new Exception("Tipo de dados inválido");

                                }
                            }
                            char c1 = (c < CampCont ? ',' : ' ');
                            // Trimming turns the last field's space into nothing, so the final
                            // value sits directly against the closing parenthesis appended after
                            // the loop.
                            Consulta.Append(c1.ToString().Trim());
                        }
                        break;
                }
            }
            Consulta.Append(")");

            return Consulta.ToString();
        }

        /// <summary>
        /// Builds SET name=value pairs in field order and appends the WHERE clause last. The Codigo
        /// field is never SET; its value, unquoted, becomes the WHERE key, and an object with no
        /// Codigo field gives a statement with no WHERE clause. Example: an object of type T with
        /// Codigo 5, TotalPago 10.5m and Obs null gives UPDATE T SET TotalPago=10.5, Obs=NULL WHERE
        /// Codigo=5.
        /// </summary>
        public static string UpdateString<T>(T objectType)
        {
            StringBuilder Consulta = new StringBuilder();
            List<Field> campos = new List<Field>();
            Consulta.Append("UPDATE " + objectType.GetType().Name + " SET ");
            int c = 0;
            campos = Field.GetFields<T>(objectType);
            int CampCont = campos.Count;
            string strCodicoWhere = "";

            foreach (Field F in campos)
            {
                c++;
                switch (F.FieldName.ToLower())
                {
                    case "codigo":
                        // continue skips the shared separator at the end of the loop, so Codigo
                        // adds nothing between pairs.
                        strCodicoWhere = " WHERE Codigo=" + F.FieldValue;
                        continue;
                    case "agora":
                        // A null agora leaves that column unchanged. Otherwise its raw ToString
                        // text is quoted as it is, without the date reformatting the inserts use,
                        // and it appends its own ', '.
                        if (F.FieldValue == null)
                        {
                            continue;
                        }
                        Consulta.Append(F.FieldName).Append("=");
                        Consulta.Append("'").Append(F.FieldValue).Append("', ");
                        continue;
                    case "excluido":
                        // excluido is only ever set to 1. A false or null value leaves the column
                        // as it is, so this method cannot clear it.
                        if (F.FieldValue != null && F.FieldValue.ToBool())
                        {
                            Consulta.Append(F.FieldName).Append("=");
                            Consulta.Append((F.FieldValue.ToBool() ? "1" : "0"));
                            break;
                        }
                        continue;
                    default:
                        if (F.NotFieldTable)
                        {
                            continue;
                        }
                        if (F.FieldValue != null)
                        {
                            switch (F.FieldValue.GetType().ToString().ToLower().Split('.')[1])
                            {
                                case "decimal":
                                case "float":
                                case "single":
                                case "double":
                                case "int32":
                                case "int64":
                                    Consulta.Append(F.FieldName).Append("=");
                                    // The comma in the number's text is replaced with a dot, so
                                    // 10,5 from a comma-decimal culture is written as 10.5.
                                    Consulta.Append(F.FieldValue.ToString().Replace(",", "."));
                                    break;
                                case "timespan":
                                    Consulta.Append(F.FieldName).Append("=");
                                    Consulta.Append("'").Append(F.FieldValue.ToString()).Append("'");
                                    break;
                                case "datetime":
                                    if (F.FieldValue.ToDateTime().TimeOfDay > TimeSpan.Zero)
                                    {
                                        Consulta.Append(F.FieldName).Append("=");
                                        Consulta.Append("'").Append((F.FieldValue).ToString().ToDateTime().ToString("dd/MM/yyyy HH:mm:ss")).Append("'");
                                    }
                                    else
                                    {
                                        Consulta.Append(F.FieldName).Append("=");
                                        Consulta.Append("'").Append((F.FieldValue).ToString().ToDateTime().ToString("dd/MM/yyyy")).Append("'");
                                    }
                                    break;
                                case "string":
                                    Consulta.Append(F.FieldName).Append("=");
                                    if (F.FieldValue.ToString().Trim().Length == 0)
                                    {
                                        Consulta.Append("NULL");
                                    }
                                    else
                                    {
                                        Consulta.Append("'" + F.FieldValue.ToString().Trim().Replace("'", "''").RemoverAcentos() + "'");
                                    }
                                    break;
                                case "boolean":
                                    Consulta.Append(F.FieldName).Append("=");
                                    Consulta.Append((((bool)F.FieldValue) == false ? "0" : "1"));
                                    break;
                                // Collections write nothing, not even the column name, but the
                                // separator below still follows.
                                case "collections":
                                    break;
                                default:
                                    throw new Exception("Tipo de dados inválido");
                            }
                        }
                        else
                        {
                            // A null value for an ordinary field is written as an explicit NULL,
                            // which overwrites the column.
                            Consulta.Append(F.FieldName).Append("=");
                            Consulta.Append("NULL");
                        }
                        break;
                }
                // Each pair that reaches this point is followed by ', ' unless its field is the
                // last by count.
                string c2 = (c < CampCont ? ", " : "");
                Consulta.Append(c2);
            }
            Consulta.Append(strCodicoWhere);
            return Consulta.ToString();
        }
    }
}
