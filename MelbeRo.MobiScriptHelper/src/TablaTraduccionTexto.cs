using System.Collections.Generic;

namespace MelbeRo.MobiScriptHelper
{
    /// <summary>Row of the translation table: a reference and its text per language.</summary>
    public class TablaTraduccionTexto
    {
        string _Referencia;
        IDictionary<string, string> _Textos = new Dictionary<string, string>();

        public string Referencia
        {
            get { return _Referencia; }
            set { _Referencia = value; }
        }

        public IDictionary<string, string> Textos
        {
            get { return _Textos; }
            set { _Textos = value; }
        }
    }
}
