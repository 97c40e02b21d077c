/*
 * Holds one seller's identity and contact details as plain strings, plus a postal Address. Scene
 * reads CodigoAlmacen from the seller it loads to look up the warehouse Site, and hands out a new
 * empty Seller when none was found.
 */
namespace QuaneRix
{
    public class Seller
    {

        private string _Identificador;
        private string _Iniciales;
        private string _Telefono;
        private string _CodigoAlmacen;
        private string _Apellidos;
        private string _Nombre;
        private Address _Direccion;
        private string _Email;

        ~Seller()
        {
            _Direccion = null;
        }

        public string Identificador
        {
            get
            {
                return _Identificador;
            }
            set
            {
                _Identificador = value;
            }
        }
        public string Iniciales
        {
            get
            {
                return _Iniciales;
            }
            set
            {
                _Iniciales = value;
            }
        }
        public string Telefono
        {
            get
            {
                return _Telefono;
            }
            set
            {
                _Telefono = value;
            }
        }
        /// <summary>
        /// Scene passes this value to SiteXml.RecuperarAlmacen to find the seller's warehouse.
        /// Nothing here checks or normalises it.
        /// </summary>
        public string CodigoAlmacen
        {
            get
            {
                return _CodigoAlmacen;
            }
            set
            {
                _CodigoAlmacen = value;
            }
        }
        public string Apellidos
        {
            get
            {
                return _Apellidos;
            }
            set
            {
                _Apellidos = value;
            }
        }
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
        /// <summary>
        /// A missing address is replaced by a new empty Address on first read and kept, so callers
        /// can read its fields without a null check. Setting null brings back that behaviour.
        /// </summary>
        public Address Direccion
        {
            get
            {
                if (_Direccion == null)
                {
                    _Direccion = new Address();
                }
                return _Direccion;
            }
            set
            {
                _Direccion = value;
            }
        }
        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                _Email = value;
            }
        }

    }
}
