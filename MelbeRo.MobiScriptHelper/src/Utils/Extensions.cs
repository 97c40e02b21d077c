using System;
using System.Text.RegularExpressions;

namespace MelbeRo.Utils
{
    /// <summary>
    /// Text helpers for scripts and catalogue descriptions. Separators are whole strings: a
    /// separator such as "EXCLUSION(" splits only where that whole text stands.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Drops the leading space of the text and writes its first letter in capitals.
        /// </summary>
        public static string QuitarPrimerEspacioYCapitalizaPrimeraLetra(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return texto;
            if (texto.StartsWith(" "))
                texto = texto.Substring(1);
            if (texto.Length == 0)
                return texto;
            return char.ToUpper(texto[0]) + texto.Substring(1);
        }

        /// <summary>
        /// Splits the text on the whole separator string.
        /// </summary>
        public static string[] MySplitAll(this string texto, string separator, StringSplitOptions options)
        {
            return texto.Split(new string[] { separator }, options);
        }

        /// <summary>
        /// True when the word stands in the text as a whole word (not inside a longer word).
        /// </summary>
        public static bool ContainsWord(string text, string word, bool caseSensitive)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(word))
                return false;
            string pattern = @"(?<!\w)" + Regex.Escape(word) + @"(?!\w)";
            return Regex.IsMatch(text, pattern, caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Splits the text on the whole separator string; every piece is kept, so [0] is the text
        /// before the first separator (empty when the text begins with it).
        /// </summary>
        public static string[] ExtractWords(string text, string separators)
        {
            return ExtractWords(text, new string[] { separators });
        }

        /// <summary>
        /// Splits the text on each of the whole separator strings; every piece is kept.
        /// </summary>
        public static string[] ExtractWords(string text, string[] separators)
        {
            return text.Split(separators, StringSplitOptions.None);
        }
    }
}
