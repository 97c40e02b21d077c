/*
 * Keeps the list of a catalog's 2D plan entities and the handles their reads and writes need.
 * TablaEntidades2D holds the catalog, the file path (the catalog's config file when none is
 * given), the key, and a Rank shared by every entity it owns. Entidad2D maps reference, width,
 * depth and block count to columns 0 to 3 of the plan-entities table through inherited column
 * helpers. Read fills the fields from a line. WriteByReferencia looks the reference up, inserts a
 * line when it is missing and the current one differs, then writes all four columns.
 */
using System.Collections.Generic;
using KD.SDK;
using KD.SDK.CatalogEnum;


namespace MelbeRo.MobiScriptHelper
{
    public class TablaEntidades2D : List<Entidad2D>
    {
        Catalog _Catalog;
        Appli _Appli;
        string _FicheroCatalogo;
        string _ClaveCatalogo;

        /// <summary>
        /// Starts at -1 and is overwritten by every WriteByReferencia of any entity in this table,
        /// so it holds the most recent lookup result.
        /// </summary>
        int _Rank = -1;

        public TablaEntidades2D(Appli appli, string ficheroCatalogo, string claveCatalogo)
        {
            _Appli = appli;
            _Catalog = appli.Catalog;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
            // An empty path falls back to the catalog's config file name, so later saves and
            // lookups always carry a path.
            if (string.IsNullOrEmpty(_FicheroCatalogo))
                _FicheroCatalogo = _Catalog.GetInfo(KD.SDK.CatalogEnum.InfoId.ConfigFileNm);
        }

        public Catalog CurrentCatalog
        {
            get
            {
                return _Catalog;
            }
        }

        public string FicheroCatalogo
        {
            get
            {
                return _FicheroCatalogo;
            }
        }

        public string ClaveCatalogo
        {
            get
            {
                return _ClaveCatalogo;
            }
        }

        public int Rank
        {
            get
            {
                return _Rank;
            }
            set
            {
                _Rank = value;
            }
        }
    }

    public class Entidad2D : MobiScriptTableItem
    {               
        TablaEntidades2D _Parent;
        string _Referencia;
        int _Ancho;
        int _Profundidad;
        int _NBloques;

        TablaPrimitivas2D _Primitivas2D;

        /// <summary>
        /// Leaves all fields at their defaults and creates no primitive table; the fields are meant
        /// to be filled with Read.
        /// </summary>
        public Entidad2D(TablaEntidades2D parent)
          : base(TableId.CatalogPlanEntitiesMd, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
          
            _Parent = parent;
        }

        /// <summary>
        /// Height, smoothing, angles, aperture and the other flags are accepted but not stored;
        /// only reference, width, depth and block count are kept, and a 2D primitive table is
        /// created.
        /// </summary>
        public Entidad2D(string referencia, int ancho, int profundidad, int altura, int alisado, int no, int angulo, int anguloV, int apertura, int izquierda, int cerrado, int nBloques, TablaEntidades2D parent)
            : base(TableId.CatalogPlanEntitiesMd, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {           
            _Referencia = referencia;
            _Ancho = ancho;
            _Profundidad = profundidad;          
            _NBloques = nBloques;

            _Parent = parent;

            _Primitivas2D = new TablaPrimitivas2D(CurrentCatalog, _Parent.FicheroCatalogo, _Parent.ClaveCatalogo);
        }

        public void ReadByReferencia()
        {
            // The lookup's result is used as the line, read with rank -1.
            int rank = LineRank(_Referencia, -1, 0, true, false);
            Read(-1, rank);
        }

        public void Read(int rank = -1, int line = -2)
        {
            _Referencia = ReadReferencia(rank, line);
            _Ancho = ReadAncho(rank, line);
            _Profundidad = ReadProfundidad(rank, line);
            _NBloques = ReadNBloques(rank, line);
        }

        /// <summary>
        /// Column layout shared by the readers and writers: 0 reference, 1 width, 2 depth, 3 block
        /// count.
        /// </summary>
        public string ReadReferencia(int rank, int line)
        {
            return ReadColumnString(rank, line, 0);
        }

        public int ReadAncho(int rank, int line)
        {
            return ReadColumnInt(rank, line, 1);
        }

        public int ReadProfundidad(int rank, int line)
        {
            return ReadColumnInt(rank, line, 2);
        }

        public int ReadNBloques(int rank, int line)
        {
            return ReadColumnInt(rank, line, 3);
        }
        
        /// <summary>
        /// When the reference is not found and the catalog's line differs from it, a new line is
        /// inserted and the write targets that line; otherwise the line found is overwritten.
        /// </summary>
        public bool WriteByReferencia(int rank, int line)
        {
            // The lookup result is stored on the parent and becomes the target line when it is 0
            // or more.
            _Parent.Rank = LineRank(_Referencia, rank, line, false, false);
            // Any rank from 0 up counts as found.
            if (!(_Parent.Rank >= 0))
            {
                // Comprobamos hacia abajo
                string referenciaCatalogo = ReadColumnString(rank, line, 0);
                // A new line is inserted only when the line at the given position holds a
                // different reference; if it already holds this one, that line is written in
                // place.
                if (referenciaCatalogo != _Referencia)
                {
                    line = InsertLine(rank, line);
                    Rank = rank;
                    Line = line;
                }
            }
            else line = _Parent.Rank;
            return Write(rank, line);
        }

        public bool Write(int rank, int linea)
        {
            // The && chain stops at the first failed column, so earlier columns may already be
            // written when false is returned.
            return WriteReferencia(rank, linea) &&
              WriteAncho(rank, linea) &&
              WriteProfundidad(rank, linea) &&
              WriteNBloques(rank, linea);

        }

        public bool WriteReferencia(int rank, int line)
        {
            return WriteReferencia(_Referencia, rank, line);
        }

        public bool WriteAncho(int rank, int line)
        {
            return WriteAncho(_Ancho.ToString(), rank, line);
        }

        public bool WriteProfundidad(int rank, int line)
        {
            return WriteProfundidad(_Profundidad.ToString(), rank, line);
        }

        public bool WriteNBloques(int rank, int line)
        {
            return WriteNBloques(_NBloques.ToString(), rank, line);
        }

        public bool WriteReferencia(string referencia, int rank, int line)
        {
            return WriteColumn(referencia, rank, line, 0, false, false);
        }

        public bool WriteAncho(string ancho, int rank, int line)
        {
            return WriteColumn(ancho, rank, line, 1, false, false);
        }

        public bool WriteProfundidad(string profundidad, int rank, int line)
        {
            return WriteColumn(profundidad, rank, line, 2, false, false);
        }

        public bool WriteNBloques(string nBloques, int rank, int line)
        {
            return WriteColumn(nBloques, rank, line, 3, false, false);
        }

    }
}
