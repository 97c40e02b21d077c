/*
 * Loads a scene XML file into an object model: scene-level values, one customer, and a list of
 * headings whose items carry finishes and nested sub-items. The constructor first rewrites the
 * file on disk so that certain description elements hold their text inside CDATA, and only then
 * assigns Ruta. Assigning Ruta reloads everything through Inicializa, which loads the customer,
 * then the headings, then the catalog list, in that order. CargarArticulo calls itself for
 * sub-items and passes the parent item, so suppliers can be inherited and finishes compared. The
 * Articulos getter flattens the headings' items and asks an external SDK for the parents of
 * accessory items, and the Recuperar methods match caller-supplied suppliers against what was
 * loaded.
 */
using QuaneRix.Application;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Linq;
using QuaneRix.Utilities.DynamicDllCalls;

namespace QuaneRix.Utilities
{
    /// <summary>
    /// Inherits from XmlHelper the node and attribute lookups (ObtenerNodoPorNombre,
    /// ValorDeNodoPorNombreEnElement, ObtenerAtributoEnElement and the rest) that every loader here
    /// uses.
    /// </summary>
    public class SceneXmlHelper:XmlHelper
    {
        string _Nombre = null;
        string _RutaSetupFullFileName;
        string _RutaSupplierFullFileName;
        string _CodigoVendedor;
        double _Iva;
        double _PurchasePriceScene;
        string _SiteExtra1;
        string _SceneFullFileName;
        string _CustomerComment;
        string _Comment;
        string _CreationDate;
        Customer _Cliente = null;
        /// <summary>
        /// Rebuilt from scratch by CargarHeadings on each load, so that a reload never appends to
        /// the headings of an earlier load.
        /// </summary>
        List<Heading> _Headings = null;
        /// <summary>
        /// Cached first heading. It is set only when the Heading getter is read, and CargarArticulo
        /// compares item models against it, so that comparison is skipped while this is still null.
        /// </summary>
        Heading _Heading = null;
        /// <summary>
        /// Flat list of items built lazily by the Articulos getter. CargarHeadings empties it so
        /// that the next read rebuilds it from the new headings.
        /// </summary>
        List<Item> _Articulos = null;
        /// <summary>
        /// Holds distinct catalog file names taken from the headings, not supplier ids; the
        /// PorPvSup lookup compares suppliers' catalogs against these names.
        /// </summary>
        List<string> _ProveedoresEnEscena = null;
        public SceneXmlHelper(string ruta)
        {
            // The same Encoding object is used for the read and for both write-backs, so rewriting
            // the file keeps its encoding.
            Encoding enc = ruta.GetEncoding();

            //Ponemos corchetes en los dos documentos mientras no nos respondan
            string text = File.ReadAllText(ruta, enc);
            bool modificado = false;
            // Text inside CDATA is not parsed as markup, so characters such as & or < in
            // descriptions will not break parsing. The wrap is skipped if any element of that name
            // is already wrapped, so a file is never wrapped twice.
            if (!text.Contains("<FirstObjectDesciption><![CDATA[") && text.Contains("<FirstObjectDesciption>"))
            {
                text = text.Replace("<FirstObjectDesciption>", "<FirstObjectDesciption><![CDATA[");
                text = text.Replace("</FirstObjectDesciption>", "]]></FirstObjectDesciption>");
                modificado = true;
            }
            if (!text.Contains("<FinalObjectDesciption><![CDATA[") && text.Contains("<FinalObjectDesciption>"))
            {
                text = text.Replace("<FinalObjectDesciption>", "<FinalObjectDesciption><![CDATA[");
                text = text.Replace("</FinalObjectDesciption>", "]]></FinalObjectDesciption>");
                modificado = true;
            }
            // The fix is saved to disk before the line-by-line pass below, which reads the file
            // again and therefore sees the wrapped version.
            if (modificado) File.WriteAllText(ruta, text, enc);

            // Elements whose lines contain this marker are fixed one line at a time, because the
            // tag names differ and cannot be matched with a single Replace over the whole text.
            if (text.Contains("PPKD_PLBEC_ARTL_"))
            {
            
                //REPETIMOS LO ANTERIOR PARA LOS ARTICULOS CREADOS EN KD Y GUARDADOS SIN CORCHETES

                List<string> lineas = File.ReadAllLines(ruta, enc).ToList();
                for (int i = 0; i < lineas.Count; i++)
                {
                    string item = lineas[i];
                    // Assumes the marked element opens and closes on one line and that its text
                    // holds no ">" or "</". Lines that already contain CDATA are written back
                    // unchanged.
                    if (item.Contains("PPKD_PLBEC_ARTL_") && !item.Contains("<![CDATA["))
                    {
                        // Worked example: <Tag>abc</Tag> becomes
                        // <Tag><![CDATA[abc]]></Tag><![CDATA[ after both Replace calls. Trimming 9
                        // characters, the length of "<![CDATA[", removes the copy added after the
                        // closing tag.
                        item = item.Replace(">", "><![CDATA[").Replace("</", "]]></");
                        item = item.Substring(0, item.Length - 9);
                        modificado = true;
                    }
                    lineas[i] = item;
                }
                // modificado still carries the result of the first two blocks, so the lines are
                // written back if any of the three steps changed something.
                if (modificado) File.WriteAllLines(ruta,lineas.ToArray(), enc);


            }

            // Assigning Ruta runs the override below, which loads every field from the normalized
            // file.
            Ruta = ruta;
            Inicializa(ruta);
        }

