/*
 * Plain holder of six settable text fields for one postal address, with no checks, so any field
 * stays null until it is set. DeliveryAddress derives from it without adding fields. SiteXmlHelper
 * fills a shop's delivery copy from its DeliveryName, DeliveryAddress1 to 3, DeliveryZipCode and
 * DeliveryCity nodes, in that field order.
 */
namespace QuaneRix
{
    /// <summary>
    /// Postal address of a seller, shop or supplier.
    /// </summary>
    public class Address
    {
        private string _Nombre;
        private string _Direccion1;
        private string _Direccion2;
        private string _Direccion3;
        private string _Ciudad;
        private string _CodigoPostal;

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

        public string Ciudad
        {
            get { return _Ciudad; }
            set { _Ciudad = value; }
        }

        public string CodigoPostal
        {
            get { return _CodigoPostal; }
            set { _CodigoPostal = value; }
        }
    }
}

