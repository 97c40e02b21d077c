using System.Collections.Generic;
using KD.SDK;
using KD.SDK.CatalogEnum;

namespace MelbeRo.MobiScriptHelper
{
    /// <summary>
    /// Row of the 3D entities table. Columns: 0 reference, 1 width, 2 depth, 3 height, 4 smoothing,
    /// 5 no, 6 angle, 7 vertical angle, 8 opening, 9 left, 10 closed, 11 number of blocks, then one
    /// primitive per column. Rank is the entity's line.
    /// </summary>
    public class Entidad3D : MobiScriptTableItem
    {
        const int PRIMITIVAS_COLUMN = 12;

        TablaEntidades3D _Parent;
        int[] _Valores = new int[11];
        string _Referencia;
        TablaPrimitivas3D _Primitivas3D = new TablaPrimitivas3D();

        public Entidad3D(TablaEntidades3D parent)
            : base(TableId.CatalogSolidEntitiesMd, parent.CurrentCatalog, parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
        }

        public Entidad3D(string referencia, int ancho, int profundidad, int altura, int alisado, int no, int angulo, int anguloV, int apertura, int izquierda, int cerrado, int nBloques, TablaEntidades3D parent)
            : this(parent)
        {
            _Referencia = referencia;
            _Valores = new int[] { ancho, profundidad, altura, alisado, no, angulo, anguloV, apertura, izquierda, cerrado, nBloques };
        }

        public string Referencia { get { return _Referencia; } set { _Referencia = value; } }
        public int Ancho { get { return _Valores[0]; } set { _Valores[0] = value; } }
        public int Profundidad { get { return _Valores[1]; } set { _Valores[1] = value; } }
        public int Altura { get { return _Valores[2]; } set { _Valores[2] = value; } }
        public int Alisado { get { return _Valores[3]; } set { _Valores[3] = value; } }
        public int No { get { return _Valores[4]; } set { _Valores[4] = value; } }
        public int Angulo { get { return _Valores[5]; } set { _Valores[5] = value; } }
        public int AnguloV { get { return _Valores[6]; } set { _Valores[6] = value; } }
        public int Apertura { get { return _Valores[7]; } set { _Valores[7] = value; } }
        public int Izquierda { get { return _Valores[8]; } set { _Valores[8] = value; } }
        public int Cerrado { get { return _Valores[9]; } set { _Valores[9] = value; } }
        public int NBloques { get { return _Valores[10]; } set { _Valores[10] = value; } }

        public TablaPrimitivas3D Primitivas3D
        {
            get { return _Primitivas3D; }
        }

        public void Read(int rank, int line)
        {
            _Referencia = ReadColumnString(rank, line, 0);
            for (int i = 0; i < _Valores.Length; i++)
                _Valores[i] = ReadColumnInt(rank, line, i + 1);
        }

        /// <summary>Reads the primitives of the entity on that line of the table.</summary>
        public void CargaPrimitivas(int rank)
        {
            _Primitivas3D = new TablaPrimitivas3D();
            for (int col = PRIMITIVAS_COLUMN; ReadColumnString(-1, rank, col) != ""; col++)
                _Primitivas3D.AddPrimitiva(ReadColumnString(-1, rank, col));
        }

        /// <summary>
        /// Writes over the cluster's line that holds the same reference; otherwise over the given
        /// line when it holds it, else on an empty line inserted there.
        /// </summary>
        public bool WriteByReferencia(int rank, int line)
        {
            int found = LineRank(_Referencia, rank, 0, false, false);
            if (found >= 0)
                line = found;
            else if (ReadColumnString(rank, line, 0) != _Referencia)
                line = InsertLine(rank, line);
            Rank = line;
            Line = line;
            bool result = WriteColumn(_Referencia, rank, line, 0);
            for (int i = 0; i < _Valores.Length; i++)
                result = WriteColumn(_Valores[i].ToString(), rank, line, i + 1) && result;
            int col = PRIMITIVAS_COLUMN;
            foreach (string primitiva in _Primitivas3D)
                result = WriteColumn(primitiva, rank, line, col++) && result;
            return result;
        }
    }

    /// <summary>Primitives of a 3D entity, one text each.</summary>
    public class TablaPrimitivas3D : List<string>
    {
        public void AddPrimitiva(string primitiva)
        {
            Add(primitiva);
        }
    }

    /// <summary>Primitives of a 2D entity, one text each.</summary>
    public class TablaPrimitivas2D : List<string>
    {
        Catalog _Catalog;
        string _FicheroCatalogo;
        string _ClaveCatalogo;

        public TablaPrimitivas2D(Catalog catalog, string ficheroCatalogo, string claveCatalogo)
        {
            _Catalog = catalog;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
        }
    }
}