        ~SceneXmlHelper()
        {
            _Cliente = null;
            _Headings = null;
            _Articulos = null;
        }

        public override string Ruta
        {
            set
            {
                base.Ruta = value;
                // Any later change of path reloads the whole scene. Lists and the customer are
                // replaced, and _ProveedoresEnEscena is added to.
                Inicializa();
            }
        }

        public string Nombre
        {
            get
            {
                return FormateaNombreEscena(_Nombre);//Modificamos para los caracteres prohibidos por Windows
            }
        }
        public string RutaSetupFullFileName
        {
            get
            {
                return _RutaSetupFullFileName;
            }
        }
        public string RutaSuppliersFullFileName
        {
            get
            {
                return _RutaSupplierFullFileName;
            }
        }

        public string CodigoVendedor
        {
            get
            {
                return _CodigoVendedor;
            }
        }
        public Customer Cliente
        {
            get
            {
                // CargarCliente always builds a fresh Customer from the XML, so a caller that sets
                // nothing still gets a loaded customer here.
                if (_Cliente == null)
                {
                    CargarCliente();
                }
                return _Cliente;
            }
        }

        public List<Heading> Headings
        {
            get
            {
                // Never returns null. Headings1 below returns the raw field, which can be null.
                if (_Headings == null)
                {
                    _Headings = new List<Heading>();
                }
                return _Headings;
            }
            set { _Headings = value; }
        }

        public List<Heading> Headings1
        {
            get
            {
                return _Headings;
            }
            set { _Headings = value; }
        }

        public List<Item> Articulos
        {
            get
            {
                if (_Articulos == null)
                {
                    _Articulos = new List<Item>();
                }
                // The list is rebuilt only while it is empty, so a scene with no items loads the
                // SDK again on every read.
                if (_Articulos.Count == 0)
                {
                    Appli dllCall = null;
                    try
                    {
                        // The SDK is loaded from the plugin folder first. If that instance reports
                        // OKProcess false, or its load throws FileLoadException, the copy in the
                        // application folder is used instead.
                        dllCall = new Appli(QuaneRix.Application.Environment.PluginLocation + "KDDll\\kd.sdk.dll", "KD.SDK.Appli", null, true);
                        if (!dllCall.OKProcess)
                        {
                            dllCall = null;
                            dllCall = new Appli(QuaneRix.Application.Environment.Location + "kd.sdk.dll", "KD.SDK.Appli", null, true);
                        }
                    }
                    catch (FileLoadException) 
                    {
                        dllCall = new Appli(QuaneRix.Application.Environment.Location + "kd.sdk.dll", "KD.SDK.Appli", null, true);
                    }

                    // Reads _Headings directly, so Inicializa must already have run; the
                    // constructor ensures this.
                    for (int i = 0; i < _Headings.Count; i++)
                    {
                        Heading h = _Headings[i];
                        bool dllLoaded = false;
                        // Items of headings outside the accessory topic are added as they are.
                        // Accessory items need their parent looked up through the SDK.
                        if (h.TopicCode != Scene.TOPIC_ACCESORIOS)
                        {
                            _Articulos.AddRange(h.Articulos);
                        }
                        else
                        {
                            // When no SDK instance could be created, the items of accessory
                            // headings are left out of the flat list.
                            if (dllCall != null)
                            {


                                // dllLoaded is declared false inside the heading loop, so a
                                // session is started for every accessory heading.
                                if (!dllLoaded)
                                    dllCall.StartSessionFromCallParams(1);
                                else
                                    dllLoaded = false;

                                //Si el articulo tiene el mismo padre que un articulo de KD , lo marcamos                            
                                for (int j = 0; j < h.Articulos.Count; j++)
                                {
                                    Item item = h.Articulos[j];
                                    int itemId = 0;
                                    // An ItemId that fails to parse becomes 0, and the SDK is then
                                    // asked about id 0.
                                    int.TryParse(item.ItemId, out itemId);
                                    int idParent = dllCall.Scene.ObjectGetParentId(itemId);
                                    if (idParent > 0)
                                    {
                                        Item padre = null;
                                        // Climbs the SDK's parent chain until an ancestor id
                                        // matches an item already in the list. Example: item 57
                                        // has parent 40, which is not in the list, and 40 has
                                        // parent 12, which is, so ParentItemId becomes "12". Only
                                        // items added earlier can match, so heading order matters.
                                        // If the chain ends with no match, the ParentItemId read
                                        // from the XML stays.
                                        do
                                        {
                                            if (_Articulos.Where(x => x.ItemId == idParent.ToString()).Any())
                                            {
                                                padre = _Articulos.Where(x => x.ItemId == idParent.ToString()).First();
                                                item.ParentItemId = padre.ItemId;
                                            }
                                            else
                                                idParent = dllCall.Scene.ObjectGetParentId(idParent);
                                        } while (idParent > 0 && padre == null);
                                    }
                                    // Added whether or not a parent was found.
                                    _Articulos.Add(item);

                                }

                            }
                        }
                    }
                }

                return _Articulos;
            }
            set { _Articulos = value; }
        }


