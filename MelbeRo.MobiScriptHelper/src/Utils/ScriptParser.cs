using System;
using System.Collections.Generic;
using System.Text;

namespace MelbeRo.Utils
{
    /// <summary>
    /// Reads the variables of a block script, written @VAR("name", value) or @VAR ("name", value),
    /// lets their values be changed, and gives the script back on one line (newlines made spaces)
    /// with the changed values.
    /// </summary>
    public class ScriptParser
    {
        private const string VAR_TAG = "@VAR";

        /// <summary>
        /// Place of one @VAR value in the one-line script
        /// </summary>
        private class VarPosition
        {
            public string Name;
            public int Start;
            public int Length;
        }

        private readonly string _Script;
        /// <summary>
        /// Versión del script recibida (el plug-in pasa "1"); no cambia la lectura
        /// </summary>
        private readonly string _Version;
        private readonly string _OneLine;
        private readonly List<VarPosition> _Positions = new List<VarPosition>();
        private readonly List<string> _Variables = new List<string>();
        private readonly Dictionary<string, string> _NewValues = new Dictionary<string, string>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="script">Script del bloque</param>
        /// <param name="version">Versión del script, se guarda tal cual</param>
        public ScriptParser(string script, string version)
        {
            _Script = script ?? "";
            _Version = version;
            _OneLine = _Script.Replace(Environment.NewLine, " ");

            int ind = _OneLine.IndexOf(VAR_TAG);
            while (ind >= 0)
            {
                ReadVariable(ind + VAR_TAG.Length);
                ind = _OneLine.IndexOf(VAR_TAG, ind + VAR_TAG.Length);
            }
        }

        /// <summary>
        /// Script original, con sus saltos de línea
        /// </summary>
        public string Script
        {
            get { return _Script; }
        }

        /// <summary>
        /// Nombres de las variables, en el orden en que aparecen y sin repetir
        /// </summary>
        public List<string> Variables
        {
            get { return new List<string>(_Variables); }
        }

        /// <summary>
        /// Script en una línea con los valores modificados; sin cambios es el Script con los saltos
        /// de línea hechos espacios.
        /// </summary>
        public string ModifiedScript
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                int last = 0;
                foreach (VarPosition p in _Positions)
                {
                    sb.Append(_OneLine, last, p.Start - last);
                    string value;
                    sb.Append(_NewValues.TryGetValue(p.Name, out value) ? value : _OneLine.Substring(p.Start, p.Length));
                    last = p.Start + p.Length;
                }
                sb.Append(_OneLine, last, _OneLine.Length - last);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Valor de la variable (el texto tal como está en el script), o "" si no existe
        /// </summary>
        public string GetVariable(string name)
        {
            string value;
            if (_NewValues.TryGetValue(name, out value))
            {
                return value;
            }

            VarPosition p = _Positions.Find(x => x.Name == name);
            return p == null ? "" : _OneLine.Substring(p.Start, p.Length);
        }

        /// <summary>
        /// Cambia el valor de la variable en todos los @VAR que la nombran; false si no existe
        /// </summary>
        public bool SetVariable(string name, string value)
        {
            if (!_Variables.Contains(name))
            {
                return false;
            }

            _NewValues[name] = value ?? "";
            return true;
        }

        /// <summary>
        /// Reads ("name", value) after a @VAR tag: the value runs to the next comma or closing
        /// parenthesis outside quotes and inner parentheses.
        /// </summary>
        private void ReadVariable(int pos)
        {
            pos = SkipSpaces(pos);
            if (!At(pos, '('))
            {
                return;
            }

            pos = SkipSpaces(pos + 1);
            if (!At(pos, '"'))
            {
                return;
            }

            int nameEnd = _OneLine.IndexOf('"', pos + 1);
            if (nameEnd < 0)
            {
                return;
            }

            string name = _OneLine.Substring(pos + 1, nameEnd - pos - 1);
            pos = SkipSpaces(nameEnd + 1);
            if (name.Length == 0 || !At(pos, ','))
            {
                return;
            }

            int start = SkipSpaces(pos + 1);
            int depth = 0;
            bool quoted = false;
            int end = start;
            for (; end < _OneLine.Length; end++)
            {
                char c = _OneLine[end];
                if (c == '"') quoted = !quoted;
                else if (quoted) continue;
                else if (c == '(') depth++;
                else if (c == ')' && depth > 0) depth--;
                else if ((c == ')' || c == ',') && depth == 0) break;
            }

            if (end >= _OneLine.Length)
            {
                return;
            }

            _Positions.Add(new VarPosition { Name = name, Start = start, Length = _OneLine.Substring(start, end - start).TrimEnd().Length });
            if (!_Variables.Contains(name))
            {
                _Variables.Add(name);
            }
        }

        private int SkipSpaces(int pos)
        {
            while (pos < _OneLine.Length && char.IsWhiteSpace(_OneLine[pos]))
            {
                pos++;
            }
            return pos;
        }

        private bool At(int pos, char c)
        {
            return pos < _OneLine.Length && _OneLine[pos] == c;
        }
    }
}
