using System;
using System.Globalization;
using System.Text;

namespace Extensions
{
    /// <summary>
    /// Conversions shared by the data layer and the app. Dates follow the pt-BR order
    /// (day/month) and numbers are written to SQL with a dot, whatever the device culture.
    /// </summary>
    public static class Extension
    {
        private static readonly CultureInfo ptBR = CultureInfo.GetCultureInfo("pt-BR");

        /// <summary>
        /// NULL gives 0; any number or numeric text is narrowed to int.
        /// </summary>
        public static int ToObjectInt32(this object valor)
        {
            if (valor == null || valor == DBNull.Value)
                return 0;
            return Convert.ToInt32(valor, CultureInfo.InvariantCulture);
        }

        public static long ToObjectInt64(this object valor)
        {
            if (valor == null || valor == DBNull.Value)
                return 0;
            return Convert.ToInt64(valor, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// NULL, and the false that a failed query returns, give 0. Text may use a comma or a dot
        /// as the decimal separator.
        /// </summary>
        public static decimal ToDecimalAndroid(this object valor)
        {
            if (valor == null || valor == DBNull.Value || valor is bool)
                return 0;
            if (valor is string)
            {
                string texto = ((string)valor).Trim();
                if (texto.Length == 0)
                    return 0;
                if (texto.Contains(","))
                    texto = texto.Replace(".", "").Replace(",", ".");
                return decimal.Parse(texto, NumberStyles.Number, CultureInfo.InvariantCulture);
            }
            return Convert.ToDecimal(valor, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Dates pass through; text is read in the pt-BR order (dd/MM/yyyy, with or without
        /// HH:mm:ss and milliseconds). NULL gives DateTime.MinValue.
        /// </summary>
        public static DateTime ToDateTime(this object valor)
        {
            if (valor is DateTime)
                return (DateTime)valor;
            if (valor == null || valor == DBNull.Value)
                return DateTime.MinValue;
            return Convert.ToDateTime(valor.ToString(), ptBR.DateTimeFormat);
        }

        /// <summary>
        /// A number as SQL text, with the decimal comma turned into a dot.
        /// </summary>
        public static string TrocaVirgula(this object valor)
        {
            return Convert.ToString(valor, CultureInfo.InvariantCulture).Replace(",", ".");
        }

        public static string RemoverAcentos(this string texto)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in texto.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// bool passes through, numbers are true when not 0, text "1" or "true" is true.
        /// </summary>
        public static bool ToBool(this object valor)
        {
            if (valor == null || valor == DBNull.Value)
                return false;
            if (valor is bool)
                return (bool)valor;
            if (valor is string)
                return (string)valor == "1" || ((string)valor).Equals("true", StringComparison.OrdinalIgnoreCase);
            return Convert.ToDecimal(valor, CultureInfo.InvariantCulture) != 0;
        }
    }
}
