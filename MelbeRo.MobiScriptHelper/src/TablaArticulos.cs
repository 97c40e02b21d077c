using System.Collections.Generic;
using KD.SDK;

namespace MelbeRo.MobiScriptHelper
{
    /// <summary>Articles of one block (BloquePadre), or any list of articles when it has none.</summary>
    public class TablaArticulos : List<Articulo>
    {
        Appli _Appli;
        string _FicheroCatalogo;
        string _ClaveCatalogo;
        Bloque _BloquePadre;

        public TablaArticulos(Appli appli, string ficheroCatalogo, string claveCatalogo, Bloque bloquePadre = null)
        {
            _Appli = appli;
            _FicheroCatalogo = ficheroCatalogo;
            _ClaveCatalogo = claveCatalogo;
            _BloquePadre = bloquePadre;
        }

        public Bloque BloquePadre
        {
            get { return _BloquePadre; }
        }

        public Appli CurrentAppli
        {
            get { return _Appli; }
        }

        public Catalog CurrentCatalog
        {
            get { return _Appli.Catalog; }
        }

        public string FicheroCatalogo
        {
            get { return _FicheroCatalogo; }
        }

        public string ClaveCatalogo
        {
            get { return _ClaveCatalogo; }
        }

        /// <summary>
        /// Adds the article and writes it over the line when that line holds the same reference;
        /// otherwise an empty line is inserted there first.
        /// </summary>
        public Articulo AddWrite(string referencia, string sentido, int ancho, int profundidad, int altura, int rank, int line)
        {
            Articulo art = new Articulo(referencia, sentido, ancho, profundidad, altura, "", "", "", this);
            if (art.ReadReferencia(rank, line) != referencia)
                line = art.InsertLine(rank, line);
            art.Rank = rank;
            art.Line = line;
            art.Write(rank, line);
            return art;
        }
    }
}
