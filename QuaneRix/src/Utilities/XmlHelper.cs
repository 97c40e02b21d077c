using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace QuaneRix.Utilities
{
    /// <summary>
    /// Base of the design file readers: holds one XML document and looks up direct children,
    /// their values and attributes. Setting Ruta loads the document; a missing file leaves no
    /// document, so every lookup then gives null, "" or an empty list.
    /// </summary>
    public class XmlHelper
    {
        private string _Ruta;
        private XDocument _Documento;

        public XmlHelper()
        {
        }

        public virtual string Ruta
        {
            get { return _Ruta; }
            set
            {
                _Ruta = value;
                Inicializa(value);
            }
        }

        protected XDocument Documento
        {
            get { return _Documento; }
        }

        /// <summary>
        /// Loads the document from ruta, in the file's own encoding.
        /// </summary>
        public void Inicializa(string ruta)
        {
            _Documento = null;
            if (string.IsNullOrEmpty(ruta) || !File.Exists(ruta))
                return;

            using (StreamReader lector = new StreamReader(ruta, ruta.GetEncoding()))
            {
                _Documento = XDocument.Load(lector);
            }
        }

        /// <summary>
        /// Attribute of the document's top element named elemento; "" when either is missing.
        /// </summary>
        public string ObtenerAtributo(string atributo, string elemento)
        {
            return ObtenerAtributoPorNombre(atributo, ObtenerNodoPorNombre(elemento));
        }

        /// <summary>
        /// The document's top element when it has the given name, else null.
        /// </summary>
        public XElement ObtenerNodoPorNombre(string nombre)
        {
            if (_Documento == null || _Documento.Root == null || _Documento.Root.Name.LocalName != nombre)
                return null;

            return _Documento.Root;
        }

        public XElement ObtenerNodoPorNombreEnElement(string nombre, XElement elemento)
        {
            return ObtenerNodosPorNombreEnElement(nombre, elemento).FirstOrDefault();
        }

        /// <summary>
        /// Direct children of elemento with the given name; empty for a null elemento.
        /// </summary>
        public List<XElement> ObtenerNodosPorNombreEnElement(string nombre, XElement elemento)
        {
            if (elemento == null)
                return new List<XElement>();

            return elemento.Elements(nombre).ToList();
        }

        public string ObtenerAtributoPorNombre(string nombre, XElement elemento)
        {
            if (elemento == null || elemento.Attribute(nombre) == null)
                return "";

            return elemento.Attribute(nombre).Value;
        }

        /// <summary>
        /// Value of the first child named nombre; "" for a null elemento or a missing child.
        /// </summary>
        public string ValorDeNodoPorNombreEnElement(string nombre, XElement elemento)
        {
            XElement nodo = ObtenerNodoPorNombreEnElement(nombre, elemento);
            return nodo == null ? "" : nodo.Value;
        }

        /// <summary>
        /// Attribute of the first child named hijo of elemento; "" when any is missing.
        /// </summary>
        public string ObtenerAtributoEnElement(string atributo, string hijo, XElement elemento)
        {
            return ObtenerAtributoPorNombre(atributo, ObtenerNodoPorNombreEnElement(hijo, elemento));
        }

        /// <summary>
        /// First child named nombre whose attributes hold all the given values, else null.
        /// </summary>
        public XElement ObtenerNodoPorValoresDeAtributosEnElement(string nombre, XElement elemento, List<XAttribute> atributos)
        {
            return ObtenerNodosPorNombreEnElement(nombre, elemento)
                .FirstOrDefault(x => atributos.All(a => ObtenerAtributoPorNombre(a.Name.LocalName, x) == a.Value));
        }

        /// <summary>
        /// The postal address held in element's Name, Address1-3, ZipCode and City children.
        /// </summary>
        protected Address CargarDireccion(XElement element)
        {
            Address a = new Address();
            a.Nombre = ValorDeNodoPorNombreEnElement("Name", element);
            a.Direccion1 = ValorDeNodoPorNombreEnElement("Address1", element);
            a.Direccion2 = ValorDeNodoPorNombreEnElement("Address2", element);
            a.Direccion3 = ValorDeNodoPorNombreEnElement("Address3", element);
            a.CodigoPostal = ValorDeNodoPorNombreEnElement("ZipCode", element);
            a.Ciudad = ValorDeNodoPorNombreEnElement("City", element);
            return a;
        }
    }
}
