/*
 * Lists the appliance catalogues known to the application, loads the chosen one by trying
 * configured keys, and gathers the chapters of that catalogue that are marked in the configuration
 * or carry an H_ or M_ prefix. Each accepted chapter gets a display name in _ListaCapitulos and a
 * block range in _ListaRangos; both are filled in the same loop, so their indexes match. Articles
 * are then read for every range from the blocks and articles tables and tagged with that index,
 * and the chapter filter is applied only when ListaArticulosLB is read. ListaCatalogos must be
 * read before CatalogoSeleccionado is set, because the setter uses _ListaCatalogos.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KD.SDK;
using AsistElectro.Utils;
using System.Windows.Forms;

namespace AsistElectro.Classes
{
    /// <summary>
    /// Se encarga de manejar todo el tema relacionado con el catálogo del electrodoméstico.
    /// </summary>
    public class AsistElectroCatalog
    {
        private const string CATALOG_PWD = "<catalog-password>";
        public event EventHandler CatalogChanged;
        public event EventHandler SectionChanged;

        /// <summary>
        /// Raises CatalogChanged for the current subscribers, if there are any; subclasses can
        /// override it.
        /// </summary>
        protected virtual void OnCatalogChanged(EventArgs e)
        {
            if (CatalogChanged != null)
                CatalogChanged(this, e);
        }

        protected virtual void OnSectionChanged(EventArgs e)
        {
            if (SectionChanged != null)
                SectionChanged(this, e);
        }


        /// <summary>
        /// Table identifiers used by every table read below.
        /// </summary>
        private const CatalogEnum.TableId SECTIONS_TABLE = CatalogEnum.TableId.SECTIONS;
        private const CatalogEnum.TableId ARTICLES_TABLE = CatalogEnum.TableId.ARTICLES;
        private const CatalogEnum.TableId BLOCKS_TABLE = CatalogEnum.TableId.BLOCKS;

        private Appli _Appli;
        private Catalog _Catalog;
        /// <summary>
        /// File names of the accepted catalogues, kept in the order the application lists them
        /// rather than sorted by name.
        /// </summary>
        private List<string> _ListaCatalogosNombreArchivo;
        private ListaCatalogo _ListaCatalogos;
        private List<string> _ListaCapitulos;
        private ListaArticulo _ListaArticulos;
        //list<ManejoBloques> para saber los capítulos afectados
        private List<ManejoBloques> _ListaRangos;

        /// <summary>
        /// -1 means no selection; the ListaCapitulos getter reads chapters only when this is 0 or
        /// more.
        /// </summary>
        private int _CatalogoSeleccionado = -1;
        private int _CapituloSeleccionado = -1;
        private int _ArticuloSeleccionado = -1;

        /// <summary>
        /// Texto por el cuál se buscarán los artículos.
        /// </summary>
        public string TextoBusqueda { get; set; }

        /// <summary>
        /// Nothing is loaded here; the lists are filled the first time their properties are read.
        /// </summary>
        public AsistElectroCatalog(Appli appli)
        {
            _Appli = appli;
            _Catalog = _Appli.Catalog;
            _ListaRangos = new List<ManejoBloques>();
        }

        /// <summary>
        /// Finalizer that clears the lists and drops the references held by this instance.
        /// </summary>
        ~AsistElectroCatalog()
        {
            _Appli = null;
            _Catalog = null;
            _ListaRangos.Clear();
            _ListaRangos = null;

            if (_ListaCatalogos != null)
                _ListaCatalogos.Clear();
            if (_ListaCatalogosNombreArchivo != null)
                _ListaCatalogosNombreArchivo.Clear();
            if (_ListaCapitulos != null)
                _ListaCapitulos.Clear();
            if (_ListaArticulos != null)
                _ListaArticulos.Clear();

            _ListaCatalogos = null;
            _ListaCatalogosNombreArchivo = null;
            _ListaCapitulos = null;
            _ListaArticulos = null;
        }

        /// <summary>
        /// Almacena el índice del catálogo seleccionado, lo carga y recupera sus capítulos.
        /// </summary>
        public int CatalogoSeleccionado
        {
            set
            {
                _CatalogoSeleccionado = value;
                // Indexes into ListaAsistente, which holds the listed catalogues sorted by name,
                // as ListaCapitulos does. An out-of-range index resets the stored value to 0
                // without loading anything.
                if (_ListaCatalogos.ListaAsistente.Count > 0)
                {
                    if (value < _ListaCatalogos.ListaAsistente.Count)
                    {
                        // Throws if ListaCatalogos has not been read yet, because _ListaCatalogos
                        // is still null then.
                        CargaCatalogo(_ListaCatalogos.ListaAsistente[value]);
                        RecuperaCatalogoListaCapitulos(_ListaCatalogos.ListaAsistente[value]);
                    }
                    else
                        _CatalogoSeleccionado = 0;
                }
            }
            get
            {
                return _CatalogoSeleccionado;
            }
        }

        /// <summary>
        /// Almacena el capítulo seleccionado y recupera sus artículos.
        /// </summary>
        public int CapituloSeleccionado
        {
            set
            {
                _CapituloSeleccionado = value;
                // Rebuilds the articles of every stored range, not only the chosen one;
                // ListaArticulosLB then filters by this index.
                RecuperaCatalogoArticulosCapitulo();
            }
            get
            {
                return _CapituloSeleccionado;
            }
        }

        /// <summary>
        /// Almacena el articulo seleccionado.
        /// </summary>
        public int ArticuloSeleccionado
        {
            set
            {
                _ArticuloSeleccionado = value;
            }
            get
            {
                return _ArticuloSeleccionado;
            }
        }

        /// <summary>
        /// Devuelve la lista de los catalogos con nombre y encriptado.
        /// </summary>
        public ListaCatalogo ListaCatalogos
        {
            get
            {
                // An empty list also triggers a rescan, so a search that found nothing is repeated
                // on the next read; the file-name list is replaced each time.
                if (_ListaCatalogos == null || _ListaCatalogos.Count == 0)
                {
                    if (_ListaCatalogos == null)
                        _ListaCatalogos = new ListaCatalogo();

                    _ListaCatalogosNombreArchivo = new List<string>();
                    RecuperaCatalogosElectrodomesticos();
                }

                return _ListaCatalogos;
            }
        }

        /// <summary>
        /// Almacena los capitulos del catálogo seleccionado.
        /// </summary>
        public List<string> ListaCapitulos
        {
            get
            {
                if (_ListaCapitulos == null || _ListaCapitulos.Count == 0)
                {
                    if (_ListaCapitulos == null)
                        _ListaCapitulos = new List<string>();

                    // Chapters are only read once a catalogue index has been stored and it lies
                    // within the listed (sorted) catalogues.
                    if (_CatalogoSeleccionado >= 0 && _CatalogoSeleccionado < _ListaCatalogos.ListaAsistente.Count)
                        RecuperaCatalogoListaCapitulos(_ListaCatalogos.ListaAsistente[_CatalogoSeleccionado]);
                }

                return _ListaCapitulos;
            }
        }

        public ListaArticulo ListaArticulos
        {
            get
            {
                // When empty, the list is rebuilt from the ranges of the last loaded catalogue;
                // with no ranges it stays empty.
                if (_ListaArticulos == null || _ListaArticulos.Count == 0)
                {
                    if (_ListaArticulos == null)
                        _ListaArticulos = new ListaArticulo(_Appli);

                    RecuperaCatalogoArticulosCapitulo();
                }

                return _ListaArticulos;
            }
        }

        public List<Articulo> ListaArticulosLB
        {
            get
            {
                // Without search text this returns the articles of the selected chapter; with text
                // it searches every loaded chapter, ignoring case, on reference or description, so
                // "horno" matches "Horno pirolítico".
                if(_ListaArticulos != null)
                    if (string.IsNullOrEmpty(TextoBusqueda))
                        return _ListaArticulos.Where(x => x.Capitulo == _CapituloSeleccionado).ToList();
                    else
                        return _ListaArticulos.Where(x => x.Referencia.ToLower().Contains(TextoBusqueda.ToLower()) ||
                            x.Descripcion.ToLower().Contains(TextoBusqueda.ToLower())).ToList();
                else
                    return new List<Articulo>();
            }
        }

        /// <summary>
        /// Devuelve la lista de artículos filtrados por el texto.
        /// </summary>
        public List<Articulo> ListaArticulosLBusqueda
        {
            // Applies the same text filter as ListaArticulosLB but does not check for null, so
            // TextoBusqueda and the article list must already be set.
            get { return _ListaArticulos.Where(x => x.Referencia.ToLower().Contains(TextoBusqueda.ToLower()) || 
                x.Descripcion.ToLower().Contains(TextoBusqueda.ToLower())).ToList(); } }

        private void RecuperaCatalogosElectrodomesticos()
        {
            // The application returns each list as one string joined by ';'; only the file names
            // drive the loop below.
            string xList = _Appli.GetCatalogsList(false, "@n;");
            string xListFileNames = _Appli.GetCatalogsList(false, "@fn;");

            string[] xNames = xList.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            string[] xFileNames = xListFileNames.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            int i = 0;
            foreach (string xFileName in xFileNames)
            {
                bool xFileLoaded = false;

                // Only catalogues whose product-family info parses to 3 are accepted; a failed
                // parse leaves 0, so such catalogues are skipped.
                string xID = _Appli.CatalogGetInfo(xFileName, CatalogEnum.InfoId.I_PRODUCT_FAMILY);
                double xIDD = -1;
                double.TryParse(xID, out xIDD);
                if (xIDD == 3)
                {
                    // Each entry starts as not loaded with an empty key and takes its display name
                    // from the catalogue info; EnLista makes it appear in ListaAsistente.
                    AsistElectroCatalogo xCatalogo = new AsistElectroCatalogo(_Appli.CatalogGetInfo(xFileName, CatalogEnum.InfoId.I_NAME), xFileLoaded, string.Empty, xFileName, _ListaCatalogos);
                    _ListaCatalogos.Add(xCatalogo);
                    xCatalogo.EnLista = true;
                    _ListaCatalogosNombreArchivo.Add(xFileName);
                }
                i++;
            }
        }

        private void RecuperaCatalogoListaCapitulos(AsistElectroCatalogo catalogo)
        {
            // Both lists are cleared even when loading fails, so a catalogue that cannot be opened
            // leaves no chapters and no ranges.
            bool xLoaded = CargaCatalogo(catalogo);

            if (_ListaCapitulos == null)
            {
                _ListaCapitulos = new List<string>();
            }
            else if (_ListaCapitulos.Count > 0)
                _ListaCapitulos.Clear();

            if (_ListaRangos != null)
                _ListaRangos.Clear();

            if (xLoaded)
            {
                // xLinea keeps a running total of blocks over all sections, including rejected
                // ones, so the computed block positions stay aligned with the blocks table.
                int xSectionNLines = _Catalog.TableGetLinesNb(SECTIONS_TABLE, 0);
                int xLinea = 0;
                for (int i = 0; i < xSectionNLines; i++)
                {
                    if (i == 0)
                        _ListaRangos.Clear();
                    string xCodigoCapitulo = _Catalog.TableGetLineInfo(SECTIONS_TABLE, 0, i, 0);

                    int xNumBloques;
                    //Número de bloques del capítulo.
                    int.TryParse(_Catalog.TableGetLineInfo(SECTIONS_TABLE, 0, i, 2), out xNumBloques);
                    xLinea += xNumBloques;

                    // A chapter is kept if its code, or its code with an H_ or M_ prefix, is
                    // listed in Config.MarcasCapitulos, or if the code itself starts with H_ or
                    // M_.
                    if (Config.MarcasCapitulos.Any(x => x == xCodigoCapitulo || x == "H_" + xCodigoCapitulo || x == "M_" + xCodigoCapitulo) ||
                        xCodigoCapitulo.StartsWith("H_") || xCodigoCapitulo.StartsWith("M_"))
                    {
                        // The type is M when the configuration lists "M_" plus the code, or when
                        // the code starts with M_, which is then stripped; the H test then runs on
                        // the possibly stripped code in the same way.
                        bool xTipoM = Config.MarcasCapitulos.Any(x => x == "M_" + xCodigoCapitulo);
                        if (!xTipoM)
                        {
                            xTipoM = xCodigoCapitulo.StartsWith("M_");
                            if (xTipoM)
                            {
                                xCodigoCapitulo = xCodigoCapitulo.Substring(2);
                            }
                        }
                        bool xTipoH = Config.MarcasCapitulos.Any(x => x == "H_" + xCodigoCapitulo);
                        if (!xTipoH)
                        {
                            xTipoH = xCodigoCapitulo.StartsWith("H_");
                            if (xTipoH)
                            {
                                xCodigoCapitulo = xCodigoCapitulo.Substring(2);
                            }
                        }
                        string xNombreCapitulo = _Catalog.TableGetLineInfo(SECTIONS_TABLE, 0, i, 1);
                        if (_ListaCapitulos == null)
                            _ListaCapitulos = new List<string>();
                        _ListaCapitulos.Add(xNombreCapitulo);

                        // The prefix is put back for ManejoBloques.TipoCapitulo; H_ is added
                        // before M_, so a code flagged as both becomes "M_H_" plus the code and
                        // counts as MICRO.
                        if (xTipoH)
                            xCodigoCapitulo = "H_" + xCodigoCapitulo;
                        if (xTipoM)
                            xCodigoCapitulo = "M_" + xCodigoCapitulo;
                        // The first block is stored as one less than the chapter's first block
                        // index: with sections of 3 and 4 blocks, the second gets 7 - 4 - 1 = 2,
                        // and its blocks are 3 to 6; the first section gets -1.
                        _ListaRangos.Add(new ManejoBloques(xCodigoCapitulo, xLinea - xNumBloques - 1, xNumBloques, catalogo.NombreArchivo));
                    }
                }
            }
        }

        /// <summary>
        /// Tries each configured key after decrypting it and stops at the first successful load; if
        /// none works it tries an empty key. With no configured keys, nothing is tried and the
        /// result is false.
        /// </summary>
        private bool CargaCatalogo(AsistElectroCatalogo catalogo)
        {
            bool xLoaded = false;
            int i = 0;
            var xListClaves = Config.ListaClaves;
            if (xListClaves.Count > 0)
            {
                do
                {
                    string xClaveEscritaEn = Encrypt.DecryptString(Config.ListaClaves[i++]);
                    xLoaded = _Catalog.FileLoad(catalogo.NombreArchivo, xClaveEscritaEn);
                } while (!xLoaded && i < xListClaves.Count);

                if (!xLoaded)
                {
                    xLoaded = _Catalog.FileLoad(catalogo.NombreArchivo, "");
                }
            }

            // The outcome is recorded on the catalogue entry as well as returned.
            catalogo.Cargado = xLoaded;

            return xLoaded;
        }

        /// <summary>
        /// Rebuilds the whole article list from _ListaRangos, so it holds the articles of every
        /// accepted chapter of the last loaded catalogue.
        /// </summary>
        private void RecuperaCatalogoArticulosCapitulo()
        {
            if (_ListaArticulos == null)
                _ListaArticulos = new ListaArticulo(_Appli);
            
            if (_ListaArticulos.Count > 0)
                _ListaArticulos.Clear();

            int xIndex = 0;

            foreach (ManejoBloques xManejador in _ListaRangos)
            {
                int xPrimerBloque = xManejador.PrimerBloque;
                int xNumLinea = xManejador.NBloques;
                int xBloque = 0;
                int xArtRank = 0;
                int xSumArticulos = 0;
                //Recorre bloques del capítulo (recorridos en la lista de capítulos) y obtiene su rango de artículo para recorrerlo 
                //y guardar éstos en la lista de artículos.

                for (int i = 0; i < (xPrimerBloque + xNumLinea + 1); i++)
                {
                    // Column 3 of a block line holds its article count; text that does not parse
                    // counts as 0.
                    string xNumArticulos = _Catalog.TableGetLineInfo(BLOCKS_TABLE, -1, i, 3);
                    int xR = 0;
                    int.TryParse(xNumArticulos, out xR);
                    xBloque++;
                    xArtRank += xR;

                    // Continuing the example with first block 2: blocks 0 to 2 only set
                    // PrimerArticulo to their total article count, which is the row index of block
                    // 3's first article, and blocks 3 to 6 are summed into NArticulos. For a first
                    // block of -1, PrimerArticulo stays 0.
                    if (i > xPrimerBloque)
                        xSumArticulos += xR;
                    else
                        xManejador.PrimerArticulo = xArtRank;
                }

                xManejador.NArticulos = xSumArticulos;

                // Article rows give code (column 0), X, Y and Z sizes (columns 2 to 4) and article
                // code (column 5); sizes that do not parse become 0.
                for (int i = xManejador.PrimerArticulo; i < xManejador.PrimerArticulo + xManejador.NArticulos; i++)
                {

                    string xCodigo = _Catalog.TableGetLineInfo(ARTICLES_TABLE, -1, i, 0);
                    int xDimX = 0;
                    int.TryParse(_Catalog.TableGetLineInfo(ARTICLES_TABLE, -1, i, 2), out xDimX);
                    int xDimY = 0;
                    int.TryParse(_Catalog.TableGetLineInfo(ARTICLES_TABLE, -1, i, 3), out xDimY);
                    int xDimZ = 0;
                    int.TryParse(_Catalog.TableGetLineInfo(ARTICLES_TABLE, -1, i, 4), out xDimZ);
                    string xCodigoArticulo = _Catalog.TableGetLineInfo(ARTICLES_TABLE, -1, i, 5);

                    // Maps the article row to its block line, which supplies the description and
                    // block code.
                    int xRang = _Catalog.TableGetClusterRankFromLineRank(ARTICLES_TABLE, i);
                    string xDescripcion = _Catalog.TableGetLineInfo(BLOCKS_TABLE, -1, xRang, 2);
                    string xCodigoBloque = _Catalog.TableGetLineInfo(BLOCKS_TABLE, -1, xRang, 0);

                    // Each article records the range's catalogue file name, the chapter index and
                    // the chapter type taken from the range.
                    _ListaArticulos.Add(xCodigo, xDescripcion, xManejador.Catalogo, xDimX, xDimY, xDimZ, xIndex, xCodigoBloque, xManejador.TipoCapitulo, xCodigoArticulo);
                }
                // The index advances once per range, even for a chapter with no articles, so it
                // keeps matching the position in ListaCapitulos.
                xIndex++;
            }
        }

        #region Clases
        //primer bloque, número de bloques y catálogo
        public class ManejoBloques
        {
            private readonly string _CodigoCapitulo;
            private readonly int _PrimerBloque;
            private readonly int _NBloques;
            private readonly string _Catalogo;
            private string _Descripcion;
            private int _PrimerArticulo;
            private int _NArticulos;

            /// <summary>
            /// The article fields are set later by RecuperaCatalogoArticulosCapitulo; before that
            /// they stay 0.
            /// </summary>
            public ManejoBloques(string codigoCapitulo, int primerBloque, int nBloques, string catalogo)
            {
                _CodigoCapitulo = codigoCapitulo;
                _PrimerBloque = primerBloque;
                _NBloques = nBloques;
                _Catalogo = catalogo;
            }

            public int PrimerBloque
            {
                get { return _PrimerBloque; }
            }

            public int NBloques
            {
                get { return _NBloques; }
            }

            public int PrimerArticulo
            {
                get { return _PrimerArticulo; }
                set { _PrimerArticulo = value; }
            }

            public int NArticulos
            {
                get { return _NArticulos; }
                set { _NArticulos = value; }
            }

            public string Descripcion
            {
                get { return _Descripcion; }
                set { _Descripcion = value; }
            }

            public string Catalogo
            {
                get { return _Catalogo; }
            }

            /// <summary>
            /// Decided by the prefix rebuilt in RecuperaCatalogoListaCapitulos: "H_X" gives HORNO,
            /// "M_X" and "M_H_X" give MICRO, and any other code gives NR.
            /// </summary>
            public string TipoCapitulo
            {
                get
                {
                    if (_CodigoCapitulo.StartsWith("H_"))
                        return "HORNO";
                    else if (_CodigoCapitulo.StartsWith("M_"))
                        return "MICRO";
                    else return "NR";
                }
            }
        }
        #endregion
    }
}