        public List<string> ProveedoresEnEscena
        {
            get
            {
                if (_ProveedoresEnEscena == null)
                {
                    _ProveedoresEnEscena = new List<string>();
                }
                return _ProveedoresEnEscena;
            }
            set { _ProveedoresEnEscena = value; }
        }
        public Heading Heading
        {
            get
            {
                if (_Heading == null)
                {
                    // Stays null while the scene has no headings.
                    if (_Headings.Count > 0) _Heading = _Headings.First();
                }
                return _Heading;
            }
        }
        public double Iva
        {
            get { return _Iva; }
            set { _Iva = value; }
        }

        public double PurchasePriceScene
        {
            get { return _PurchasePriceScene; }
            set { _PurchasePriceScene = value; }
        }

        public string SiteExtra1
        {
            get { return _SiteExtra1; }
            set { _SiteExtra1 = value; }
        }

        public string SceneFullFileName
        {
            get { return _SceneFullFileName; }
            set { _SceneFullFileName = value; }
        }

        public string CustomerComment
        {
            get { return _CustomerComment; }
            set { _CustomerComment = value; }
        }

        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }

        /// <summary>
        /// yyyyMMdd-hhmmss
        /// </summary>
        public string CreationDate
        {
            get { return _CreationDate; }
            set { _CreationDate = value; }
        }

        public void Inicializa()
        {

            //General
            _Nombre = this.ObtenerAtributo("Name", "Scene");
            _RutaSetupFullFileName = this.ValorDeNodoPorNombreEnEscena("SetupFullFileName");
            _RutaSupplierFullFileName = this.ValorDeNodoPorNombreEnEscena("SuppliersFullFileName");
            _CodigoVendedor = this.ValorDeNodoPorNombreEnEscena("SellerId");            
            string ivaStr = ValorDeNodoPorNombreEnEscena("VATRate");
            ivaStr = ivaStr.cultureNumberFormat();
            // double.TryParse sets _Iva to 0 when the text cannot be parsed, including when the
            // node is missing and the value is "".
            double.TryParse(ivaStr, out _Iva);
            _SiteExtra1 = ValorDeNodoPorNombreEnEscena("SiteExtra1");
            _SceneFullFileName = ValorDeNodoPorNombreEnEscena("SceneFullFileName");
            _Comment = ValorDeNodoPorNombreEnEscena("Comment");
            _CustomerComment = ValorDeNodoPorNombreEnEscena("CustomerComment");

            string precioStr = ValorDeNodoPorNombreEnEscena("PurchasePrice");
            precioStr = precioStr.cultureNumberFormat();
            double.TryParse(precioStr, out _PurchasePriceScene);
           
            _CreationDate = ValorDeNodoPorNombreEnEscena("CreationDate");

            //Cliente
            this.CargarCliente();

            //Headings
            this.CargarHeadings();

            // Must run after CargarHeadings, because it reads the catalog file names of the
            // headings just built.
            this.CargarProveedoresEnEscena();
            
            
        }

