// Stand-in for the host CAD program's SDK (KD.SDK): a catalogue kept in memory and read from / written
// to a small XML file (see Appli.cs and the README for the format).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using KD.SDK.CatalogEnum;

namespace KD.SDK
{
    public class Catalog
    {
        /// <summary>Column of the blocks table that holds the block's script (@s).</summary>
        public const int BLOCK_SCRIPT_COLUMN = 1;

        private class Line
        {
            public int Cluster;
            public List<string> Cells = new List<string>();
        }

        private string _File = "";
        private string _Key = "";
        private bool _Loaded;
        private readonly Dictionary<InfoId, string> _Info = new Dictionary<InfoId, string>();
        private readonly Dictionary<TableId, List<Line>> _Tables = new Dictionary<TableId, List<Line>>();
        private readonly Dictionary<TableId, List<string>> _Titles = new Dictionary<TableId, List<string>>();
        private readonly List<string> _FinishTypes = new List<string>();
        private readonly List<KeyValuePair<string, Dictionary<string, string>>> _Dico = new List<KeyValuePair<string, Dictionary<string, string>>>();

        public Catalog() { }

        /// <summary>Loads a catalogue file; false when it is missing or protected by another key.</summary>
        public bool FileLoad(string file, string key)
        {
            string path = Appli.CatalogPath(file);
            if (!File.Exists(path))
                return false;
            string fileKey = (string)XDocument.Load(path).Root.Attribute("key") ?? "";
            if (fileKey != "" && fileKey != (key ?? ""))
                return false;
            Read(path);
            return true;
        }

        internal void Read(string path)
        {
            _Info.Clear(); _Tables.Clear(); _Titles.Clear(); _FinishTypes.Clear(); _Dico.Clear();
            _Loaded = false;
            if (!File.Exists(path)) return;
            XElement root = XDocument.Load(path).Root;
            _File = path;
            _Key = (string)root.Attribute("key") ?? "";
            _Info[InfoId.I_NAME] = (string)root.Attribute("name") ?? "";
            _Info[InfoId.I_PRODUCT_FAMILY] = (string)root.Attribute("family") ?? "";
            _Info[InfoId.DefLanguageNm] = (string)root.Attribute("language") ?? "";
            foreach (XElement table in root.Elements("Table"))
            {
                TableId id = (TableId)Enum.Parse(typeof(TableId), (string)table.Attribute("id"));
                _Titles[id] = table.Elements("Column").Select(x => x.Value).ToList();
                _Tables[id] = table.Elements("Line").Select(x => new Line
                {
                    Cluster = (int?)x.Attribute("cluster") ?? -1,
                    Cells = CellsOf(x)
                }).ToList();
            }
            _FinishTypes.AddRange(root.Elements("FinishType").Select(x => x.Value));
            foreach (XElement entry in root.Elements("Dico").Elements("Entry"))
                _Dico.Add(new KeyValuePair<string, Dictionary<string, string>>((string)entry.Attribute("key"),
                    entry.Elements("Text").ToDictionary(t => (string)t.Attribute("lang"), t => t.Value)));
            _Loaded = true;
        }

        private static List<string> CellsOf(XElement line)
        {
            List<string> cells = new List<string>();
            foreach (XAttribute a in line.Attributes().Where(a => a.Name.LocalName.StartsWith("c") && a.Name.LocalName != "cluster"))
            {
                int col = int.Parse(a.Name.LocalName.Substring(1));
                while (cells.Count <= col) cells.Add("");
                cells[col] = a.Value;
            }
            return cells;
        }

        public bool IsLoaded() { return _Loaded; }

        /// <summary>Writes the catalogue, with its tables and dictionary, to a file.</summary>
        public bool FileSave(string file)
        {
            XElement root = new XElement("Catalog",
                new XAttribute("name", GetInfo(InfoId.I_NAME)),
                new XAttribute("family", GetInfo(InfoId.I_PRODUCT_FAMILY)),
                new XAttribute("language", GetInfo(InfoId.DefLanguageNm)));
            if (_Key != "") root.Add(new XAttribute("key", _Key));
            foreach (string f in _FinishTypes) root.Add(new XElement("FinishType", f));
            foreach (var t in _Tables.OrderBy(x => x.Key))
            {
                XElement table = new XElement("Table", new XAttribute("id", t.Key.ToString()));
                if (_Titles.ContainsKey(t.Key))
                    foreach (string title in _Titles[t.Key]) table.Add(new XElement("Column", title));
                foreach (Line l in t.Value)
                {
                    XElement line = new XElement("Line", new XAttribute("cluster", l.Cluster));
                    for (int c = 0; c < l.Cells.Count; c++)
                        if (l.Cells[c] != "") line.Add(new XAttribute("c" + c, l.Cells[c]));
                    table.Add(line);
                }
                root.Add(table);
            }
            root.Add(new XElement("Dico", _Dico.Select(e => new XElement("Entry", new XAttribute("key", e.Key),
                e.Value.Select(t => new XElement("Text", new XAttribute("lang", t.Key), t.Value))))));
            string path = Appli.CatalogPath(file);
            new XDocument(root).Save(path);
            _File = path;
            return true;
        }

        public string GetInfo(InfoId info)
        {
            if (info == InfoId.ConfigFileNm) return _File;
            string value;
            return _Info.TryGetValue(info, out value) ? value : "";
        }

