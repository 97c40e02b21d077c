/*
 * Builds a design's supplier list once, when the object is made. Setting Ruta loads the XML
 * through the base class. Each direct Supplier child of a root named Suppliers then becomes a
 * Supplier, filled from its attributes, its child texts, its address and its catalogue file names.
 * A missing file, or a root with another name, gives an empty list, because the base lookups then
 * return null and empty lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace QuaneRix.Utilities
{
    /// <summary>
    /// Reads the suppliers file of a design.
    /// <code>
    /// &lt;Suppliers&gt;
    ///   &lt;Supplier Id=".." Code=".."&gt;&lt;Name/&gt;&lt;Country/&gt;&lt;Tel/&gt;&lt;Email/&gt;
    ///     &lt;Address1/&gt;&lt;Address2/&gt;&lt;Address3/&gt;&lt;ZipCode/&gt;&lt;City/&gt;
    ///     &lt;Catalogs&gt;&lt;Catalog&gt;file.cat&lt;/Catalog&gt;..&lt;/Catalogs&gt;&lt;/Supplier&gt;
    /// &lt;/Suppliers&gt;
    /// </code>
    /// A missing file or node gives an empty list.
    /// </summary>
    public class SupplierXmlHelper : XmlHelper
    {
        private List<Supplier> _Proveedores;

        public SupplierXmlHelper(string ruta)
        {
            Ruta = ruta;
            // Ruta must be set before this line, because its setter loads the document that
            // ObtenerNodoPorNombre reads.
            _Proveedores = ObtenerNodosPorNombreEnElement("Supplier", ObtenerNodoPorNombre("Suppliers")).Select(CargarProveedor).ToList();
        }

        public List<Supplier> Proveedores
        {
            get { return _Proveedores; }
        }

        private Supplier CargarProveedor(XElement element)
        {
            Supplier s = new Supplier();
            s.Identificador = ObtenerAtributoPorNombre("Id", element);
            s.Codigo = ObtenerAtributoPorNombre("Code", element);
            s.Nombre = ValorDeNodoPorNombreEnElement("Name", element);
            s.Pais = ValorDeNodoPorNombreEnElement("Country", element);
            s.Telefono = ValorDeNodoPorNombreEnElement("Tel", element);
            s.Email = ValorDeNodoPorNombreEnElement("Email", element);
            s.Direccion = CargarDireccion(element);
            // A supplier without a Catalogs node gets an empty list, because the null element
            // yields no children.
            s.Catalogos = ObtenerNodosPorNombreEnElement("Catalog", ObtenerNodoPorNombreEnElement("Catalogs", element)).Select(x => x.Value).ToList();
            return s;
        }
    }
}