        private void CargarCliente()
        {
            // Always replaces the customer. Every field comes from a direct child of Scene, and a
            // missing node gives "".
            if (_Cliente != null)
            {
                _Cliente = null;
            }
            _Cliente = new Customer();
            _Cliente.EmpresaNegocio = ValorDeNodoPorNombreEnEscena("CustomerBusiness");
            _Cliente.Empresa = ValorDeNodoPorNombreEnEscena("CustomerCompany");
            _Cliente.Apellidos = ValorDeNodoPorNombreEnEscena("CustomerFirstName");
            _Cliente.Nombre = ValorDeNodoPorNombreEnEscena("CustomerName");
            _Cliente.Direccion1 = ValorDeNodoPorNombreEnEscena("CustomerAddress1");
            _Cliente.Direccion2 = ValorDeNodoPorNombreEnEscena("CustomerAddress2");
            _Cliente.Direccion3 = ValorDeNodoPorNombreEnEscena("CustomerAddress3");
            _Cliente.CodigoPostal = ValorDeNodoPorNombreEnEscena("CustomerZipCode");
            _Cliente.Ciudad = ValorDeNodoPorNombreEnEscena("CustomerCity");
            _Cliente.Telefono = ValorDeNodoPorNombreEnEscena("CustomerTel1");
            _Cliente.Fax = ValorDeNodoPorNombreEnEscena("CustomerFax");
            _Cliente.Movil = ValorDeNodoPorNombreEnEscena("CustomerTel3");
            _Cliente.Email = ValorDeNodoPorNombreEnEscena("CustomerEmail");

            // Writes into the DireccionEntrega object that the new Customer already holds.
            _Cliente.DireccionEntrega.Nombre = ValorDeNodoPorNombreEnEscena("DeliveryName");
            _Cliente.DireccionEntrega.Direccion1 = ValorDeNodoPorNombreEnEscena("DeliveryAddress1");
            _Cliente.DireccionEntrega.Direccion2 = ValorDeNodoPorNombreEnEscena("DeliveryAddress2");
            _Cliente.DireccionEntrega.Direccion3 = ValorDeNodoPorNombreEnEscena("DeliveryAddress3");
            _Cliente.DireccionEntrega.Ciudad = ValorDeNodoPorNombreEnEscena("DeliveryCity");
            _Cliente.DireccionEntrega.CodigoPostal = ValorDeNodoPorNombreEnEscena("DeliveryZipCode");
        }

        private void CargarHeadings()
        {
            // Clears the flat item list too, so the Articulos getter rebuilds it from the new
            // headings instead of returning stale items.
            if (_Articulos != null)
            {
                _Articulos.Clear();
                _Articulos = null;
            }
            _Headings = null;//Se estaban añadiendo los headings sobre los existentes
            _Articulos = new List<Item>();
            
            _Headings = new List<Heading>();
            // Walks Scene, then Headings, then each Heading child, building one Heading per
            // element in document order.
            var filaHeadings = this.ObtenerNodosPorNombreEnElement("Heading", this.ObtenerNodoPorNombreEnElement("Headings", this.ObtenerNodoPorNombre("Scene")));
            foreach (var element in filaHeadings)
            {
                Heading h = new Heading();
                h.NombreModelo = this.ObtenerAtributoPorNombre("Name", element);
                h.TopicCode = this.ObtenerAtributoPorNombre("TopicCode", element);
                double precio = 0;
                string priceStr = this.ValorDeNodoPorNombreEnElement("PurchasePrice", element);

                priceStr = priceStr.cultureNumberFormat();
                if (double.TryParse(priceStr, out precio))
                {
                    h.PurchasePrice = precio;
                }

                string type = "Gross";
                string tax = "0";
                string nodoStr = "SellPrice";
                // Picks the SellPrice child with Type Gross and WithTax 0, then the one with
                // WithTax 1; either price is 0 if it is missing or cannot be parsed.
                h.PrecioVentaSinIva = this.ObtenerPrecio(type, tax, nodoStr, element);

                tax = "1";
                h.PrecioVentaConIva = this.ObtenerPrecio(type, tax, nodoStr, element);

                // DeliveryDate is left unset when the node is missing or empty.
                DateTime? deliveryDate = this.ObtenerFechaEntrega("DeliveryDate", element);
                if (deliveryDate.HasValue)
                {
                    h.DeliveryDate = deliveryDate.Value;
                }

                h.Modelo.Codigo = this.ObtenerAtributoEnElement("Code", "Model", element);
                h.Modelo.ColumnaPuntos = this.ObtenerAtributoEnElement("PriceColumn", "Model", element);
                h.Modelo.Nombre = this.ObtenerAtributoEnElement("Name", "Model", element);
                // The model description comes from the first Model child. FirstOrDefault gives
                // null when there is none.
                h.Modelo.Descripcion = this.ValorDeNodoPorNombreEnElement("Description", this.ObtenerNodosPorNombreEnElement("Model", element).FirstOrDefault());

                h.FicheroCatalogo = this.ValorDeNodoPorNombreEnElement("CatalogFileName", element);
                h.CatalogCode =  this.ValorDeNodoPorNombreEnElement("CatalogCode", element);

                List<XElement> detallesHeadingNodos = null;

                    detallesHeadingNodos = this.ObtenerNodosPorNombreEnElement("Detail", element);

                if (element != null)
                {
                    foreach (var detalle in detallesHeadingNodos)
                    {
                        h.Acabados.Add(this.CargarAcabado(detalle));
                    }
                }
                    // Items sit under the heading's Items node. Each is loaded with the heading
                    // and no parent, so it counts as a top-level item.
                    var itemsHeadingNodos = this.ObtenerNodosPorNombreEnElement("Item", this.ObtenerNodoPorNombreEnElement("Items", element));
                    foreach (var item in itemsHeadingNodos)
                    {
                        h.Articulos.Add(this.CargarArticulo(item, h.TopicCode, null, h));
                    }
                
                _Headings.Add(h);
            }
        }