        internal string FinishTypeName(int finishType)
        {
            return finishType >= 0 && finishType < _FinishTypes.Count ? _FinishTypes[finishType] : "";
        }

        // ---- tables ----

        private List<Line> Table(TableId table)
        {
            List<Line> lines;
            if (!_Tables.TryGetValue(table, out lines))
                _Tables[table] = lines = new List<Line>();
            return lines;
        }

        /// <summary>Lines of a cluster; -1 (or 0 on the chapters table) is the whole table.</summary>
        private List<Line> Cluster(TableId table, int cluster)
        {
            List<Line> lines = Table(table);
            if (cluster == -1 || (cluster == 0 && table == TableId.SECTIONS))
                return lines;
            return lines.Where(l => l.Cluster == cluster).ToList();
        }

        private Line GetLine(TableId table, int cluster, int line)
        {
            List<Line> lines = Cluster(table, cluster);
            return line >= 0 && line < lines.Count ? lines[line] : null;
        }

        public int TableGetLinesNb(TableId table, int cluster)
        {
            return Cluster(table, cluster).Count;
        }

        public string TableGetLineInfo(TableId table, int cluster, int line, int column)
        {
            Line l = GetLine(table, cluster, line);
            return l != null && column >= 0 && column < l.Cells.Count ? l.Cells[column] : "";
        }

        public string TableGetLine(TableId table, int cluster, int line)
        {
            Line l = GetLine(table, cluster, line);
            return l == null ? "" : string.Join("\t", l.Cells);
        }

        public int TableGetLineRankFromName(TableId table, int cluster, int column, string name, bool caseSensitive)
        {
            List<Line> lines = Cluster(table, cluster);
            return lines.FindIndex(l => column < l.Cells.Count &&
                string.Equals(l.Cells[column], name, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase));
        }

        public int TableGetClusterRankFromLineRank(TableId table, int line)
        {
            List<Line> lines = Table(table);
            return line >= 0 && line < lines.Count ? lines[line].Cluster : -1;
        }

        public string TableGetColumnTitle(TableId table, int cluster, int line, int nColumns, int column)
        {
            List<string> titles;
            return _Titles.TryGetValue(table, out titles) && column >= 0 && column < titles.Count ? titles[column] : "";
        }

        /// <summary>Sets one cell; false when the line does not exist.</summary>
        public bool TableSetLineInfo(TableId table, int cluster, int line, int column, string value)
        {
            Line l = GetLine(table, cluster, line);
            if (l == null || column < 0) return false;
            while (l.Cells.Count <= column) l.Cells.Add("");
            l.Cells[column] = value ?? "";
            return true;
        }

        /// <summary>Inserts an empty line at rank <paramref name="line"/> of the cluster (at its end when past it); returns its rank.</summary>
        public int TableInsertLine(TableId table, int cluster, int line)
        {
            List<Line> all = Table(table);
            List<Line> lines = Cluster(table, cluster);
            Line added = new Line { Cluster = cluster };
            int at;
            if (line >= 0 && line < lines.Count)
                at = all.IndexOf(lines[line]);
            else if (lines.Count > 0)
                at = all.IndexOf(lines[lines.Count - 1]) + 1;
            else
                at = all.FindIndex(l => l.Cluster > cluster) is int i && i >= 0 ? i : all.Count;
            all.Insert(at, added);
            // Article, tariff and price lines are clustered by absolute block rank: a new block moves the later ones.
            if (table == TableId.BLOCKS)
                foreach (var t in _Tables.Where(t => t.Key == TableId.ARTICLES || t.Key == TableId.catalogTableTariffs || t.Key == TableId.catalogTablePrices))
                    foreach (Line l in t.Value.Where(l => l.Cluster >= at)) l.Cluster++;
            return Cluster(table, cluster).IndexOf(added);
        }

        /// <summary>Deletes <paramref name="count"/> lines of the cluster from rank <paramref name="line"/>.</summary>
        public bool TableDeleteLines(TableId table, int cluster, int line, int count)
        {
            List<Line> lines = Cluster(table, cluster);
            if (line < 0 || line >= lines.Count) return false;
            foreach (Line l in lines.Skip(line).Take(count).ToList())
                Table(table).Remove(l);
            return true;
        }

        // ---- dictionary ----

        public int DicoGetLinesNb() { return _Dico.Count; }

        public string DicoGetStringFromKey(string key, string language)
        {
            int i = _Dico.FindIndex(e => e.Key == key);
            return DicoGetStringFromLineRank(i, language);
        }

        public string DicoGetStringFromLineRank(int rank, string language)
        {
            string text;
            return rank >= 0 && rank < _Dico.Count && _Dico[rank].Value.TryGetValue(language ?? "", out text) ? text : "";
        }

        public bool DicoSetStringFromKey(string key, string language, string text)
        {
            return DicoSetStringFromLineRank(_Dico.FindIndex(e => e.Key == key), language, text);
        }

        public bool DicoSetStringFromLineRank(int rank, string language, string text)
        {
            if (rank < 0 || rank >= _Dico.Count) return false;
            _Dico[rank].Value[language ?? ""] = text ?? "";
            return true;
        }

        /// <summary>Commits the dictionary edits (they are kept in memory until FileSave).</summary>
        public bool DicoUpdate() { return _Loaded; }
    }
}
