using System.Collections.Generic;
using System.IO;

namespace QuaneRix.Utilities
{
    /// <summary>
    /// Translation list read from an ini-style file of "key=value" lines; the key is the source
    /// text. Lines without '=' (sections, comments) are skipped. A missing file or key gives the
    /// key back unchanged.
    /// </summary>
    public class TraduceDataList
    {
        private readonly Dictionary<string, string> _Textos = new Dictionary<string, string>();

        public TraduceDataList(string iniPath)
        {
            if (string.IsNullOrEmpty(iniPath) || !File.Exists(iniPath))
                return;

            foreach (string linea in File.ReadAllLines(iniPath, iniPath.GetEncoding()))
            {
                int igual = linea.IndexOf('=');
                if (igual <= 0)
                    continue;

                _Textos[linea.Substring(0, igual)] = linea.Substring(igual + 1);
            }
        }

        public string TraduceText(string key)
        {
            string texto;
            if (key != null && _Textos.TryGetValue(key, out texto))
                return texto;

            return key;
        }
    }
}