        /// <summary>
        /// Finds the child named nodoStr whose Type and WithTax attributes match the given values
        /// and parses its text with cultureNumberFormat. A missing element or a failed parse
        /// returns 0, so callers cannot tell an absent price from a zero price.
        /// </summary>
        private double ObtenerPrecio(string type, string tax, string nodoStr, XElement elem)
        {
            List<XAttribute> attributesGross = new List<XAttribute>();
            attributesGross.Clear();
            attributesGross.Add(new XAttribute("Type", type));
            attributesGross.Add(new XAttribute("WithTax", tax));
            XElement precioConIvaConDescuentoElement = this.ObtenerNodoPorValoresDeAtributosEnElement(nodoStr, elem, attributesGross);
            double retPrecio = 0;
            if (precioConIvaConDescuentoElement != null)
            {
                string precioConIvaStr = precioConIvaConDescuentoElement.Value;
                precioConIvaStr = precioConIvaStr.cultureNumberFormat();
                if (!double.TryParse(precioConIvaStr, out retPrecio)) //Si se ha producido un error en la conversion , inicializamos
                {
                    retPrecio = 0;
                }
            }
            return retPrecio;

        }

        /// <summary>
        /// Reads a date whose first "-"-separated part starts with eight digits: year, then month,
        /// then day. Time text after the first "-" is ignored. An empty or missing value returns
        /// null.
        /// </summary>
        public DateTime? ObtenerFechaEntrega(string nombre, XElement elemento)
        {
           DateTime? fecha = null;
            string fechaStr = this.ValorDeNodoPorNombreEnElement(nombre, elemento);
            if (!string.IsNullOrEmpty(fechaStr))
            {
                
                string[] items = fechaStr.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                fechaStr = items[0];
                int dia = 0;
                int mes = 0;
                int anyo = 0;
                // A first part shorter than eight characters makes Substring throw. A part that
                // fails to parse leaves 0, which the DateTime constructor rejects by throwing
                // ArgumentOutOfRangeException.
                int.TryParse(fechaStr.Substring(0, 4), out anyo);
                int.TryParse(fechaStr.Substring(4,2), out mes);
                int.TryParse(fechaStr.Substring(6,2), out dia);
                
                fecha = new DateTime(anyo, mes, dia);
            }
            return fecha;
        }

        /// <summary>
        /// Builds one finish from a Detail element: type, title and model come from attributes,
        /// code and name from child nodes.
        /// </summary>
        private FinishModel CargarAcabado(XElement element)
        {
            FinishModel f = new FinishModel();
            f.Tipo = this.ObtenerAtributoPorNombre("Type", element);
            f.Titulo = this.ObtenerAtributoPorNombre("Title", element);
            f.Modelo = this.ObtenerAtributoPorNombre("Model", element);
            f.Codigo = this.ValorDeNodoPorNombreEnElement("Code", element);
            f.Nombre = this.ValorDeNodoPorNombreEnElement("Name", element);
            return f;
        }

