/*
 * Defines the Field attribute and turns any object into a list of Field entries, one per included
 * public property, each with a column name, the current value and a TypeCode. GetFields reads the
 * properties by reflection, replaces null values with defaults through ConvertToNull and swaps
 * single quotes in strings. It then either fills in the property's own Field attribute or builds a
 * new one. Properties marked NotFieldTable are dropped, which is how entity classes keep
 * non-column values out of the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Entidades
{
    /// <summary>
    ///     Attribute that marks a property as a field in the database.
    /// </summary>
    public class Field : System.Attribute
    {
        /// <summary>
        ///     Name of the field in the database.
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        ///     Flag to determine if this field is the primary key on the database.
        /// </summary>
        public bool IsPrimaryKey { get; set; }

        /// <summary>
        ///     Just some info about the field, nothing important.
        /// </summary>
        public string FieldNFe { get; set; }

        /// <summary>
        ///     Marks the field as a field that will not be inserted really into the database.
        /// </summary>
        public bool NotFieldTable { get; set; }

        /// <summary>
        ///     Value of the field.
        /// </summary>
        public object FieldValue { get; set; }

        /// <summary>
        /// Filled by GetFields from the property type through ToTypeCode.
        /// </summary>
        public TypeCode FieldTypeCode { get; set; }

        /// <summary>
        /// The defaults leave FieldName empty so GetFields can fill it with the property name, and
        /// they leave NotFieldTable false so a plain [Field] keeps the property.
        /// </summary>
        public Field()
        {
            FieldName = string.Empty;
            IsPrimaryKey = false;
            FieldNFe = string.Empty;
            NotFieldTable = false;
        }

        /// <summary>
        /// Reflection runs over the runtime type of the instance rather than T, so an object passed
        /// as a base type still lists its derived properties. When a property has an explicit
        /// non-empty FieldName, that name wins over the property name.
        /// </summary>
        public static List<Field> GetFields<T>(T objectType)
        {
            var customfields = new List<Field>();
            foreach (var p in objectType.GetType().GetProperties().ToList())
            {
                var type = p.PropertyType;
                // Only an attribute whose type is exactly Field counts; a subclass of Field would
                // not match.
                var field = (Field)p.GetCustomAttributes(true).ToList().FirstOrDefault(l => l.GetType() == typeof(Field));
                // Every property is read here, including those later dropped as NotFieldTable.
                var value = ConvertToNull(p.GetValue(objectType, null), type);

                //Se tiver aspas simples (') troca para: ` 
                if (type == typeof(System.String))
                {
                    // Example: O'Brien becomes O`Brien. A null string does not reach this point as
                    // null, because ConvertToNull has already turned it into an empty string.
                    value = value.ToString().Replace("'", "`");
                }

                if (field != null)
                {
                    if (!field.NotFieldTable)
                    {
                        if (field.FieldName.Length == 0)
                            field.FieldName = p.Name;
                        field.FieldValue = value;
                        field.FieldTypeCode = ToTypeCode(p.PropertyType);
                        customfields.Add(field);
                    }
                }
                else
                {
                    // Properties without a Field attribute are always included, with the property
                    // name as column name and IsPrimaryKey false.
                    customfields.Add(new Field { FieldName = p.Name, FieldValue = value, FieldTypeCode = ToTypeCode(p.PropertyType) });
                }

            }
            return customfields;
        }

        /// <summary>
        /// Nullable forms map to the same code as the plain type, short folds into Int32 and
        /// TimeSpan into DateTime. Example: int? gives Int32, while float, double, char, enums and
        /// List&lt;CSTIcms&gt; all fall through to Object.
        /// </summary>
        public static TypeCode ToTypeCode(Type type)
        {

            if (type == typeof(byte))
                return TypeCode.Byte;
            if (type == typeof(decimal))
                return TypeCode.Decimal;
            if (type == typeof(decimal?))
                return TypeCode.Decimal;
            if (type == typeof(string))
                return TypeCode.String;

            if (type == typeof(int) || type == typeof(short))
                return TypeCode.Int32;

            if (type == typeof(int?) || type == typeof(short?))
                return TypeCode.Int32;

            if (type == typeof(DateTime) || type == typeof(TimeSpan))
                return TypeCode.DateTime;

            if (type == typeof(DateTime?) || type == typeof(TimeSpan?))
                return TypeCode.DateTime;

            if (type == typeof(bool))
                return TypeCode.Boolean;

            if (type == typeof(bool?))
                return TypeCode.Boolean;

            if (type == typeof(Int64) || type == typeof(Int64?))
                return TypeCode.Int64;

            return TypeCode.Object;
        }

        /// <summary>
        /// Replaces null with a default for a few types: zero for numeric types, false for bool,
        /// 1900-01-01 for DateTime, an empty string for string and a space for char. The zero is a
        /// boxed int whatever the numeric type. A nullable property such as int? or DateTime? that
        /// holds null stays null, because its Type is not equal to the plain type.
        /// </summary>
        private static object ConvertToNull(object obj, Type objType)
        {
            if (obj == null)
            {
                if (objType == typeof(decimal) || objType == typeof(float) || objType == typeof(double) || objType == typeof(float)
                    || objType == typeof(long) || objType == typeof(int) || objType == typeof(short) || objType == typeof(byte))
                    return 0;

                if (objType == typeof(bool))
                    return false;

                if (objType == typeof(DateTime))
                    return new DateTime(1900, 01, 01);

                if (objType == typeof(string))
                    return string.Empty;

                if (objType == typeof(char))
                    return ' ';

                return obj;
            }
            else
            {
                return obj;
            }

        }
    }
}
