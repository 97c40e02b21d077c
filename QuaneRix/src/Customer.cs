/*
 * Holds a design's customer as plain settable strings for company, name, contact and address, plus
 * one DeliveryAddress. The text fields all start null. Only the delivery address is created up
 * front, so a reader such as the example program can go straight to
 * Cliente.DireccionEntrega.Nombre.
 */
namespace QuaneRix
{
    /// <summary>
    /// Customer of the design, with a separate delivery address that exists from construction.
    /// </summary>
    public class Customer
    {
        /// <summary>
        /// EmpresaNegocio and Empresa are two independent company fields; nothing here copies or
        /// links one to the other.
        /// </summary>
        private string _EmpresaNegocio;
        private string _Empresa;
        private string _Apellidos;
        private string _Nombre;
        /// <summary>
        /// The customer's own address is kept inline in these fields rather than as an Address
        /// object. Only the delivery address uses the Address shape.
        /// </summary>
        private string _Direccion1;
        private string _Direccion2;
        private string _Direccion3;
        private string _CodigoPostal;
        private string _Ciudad;
        private string _Telefono;
        private string _Fax;
        private string _Movil;
        private string _Email;
        private DeliveryAddress _DireccionEntrega;

        /// <summary>
        /// The constructor's object keeps DireccionEntrega non-null for a new customer. The setter
        /// accepts null, and after that, reads through DireccionEntrega need their own check.
        /// </summary>
        public Customer()
        {
            _DireccionEntrega = new DeliveryAddress();
        }

        public string EmpresaNegocio
        {
            get { return _EmpresaNegocio; }
            set { _EmpresaNegocio = value; }
        }

        public string Empresa
        {
            get { return _Empresa; }
            set { _Empresa = value; }
        }

        public string Apellidos
        {
            get { return _Apellidos; }
            set { _Apellidos = value; }
        }

        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        public string Direccion1
        {
            get { return _Direccion1; }
            set { _Direccion1 = value; }
        }

        public string Direccion2
        {
            get { return _Direccion2; }
            set { _Direccion2 = value; }
        }

        public string Direccion3
        {
            get { return _Direccion3; }
            set { _Direccion3 = value; }
        }

        public string CodigoPostal
        {
            get { return _CodigoPostal; }
            set { _CodigoPostal = value; }
        }

        public string Ciudad
        {
            get { return _Ciudad; }
            set { _Ciudad = value; }
        }

        public string Telefono
        {
            get { return _Telefono; }
            set { _Telefono = value; }
        }

        public string Fax
        {
            get { return _Fax; }
            set { _Fax = value; }
        }

        public string Movil
        {
            get { return _Movil; }
            set { _Movil = value; }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        public DeliveryAddress DireccionEntrega
        {
            get { return _DireccionEntrega; }
            set { _DireccionEntrega = value; }
        }
    }
}