        /// <summary>
        /// Builds an item and, recursively, its sub-items. Top-level calls pass the heading and no
        /// parent. Sub-item calls pass the parent item and leave heading null, so heading-based
        /// steps such as the catalog file and the topic override are skipped for them.
        /// </summary>
        private Item CargarArticulo(XElement element, string topic, Item padre = null, Heading heading = null)
        {
            Item item = new Item(heading, padre);
            item.Referencia = this.ObtenerAtributoPorNombre("Reference", element);
            item.Codigo = this.ObtenerAtributoPorNombre("Code", element);
            item.ReferenciaClave = this.ObtenerAtributoPorNombre("KeyRef", element);
            item.ReferenciaArticulo = this.ObtenerAtributoPorNombre("ArticleRef", element);
            item.Apertura = this.ObtenerAtributoPorNombre("Direction", element);
            item.ItemId = this.ValorDeNodoPorNombreEnElement("ItemId", element);
            item.BlockCode = this.ValorDeNodoPorNombreEnElement("BlockCode", element);
            item.CatalogName = this.ValorDeNodoPorNombreEnElement("CatalogName", element);

            // Only top-level items take the catalog file name from their heading.
            if (heading != null)
                item.CatalogFileName = heading.FicheroCatalogo;

            item.CatalogCode = this.ValorDeNodoPorNombreEnElement("CatalogCode", element);

            item.Descripcion =  this.ValorDeNodoPorNombreEnElement("Description", element).ArrobaClean();
            item.DescripcionModificada = this.ValorDeNodoPorNombreEnElement("ModifiedDescription", element).ArrobaClean();
            item.FirstObjectDesciption = this.ValorDeNodoPorNombreEnElement("FirstObjectDesciption", element);
            item.ParentItemId = this.ValorDeNodoPorNombreEnElement("XmlParentItemId", element);

            item.SupplierId = this.ValorDeNodoPorNombreEnElement("SupplierId", element);
            item.SupplierCode = this.ValorDeNodoPorNombreEnElement("SupplierCode", element);
            item.SupplierName = this.ValorDeNodoPorNombreEnElement("SupplierName", element);
            item.EcoMobCode = this.ValorDeNodoPorNombreEnElement("EcoMobCode", element);

            // A sub-item without its own SupplierId copies all three supplier fields from its
            // parent. Because parents are loaded first, this works down any depth of nesting.
            if (string.IsNullOrEmpty(item.SupplierId) && padre != null) 
            {
                item.SupplierId = padre.SupplierId;
                item.SupplierCode = padre.SupplierCode;
                item.SupplierName = padre.SupplierName;
            }

            // Number and NbFacto keep whatever value Item starts with when their node is missing
            // or not an integer.
            int num = -1;
            string numStr = this.ValorDeNodoPorNombreEnElement("Number", element);
            if (int.TryParse(numStr, out num))
            {
                item.Number = num;
            }

            int nbFacto = -1;
            string nbFactoStr = this.ValorDeNodoPorNombreEnElement("NbFacto", element);
            if (int.TryParse(nbFactoStr, out nbFacto))
            {
                item.NbFacto = nbFacto;
            }

            double quantity = 0;
            string quantityStr = this.ValorDeNodoPorNombreEnElement("Quantity", element);
            quantityStr = quantityStr.cultureNumberFormat();
            if (double.TryParse(quantityStr, out quantity))
            {
                item.Cantidad = quantity;
            }

            double points = 0;
            string pointsStr = this.ValorDeNodoPorNombreEnElement("Points", element);
            pointsStr = pointsStr.cultureNumberFormat();
            if (double.TryParse(pointsStr, out points))
            {
                item.Puntos = points;
            }

            double ancho = 0;
            // Dimensions are parsed without cultureNumberFormat, unlike the quantity, points and
            // prices above, so they follow the current culture's decimal separator.
            string anchoStr = this.ValorDeNodoPorNombreEnElement("Dx", element);
            if (double.TryParse(anchoStr, out ancho))
            {
                item.Ancho = ancho;
            }

            anchoStr = this.ValorDeNodoPorNombreEnElement("Dy", element);
            if (double.TryParse(anchoStr, out ancho))
            {
                item.Fondo = ancho;
            }

            anchoStr = this.ValorDeNodoPorNombreEnElement("Dz", element);
            if (double.TryParse(anchoStr, out ancho))
            {
                item.Alto = ancho;
            }

            double anchoE = 0;
            string anchoStrE = this.ValorDeNodoPorNombreEnElement("DxOrder", element);
            if (double.TryParse(anchoStrE, out anchoE))
            {
                item.AnchoEnCatalogo = anchoE;
            }

            anchoStrE = this.ValorDeNodoPorNombreEnElement("DyOrder", element);
            if (double.TryParse(anchoStrE, out anchoE))
            {
                item.FondoEnCatalogo = anchoE;
            }

            anchoStrE = this.ValorDeNodoPorNombreEnElement("DzOrder", element);
            if (double.TryParse(anchoStrE, out anchoE))
            {
                item.AltoEnCatalogo = anchoE;
            }

            double price = 0;
            string priceStr = this.ValorDeNodoPorNombreEnElement("PurchasePrice", element);
            priceStr = priceStr.cultureNumberFormat();
            if (double.TryParse(priceStr, out price))
            {
                item.PurchasePrice = price;
            }

            string type = "Gross";
            string tax = "0";
            string nodoStr = "SellPrice";
            item.PrecioVentaSinIva = this.ObtenerPrecio(type, tax, nodoStr, element);
                        
            tax = "1";
            item.PrecioVentaConIva = this.ObtenerPrecio(type, tax, nodoStr, element);


            // tax still holds "1", so the net price read here is the one with tax.
            type = "Net";
            item.PrecioVentaConIvaConDescuento = this.ObtenerPrecio(type, tax, nodoStr, element);

            item.Topic = this.ObtenerAtributoEnElement("Code", "Topic", element);
            // A top-level item always takes its heading's TopicCode, whatever its own Topic node
            // says.
            if (heading != null)
            {
                if (item.Topic != heading.TopicCode)
                {
                    item.Topic = heading.TopicCode;
                }
            }
            item.Layer = this.ObtenerAtributoEnElement("Code", "Layer", element);

            // Proveedor takes the raw SupplierId node, without the parent fallback applied to
            // SupplierId above.
            item.Proveedor = this.ValorDeNodoPorNombreEnElement("SupplierId", element);

            item.Modelo.Codigo = this.ObtenerAtributoEnElement("Code", "Model", element);
            item.Modelo.ColumnaPuntos = this.ObtenerAtributoEnElement("PriceColumn", "Model", element);
            item.Modelo.Nombre = this.ObtenerAtributoEnElement("Name", "Model", element);
            item.Modelo.Descripcion = this.ValorDeNodoPorNombreEnElement("Description", this.ObtenerNodosPorNombreEnElement("Model", element).FirstOrDefault());
            
            // A sub-item is marked as a different model when its model code differs from its
            // parent's or from the cached first heading's. This check runs only once _Heading has
            // been set.
            if (padre != null)
            {
                if (_Heading != null)
                {
                    if (padre.Modelo.Codigo != item.Modelo.Codigo || item.Modelo.Codigo != _Heading.Modelo.Codigo)
                        item.ModeloDistintoDelPadre = true;
                }
            }

            List<XElement> detallesNodos = null;

                detallesNodos = this.ObtenerNodosPorNombreEnElement("Detail", element);

            foreach (var detalle in detallesNodos)
            {
                FinishModel f = CargarAcabado(detalle);
                // For a sub-item not yet marked, a finish whose type matches a parent finish with
                // a different code marks it, unless that type is "5". If the parent has no
                // finishes at all, any finish marks it.
                if (!item.ModeloDistintoDelPadre)
                {
                     if (padre != null)
                    {
                        if (padre.Acabados.Count > 0)
                        {
                            FinishModel fpadre = padre.AcabadoPorTipo(f.Tipo);
                            if (f.Tipo == fpadre.Tipo && f.Codigo != fpadre.Codigo && fpadre.Tipo != "5") item.ModeloDistintoDelPadre = true;
                        }
                        else item.ModeloDistintoDelPadre = true;//En caso de que el articulo hijo tenga acabados pero el padre no
                    }
                }
                
                item.Acabados.Add(f);
            }

            // Sub-items are loaded only after this item's finishes are filled in, because each
            // child compares its own finishes against padre.Acabados.
            var subItemsElement = this.ObtenerNodoPorNombreEnElement("SubItems", element);
            List<XElement> subElementos = subItemsElement == null ? null : this.ObtenerNodosPorNombreEnElement("SubItem", subItemsElement);
            if (subElementos != null)
            {
                foreach (var subItem in subElementos)
                {
                    item.SubItems.Add(this.CargarArticulo(subItem, topic, item));
                }
            }

            return item;
        }

