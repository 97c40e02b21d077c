/*
 * Models one article line of the catalog's lines table, owned by a TablaArticulos that supplies
 * the catalog, the catalog file and key, and the parent block. Each constructor fills the fields
 * either from its arguments or by reading a catalog line. It then adds the article to its parent
 * unless one with the same Referencia and Sentido is already there. Read pulls columns 0 to 5, 7
 * and 8 of a line and can also load the tariff and price rows, while Write pushes columns 0 to 5
 * back. Prices come from the block's price list matched by Referencia, wrapped lazily in an
 * ArticuloPrecioHelper that groups them by column title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KD.SDK;

namespace MelbeRo.MobiScriptHelper
{
    public class Articulo : MobiScriptTableItem
    {
        /// <summary>
        /// Owning table; the catalog, the block and the duplicate check in the constructors all go
        /// through it.
        /// </summary>
        TablaArticulos _Parent = null;
        #region propiedades
        public TablaArticulos TablaArticulosPadre
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        /// <summary>
        /// Returns null when the article has no owning table, instead of throwing, so PrecioItem
        /// and ReadPrice can read it freely.
        /// </summary>
        public Bloque BloquePadre
        {
            get
            {
                Bloque padre = null;
                if(_Parent!=null)
                    padre = _Parent.BloquePadre;
                return padre;
            }
        }

        /// <summary>
        /// Reads through _Parent with no null check, so ArticuloPrecio and the price-loading paths
        /// of Read and ReadPrice need an owning table.
        /// </summary>
        private Catalog _CurrentCatalog
        {
            get { return _Parent.CurrentCatalog; }
        }

        private string _Referencia;
        public string Referencia
        {
            get { return _Referencia; }
            set { _Referencia = value; }
        }

        private string _Sentido;
        public string Sentido
        {
            get { return _Sentido; }
            set { _Sentido = value; }
        }

        private int _Ancho;
        public int Ancho
        {
            get { return _Ancho; }
            set { _Ancho = value; }
        }

        private int _Profundidad;
        public int Profundidad
        {
            get { return _Profundidad; }
            set { _Profundidad = value; }
        }

        private int _Altura;
        public int Altura
        {
            get { return _Altura; }
            set { _Altura = value; }
        }

        private string _Codigo;
        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        private string _CodigoEcoMob;
        public string CodigoEcoMob
        {
            get { return _CodigoEcoMob; }
            set { _CodigoEcoMob = value; }
        }

        private string _Peso;
        public string Peso
        {
            get { return _Peso; }
            set { _Peso = value; }
        }

        private string _Precio;
        /// <summary>
        /// Raw tab-separated row from the tariffs table; its setter keeps ReferenciasList in step.
        /// </summary>
        private string _Referencias;
        public string Referencias
        {
            get { return _Referencias; }
            set { _Referencias = value;
                // Splitting on every set keeps the list matched to the raw text, so the value must
                // not be null; for example "A\tB\tC" gives three items.
                _ReferenciasList=_Referencias.Split('\t').ToList();
            }
        }

        private List<string> _ReferenciasList;

        private string _Precios;
        public string Precios
        {
            get { return _Precios; }
            set
            {
                _Precios = value;
                // Same tab split as Referencias, so "10\t12" gives PreciosList ["10", "12"]; a
                // null value cannot be split.
                _PreciosList = _Precios.Split('\t').ToList();
            }
        }
        /// <summary>
        /// Returns a fresh empty list while no row has been set, so items added to that list are
        /// not kept.
        /// </summary>
        public List<string> ReferenciasList
        {
            get { return _ReferenciasList==null?new List<string>(): _ReferenciasList; }
        }

        private List<string> _PreciosList;
        public List<string> PreciosList
        {
            get { return _PreciosList == null ? new List<string>() : _PreciosList; }
        }

        private string _Descripcion;
        public string Descripcion
        {
            get
            {
                // Empty text falls back to the parent block's Descripcion and caches it, so a
                // later change to the block is not seen here.
                if (string.IsNullOrEmpty(_Descripcion))
                    if (TablaArticulosPadre != null)
                        _Descripcion = TablaArticulosPadre.BloquePadre.Descripcion;
                return _Descripcion; 
            }
            set { _Descripcion = value; }
        }

        private string _DescripcionCorta;
        public string DescripcionCorta
        {
            get
            {
                // Same fallback and caching as Descripcion, using the block's DescripcionCorta.
                if (string.IsNullOrEmpty(_DescripcionCorta))
                    if (TablaArticulosPadre != null)
                        _DescripcionCorta = TablaArticulosPadre.BloquePadre.DescripcionCorta;
                return _DescripcionCorta; 
            }
            set { _DescripcionCorta = value; }
        }

        private PrecioTableItem _PrecioItem = null;
        public PrecioTableItem PrecioItem
        {
            get {
                // The lookup by Referencia in the block's price list runs only while nothing is
                // cached; when nothing matches the value stays null and the search repeats on the
                // next read.
                if(_PrecioItem==null)
                {
                    if(BloquePadre!=null)
                        _PrecioItem = BloquePadre.Precios.Where(x => x.Referencia == _Referencia).FirstOrDefault();
                }
                return _PrecioItem; }
            set { _PrecioItem = value; }
        }

        private ArticuloPrecioHelper _ArticuloPrecio;

        public ArticuloPrecioHelper ArticuloPrecio
        {
            get
            {
                // Built once; its constructor groups the prices only if PrecioItem is found at
                // that moment.
                if(_ArticuloPrecio==null)
                {
                    _ArticuloPrecio = new ArticuloPrecioHelper(this,_CurrentCatalog);
                }
                return _ArticuloPrecio;
            }
        }

        #endregion

        #region constructores

        public Articulo(TablaArticulos parent, string referencia=null, string sentido=null, int rank=-1, int line=-2) 
            : base(CatalogEnum.TableId.catalogTableLines, parent.CurrentCatalog,
            parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            _Parent = parent;
            if (referencia != null)
                this.Referencia = referencia;
            if (sentido != null)
                this.Sentido = sentido;
            if (rank > 0 && line < 0)
            {
                line = rank;
                rank = -1;
            }
            if (line >= 0 && string.IsNullOrEmpty(referencia))
            {
                Read(rank, line);
            }
            // Joins the owning table only once both keys are known and no existing article has the
            // same Referencia and Sentido, so a duplicate instance stays outside the table.
            if (this.Referencia != null && this.Sentido != null)
            {
                if(!_Parent.Where(x=>x.Referencia==this.Referencia && x.Sentido==this.Sentido).Any())
                    _Parent.Add(this);
            }
        }

        public Articulo(string referencia, string sentido, int ancho, int profundidad, int altura, string codigo, string codigoEcoMob,string peso,TablaArticulos parent, int rank = -1, int line = -2)
            : base(CatalogEnum.TableId.catalogTableLines, parent.CurrentCatalog,
            parent.FicheroCatalogo, parent.ClaveCatalogo)
        {
            this._Referencia = referencia;
            this._Sentido = sentido;
            this._Ancho = ancho;
            this._Profundidad = profundidad;
            this._Altura = altura;
            this._Codigo = codigo;
            _CodigoEcoMob = codigoEcoMob;
            _Peso = peso;
            _Parent = parent;
            if (rank > 0 && line < -1)
            {
                line = rank;
                rank = -1;
            }
            if (line > 0 && string.IsNullOrEmpty(referencia))
            {
                Read(rank, line);
            }
            if (this.Referencia != null && this.Sentido != null)
            {
                if (!_Parent.Where(x => x.Referencia == this.Referencia && x.Sentido == this.Sentido).Any())
                    _Parent.Add(this);
            }
        }

        #endregion

        #region Read
        /// <summary>
        /// Chooses the source: either the catalog line found by name, or the exported article list
        /// of the catalog file.
        /// </summary>
        public void ReadByName(string referencia, bool loadCatalog = true)
        {
            if (loadCatalog)
                ReadByNameCatalog(referencia);
            else
                ReadByNameList(referencia);
        }
        private void ReadByNameCatalog(string referencia)
        {
            // LineRank, from the base class, turns the reference into a line number, and the whole
            // line is then read with rank -1.
            int line = LineRank(referencia);

            Read(-1, line);
        }

        private void ReadByNameList(string referencia)
        {
            if (_Parent != null)
            {
                if (_Parent.CurrentAppli != null)
                {
                    // Exports the articles of the catalog file as one text in the ARTICLE_EXPORT
                    // format, whose items are split on "##" and whose fields are split on ";".
                    string listado = _Parent.CurrentAppli.CatalogGetArticlesList(_Parent.FicheroCatalogo, -1, true, MobiScriptTableItem.ARTICLE_EXPORT);
                    // Takes the first exported line that starts with "reference;".
                    var lineas = SplitForDataList(listado, "##");
                    var aguja = lineas.ToList().Where(x => x.StartsWith(referencia + ";")).FirstOrDefault();
                    // When no exported line matches, the article is left unchanged.
                    if (aguja != null)
                    {
                        // Fields are taken by position: Referencia, Ancho, Profundidad, Altura,
                        // then Sentido. A size that does not parse becomes 0, since TryParse sets
                        // its output to 0 on failure.
                        var datos = SplitForDataList(aguja, ";");
                        this.Referencia = datos[0];
                        int iTemp;
                        int.TryParse(datos[1],out iTemp);
                        this.Ancho = iTemp;
                        int.TryParse(datos[2], out iTemp);
                        this.Profundidad = iTemp;
                        int.TryParse(datos[3], out iTemp);
                        this.Altura = iTemp;
                        this.Sentido = datos[4];
                    }
                }
            }
        }

        /// <summary>
        /// Fills the fields from columns 0 to 5, 7 and 8 of the addressed line; column 6 is not
        /// read. With loadPrices, the same rank and line are read from the tariffs and prices
        /// tables, and the price item is matched by Referencia in the block's list. The price
        /// helper is created only when that match exists.
        /// </summary>
        public void Read(int rank = -1, int line = -2, bool loadPrices = false)
        {
            _Referencia = ReadReferencia(rank, line);
            _Sentido = ReadSentido(rank, line);
            _Ancho = ReadAncho(rank, line);
            _Profundidad = ReadProfundidad(rank, line);
            _Altura = ReadAltura(rank, line);
            _Codigo = ReadCodigo(rank, line);
            _CodigoEcoMob = ReadCodigoEcoMob(rank, line);
            _Peso = ReadPeso(rank, line);
            if (loadPrices)
            {
                Referencias = _CurrentCatalog.TableGetLine(CatalogEnum.TableId.catalogTableTariffs, rank, line);
                Precios = _CurrentCatalog.TableGetLine(CatalogEnum.TableId.catalogTablePrices, rank, line);
                _PrecioItem = BloquePadre.Precios.Where(x => x.Referencia == _Referencia).FirstOrDefault();
                if(_PrecioItem!=null)
                    _ArticuloPrecio = new ArticuloPrecioHelper(this, _CurrentCatalog);
            }
        }

        public void ReadPrice(int rank=-1,int line=-2)
        {
            // Three sources are tried. A block price list that is already loaded is searched by
            // Referencia. Otherwise a new price item on that list reads either the given rank and
            // line or, without a positive rank, the prices-table line found for Referencia.
            if (BloquePadre.Precios.Any())
                _PrecioItem = BloquePadre.Precios.Where(x => x.Referencia == _Referencia).FirstOrDefault();
            else
            if (rank > 0)
            {
                _PrecioItem = new PrecioTableItem(BloquePadre.Precios);
                _PrecioItem.Read(rank, line, true);
            }
            else
            {
                _PrecioItem = new PrecioTableItem(BloquePadre.Precios);
                line = _CurrentCatalog.TableGetLineRankFromName(CatalogEnum.TableId.catalogTablePrices, -1, 0, _Referencia, false);
                _PrecioItem.Read(-1, line, true);
            }

        }
        /// <summary>
        /// Column map shared by these readers and the writers below: 0 Referencia, 1 Sentido, 2
        /// Ancho, 3 Profundidad, 4 Altura, 5 Codigo, 7 CodigoEcoMob, 8 Peso.
        /// </summary>
        public string ReadReferencia(int rank, int line)
        {
            return ReadColumnString(rank, line, 0);
        }

        public string ReadSentido(int rank, int line)
        {
            return ReadColumnString(rank, line, 1);
        }

        public int ReadAncho(int rank, int line)
        {
            return ReadColumnInt(rank, line, 2);
        }

        public int ReadProfundidad(int rank, int line)
        {
            return ReadColumnInt(rank, line, 3);
        }

        public int ReadAltura(int rank, int line)
        {
            return ReadColumnInt(rank, line, 4);
        }


        public string ReadCodigo(int rank, int line)
        {
            return ReadColumnString(rank, line, 5);
        }

        public string ReadCodigoEcoMob(int rank, int line)
        {
            return ReadColumnString(rank, line, 7);
        }

        public string ReadPeso(int rank, int line)
        {
            return ReadColumnString(rank, line, 8);
        }

        /// <summary>
        /// Writes columns 0 to 5 in turn and does not stop at a failure; it returns false if any of
        /// them failed. The price write is not part of the result and needs PrecioItem to be
        /// non-null.
        /// </summary>
        public bool Write(int rank, int linea, bool writePrices = false)
        {
            bool result = true;
            bool pTemp = true;

            pTemp = WriteReferencia(rank, linea);
            // Keeps the first false, so once result is false a later success cannot set it back to
            // true.
            result = !pTemp ? pTemp : result;
            pTemp = WriteApertura(rank, linea);
            result = !pTemp ? pTemp : result;
            pTemp = WriteAncho(rank, linea);
            result = !pTemp ? pTemp : result;
            pTemp = WriteProfundidad(rank, linea);
            result = !pTemp ? pTemp : result;
            pTemp = WriteAltura(rank, linea);
            result = !pTemp ? pTemp : result;
            pTemp = WriteCodigo(rank, linea);
            result = !pTemp ? pTemp : result;
            if(writePrices)
                PrecioItem.WritePrecios("",rank, linea);
            return result;
        }
        public bool WriteReferencia(int rank, int line)
        {
            return WriteReferencia(_Referencia, rank, line);
        }
        /// <summary>
        /// Apertura writes the Sentido value into column 1.
        /// </summary>
        public bool WriteApertura(int rank, int line)
        {
            return WriteApertura(_Sentido, rank, line);
        }
        public bool WriteCodigo(int rank, int line)
        {
            return WriteCodigo(_Codigo, rank, line);
        }
        public bool WriteAncho(int rank, int line)
        {
            return WriteAncho(_Ancho, rank, line);
        }
        public bool WriteProfundidad(int rank, int line)
        {
            return WriteProfundidad(_Profundidad, rank, line);
        }
        public bool WriteAltura(int rank, int line)
        {
            return WriteAltura(_Altura, rank, line);
        }
        public bool WriteReferencia(string referencia, int rank, int line)
        {
            return WriteColumn(referencia, rank, line, 0);
        }
        public bool WriteCodigo(string codigo, int rank, int line)
        {
            return WriteColumn(codigo, rank, line, 5);
        }
        public bool WriteApertura(string apertura, int rank, int line)
        {
            return WriteColumn(apertura, rank, line, 1);
        }
        public bool WriteAncho(int ancho, int rank, int line)
        {
            return WriteColumn(ancho.ToString(), rank, line, 2);
        }
        public bool WriteProfundidad(int prof, int rank, int line)
        {
            return WriteColumn(prof.ToString(), rank, line, 3);
        }
        public bool WriteAltura(int altura, int rank, int line)
        {
            return WriteColumn(altura.ToString(), rank, line, 4);
        }
        #endregion read
    }
}
