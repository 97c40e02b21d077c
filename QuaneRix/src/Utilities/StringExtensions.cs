using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace QuaneRix.Utilities
{
    /// <summary>
    /// String helpers of the design readers. Each accepts an empty string.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Encoding of the file at path: from its byte order mark, else from the encoding named in
        /// its XML declaration, else UTF-8 without a mark. A missing file gives UTF-8.
        /// </summary>
        public static Encoding GetEncoding(this string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return new UTF8Encoding(false);

            byte[] inicio = new byte[200];
            int leidos;
            using (FileStream fs = File.OpenRead(path))
            {
                leidos = fs.Read(inicio, 0, inicio.Length);
            }

            if (leidos >= 3 && inicio[0] == 0xEF && inicio[1] == 0xBB && inicio[2] == 0xBF)
                return new UTF8Encoding(true);
            if (leidos >= 2 && inicio[0] == 0xFF && inicio[1] == 0xFE)
                return Encoding.Unicode;
            if (leidos >= 2 && inicio[0] == 0xFE && inicio[1] == 0xFF)
                return Encoding.BigEndianUnicode;

            Match declaracion = Regex.Match(Encoding.ASCII.GetString(inicio, 0, leidos), "^<\\?xml[^>]*encoding=[\"']([^\"']+)[\"']");
            if (declaracion.Success && !declaracion.Groups[1].Value.ToUpperInvariant().StartsWith("UTF"))
                return Encoding.GetEncoding(declaracion.Groups[1].Value);

            return new UTF8Encoding(false);
        }

        /// <summary>
        /// A number written with "." as decimal separator, in the current culture's separator,
        /// e.g. "12.5" gives "12,5" in a Spanish culture.
        /// </summary>
        public static string cultureNumberFormat(this string valor)
        {
            return valor.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        /// <summary>
        /// Removes the host's "@" markup codes ("@" with the capitals that follow it)
        /// from a description, e.g. "Mueble @LU60" gives "Mueble 60".
        /// </summary>
        public static string ArrobaClean(this string valor)
        {
            return Regex.Replace(valor, "@[A-Z]*", "");
        }
    }
}