        /// <summary>
        /// Returns the text of a direct child of the Scene element, or "" when the node is missing,
        /// so callers never receive null from it.
        /// </summary>
        private string ValorDeNodoPorNombreEnEscena(string nombre)
        {
            var nodo = this.ObtenerNodoPorNombreEnElement(nombre, this.ObtenerNodoPorNombre("Scene"));
            return nodo == null ? "" : nodo.Value;
        }

        private void CargarProveedoresEnEscena()
        {
         
            // The list is created only when null, so names from an earlier load stay and the
            // Distinct below removes the repeats.
            if (_ProveedoresEnEscena == null) _ProveedoresEnEscena = new List<string>();
            foreach (Heading h in this.Headings)
            {
                //En lugar de coger el proveedor del artículo cogemos el que han seleccionado en KD
                _ProveedoresEnEscena.Add(h.FicheroCatalogo);
            }
            // Keeps the first occurrence of each catalog file name, in heading order.
            _ProveedoresEnEscena = _ProveedoresEnEscena.Select(c => c).Distinct().ToList();
        }

        /// <summary>
        /// Returns each supplier from the given list whose Identificador equals the SupplierId of
        /// some top-level item in the headings, once each, in the order of the input list.
        /// Sub-items are not checked, and no SDK call is made.
        /// </summary>
        public List<Supplier> RecuperarProveedoresEnEscena(List<Supplier> proveedoresEnXML)
        {
            List<Supplier> proveedoresSeleccionados = new List<Supplier>();
            foreach (Supplier s in proveedoresEnXML)
            {
                foreach (Heading head in this.Headings)
                {
                    foreach (Item art in head.Articulos)
                    {
                        if (art.SupplierId == s.Identificador)
                        {
                            if (!proveedoresSeleccionados.Where(x => x.Identificador == art.SupplierId).Any())
                                proveedoresSeleccionados.Add(s);
                        }
                    }
                }
            }
            return proveedoresSeleccionados;
        }

