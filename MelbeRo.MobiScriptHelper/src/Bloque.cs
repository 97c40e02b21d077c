using System.Collections.Generic;
using System.Linq;
using KD.SDK;
using KD.SDK.CatalogEnum;

namespace MelbeRo.MobiScriptHelper
{
    /// <summary>
    /// Block row of the blocks table. Columns in constructor order: 0 code, 1 script, 2 short
    /// description, 3 number of article lines, 4 installation type, 5 installation height,
    /// 6 tariff, 7 family, 8 long description. Its article lines start at RankArticulos.
    /// </summary>
    public class Bloque : MobiScriptTableItem
    {
        TablaBloques _Parent;
        string _Codigo;
        string _Script;
        string _DescripcionCorta;
        int _NBloques;
        string _TipoInstal;
        int _AlturaInstal;
        string _Tarificacion;
        string _Familia;
        string _Descripcion;
        int _RankArticulos;
        TablaArticulos _Articulos;
        TablaPrecios _Precios;

        public Bloque(TablaBloques parent, string ficheroCatalogo, string claveCatalogo)
            : base(TableId.catalogTableGroups, parent.CurrentCatalog, ficheroCatalogo, claveCatalogo)
        {
            _Parent = parent;
        }

        public Bloque(TablaBloques parent)
            : this(parent, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
        }

        public Bloque(string code, string script, string reference, int nBlocks, string instalType, int alturaInstal,
            string tarificacion, string familia, string longDescription, TablaBloques parent)
            : this(parent)
        {
            _Codigo = code;
            _Script = script;
            _DescripcionCorta = reference;
            _NBloques = nBlocks;
            _TipoInstal = instalType;
            _AlturaInstal = alturaInstal;
            _Tarificacion = tarificacion;
            _Familia = familia;
            _Descripcion = longDescription;
        }

        #region propiedades
        public TablaBloques TablaBloquesPadre
        {
            get { return _Parent; }
        }

        /// <summary>Number of article lines of the block (column 3).</summary>
        public int NBloques
        {
            get { return _NBloques; }
            set { _NBloques = value; }
        }

        public int RankArticulos
        {
            get { return _RankArticulos; }
            set { _RankArticulos = value; }
        }

        public int NArticulos
        {
            get { return Articulos.Count; }
        }

        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        public string Script
        {
            get { return _Script; }
            set { _Script = value; }
        }

