/*
 * Holds one loaded scene. In the XML mode, the constructor reads the scene file through
 * VellerelFiles and copies its header values, seller, warehouse, customer, headings, suppliers and
 * items into fields, which the properties then serve. Furniture, appliance and accessory views are
 * rebuilt on each read from the items of headings with matching topic codes. The layer and
 * supplier filters run over the scene-level item list instead. Finish properties search the
 * current Heading's Acabados by Tipo code and keep the first hit once its Codigo is filled, so a
 * later Heading change does not replace it. Dispose clears and drops the loaded lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaneRix
{
    public class Scene : IDisposable
    {
        /// <summary>
        /// This is the only load mode the constructor accepts; any other modo value reaches the
        /// default branch and throws.
        /// </summary>
        public const int MODO_XML = 0;
        #region Constantes de Topic
        //Los 5 primeros topics se contabilizan para repartir el beneficio o muebles comprados entre proveedores. Con anterioridad se consideraba seleccionable hasta la posición 5
        public const string TOPIC_COCINA = "0";
        public const string TOPIC_ELECTRO = "3";
        public const string TOPIC_BANYO = "1";
        public const string TOPIC_SANITARIO = "4";
        public const string TOPIC_OFICINA = "2";
        //Los topics 5 o superiores no se contabilizan para repartir el beneficio. Son productos de entrega o instalación que no se compran
        public const string TOPIC_TRABAJOS = "5";
        public const string TOPIC_ACCESORIOS = "6";
        public const string TOPIC_ENTREGA = "7";
        public const string TOPIC_INSTALACION = "8";
        public const string TOPIC_ARMARIOS = "9";
        #endregion

        private string _Nombre;
        /// <summary>
        /// The constructor does not load this field. It stays null until the Modelos setter is
        /// used, and the Modelos getter does not create a list.
        /// </summary>
        private List<Model> _Modelos;
        private string _SetupFullFileName;
        private string _SuppliersFullFileName;
        private string _SceneFullFileName;

        private Seller _Vendedor;
        private List<Seller> _Vendedores;
        private Site _Almacen;
        private Customer _Cliente;
        private List<Heading> _Headings;
        private Heading _Heading;
        private List<Supplier> _Proveedores;
        private List<Supplier> _ProveedoresEnEscena;
        private Supplier _ProveedorGeneral;
        /// <summary>
        /// This is the scene-level item list read from the scene XML. ArticulosPorLayer and
        /// ArticulosPorProveedor filter this list, whereas Muebles, Electrodomesticos and
        /// Accesorios take their items from Headings instead.
        /// </summary>
        private List<Item> _Articulos;
        private double _Iva;
        private double _PurchasePriceScene;
        private string _SiteExtra1;
        private string _Comment;
        private string _CustomerComment;
        private string _CreationDate;

        /// <summary>
        /// Each single-finish field starts as a blank FinishModel from Inicializa and is swapped on
        /// a later read for the first matching finish in Heading.Acabados. The plural list fields
        /// beside them stay null until their own getter first runs.
        /// </summary>
        private FinishModel _Frente;
        private List<FinishModel> _Frentes;
        private FinishModel _Casco;
        private List<FinishModel> _Cascos;
        private List<FinishModel> _TiposCristal;

        private FinishModel _Zocalo;
        private List<FinishModel> _Zocalos;

        private FinishModel _Encimera;
        private List<FinishModel> _Encimeras;

        private FinishModel _Cornisa;
        private List<FinishModel> _Cornisas;

        private FinishModel _AlturaZocalo;
        private FinishModel _Contorno;
        private List<FinishModel> _Contornos;

        private FinishModel _Perfiles;
        private FinishModel _ColoridoCajon;
        private List<FinishModel> _Tiradores;

        /// <summary>
        /// Holds the layer "5" item list handed out by EncimeraArticulos, reused while the number
        /// of such items stays the same.
        /// </summary>
        private List<Item> _EncimeraArticulos;

        private FinishModel _Tapaluz;
        private List<FinishModel> _Tapaluces;

        /// <summary>
        /// Set only in the constructor; it supplies the EscenaXml, SiteXml and SupplierXml objects
        /// that all loaded values come from.
        /// </summary>
        private VellerelFiles _Ficheros;
        #region IDisposable Support
        private bool disposedValue = false; // Para detectar llamadas redundantes
        #endregion
        #region Constructores
        public Scene(int modo, string rutaFichero)
        {
            // Inicializa runs before anything else so that every single-finish field is non-null,
            // because the finish getters call .Codigo on them without a null check.
            Inicializa(rutaFichero);
            switch (modo)
            {
                case MODO_XML:
                    // The setup and supplier paths are passed empty here because they are only
                    // available after the scene has been read. They are assigned to Site and
                    // Supplier below, before SiteXml and SupplierXml are first used.
                    _Ficheros = new VellerelFiles(rutaFichero, "", "");
                    _Nombre = _Ficheros.EscenaXml.Nombre;
                    _SetupFullFileName = _Ficheros.EscenaXml.RutaSetupFullFileName;
                    _SuppliersFullFileName = _Ficheros.EscenaXml.RutaSuppliersFullFileName;
                    _Iva = _Ficheros.EscenaXml.Iva;
                    _PurchasePriceScene = _Ficheros.EscenaXml.PurchasePriceScene;
                    _SiteExtra1 = _Ficheros.EscenaXml.SiteExtra1;
                    _SceneFullFileName = _Ficheros.EscenaXml.SceneFullFileName;
                    _Ficheros.Site = _SetupFullFileName;
                    _Ficheros.Supplier = _SuppliersFullFileName;
                    _Vendedores = _Ficheros.SiteXml.Vendedores;
                    // When this lookup gives null, the warehouse is not looked up and _Almacen
                    // stays null, so the Almacen property later returns a new empty Site.
                    _Vendedor = _Ficheros.SiteXml.RecuperarVendedor(_Ficheros.EscenaXml.CodigoVendedor);
                    if (_Vendedor != null)
                        _Almacen = _Ficheros.SiteXml.RecuperarAlmacen(_Vendedor.CodigoAlmacen);
                    _Cliente = _Ficheros.EscenaXml.Cliente;
                    _Headings = _Ficheros.EscenaXml.Headings;
                    _Heading = _Ficheros.EscenaXml.Heading;
                    _Proveedores = _Ficheros.SupplierXml.Proveedores;
                    // RecuperarProveedoresEnEscena receives the supplier list read on the line
                    // above, and the general supplier is then taken from its result together with
                    // the current Heading, so these steps must keep this order. With no Heading,
                    // _ProveedorGeneral stays null.
                    _ProveedoresEnEscena = _Ficheros.EscenaXml.RecuperarProveedoresEnEscena(_Proveedores);
                    if (_Heading != null)
                    {
                        _ProveedorGeneral = _Ficheros.EscenaXml.RecuperarProveedorGeneral(_ProveedoresEnEscena, _Heading);
                    }
                    _Articulos = _Ficheros.EscenaXml.Articulos;
                    _CustomerComment = _Ficheros.EscenaXml.CustomerComment;
                    _Comment = _Ficheros.EscenaXml.Comment;
                    _CreationDate = _Ficheros.EscenaXml.CreationDate;
                    break;
                default:
                    // Inicializa has already run by the time an unknown mode throws here, but no
                    // scene file has been opened.
                    throw (new Exception("No se ha indicado un modo de carga."));
            }
        }
        /// <summary>
        /// Asignar nuevos objetos para forzar que no estén con valores 'nothing'
        /// </summary>
        private void Inicializa(string rutaFichero)
        {
            // Only the single-finish fields plus _TiposCristal and _Tiradores are created here.
            // The other finish lists, such as _Frentes and _Cascos, are created by their own
            // getters when null.
            _Frente = new FinishModel();
            _Casco = new FinishModel();
            _TiposCristal = new List<FinishModel>();
            _Zocalo = new FinishModel();
            _Encimera = new FinishModel();
            _Cornisa = new FinishModel();
            _Tapaluz = new FinishModel();
            _AlturaZocalo = new FinishModel();
            _Tiradores = new List<FinishModel>();
            _Contorno = new FinishModel();
            _Perfiles = new FinishModel();
            _ColoridoCajon = new FinishModel();
        }
        #endregion

        #region Destructor Scene
        /// <summary>
        /// The finalizer only sets references to null. Unlike Dispose it does not clear the lists,
        /// so lists handed out earlier keep their contents.
        /// </summary>
        ~Scene()
        {
            _Frente = null;
            _Casco = null;
            _Zocalo = null;
            _Encimera = null;
            _Cornisa = null;
            _AlturaZocalo = null;
            _Vendedor = null;
            _Almacen = null;
            _Cliente = null;
            _ProveedorGeneral = null;
            _Contorno = null;
            _Perfiles = null;
            _ColoridoCajon = null;
            _Tiradores = null;
            _TiposCristal = null;
            _Vendedores = null;
            _Headings = null;
            _Heading = null;
            _Proveedores = null;
            _ProveedoresEnEscena = null;
            _Articulos = null;
            _Ficheros = null;
        }
        #endregion

        #region Propiedades Scene
        public string Nombre
        {
            get
            {
                return _Nombre;
            }
            set
            {
                _Nombre = value;
            }
        }
        public List<Model> Modelos
        {
            get
            {
                return _Modelos;
            }
            set
            {
                _Modelos = value;
            }
        }
        public string SetupFullFileName
        {
            get
            {
                return _SetupFullFileName;
            }
            set
            {
                _SetupFullFileName = value;
            }
        }
        public string SuppliersFullFileName
        {
            get
            {
                return _SuppliersFullFileName;
            }
            set
            {
                _SuppliersFullFileName = value;
            }
        }
        /// <summary>
        /// A null seller, whether from a failed lookup in the constructor or a null set, is
        /// replaced on read by a new empty Seller. That instance is stored, so later reads return
        /// the same object.
        /// </summary>
        public Seller Vendedor
        {
            get
            {
                if (_Vendedor == null)
                {
                    _Vendedor = new Seller();
                }
                return _Vendedor;
            }
            set
            {
                _Vendedor = value;
            }
        }
        /// <summary>
        /// Same lazy rule as Vendedor: with no warehouse found, a new empty Site is created on
        /// first read and kept.
        /// </summary>
        public Site Almacen
        {
            get
            {
                if (_Almacen == null)
                {
                    _Almacen = new Site();
                }
                return _Almacen;
            }
            set
            {
                _Almacen = value;
            }
        }
        public Customer Cliente
        {
            get
            {
                if (_Cliente == null)
                {
                    _Cliente = new Customer();
                }
                return _Cliente;
            }
            set
            {
                _Cliente = value;
            }
        }
        /// <summary>
        /// Same lazy rule: a missing list becomes an empty list that is stored, so later additions
        /// to it remain visible through this property.
        /// </summary>
        public List<Supplier> ProveedoresEnEscena
        {
            get
            {
                if (_ProveedoresEnEscena == null)
                {
                    _ProveedoresEnEscena = new List<Supplier>();
                }
                return _ProveedoresEnEscena;
            }
            set
            {
                _ProveedoresEnEscena = value;
            }
        }
        public List<Heading> Headings
        {
            get
            {
                if (_Headings == null)
                {
                    _Headings = new List<Heading>();
                }
                return _Headings;
            }
            set
            {
                _Headings = value;
            }
        }
        /// <summary>
        /// Reading this property on a scene with no loaded items stores an empty list.
        /// ArticulosPorProveedor reads the field directly, so it then finds a list rather than
        /// null.
        /// </summary>
        public List<Item> Articulos
        {
            get
            {
                if (_Articulos == null)
                {
                    _Articulos = new List<Item>();
                }
                return _Articulos;
            }
            set
            {
                _Articulos = value;
            }
        }
        /// <summary>
        /// Only furniture and appliances are counted; accessories have their own AccesoriosVolumen
        /// and are not included. Each part rebuilds its item list on every read.
        /// </summary>
        public double Volumen
        {
            get
            {
                return MueblesVolumen + ElectroVolumen;
            }
        }
        public double MueblesVolumen
        {
            get
            {
                // Each item contributes Volumen times Cantidad; for example, items of volume 0.5 ×
                // 2 and 1.0 × 1 give 2.0.
                return Muebles.Sum(s => s.Volumen * s.Cantidad);
            }
        }
        public List<Item> Muebles
        {
            get
            {
                // Concatenates the items of topics COCINA, ARMARIOS, OFICINA and BANYO, in that
                // order. The empty-list branches give the same result as always calling AddRange,
                // since ArticulosPorTopic returns a new list each time.
                List<Item> vLista = ArticulosPorTopic(TOPIC_COCINA);
                if (vLista.Count == 0)
                {
                    vLista = ArticulosPorTopic(TOPIC_ARMARIOS);
                }
                else
                {
                    vLista.AddRange(ArticulosPorTopic(TOPIC_ARMARIOS));
                }
                if (vLista.Count == 0)
                {
                    vLista = ArticulosPorTopic(TOPIC_OFICINA);
                }
                else
                {
                    vLista.AddRange(ArticulosPorTopic(TOPIC_OFICINA));
                }
                if (vLista.Count == 0)
                {
                    vLista = ArticulosPorTopic(TOPIC_BANYO);
                }
                else
                {
                    vLista.AddRange(ArticulosPorTopic(TOPIC_BANYO));
                }
                return vLista;
            }
        }
        public List<Item> MueblesSinAgrupar
        {
            get
            {
                // Muebles builds a new list, so adding clones below leaves the headings' own lists
                // unchanged in length. The Cantidad reset, however, is made on the Item objects
                // that ArticulosPorTopic returned.
                List<Item> vLista = Muebles;
                // An item with Cantidad 3 adds two clones and is itself reset to 1, so it
                // appears three times in the result.
                if (vLista.Where(x => x.Cantidad > 1).Any())
                {
                    // An item with a Cantidad between 1 and 2, for example 1.5, is selected here
                    // but gets n = 1 below. The inner loop then never runs, so it stays at 1.5
                    // with no clone.
                    List<Item> vListaAux = vLista.Where(x => x.Cantidad > 1).ToList();
                    for (int i = 0; i < vListaAux.Count; i++)
                    {
                        // The (int) cast truncates a fractional Cantidad: 2.7 gives n = 2, so one
                        // clone is made and the item is set to 1. If a later read meets the same
                        // Item objects, they already have Cantidad 1 and are not split again.
                        for (int j = 1, n = (int)vListaAux[i].Cantidad; j < n; j++)
                        {
                            // The count is taken before Cantidad is reset on the first pass; later
                            // clones are taken after the reset.
                            Item vItem = vListaAux[i].CloneItemForUngroup();
                            vListaAux[i].Cantidad = 1;
                            vLista.Add(vItem);
                        }
                    }
                }
                return vLista;
            }
        }
        public double AccesoriosVolumen
        {
            get
            {
                // Same Volumen × Cantidad sum as MueblesVolumen, taken over TOPIC_ACCESORIOS items
                // only.
                return Accesorios.Sum(s => s.Volumen * s.Cantidad);
            }
        }
        public List<Item> Accesorios
        {
            get
            {
                return ArticulosPorTopic(TOPIC_ACCESORIOS);
            }
        }
        public List<Item> EncimeraArticulos
        {
            get
            {
                // The cache is rebuilt only when its count differs from a fresh count of layer "5"
                // items. A change that keeps the count the same returns the earlier list. Clear
                // empties the old list object, so a caller still holding it sees it empty.
                if (_EncimeraArticulos != null && !(_EncimeraArticulos.Count.Equals(ArticulosPorLayer("5").Count)))
                {
                    _EncimeraArticulos.Clear();
                    _EncimeraArticulos = null;
                }
                if (_EncimeraArticulos == null)
                    _EncimeraArticulos = ArticulosPorLayer("5");
                return _EncimeraArticulos;
            }
        }
        public double ElectroVolumen
        {
            get
            {
                return Electrodomesticos.Sum(s => s.Volumen * s.Cantidad);
            }
        }
        public List<Item> Electrodomesticos
        {
            get
            {
                // Collects the items of every heading whose TopicCode is TOPIC_ELECTRO, as a new
                // list on each read.
                return ArticulosPorTopic(TOPIC_ELECTRO);
            }
        }
        /// <summary>
        /// Devuelve lista de vendedores
        /// </summary>
        public List<Seller> Vendedores
        {
            get
            {
                if (_Vendedores == null)
                {
                    _Vendedores = new List<Seller>();
                }
                return _Vendedores;
            }
            set
            {
                _Vendedores = value;
            }
        }
        public Model Modelo
        {
            get
            {
                // Goes through the Heading property, which creates an empty Heading when none is
                // set, so these follow whichever Heading is current.
                return Heading.Modelo;
            }
        }
        public List<FinishModel> Acabados
        {
            get
            {
                return Heading.Acabados;
            }
        }
        public FinishModel Frente
        {
            get
            {
                // A cached finish with a non-empty Codigo is returned as is. While Codigo is
                // empty, the Tipo "26" lookup repeats on every read. When nothing matches, the
                // blank object from Inicializa is returned rather than null.
                if (string.IsNullOrEmpty(_Frente.Codigo))
                {
                    if (RecuperaAcabado("26") != null)
                    {
                        _Frente = null;
                        _Frente = RecuperaAcabado("26");
                    }
                }
                return _Frente;
            }
        }
        public List<FinishModel> Frentes
        {
            get
            {
                if (_Frentes == null)
                    _Frentes = new List<FinishModel>();
                // An empty cache is refilled on every read, so with no Tipo "26" finish the search
                // repeats each time. Once the list is non-empty, it is kept even if Heading
                // changes.
                if (_Frentes.Count == 0)
                {
                    _Frentes = RecuperaAcabados("26");
                }
                return _Frentes;
            }
        }
        public FinishModel Casco
        {
            get
            {
                // Same rule as Frente, using Tipo "3".
                if (string.IsNullOrEmpty(_Casco.Codigo))
                {
                    if (RecuperaAcabado("3") != null)
                    {
                        _Casco = null;
                        _Casco = RecuperaAcabado("3");
                    }
                }
                return _Casco;
            }
        }
        public List<FinishModel> Cascos
        {
            get
            {
                // Same refill-while-empty rule as Frentes, using Tipo "3".
                if (_Cascos == null)
                    _Cascos = new List<FinishModel>();
                if (_Cascos.Count == 0)
                {
                    _Cascos = RecuperaAcabados("3");
                }
                return _Cascos;
            }
        }
        public List<FinishModel> TiposCristal
        {
            get
            {
                // Collects finishes of Tipo "30" or "58" in Acabados order, so the two types may
                // be interleaved. The list is kept once it is non-empty.
                if (_TiposCristal.Count == 0)
                {
                    List<FinishModel> vA = Heading.Acabados.FindAll(delegate (FinishModel x)
                        {
                            return x.Tipo.Equals("30") || x.Tipo.Equals("58");
                        });
                    if (vA != null)
                    {
                        _TiposCristal = null;
                        _TiposCristal = vA;
                    }
                }
                return _TiposCristal;
            }
        }
        public FinishModel Zocalo
        {
            get
            {
                // Same rule as Frente, using Tipo "10".
                if (string.IsNullOrEmpty(_Zocalo.Codigo))
                {
                    if (RecuperaAcabado("10") != null)
                    {
                        _Zocalo = null;
                        _Zocalo = RecuperaAcabado("10");
                    }
                }
                return _Zocalo;
            }
        }
        public List<FinishModel> Zocalos
        {
            get
            {
                if (_Zocalos == null)
                    _Zocalos = new List<FinishModel>();
                if (_Zocalos.Count == 0)
                {
                    _Zocalos = RecuperaAcabados("10");
                }
                return _Zocalos;
            }
        }
        public FinishModel ColoridoCajon
        {
            get
            {
                // Same rule as Frente, using Tipo "35".
                if (string.IsNullOrEmpty(_ColoridoCajon.Codigo))
                {
                    if (RecuperaAcabado("35") != null)
                    {
                        _ColoridoCajon = null;
                        _ColoridoCajon = RecuperaAcabado("35");
                    }
                }
                return _ColoridoCajon;
            }
        }
        public FinishModel Encimera
        {
            get
            {
                // Tipo "8" is tried first, and Tipo "100" only if Codigo is still empty
                // afterwards. A Tipo "8" finish with a Codigo therefore always takes precedence.
                if (string.IsNullOrEmpty(_Encimera.Codigo))
                {
                    FinishModel vFinishModel = RecuperaAcabado("8");
                    if (vFinishModel != null)
                    {
                        _Encimera = null;
                        _Encimera = vFinishModel;
                    }
                }
                if (string.IsNullOrEmpty(_Encimera.Codigo))
                {
                    FinishModel vFinishModel = RecuperaAcabado("100");
                    if (vFinishModel != null)
                    {
                        _Encimera = null;
                        _Encimera = vFinishModel;
                    }
                }
                return _Encimera;
            }
        }
        public List<FinishModel> Encimeras
        {
            get
            {
                if (_Encimeras == null)
                    _Encimeras = new List<FinishModel>();
                // All Tipo "8" finishes come first, then all Tipo "100" ones. If both are absent,
                // the list stays empty and is rebuilt on the next read.
                if (_Encimeras.Count == 0)
                {
                    _Encimeras = RecuperaAcabados("8");
                    if (_Encimeras == null) _Encimeras = new List<FinishModel>();
                    _Encimeras.AddRange(RecuperaAcabados("100"));
                }
                return _Encimeras;
            }
        }
        public FinishModel Cornisa
        {
            get
            {
                // Same rule as Frente, using Tipo "11".
                if (string.IsNullOrEmpty(_Cornisa.Codigo))
                {
                    if (RecuperaAcabado("11") != null)
                    {
                        _Cornisa = null;
                        _Cornisa = RecuperaAcabado("11");
                    }
                }
                return _Cornisa;
            }
        }
        public List<FinishModel> Cornisas
        {
            get
            {
                if (_Cornisas == null)
                    _Cornisas = new List<FinishModel>();
                if (_Cornisas.Count == 0)
                {
                    _Cornisas = RecuperaAcabados("11");
                }
                return _Cornisas;
            }
        }
        //Alturas
        public FinishModel AlturaZocalo
        {
            get
            {
                // Same rule as Frente, using Tipo "7".
                if (string.IsNullOrEmpty(_AlturaZocalo.Codigo))
                {
                    FinishModel vFinishModel = RecuperaAcabado("7");
                    if (vFinishModel != null)
                    {
                        _AlturaZocalo = null;
                        _AlturaZocalo = vFinishModel;
                    }
                }
                return _AlturaZocalo;
            }
        }
        public FinishModel Tapaluz
        {
            get
            {
                // Same rule as Frente, using Tipo "12".
                if (string.IsNullOrEmpty(_Tapaluz.Codigo))
                {
                    FinishModel vFinishModel = RecuperaAcabado("12");
                    if (vFinishModel != null)
                    {
                        _Tapaluz = null;
                        _Tapaluz = vFinishModel;
                    }
                }
                return _Tapaluz;
            }
        }
        public List<FinishModel> Tapaluces
        {
            get
            {
                if (_Tapaluces == null)
                    _Tapaluces = new List<FinishModel>();
                if (_Tapaluces.Count == 0)
                {
                    _Tapaluces = RecuperaAcabados("12");
                }
                return _Tapaluces;
            }
        }
        public List<FinishModel> Tiradores
        {
            get
            {
                //Si no tuvieramos valor en la variable, buscar tiradores
                if (_Tiradores.Count == 0)
                {
                    // Results are grouped by type, not by their order in Acabados. For example,
                    // Acabados [24a, 5a, 25a, 5b] gives [5a, 5b, 24a, 25a]. The list starts empty
                    // from Inicializa and is kept once filled.
                    List<FinishModel> vT = Heading.Acabados.FindAll(delegate (FinishModel x)
                        {
                            return x.Tipo.Equals("5");
                        });
                    List<FinishModel> vT2 = Heading.Acabados.FindAll(delegate (FinishModel x)
                        {
                            return x.Tipo.Equals("24");
                        });
                    List<FinishModel> vT3 = Heading.Acabados.FindAll(delegate (FinishModel x)
                        {
                            return x.Tipo.Equals("25");
                        });
                    if (vT != null || vT2 != null || vT3 != null)
                    {
                        if (_Tiradores == null)
                            _Tiradores = new List<FinishModel>();
                        _Tiradores.Clear();
                        if (vT != null)
                        {
                            _Tiradores.AddRange(vT);
                        }
                        if (vT2 != null)
                        {
                            _Tiradores.AddRange(vT2);
                        }
                        if (vT3 != null)
                        {
                            _Tiradores.AddRange(vT3);
                        }
                    }
                }
                return _Tiradores;
            }
        }
        public FinishModel Contorno
        {
            get
            {
                // Same rule as Frente, using Tipo "2".
                if (string.IsNullOrEmpty(_Contorno.Codigo))
                {
                    if (RecuperaAcabado("2") != null)
                    {
                        _Contorno = null;
                        _Contorno = RecuperaAcabado("2");
                    }
                }
                return _Contorno;
            }
        }
        public FinishModel Perfiles
        {
            get
            {
                if (string.IsNullOrEmpty(_Perfiles.Codigo))
                {
                    // Same rule as Frente, using Tipo "29".
                    FinishModel vFinishModel = RecuperaAcabado("29");
                    if (vFinishModel != null)
                    {
                        _Perfiles = null;
                        _Perfiles = vFinishModel;
                    }
                }
                return _Perfiles;
            }
        }
        public FinishModel AcabadoPorTitulo(string titulo)
        {
            // Both sides are lowered with the current culture for a case-insensitive match, so
            // titulo and each finish Titulo must be non-null. When no title matches, a new blank
            // FinishModel is returned, never null.
            FinishModel vFinishModel = Acabados.Where(x => x.Titulo.ToLower() == titulo.ToLower()).FirstOrDefault();
            return vFinishModel == null ? new FinishModel() : vFinishModel;
        }
        public FinishModel AcabadoPorTipo(string acabado)
        {
            // Unlike AcabadoPorTitulo, this returns null when no finish has the given Tipo.
            return RecuperaAcabado(acabado);
        }

        private FinishModel RecuperaAcabado(string acabado)
        {
            List<FinishModel> vListaAcabados = Heading.Acabados;
            // Tipo is matched exactly and case-sensitively. List.Find returns the first match in
            // Acabados order, or null if none matches.
            return vListaAcabados.Find(delegate (FinishModel x)
                {
                    return x.Tipo.Equals(acabado);
                });
        }
        private List<FinishModel> RecuperaAcabados(string acabado)
        {
            List<FinishModel> vListaAcabados = Heading.Acabados;
            // FindAll returns an empty list, not null, when nothing matches, which is why the
            // plural getters refill while empty.
            return vListaAcabados.FindAll(delegate (FinishModel x)
                {
                    return x.Tipo.Equals(acabado);
                });
        }
        public Heading Heading
        {
            get
            {
                // A new empty Heading is created and kept when none is set, so the finish getters
                // always have a Heading to query. Setting a new Heading does not reset finishes
                // that are already cached.
                if (_Heading == null)
                {
                    _Heading = new Heading();
                }
                return _Heading;
            }
            set
            {
                _Heading = value;
            }
        }
        public double Iva
        {
            get
            {
                return _Iva;
            }
            set
            {
                _Iva = value;
            }
        }
        public double PurchasePriceScene
        {
            get
            {
                return _PurchasePriceScene;
            }
            set
            {
                _PurchasePriceScene = value;
            }
        }
        public string SiteExtra1
        {
            get
            {
                return _SiteExtra1;
            }
            set
            {
                _SiteExtra1 = value;
            }
        }
        public string SceneFullFileName
        {
            get
            {
                return _SceneFullFileName;
            }
            set
            {
                _SceneFullFileName = value;
            }
        }
        public List<Supplier> Proveedores
        {
            get
            {
                if (_Proveedores == null)
                {
                    _Proveedores = new List<Supplier>();
                }
                return _Proveedores;
            }
            set
            {
                _Proveedores = value;
            }
        }
        public Supplier ProveedorGeneral
        {
            get
            {
                // This field stays null from the constructor when the scene had no Heading, and a
                // read then gives a new empty Supplier.
                if (_ProveedorGeneral == null)
                {
                    _ProveedorGeneral = new Supplier();
                }
                return _ProveedorGeneral;
            }
            set
            {
                _ProveedorGeneral = value;
            }
        }
        public string Comment
        {
            get
            {
                return _Comment;
            }
            set
            {
                _Comment = value;
            }
        }
        public string CustomerComment
        {
            get
            {
                return _CustomerComment;
            }
            set
            {
                _CustomerComment = value;
            }
        }
        public DateTime CreationDateDt
        {
            get
            {
                DateTime vD;
                // The date is stored as yyyyMMdd-HHmmss. A missing or unparsable date gives
                // DateTime.MinValue, because TryParseExact sets the out value to default on failure.
                DateTime.TryParseExact(_CreationDate, "yyyyMMdd-HHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out vD);
                return vD;
            }
        }
        public string CreationDate
        {
            get
            {
                return _CreationDate;
            }
            set
            {
                _CreationDate = value;
            }
        }
        #endregion

        #region Métodos Scene
        /// <summary>
        /// Recupera los articulos del topic de la lista general de Articulos
        /// </summary>
        public List<Item> ArticulosPorTopic(string topic)
        {
            List<Item> vLista = new List<Item>();

            // Goes through Headings, not the scene-level Articulos list. Every heading whose
            // TopicCode equals topic adds all its items, in heading order. An unknown topic gives
            // an empty list.
            List<Heading> vL = Headings.Where(x => x.TopicCode == topic).ToList();
            foreach (Heading vH in vL)
            {
                vLista.AddRange(vH.Articulos);
            }
            return vLista;
        }
        public List<Item> ArticulosPorLayer(string layer)
        {
            List<Item> vLista = new List<Item>();
            // Layer is compared with exact, case-sensitive string equality. A new list is returned
            // on each call, which lets EncimeraArticulos compare counts with its cached list.
            vLista.AddRange(Articulos.Where(x => x.Layer == layer).ToList());
            return vLista;
        }
        /// <summary>
        /// Recupera los puntos de un topic para un proveedor
        /// </summary>
        public double PuntosPorProveedorTopic(string proveedor, string topic)
        {
            double vPuntosTopic = 0;
            //Recuperar artículos del provedor
            List<Item> vLista = new List<Item>();
            //Filtrar solo artículos del topic que nos llegan
            List<Item> vListaAux = new List<Item>();
            // Items come from the scene-level list filtered by supplier, and then by the item's
            // own Topic rather than its heading's TopicCode. No match gives 0.
            vLista = ArticulosPorProveedor(proveedor);
            vListaAux = vLista.Where(x => x.Topic == topic).ToList();
            //Recorremos lista del topic, recuperamos los puntos y lo multiplicamos por cantidad
            foreach (Item vItem in vListaAux)
            {
                double vPuntos = vItem.Cantidad * vItem.Puntos;
                vPuntosTopic += vPuntos;
                // Sub-item points are added once and are not multiplied by the parent's Cantidad.
                // For example, a parent of 2 × 10 with one sub-item of 3 × 1 gives 20 + 3 = 23.
                // Only direct sub-items count.
                vPuntosTopic+=PuntosPorProveedorTopicSubItems(vItem);
                
            }
            return vPuntosTopic;
        }
        public double PuntosPorProveedorTopicSubItems(Item item)
        {
            double vPuntosSubItems = 0;
            foreach (Item vSubItem in item.SubItems)
            {
                vPuntosSubItems += vSubItem.Cantidad * vSubItem.Puntos;
            }
            return vPuntosSubItems;
        }
        public List<Item> ArticulosPorProveedor(string proveedor)
        {
            // Matches suppliers case-insensitively by lowering both sides with the current
            // culture. It reads _Articulos directly rather than through Articulos, so no empty
            // list is created here.
            return _Articulos.Where(x => x.Proveedor.ToLower() == proveedor.ToLower()).ToList();
        }
        #endregion
        #region IDisposable Support
        protected virtual void Dispose(bool disposing)
        {
            // After the first call, later calls do nothing. Lists are cleared before being
            // dropped, so any caller still holding them through Articulos, Headings, Proveedores,
            // ProveedoresEnEscena, Vendedores or Tiradores sees them empty. The lazy getters then
            // create new empty objects.
            if (!disposedValue)
            {
                if (disposing)
                {
                    _Frente = null;
                    _Casco = null;
                    _TiposCristal = null;
                    _Zocalo = null;
                    _Encimera = null;
                    _Cornisa = null;
                    _AlturaZocalo = null;
                    _Vendedor = null;
                    _Almacen = null;
                    _Cliente = null;
                    _ProveedorGeneral = null;
                    if (_Tiradores != null) _Tiradores.Clear();
                    if (_Vendedores != null) _Vendedores.Clear();
                    if (_Headings != null) _Headings.Clear();
                    if (_Proveedores != null) _Proveedores.Clear();
                    if (_ProveedoresEnEscena != null) _ProveedoresEnEscena.Clear();
                    if (_Articulos != null) _Articulos.Clear();
                    _Tiradores = null;
                    _Vendedores = null;
                    _Headings = null;
                    _Heading = null;
                    _Proveedores = null;
                    _ProveedoresEnEscena = null;
                    _Articulos = null;
                }
            }
            // Set outside the disposing check, so a call with disposing false also marks the
            // object as disposed without releasing anything.
            this.disposedValue = true;
        }
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
