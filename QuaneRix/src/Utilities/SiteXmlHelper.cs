/*
 * Reads a setup file once, in the constructor, into lists of Seller and Site objects. Both lookups
 * then search those lists in memory without touching the file again. The path is stored in the
 * base class's Ruta before any node is read. Both lookups return the first match, so a duplicate
 * Id or Code yields the entry that comes earlier in the file.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace QuaneRix.Utilities
{
    /// <summary>
    /// Reads the setup file of a design: its sellers and shops.
    /// <code>
    /// &lt;Setup&gt;
    ///   &lt;Sellers&gt;&lt;Seller Id=".."&gt;&lt;Initials/&gt;&lt;Name/&gt;&lt;FirstName/&gt;&lt;Tel/&gt;&lt;Email/&gt;&lt;SiteCode/&gt;
    ///     &lt;Address1/&gt;&lt;Address2/&gt;&lt;Address3/&gt;&lt;ZipCode/&gt;&lt;City/&gt;&lt;/Seller&gt;&lt;/Sellers&gt;
    ///   &lt;Sites&gt;&lt;Site Code=".." Id=".."&gt;&lt;Company/&gt;&lt;Tel/&gt;&lt;Fax/&gt;&lt;CompanyType/&gt;&lt;Capital/&gt;
    ///     &lt;ActivityCode/&gt;&lt;IdNumber/&gt;&lt;Cif/&gt;&lt;Url/&gt;&lt;Email/&gt;&lt;Extra1/&gt;
    ///     &lt;Address1/&gt;..&lt;City/&gt; &lt;DeliveryName/&gt;&lt;DeliveryAddress1/&gt;..&lt;DeliveryZipCode/&gt;&lt;DeliveryCity/&gt;&lt;/Site&gt;&lt;/Sites&gt;
    /// &lt;/Setup&gt;
    /// </code>
    /// A missing file or node gives empty lists.
    /// </summary>
    public class SiteXmlHelper : XmlHelper
    {
        /// <summary>
        /// Filled in the constructor and never reassigned. Vendedores hands out this same list, so
        /// a caller that adds to or removes from it changes what RecuperarVendedor finds.
        /// </summary>
        private List<Seller> _Vendedores;
        /// <summary>
        /// Shops have no public list; they are reached only through RecuperarAlmacen, by Code.
        /// </summary>
        private List<Site> _Almacenes;

        public SiteXmlHelper(string ruta)
        {
            Ruta = ruta;
            // Setup is looked up once and handed down. Sellers and Sites are each found inside it,
            // and their children are mapped in document order, so list order follows the file.
            XElement setup = ObtenerNodoPorNombre("Setup");

            _Vendedores = ObtenerNodosPorNombreEnElement("Seller", ObtenerNodoPorNombreEnElement("Sellers", setup)).Select(CargarVendedor).ToList();
            _Almacenes = ObtenerNodosPorNombreEnElement("Site", ObtenerNodoPorNombreEnElement("Sites", setup)).Select(CargarAlmacen).ToList();
        }

        public List<Seller> Vendedores
        {
            get { return _Vendedores; }
        }

        /// <summary>
        /// The seller with that Id, or null.
        /// </summary>
        public Seller RecuperarVendedor(string identificador)
        {
            // String == is an ordinal, case-sensitive comparison, so "s01" does not match "S01". A
            // null argument matches only a seller whose Identificador is null.
            return _Vendedores.FirstOrDefault(x => x.Identificador == identificador);
        }

        /// <summary>
        /// The shop with that Code, or null.
        /// </summary>
        public Site RecuperarAlmacen(string codigo)
        {
            // Matches on the shop's Code attribute, not on its Id, using the same case-sensitive
            // equality.
            return _Almacenes.FirstOrDefault(x => x.Codigo == codigo);
        }

        private Seller CargarVendedor(XElement element)
        {
            // Child elements are read by name, so their order inside Seller does not matter. Note
            // that Name goes to Nombre and FirstName to Apellidos.
            Seller s = new Seller();
            s.Identificador = ObtenerAtributoPorNombre("Id", element);
            s.Iniciales = ValorDeNodoPorNombreEnElement("Initials", element);
            s.Nombre = ValorDeNodoPorNombreEnElement("Name", element);
            s.Apellidos = ValorDeNodoPorNombreEnElement("FirstName", element);
            s.Telefono = ValorDeNodoPorNombreEnElement("Tel", element);
            s.Email = ValorDeNodoPorNombreEnElement("Email", element);
            s.CodigoAlmacen = ValorDeNodoPorNombreEnElement("SiteCode", element);
            // Shares CargarDireccion with CargarAlmacen, so sellers and shops read their main
            // address in the same way.
            s.Direccion = CargarDireccion(element);
            return s;
        }

        private Site CargarAlmacen(XElement element)
        {
            Site s = new Site();
            // Code and Id come from attributes; every other value is the text of a child element.
            s.Codigo = ObtenerAtributoPorNombre("Code", element);
            s.Identificador = ObtenerAtributoPorNombre("Id", element);
            s.Empresa = ValorDeNodoPorNombreEnElement("Company", element);
            s.Telefono = ValorDeNodoPorNombreEnElement("Tel", element);
            s.Fax = ValorDeNodoPorNombreEnElement("Fax", element);
            s.TipoSociedad = ValorDeNodoPorNombreEnElement("CompanyType", element);
            s.CapitalSocial = ValorDeNodoPorNombreEnElement("Capital", element);
            s.CodigoActividad = ValorDeNodoPorNombreEnElement("ActivityCode", element);
            s.NumeroIdentificacion = ValorDeNodoPorNombreEnElement("IdNumber", element);
            s.Cif = ValorDeNodoPorNombreEnElement("Cif", element);
            s.Url = ValorDeNodoPorNombreEnElement("Url", element);
            s.Email = ValorDeNodoPorNombreEnElement("Email", element);
            s.Extra1 = ValorDeNodoPorNombreEnElement("Extra1", element);
            s.Direccion = CargarDireccion(element);
            // The delivery values are written into the DireccionEntrega object the Site already
            // holds, so that object must exist before these lines run.
            s.DireccionEntrega.Nombre = ValorDeNodoPorNombreEnElement("DeliveryName", element);
            s.DireccionEntrega.Direccion1 = ValorDeNodoPorNombreEnElement("DeliveryAddress1", element);
            s.DireccionEntrega.Direccion2 = ValorDeNodoPorNombreEnElement("DeliveryAddress2", element);
            s.DireccionEntrega.Direccion3 = ValorDeNodoPorNombreEnElement("DeliveryAddress3", element);
            s.DireccionEntrega.CodigoPostal = ValorDeNodoPorNombreEnElement("DeliveryZipCode", element);
            s.DireccionEntrega.Ciudad = ValorDeNodoPorNombreEnElement("DeliveryCity", element);
            return s;
        }
    }
}
