using System;
using KD.SDK;
using KD.SDK.CatalogEnum;

namespace MelbeRo.MobiScriptHelper
{
    /// <summary>
    /// One row of one catalogue table. Rank is the cluster (chapter rank for blocks, block rank for
    /// article lines, -1 for the whole table) and Line the line within it.
    /// </summary>
    public class MobiScriptTableItem
    {
        /// <summary>Export format of the article lists: reference, width, depth, height, side.</summary>
        public const string ARTICLE_EXPORT = "@n;@w;@d;@h;@ht##";

        TableId _TableId;
        Catalog _Catalog;
        string _FicheroCatalogo;
        string _ClaveCatalogo;

        public MobiScriptTableItem(TableId tableId, Catalog catalog, string ficheroCatalogo, string claveCatalogo)
        {
            _TableId = tableId;
            _Catalog = catalog;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
        }

        public Catalog CurrentCatalog
        {
            get { return _Catalog; }
        }

        public string FicheroCatalogo
        {
            get { return _FicheroCatalogo; }
        }

        public string ClaveCatalogo
        {
            get { return _ClaveCatalogo; }
        }

        private int _Rank;
        public int Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }

        private int _Line;
        public int Line
        {
            get { return _Line; }
            set { _Line = value; }
        }

        /// <summary>
        /// Splits an exported list on the whole separator; the piece after the last separator is
        /// kept, so a list ending with its separator gives a trailing empty item.
        /// </summary>
        public static string[] SplitForDataList(string text, string sep)
        {
            return (text ?? "").Split(new string[] { sep }, StringSplitOptions.None);
        }

        /// <summary>Line of the whole table whose column 0 holds the name; -1 when absent.</summary>
        public int LineRank(string name)
        {
            return LineRank(name, -1, 0, false, false);
        }

        /// <summary>
        /// Line of the cluster whose column holds the name; -1 when absent. With setPosition a found
        /// line becomes this item's Rank and Line.
        /// </summary>
        public int LineRank(string name, int rank, int col, bool caseSensitive, bool setPosition)
        {
            int line = _Catalog.TableGetLineRankFromName(_TableId, rank, col, name, caseSensitive);
            if (setPosition && line >= 0)
            {
                Rank = rank;
                Line = line;
            }
            return line;
        }

        public string ReadColumnString(int rank, int line, int col)
        {
            return _Catalog.TableGetLineInfo(_TableId, rank, line, col);
        }

        /// <summary>A cell that is empty or not a number reads as 0.</summary>
        public int ReadColumnInt(int rank, int line, int col)
        {
            int value;
            int.TryParse(ReadColumnString(rank, line, col), out value);
            return value;
        }

        /// <summary>
        /// Sets one cell; false when the line does not exist. With insertLine an empty line is first
        /// inserted at that place; with saveCatalog the catalogue file is saved afterwards.
        /// </summary>
        public bool WriteColumn(string value, int rank, int line, int col, bool insertLine = false, bool saveCatalog = false)
        {
            if (insertLine)
                line = InsertLine(rank, line);
            bool result = _Catalog.TableSetLineInfo(_TableId, rank, line, col, value);
            if (result && saveCatalog)
                result = _Catalog.FileSave(_FicheroCatalogo);
            return result;
        }

        /// <summary>Inserts an empty line at that place of the cluster and returns its line.</summary>
        public int InsertLine(int rank, int line)
        {
            return _Catalog.TableInsertLine(_TableId, rank, line);
        }

        public bool DeleteLines(int rank, int line, int n)
        {
            return _Catalog.TableDeleteLines(_TableId, rank, line, n);
        }
    }
}
