using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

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

        /// <summary>
        /// A percentage of a size in pixels: 25 of 1080 gives 270.
        /// </summary>
        public static int ConvertPXtoPercent(this int total, int percentual)
        {
            return (total * percentual) / 100;
        }

        public static TypeCode ToTypeCode(this Type tipo)
        {
            return Entidades.Field.ToTypeCode(tipo);
        }

        public static int ToInt32(this string texto)
        {
            return int.Parse(texto.Trim(), CultureInfo.InvariantCulture);
        }

        public static string FormataMoeda(this decimal valor)
        {
            return valor.ToString("N2", ptBR);
        }

        /// <summary>
        /// Empty text gives the type's default.
        /// </summary>
        public static T FromJson<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json ?? "");
        }

        public static List<T> FromJsonListT<T>(this string json)
        {
            return JsonConvert.DeserializeObject<List<T>>(json ?? "") ?? new List<T>();
        }

        public static string ToJson(this object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static string ToJsonListT<T>(this List<T> lista)
        {
            return JsonConvert.SerializeObject(lista);
        }

        /// <summary>
        /// A number with a comma or a dot as the decimal separator.
        /// </summary>
        public static bool IsNumber(this string texto)
        {
            decimal valor;
            return decimal.TryParse((texto ?? "").Trim().Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out valor);
        }

        /// <summary>
        /// A date typed in the pt-BR order, dd/MM/yyyy.
        /// </summary>
        public static bool IsDate(this string texto)
        {
            DateTime data;
            return DateTime.TryParse(texto, ptBR.DateTimeFormat, DateTimeStyles.None, out data);
        }

        /// <summary>
        /// Trimmed, upper case, without accents or quotes.
        /// </summary>
        public static string LimparTexto(this string texto)
        {
            return (texto ?? "").Trim().ToUpper().RemoverAcentos().Replace("'", "").Replace("\"", "");
        }

        public static bool ValidadeCpf(this string cpf)
        {
            string numeros = new string((cpf ?? "").Where(char.IsDigit).ToArray());
            if (numeros.Length != 11 || numeros.Distinct().Count() == 1)
                return false;
            return DigitoVerificador(numeros.Substring(0, 9), 10) == numeros[9] - '0'
                && DigitoVerificador(numeros.Substring(0, 10), 11) == numeros[10] - '0';
        }

        public static bool ValidadeCnpj(this string cnpj)
        {
            string numeros = new string((cnpj ?? "").Where(char.IsDigit).ToArray());
            if (numeros.Length != 14 || numeros.Distinct().Count() == 1)
                return false;
            return DigitoVerificador(numeros.Substring(0, 12), 9, true) == numeros[12] - '0'
                && DigitoVerificador(numeros.Substring(0, 13), 9, true) == numeros[13] - '0';
        }

        /// <summary>
        /// Modulo 11 check digit. The CPF weights go down from pesoInicial to 2; the CNPJ weights
        /// go 2..9 from the right.
        /// </summary>
        private static int DigitoVerificador(string numeros, int pesoInicial, bool cnpj = false)
        {
            int soma = 0;
            for (int i = 0; i < numeros.Length; i++)
            {
                int peso = cnpj ? 2 + ((numeros.Length - 1 - i) % 8) : pesoInicial - i;
                soma += (numeros[i] - '0') * peso;
            }
            int resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }
    }
}
