/*
 * Item holds an article's references, prices, dimensions, supplier data, a model, a list of
 * finishes and a tree of sub-items whose Parent points back up. The Descripcion getter builds
 * display text from the stored texts, then adds finish and model lines that neither the heading
 * nor the parent already shows, while DescripcionResumida strips option and finish lines.
 * ItemUngroup splits an item of quantity N into N single units by cloning, saving the old
 * quantities in CantidadPerdida so that a later ReGroup can restore them. Clone and FromItem copy
 * the item's fields, building new sub-item trees but sharing finish, model and heading objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QuaneRix
{
    public class Item : ICloneable
    {
        #region Variables privadas

        private string _Referencia;
        private string _ReferenciaClave;
        private string _ReferenciaArticulo;
        private string _Codigo;
        private string _Apertura; 
        private string _ItemId;
        private string _Descripcion = string.Empty;
        private string _DescripcionModificada;
        private string _FirstObjectDesciption;
        /// <summary>
        /// Set to -1 by every constructor; ItemUngroupForAdd keeps only items still at -1.
        /// </summary>
        private int    _Number;
        private int    _NbFacto;
        private double _Cantidad;
        private double _CantidadPerdida;
        private double _Puntos;
        private double _PurchasePrice;
        private double _PrecioVentaSinIva;
        private double _PrecioVentaConIva;
        private double _PrecioVentaConIvaConDescuento;
        private string _Proveedor;

        private Double _Ancho;
        private Double _Alto;
        private Double _Fondo;
        /// <summary>
        /// Cached product of the three dimensions, refreshed only while all three are positive;
        /// otherwise it keeps the last product, or 0 if none was ever computed.
        /// </summary>
        private Double _Volumen;

        private Double _AnchoEnCatalogo;
        private Double _AltoEnCatalogo;
        private Double _FondoEnCatalogo;

        private string _ParentItemId = string.Empty;
        private bool _ModeloDistintoDelPadre = false;

        
        private string _Topic;
        private string _Layer;

        private string _CatalogName;
        private string _CatalogFileName;
        private string _CatalogCode;
        private string _BlockCode;

        private string _SupplierId;
        private string _SupplierCode;
        private string _SupplierName;

        private string _EcoMobCode;
      
        /// <summary>
        /// Taken from the parent when not given; its model and finishes decide which lines
        /// Descripcion adds.
        /// </summary>
        private Heading          _Heading;
        private Model            _Modelo;
        private List<FinishModel> _Acabados;
        private List<Item>       _SubItems;
        private List<FinishModel> _TiposCristal;

        /// <summary>
        /// Null for a root item. Descripcion reads the parent's description, and
        /// SetCantidadForUnGroup reads its NbFacto for a sub-item whose quantity is above 1, so a
        /// sub-item's parent must be set before those run.
        /// </summary>
        private Item _Parent = null;
        #endregion

        #region Constructors/Destructor

        /// <summary>
        /// Root item with no parent or heading; Number starts at -1 as in the other constructors.
        /// </summary>
        public Item()
        {
            _Number = -1;
            _Parent = null;
        }

        /// <summary>
        /// Inherits the parent's heading and supplier Id, code and name; a null parent leaves them
        /// unset.
        /// </summary>
        public Item(Item parent)
        {
            _Number = -1;
            _Parent = parent;

            if (_Parent != null)
            {
                _Heading = parent._Heading;
                SupplierId = parent.SupplierId;
                SupplierCode = parent.SupplierCode;
                SupplierName = parent.SupplierName;
            }
        }

        public Item(Heading heading, Item parent)
        {
            InitFromHeading(heading, parent);
        }
        /// <summary>
        /// Shared by the heading constructor and FromItem. A null heading falls back to the
        /// parent's heading, and a non-null parent supplies the supplier Id, code and name. Other
        /// fields are left as they are.
        /// </summary>
        private void InitFromHeading(Heading heading, Item parent)
        {
            _Number = -1;
            _Parent = parent;
            _Heading = heading;

            if (heading == null && _Parent != null)
            {
                _Heading = _Parent._Heading;
            }

            if (_Parent != null)
            {
                SupplierId = parent.SupplierId;
                SupplierCode = parent.SupplierCode;
                SupplierName = parent.SupplierName;
            }
        }

        /// <summary>
        /// The finalizer only drops references. It releases no unmanaged resource.
        /// </summary>
        ~Item()
        {
            _Modelo = null;
            _Acabados = null;
            _SubItems = null;
            _TiposCristal = null;
        }


        #endregion

        #region Propiedades

        public string Referencia
        {
            get { return _Referencia; }
            set { _Referencia = value; }
        }

        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        public string ReferenciaClave
        {
            get { return _ReferenciaClave; }
            set { _ReferenciaClave = value; }
        }

        public string ReferenciaArticulo
        {
            get { return _ReferenciaArticulo; }
            set { _ReferenciaArticulo = value; }
        }

        public string Apertura
        {
            get { return _Apertura; }
            set { _Apertura = value; }
        }

        public string ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }

        /// <summary>
        /// Starts from the first non-empty of DescripcionModificada, FirstObjectDesciption and the
        /// stored text, then adds lines of the form "Titulo : Nombre (Codigo)". The result is
        /// rebuilt on each read and never stored, so the setter's value is only the last fallback.
        /// </summary>
        public string Descripcion
        {
            get
            {
                string sRetorno = "";

                if (!string.IsNullOrEmpty(_DescripcionModificada))
                    sRetorno = _DescripcionModificada;
                else if (!string.IsNullOrEmpty(_FirstObjectDesciption))
                    sRetorno = _FirstObjectDesciption;
                else
                    sRetorno = _Descripcion;

                string sOptionComponent = "";

                string Descripcion_RemoveOptionComponentDePadre;

                // For a sub-item, the parent's full description is computed once here, and that
                // call recurses up to the root.
                if (this._Parent != null)
                {
                    Descripcion_RemoveOptionComponentDePadre = _Parent.Descripcion;


                    if (_Acabados != null)
                    {
                        foreach (var acabado in _Acabados)
                        {
                            sOptionComponent = string.Format("{0} : {1} ({2})", acabado.Titulo, acabado.Nombre, acabado.Codigo);

                            // A sub-item finish is appended only when it is not already in the
                            // text and no heading defines the same code, name and title.
                            if (!sRetorno.Contains(sOptionComponent))
                                if (_Heading == null || !(from x in _Heading.Acabados where x.Codigo == acabado.Codigo && x.Nombre == acabado.Nombre && x.Titulo == acabado.Titulo select x).Any())
                                    sRetorno = sRetorno + Environment.NewLine + sOptionComponent;


                            // A finish line that the parent's description already shows is removed
                            // from the child's. Example: a finish "Color : Blanco (7)" present in
                            // both leaves the child without that line. Only an occurrence preceded
                            // by a line break is removed, so such text at the very start of the
                            // child's text stays.
                            if (Descripcion_RemoveOptionComponentDePadre.Contains(sOptionComponent))
                                sRetorno = sRetorno.Replace(Environment.NewLine + sOptionComponent, "");

                        }
                    }
                }
                else
                {


                    // Modelo never returns null, so this branch depends only on a heading being
                    // set. A model whose code differs from the heading's adds "Modelo : Nombre
                    // (Codigo)", unless the code is empty or "(code)" already appears in the text.
                    if (_Heading != null && Modelo != null)
                    {
                        if (_Heading.Modelo.Codigo != Modelo.Codigo)
                        {
                            if (!string.IsNullOrEmpty(Modelo.Codigo))
                                if (!sRetorno.Contains("(" + Modelo.Codigo + ")"))
                                    sRetorno = sRetorno + Environment.NewLine + String.Format("Modelo : {0} ({1})", Modelo.Nombre, Modelo.Codigo);
                        }
                    }


                    if (_Acabados != null)
                    {
                        foreach (var acabado in _Acabados)
                        {
                            sOptionComponent = string.Format("{0} : {1} ({2})", acabado.Titulo, acabado.Nombre, acabado.Codigo);

                            if (!sRetorno.Contains(sOptionComponent))
                            {
                                // Unlike the sub-item branch, a root item without a heading, or
                                // with a heading whose Acabados is null, adds no finish lines.
                                if (_Heading != null)
                                {
                                    if (_Heading.Acabados != null)
                                        if (!(from x in _Heading.Acabados where x.Codigo == acabado.Codigo && x.Nombre == acabado.Nombre && x.Titulo == acabado.Titulo select x).Any())
                                            sRetorno = sRetorno + Environment.NewLine + sOptionComponent;


                                }
                            }
                        }
                    }
                }




                return sRetorno;
            }

            set
            {
                _Descripcion = value;
            }
        }

        /// <summary>
        /// Works on the same base text as Descripcion, but without the finish and model lines that
        /// Descripcion adds. The text is split on "\n" and, when it has more than one non-empty
        /// line, lines whose lower-cased form contains or starts with one of the option labels are
        /// dropped.
        /// </summary>
        public string DescripcionResumida
        {
            get
            {
                string sRetorno = "";

                if (!string.IsNullOrEmpty(_DescripcionModificada))
                    sRetorno = _DescripcionModificada;
                else if (!string.IsNullOrEmpty(_FirstObjectDesciption))
                    sRetorno = _FirstObjectDesciption;
                else
                    sRetorno = _Descripcion;


                string[] arrDescripcion;

                arrDescripcion = sRetorno.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                bool TieneSaltos = (arrDescripcion.Count() > 1);

                if (TieneSaltos)
                {
                    string sDescripcionResumida = "";

                    foreach (string lineadescription in arrDescripcion.ToList())
                    {
                        if (!lineadescription.ToLower().Contains("acabado frentes :") &&
                            !lineadescription.ToLower().Contains("acabado cascos :") &&
                            !lineadescription.ToLower().Contains("opción cajones :") &&
                            !lineadescription.ToLower().Contains("posición tirador :") &&
                            !lineadescription.ToLower().Contains("tiradores :") &&
                            !lineadescription.ToLower().StartsWith("colorido ") &&
                            !lineadescription.ToLower().StartsWith("acabado ") &&
                            !lineadescription.ToLower().StartsWith("opción ") &&
                            !lineadescription.ToLower().StartsWith("altura ") &&
                            !lineadescription.ToLower().StartsWith("cajón ") &&
                            !lineadescription.ToLower().StartsWith("cornisa") &&
                            !lineadescription.ToLower().StartsWith("zócalo") &&
                            !lineadescription.ToLower().StartsWith("encimera") &&
                            !lineadescription.ToLower().StartsWith("tipo") &&
                            !lineadescription.ToLower().StartsWith("cristal"))

                        {
                            sDescripcionResumida = sDescripcionResumida + lineadescription + "\n";
                        }
                    }

                    // If every line was dropped, the unfiltered text is kept instead of returning
                    // nothing.
                    if (!String.IsNullOrEmpty(sDescripcionResumida))
                        sRetorno = sDescripcionResumida;
                }

                // Removes one trailing "\n", the separator left after the last kept line. Example:
                // kept lines "A" and "B" build "A\nB\n", which becomes "A\nB".
                if (sRetorno.EndsWith("\n"))
                {
                    sRetorno = sRetorno.Substring(0, sRetorno.Length - 1);
                }


                return sRetorno;
            }

            // Writes the same field as the Descripcion setter.
            set
            {
                _Descripcion = value;
            }
        }

        public string CatalogName
        {
            get { return _CatalogName; }
            set { _CatalogName = value; }
        }

        public string CatalogFileName
        {
            get { return _CatalogFileName; }
            set { _CatalogFileName = value; }
        }

        public string CatalogCode
        {
            get { return _CatalogCode; }
            set { _CatalogCode = value; }
        }

        public string SupplierId
        {
            get { return _SupplierId; }
            set { _SupplierId = value; }
        }

        public string SupplierCode
        {
            get { return _SupplierCode; }
            set { _SupplierCode = value; }
        }

        public string SupplierName
        {
            get { return _SupplierName; }
            set { _SupplierName = value; }
        }

        public string DescripcionModificada
        {
            get { return _DescripcionModificada; }
            set { _DescripcionModificada = value; }
        }

        public string FirstObjectDesciption
        {
            get { return _FirstObjectDesciption; }
            set { _FirstObjectDesciption = value; }
        }

        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        public int NbFacto
        {
            get { return _NbFacto; }
            set { _NbFacto = value; }
        }

        public double Cantidad
        {
            get { return _Cantidad; }
            set { _Cantidad = value; }
        }


        /// <summary>
        /// The quantity saved by ItemUngroup, which ReGroup restores.
        /// </summary>
        public double CantidadPerdida
        {
            get { return _CantidadPerdida; }
            set { _CantidadPerdida = value; }
        }

        public double Puntos
        {
            get { return _Puntos; }
            set { _Puntos = value; }
        }

        public double PurchasePrice
        {
            get { return _PurchasePrice; }
            set { _PurchasePrice = value; }
        }

        public double PrecioVentaSinIva
        {
            get { return _PrecioVentaSinIva; }
            set { _PrecioVentaSinIva = value; }
        }

        public string Proveedor
        {
            get { return _Proveedor; }
            set { _Proveedor = value; }
        }

        public string BlockCode
        {
            get
            {
                return _BlockCode;
            }
            set
            {
                _BlockCode = value;
            }
        }

        public string EcoMobCode
        {
            get
            {
                return _EcoMobCode;
            }
            set
            {
                _EcoMobCode = value;
            }
        }

        /// <summary>
        /// Creates an empty Model on first read, so reads never return null; setting null makes the
        /// next read create a fresh one.
        /// </summary>
        public Model Modelo
        {
            get
            {
                if (_Modelo == null)
                {
                    _Modelo = new Model();
                }

                return _Modelo;
            }
            set
            {
                if (_Modelo != null)
                {
                    _Modelo = null;
                }

                _Modelo = value;

            }
        }

        /// <summary>
        /// Same lazy pattern: many members read this property, so calling them fills _Acabados with
        /// an empty list when it was null.
        /// </summary>
        public List<FinishModel> Acabados
        {
            get
            {
                if (_Acabados == null)
                {
                    _Acabados = new List<FinishModel>();
                }

                return _Acabados;
            }
            set
            {

                if (_Acabados != null)
                {
                    _Acabados = null;
                }

                _Acabados = value;

            }
        }

        /// <summary>
        /// ColorPuerta and Frente both look up finish type "26". Like Casco and Tirador, they
        /// return an empty FinishModel, never null, when no finish has that type.
        /// </summary>
        public FinishModel ColorPuerta
        {
            get { return AcabadoPorTipo("26"); }
        }

        public FinishModel Frente
        {
            get { return AcabadoPorTipo("26"); }
        }

        public FinishModel Casco
        {
            get { return AcabadoPorTipo("3"); }
        }

        public FinishModel Tirador
        {
            get { return AcabadoPorTipo("5"); }
        }

        /// <summary>
        /// Lazily created like Acabados; ItemUngroup, ReGroup and the copy methods read it, so they
        /// never see null.
        /// </summary>
        public List<Item> SubItems
        {
            get
            {
                if (_SubItems == null)
                {                    
                    _SubItems = new List<Item>();
                }

                return _SubItems;
            }
            set
            {
                if (_SubItems != null)
                {                   
                    _SubItems = null;
                }

                _SubItems = value;
            }
        }

        public double PrecioVentaConIva
        {
            get { return _PrecioVentaConIva; }
            set { _PrecioVentaConIva = value; }
        }

        public double PrecioVentaConIvaConDescuento
        {
            get { return _PrecioVentaConIvaConDescuento; }
            set { _PrecioVentaConIvaConDescuento = value; }
        }

        /// <summary>
        /// Each dimension setter refreshes the volume. Example: Ancho 2, Alto 3, Fondo 4 give 24;
        /// setting Fondo to 0 afterwards leaves Volumen at 24, because the product is recomputed
        /// only while all three are positive.
        /// </summary>
        public Double Ancho
        {
            get { return _Ancho; }
            set
            {
                _Ancho = value;

                if (_Ancho > 0 && _Alto > 0 && _Fondo > 0)
                    _Volumen = _Ancho * _Alto * _Fondo;
            }
        }

        public Double Alto
        {
            get { return _Alto; }
            set
            {
                _Alto = value;

                if (_Ancho > 0 && _Alto > 0 && _Fondo > 0)
                    _Volumen = _Ancho * _Alto * _Fondo;
            }
        }

        public Double Fondo
        {
            get { return _Fondo; }
            set
            {
                _Fondo = value;

                if (_Ancho > 0 && _Alto > 0 && _Fondo > 0)
                    _Volumen = _Ancho * _Alto * _Fondo;
            }
        }

        public Double Volumen
        {
            get
            {
                if (_Ancho > 0 && _Alto > 0 && _Fondo > 0)
                    _Volumen = _Ancho * _Alto * _Fondo;

                return _Volumen;
            }
        }

        public Double AnchoEnCatalogo
        {
            get { return _AnchoEnCatalogo; }
            set { _AnchoEnCatalogo = value; }
        }

        public Double AltoEnCatalogo
        {
            get { return _AltoEnCatalogo; }
            set { _AltoEnCatalogo = value; }
        }

        public Double FondoEnCatalogo
        {
            get { return _FondoEnCatalogo; }
            set { _FondoEnCatalogo = value; }
        }

        public string ParentItemId
        {
            get { return _ParentItemId; }
            set { _ParentItemId = value; }
        }

        public bool ModeloDistintoDelPadre
        {
            get { return _ModeloDistintoDelPadre; }
            set { _ModeloDistintoDelPadre = value; }
        }

        public string Topic
        {
            get { return _Topic; }
            set { _Topic = value; }
        }

        public string Layer
        {
            get { return _Layer; }
            set { _Layer = value; }
        }

        /// <summary>
        /// Finishes of type "30". While the cached list is empty it is rebuilt from Acabados on
        /// every read; once it has entries it is kept, so finishes added to Acabados later are not
        /// picked up.
        /// </summary>
        public List<FinishModel> TiposCristal
        {
            get
            {              
                if (_TiposCristal == null)
                    _TiposCristal = new List<FinishModel>();

                if (_TiposCristal.Count == 0)
                {
                    if (Acabados.FindAll(x => x.Tipo.Equals("30")) != null)
                    {
                        _TiposCristal = null;
                        _TiposCristal = Acabados.FindAll(x => x.Tipo.Equals("30"));
                    }
                }

                return _TiposCristal;
            }
          
        }

        /// <summary>
        /// Reading this property changes the item. For a quantity N above 1 it returns this item
        /// plus N-1 clones, each with quantity 1 and Number -1, and sets this item to 1 too, with
        /// the old values saved for ReGroup. A fractional quantity is truncated, so 3.5 yields 3
        /// items. A quantity of 1 or less returns only this item, and so does a second read after a
        /// split, because the quantity is then 1.
        /// </summary>
        public List<Item> ItemUngroup
        {
           
            get
            {
                List<Item> lstItems = new List<Item>();
                lstItems.Add(this);

                if (Cantidad > 1)
                {
                    int iSetCantidad = (int)Cantidad;

                    for (int i = 0; i < iSetCantidad - 1; i++)
                    {
                        // Clones are taken before this item's own quantities change, so each
                        // clone's sub-items start from the original quantities and are divided
                        // once, by the call two lines below.
                        Item tmp = CloneItemForUngroup();
                        lstItems.Add(tmp);
                        tmp.SetCantidadForUnGroup(false);
                    }

                    // Runs after the loop: run first, the clones would copy already divided
                    // sub-item quantities and divide them again.
                    SetCantidadForUnGroup(false);
                }

                return lstItems;
            }
        }

        /// <summary>
        /// Also performs the split above. Clones always pass the filter; this item is included only
        /// if its own Number is still -1.
        /// </summary>
        public List<Item> ItemUngroupForAdd
        {
            get { return ItemUngroup.Where(x => x.Number == -1).ToList(); }
        }

        public Item Parent
        {
            get => _Parent;
            set => _Parent = value;
        }

        #endregion

        /// <summary>
        /// Adds the item only if no sub-item has the same ItemId and returns whether it was added;
        /// two null ItemIds count as equal. The added item's Parent is not changed.
        /// </summary>
        public bool AddSubItem(Item add)
        {
            bool bAdd = false;

            if (!(from x in SubItems where x.ItemId == add.ItemId select x).Any())
            {
                SubItems.Add(add);
                bAdd = true;
            }

            return bAdd;
        }

        /// <summary>
        /// Saves the current quantity for ReGroup, then sets it to 1. Sub-items with quantity above
        /// 1 are divided by the parent's NbFacto instead. Example: 4 with NbFacto 2 gives 2.
        /// A parent with no NbFacto set (0) leaves them undivided.
        /// </summary>
        private void SetCantidadForUnGroup(bool subItem = false)
        {
            _CantidadPerdida = _Cantidad;


            _Cantidad = (subItem && _Cantidad > 1) ? _Cantidad / Math.Max(_Parent.NbFacto, 1) : 1;

            // Sub-items pass true, so every level is divided by its own parent's NbFacto.
            for (int i = 0; i < SubItems.Count; i++)
            {
                SubItems[i].SetCantidadForUnGroup(true);
            }
        }

        /// <summary>
        /// Restores the quantities saved by SetCantidadForUnGroup through the whole sub-item tree.
        /// An item never split has CantidadPerdida 0 and keeps its quantity. Clones made by
        /// ItemUngroup saved 1 when they were split, so only the original item gets N back.
        /// </summary>
        public void ReGroup()
        {
            if (_CantidadPerdida > 0)
            {
                _Cantidad = _CantidadPerdida;
            }

            for (int i = 0; i < SubItems.Count; i++)
            {
                SubItems[i].ReGroup();
            }
        }

        /// <summary>
        /// Compares Titulo case-insensitively through ToLower and returns the first match, or a new
        /// empty FinishModel when none matches.
        /// </summary>
        public FinishModel AcabadoPorTitulo(string titulo)
        {
            FinishModel retorno = Acabados.Where(x => x.Titulo.ToLower() == titulo.ToLower()).FirstOrDefault();

            return retorno != null ? retorno : new FinishModel();
        }

        public FinishModel AcabadoPorTipo(string tipo)
        {
            FinishModel retorno = Acabados.Where(x => x.Tipo == tipo).FirstOrDefault();
            return retorno != null ? retorno : new FinishModel();
        }

        #region ICloneable Members

        /// <summary>
        /// Number -1 is the value ItemUngroupForAdd selects on.
        /// </summary>
        public Item CloneItemForUngroup()
        {
            Item it = CloneItem();
            it.Cantidad = 1;
            it.Number = -1;
            return it;
        }

        public Item CloneItem()
        {
            return (Item)(this.Clone());
        }

        /// <summary>
        /// Deep-copies sub-items, which get the clone as Parent. Finish objects are shared with the
        /// source, as are Heading, Parent and Modelo. _CantidadPerdida is not copied.
        /// </summary>
        public object Clone()
        {
            // The constructor falls back to the parent's heading when this item's heading is null,
            // so the clone can end up with a heading where the source had none.
            Item it = new Item(this._Heading, this._Parent);

            it._Referencia = this._Referencia;
            it._ReferenciaClave = this._ReferenciaClave;
            it._ReferenciaArticulo = this._ReferenciaArticulo;
            it._Codigo = this._Codigo;
            it._Apertura = this._Apertura;
            it._ItemId = this._ItemId;
            it._Descripcion = this._Descripcion;
            it._DescripcionModificada = this._DescripcionModificada;
            it._FirstObjectDesciption = this._FirstObjectDesciption;
            it._Number = this._Number;
            it._NbFacto = this._NbFacto;
            it._Cantidad = this._Cantidad;
            it._Puntos = this._Puntos;
            it._PurchasePrice = _PurchasePrice;
            it._PrecioVentaSinIva = _PrecioVentaSinIva;
            it._PrecioVentaConIva = this._PrecioVentaConIva;
            it._PrecioVentaConIvaConDescuento = this._PrecioVentaConIvaConDescuento;
            it._Proveedor = this._Proveedor;
            it._Ancho = this._Ancho;
            it._Alto = this._Alto;
            it._Fondo = this._Fondo;
            it._Volumen = this._Volumen;
            it._AnchoEnCatalogo = this._AnchoEnCatalogo;
            it._AltoEnCatalogo = this._AltoEnCatalogo;
            it._FondoEnCatalogo = this._FondoEnCatalogo;
            it._ParentItemId = this._ParentItemId;
            it._ModeloDistintoDelPadre = this._ModeloDistintoDelPadre;
            it._Topic = this._Topic;
            it._Layer = this._Layer;
            it._CatalogName = this._CatalogName;
            it._CatalogCode = this._CatalogCode;
            it._BlockCode = this._BlockCode;
            it._SupplierId = this._SupplierId;
            it._SupplierCode = this._SupplierCode;
            it._SupplierName = this._SupplierName;
            it._EcoMobCode = _EcoMobCode;
            it._Modelo = this._Modelo;
            it._CatalogFileName = this._CatalogFileName;
            

            // A new list, so adding or removing finishes on the clone leaves the source's list
            // alone; reading this.Acabados also gives the source an empty list if it had none.
            it._Acabados = new List<FinishModel>();
            it._Acabados.AddRange(this.Acabados);

            it._SubItems = new List<Item>();
            // Each sub-item is cloned recursively and re-parented to the clone, so the copied tree
            // points at the copy.
            foreach (Item item in SubItems)
            {
                Item sub = (Item)item.Clone();
                sub._Parent = it;
                it._SubItems.Add(sub);
            }

            return it;
        }

        /// <summary>
        /// Overwrites this item with the source's values, including its heading and Parent.
        /// _CantidadPerdida and the cached _TiposCristal list keep their current values.
        /// </summary>
        public void FromItem(Item item)
        {
            InitFromHeading(item._Heading, item._Parent);

            _Referencia = item._Referencia;
            _ReferenciaClave = item._ReferenciaClave;
            _ReferenciaArticulo = item._ReferenciaArticulo;
            _Codigo = item._Codigo;
            _Apertura = item._Apertura;
            _ItemId = item._ItemId;
            _Descripcion = item._Descripcion;
            _DescripcionModificada = item._DescripcionModificada;
            _FirstObjectDesciption = item._FirstObjectDesciption;
            _Number = item._Number;
            _NbFacto = item._NbFacto;
            _Cantidad = item._Cantidad;
            _Puntos = item._Puntos;
            _PurchasePrice = item._PurchasePrice;
            _PrecioVentaSinIva = item._PrecioVentaSinIva;
            _PrecioVentaConIva = item._PrecioVentaConIva;
            _PrecioVentaConIvaConDescuento = item._PrecioVentaConIvaConDescuento;
            _Proveedor = item._Proveedor;
            _Ancho = item._Ancho;
            _Alto = item._Alto;
            _Fondo = item._Fondo;
            _Volumen = item._Volumen;
            _AnchoEnCatalogo = item._AnchoEnCatalogo;
            _AltoEnCatalogo = item._AltoEnCatalogo;
            _FondoEnCatalogo = item._FondoEnCatalogo;
            _ParentItemId = item._ParentItemId;
            _ModeloDistintoDelPadre = item._ModeloDistintoDelPadre;
            _Topic = item._Topic;
            _Layer = item._Layer;
            _CatalogName = item._CatalogName;
            _CatalogCode = item._CatalogCode;
            _BlockCode = item._BlockCode;
            _SupplierId = item._SupplierId;
            _SupplierCode = item._SupplierCode;
            _SupplierName = item._SupplierName;
            _EcoMobCode = item._EcoMobCode;
            _Modelo = item._Modelo;
            _CatalogFileName = item._CatalogFileName;
            

            _Acabados = new List<FinishModel>();
            _Acabados.AddRange(item.Acabados);

            _SubItems = new List<Item>();

            foreach (Item it in item.SubItems)
            {

                // Unlike Clone, each copied sub-item keeps the source sub-item's Parent rather
                // than pointing at this item.
                Item tmp = new Item(it._Heading, it._Parent);
                tmp.FromItem(it);
                _SubItems.Add(tmp);
            }
        }
        #endregion
    }
}
