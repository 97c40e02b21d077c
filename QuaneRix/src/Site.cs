/*
 * Holds a site's details, namely code, company name, contact numbers, tax and registration data,
 * as plain strings, plus a postal Address and a separate DeliveryAddress. Scene keeps one as
 * Almacen, and when its lookup finds none the Scene property hands out a new empty Site instead.
 * No value is validated or parsed; each setter stores exactly what it is given.
 */
namespace QuaneRix
{
    public class Site
    {
        /// <summary>
        /// Every scalar field is a string, including CapitalSocial, so numeric or formatted values
        /// keep whatever text was set.
        /// </summary>
        private string _Codigo;
        private string _Identificador;
        private string _Empresa;
        private string _Telefono;
        private string _Fax;
        private string _TipoSociedad;
        private string _CapitalSocial;
        private string _CodigoActividad;
        private string _NumeroIdentificacion;
        private string _Cif;
        private string _Url;
        private string _Email;
        private string _Extra1;
        private Address _Direccion;
        private DeliveryAddress _DireccionEntrega;

        /// <summary>
        /// Clears only the two address references; the string fields are left untouched.
        /// </summary>
        ~Site()
        {
            _Direccion = null;
            _DireccionEntrega = null;
        }

        public string Codigo
        {
            get
            {
                return _Codigo;
            }
            set
            {
                _Codigo = value;
            }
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
        public string Empresa
        {
            get
            {
                return _Empresa;
            }
            set
            {
                _Empresa = value;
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
        public string Fax
        {
            get
            {
                return _Fax;
            }
            set
            {
                _Fax = value;
            }
        }
        public string TipoSociedad
        {
            get
            {
                return _TipoSociedad;
            }
            set
            {
                _TipoSociedad = value;
            }
        }
        public string CapitalSocial
        {
            get
            {
                return _CapitalSocial;
            }
            set
            {
                _CapitalSocial = value;
            }
        }
        public string CodigoActividad
        {
            get
            {
                return _CodigoActividad;
            }
            set
            {
                _CodigoActividad = value;
            }
        }
        public string NumeroIdentificacion
        {
            get
            {
                return _NumeroIdentificacion;
            }
            set
            {
                _NumeroIdentificacion = value;
            }
        }
        public string Cif
        {
            get
            {
                return _Cif;
            }
            set
            {
                _Cif = value;
            }
        }
        public string Url
        {
            get
            {
                return _Url;
            }
            set
            {
                _Url = value;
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
        public string Extra1
        {
            get
            {
                return _Extra1;
            }
            set
            {
                _Extra1 = value;
            }
        }
        /// <summary>
        /// A missing address is replaced by a new empty Address on first read and kept, so later
        /// reads return the same object.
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
        /// <summary>
        /// Same lazy rule as Direccion, but with its own DeliveryAddress object. Filling one
        /// address does not fill the other.
        /// </summary>
        public DeliveryAddress DireccionEntrega
        {
            get
            {
                if (_DireccionEntrega == null)
                {
                    _DireccionEntrega = new DeliveryAddress();
                }
                return _DireccionEntrega;
            }
            set
            {
                _DireccionEntrega = value;
            }
        }
    }
}