        /// <summary>
        /// Este método recupera el proveedor para el catalogo seleccionado en el anterior método
        /// </summary>
        public List<Supplier> RecuperarProveedoresEnEscenaPorPvSup(List<Supplier> proveedoresEnXML)
        {
            List<Supplier> proveedoresSeleccionados =  null;
            proveedoresSeleccionados = new List<Supplier>();           
            foreach (Supplier s in proveedoresEnXML)
            {
                foreach (String catalogo in s.Catalogos.ToList())
                {
                    foreach (string c in this.ProveedoresEnEscena)
                    {
                       
                        if (c != null)
                        {
                            if (c.CompareTo(catalogo) ==0)
                            {
                                proveedoresSeleccionados.Add(s);
                            }
                        }
                    }
                 }

            }
            return proveedoresSeleccionados;
        }
        
        /// <summary>
        /// Este método recupera el proveedor para el catalogo seleccionado en el anterior método
        /// </summary>
        public Supplier RecuperarProveedorGeneral(List<Supplier> proveedoresEnEscena,Heading heading )
        {
           if(proveedoresEnEscena != null)
           {
            Supplier proveedorseleccionado = null;              
            foreach (Supplier s in proveedoresEnEscena)
            {
                foreach (String catalogo in s.Catalogos.ToList())

                                 if (catalogo.CompareTo( heading.FicheroCatalogo) ==0)
                            {  
                                 proveedorseleccionado = new Supplier();                                 
                               proveedorseleccionado = s;
                               // break leaves only the catalog loop, so later suppliers are still
                               // checked and the last supplier that matches is the one returned.
                               break;                               
                            }
            }
            return proveedorseleccionado;
           }
           else
           { return null;}
        }


        /// <summary>
        /// Replaces slash, backslash, comma, semicolon and double quote with "-". Example: "A/B;C"
        /// becomes "A-B-C".
        /// </summary>
        public string FormateaNombreEscena(string nombre)
        {
            nombre = nombre.Replace("/", "-");
            nombre = nombre.Replace(@"\", "-");
            nombre = nombre.Replace(",", "-");
            nombre = nombre.Replace(";", "-");
            nombre = nombre.Replace(@"""", "-");
            return nombre;
        }

    }

}