        public string DescripcionCorta
        {
            get { return _DescripcionCorta; }
            set { _DescripcionCorta = value; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

        public int AlturaInstal
        {
            get { return _AlturaInstal; }
            set { _AlturaInstal = value; }
        }

        public string Tarificacion
        {
            get { return _Tarificacion; }
            set { _Tarificacion = value; }
        }

        public string Familia
        {
            get { return _Familia; }
            set { _Familia = value; }
        }

        public TablaArticulos Articulos
        {
            get
            {
                if (_Articulos == null)
                    _Articulos = new TablaArticulos(_Parent.CurrentAppli, FicheroCatalogo, ClaveCatalogo, this);
                return _Articulos;
            }
        }

        public TablaPrecios Precios
        {
            get
            {
                if (_Precios == null)
                    _Precios = new TablaPrecios(this);
                return _Precios;
            }
        }
        #endregion

        public void Read(int rank, int line)
        {
            Rank = rank;
            Line = line;
            _Codigo = ReadColumnString(rank, line, 0);
            _Script = ReadColumnString(rank, line, 1);
            _DescripcionCorta = ReadColumnString(rank, line, 2);
            _NBloques = ReadColumnInt(rank, line, 3);
            _TipoInstal = ReadColumnString(rank, line, 4);
            _AlturaInstal = ReadColumnInt(rank, line, 5);
            _Tarificacion = ReadColumnString(rank, line, 6);
            _Familia = ReadColumnString(rank, line, 7);
            _Descripcion = ReadColumnString(rank, line, 8);
        }

        /// <summary>
        /// Without a list text the NBloques article lines from RankArticulos are read from the
        /// loaded catalogue; otherwise the exported list ("ref;width;depth;height;side##") is used,
        /// completed from the loaded catalogue when loadCatalog. With loadPrices the price rows of
        /// the articles are read by reference.
        /// </summary>
        public void LoadArticulos(bool loadPrices, bool loadCatalog, string articlesListText)
        {
            _Articulos = new TablaArticulos(_Parent.CurrentAppli, FicheroCatalogo, ClaveCatalogo, this);
            _Precios = new TablaPrecios(this);
            if (articlesListText == null)
            {
                for (int i = 0; i < _NBloques; i++)
                    new Articulo(_Articulos, null, null, -1, _RankArticulos + i);
            }
            else
            {
                foreach (string linea in SplitForDataList(articlesListText, "##"))
                {
                    string[] datos = SplitForDataList(linea, ";");
                    if (datos.Length < 5)
                        continue;
                    int ancho, profundidad, altura;
                    int.TryParse(datos[1], out ancho);
                    int.TryParse(datos[2], out profundidad);
                    int.TryParse(datos[3], out altura);
                    Articulo art = new Articulo(datos[0], datos[4], ancho, profundidad, altura, "", "", "", _Articulos);
                    if (loadCatalog)
                        art.ReadByName(datos[0], true);
                }
            }
            if (loadPrices)
            {
                foreach (Articulo art in _Articulos)
                {
                    int linea = CurrentCatalog.TableGetLineRankFromName(TableId.catalogTablePrices, -1, 0, art.Referencia, false);
                    if (linea >= 0)
                        new PrecioTableItem(Precios).Read(-1, linea, true);
                }
            }
        }

        /// <summary>
        /// Writes over the chapter's line that holds the same code, or inserts a line at the given
        /// place when the code is not there.
        /// </summary>
        public bool WriteByCodigo(int rank, int line)
        {
            int found = LineRank(_Codigo, rank, 0, false, false);
            if (found >= 0)
                return Write(rank, found, false);
            return Write(rank, line, true);
        }

        /// <summary>Writes every column; with insert an empty line is inserted first.</summary>
        public bool Write(int rank, int line, bool insert)
        {
            if (insert)
                line = InsertLine(rank, line);
            Rank = rank;
            Line = line;
            string[] valores = { _Codigo, _Script, _DescripcionCorta, _NBloques.ToString(), _TipoInstal,
                _AlturaInstal.ToString(), _Tarificacion, _Familia, _Descripcion };
            bool result = true;
            for (int col = 0; col < valores.Length; col++)
                result = WriteColumn(valores[col] ?? "", rank, line, col) && result;
            return result;
        }
    }

    /// <summary>Price rows of a block's articles.</summary>
    public class TablaPrecios : List<PrecioTableItem>
    {
        Bloque _BloquePadre;

        public TablaPrecios(Bloque bloquePadre)
        {
            _BloquePadre = bloquePadre;
        }

        public Bloque BloquePadre
        {
            get { return _BloquePadre; }
        }
    }

    /// <summary>
    /// Row of the prices table: column 0 the reference, then the price columns, titled in the
    /// table's column titles.
    /// </summary>
    public class PrecioTableItem : MobiScriptTableItem
    {
        TablaPrecios _Parent;
        string _Referencia = "";
        List<string> _Precios = new List<string>();

        public PrecioTableItem(TablaPrecios parent)
            : base(TableId.catalogTablePrices, parent.BloquePadre.CurrentCatalog,
            parent.BloquePadre.FicheroCatalogo, parent.BloquePadre.ClaveCatalogo)
        {
            _Parent = parent;
        }

        public string Referencia
        {
            get { return _Referencia; }
            set { _Referencia = value; }
        }

        /// <summary>Every cell of the row, the reference at 0.</summary>
        public List<string> Precios
        {
            get { return _Precios; }
            set { _Precios = value; }
        }

        /// <summary>Reads the row; with addToParent it joins the block's prices unless its reference is there.</summary>
        public void Read(int rank, int line, bool addToParent)
        {
            Rank = rank;
            Line = line;
            _Precios = CurrentCatalog.TableGetLine(TableId.catalogTablePrices, rank, line).Split('\t').ToList();
            _Referencia = _Precios[0];
            if (addToParent && _Referencia != "" && !_Parent.Any(x => x.Referencia == _Referencia))
                _Parent.Add(this);
        }

        /// <summary>Writes the row; a non-empty reference replaces the item's own one.</summary>
        public bool WritePrecios(string referencia, int rank, int line)
        {
            if (!string.IsNullOrEmpty(referencia))
                _Referencia = referencia;
            bool result = WriteColumn(_Referencia, rank, line, 0);
            for (int col = 1; col < _Precios.Count; col++)
                result = WriteColumn(_Precios[col] ?? "", rank, line, col) && result;
            return result;
        }
    }
}
