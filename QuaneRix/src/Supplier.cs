/*
 * Holds a supplier's codes, name, contact details, address and catalogue names as plain settable
 * properties. The address and catalogue list are created on first read, so those two getters never
 * return null, while the string properties pass values through unchanged, null included.
 */
using System.Collections.Generic;

namespace QuaneRix
{
    /// <summary>
    /// Supplier record for the design. Codigo and Identificador are kept apart from the display
    /// name.
    /// </summary>
    public class Supplier
    {
        /// <summary>
        /// The string fields store exactly what their setters receive, with no trimming or
        /// validation anywhere in the class.
        /// </summary>
        private string _Codigo;
        private string _Identificador;
        private string _Nombre;
        /// <summary>
        /// These two stay null until a getter creates them or a setter supplies a value.
        /// </summary>
        private Address _Direccion;
        private string _Pais;
        private string _Telefono;
        private string _Email;
        private List<string> _Catalogos;

        /// <summary>
        /// Runs when the garbage collector finalizes the object and drops its references to the
        /// address and catalogue list.
        /// </summary>
        ~Supplier()
        {
            _Catalogos = null;
            _Direccion = null;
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
        public Address Direccion
        {
            get
            {
                // Setting Direccion to null and then reading it gives a new empty Address, not
                // null.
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
        public string Pais
        {
            get
            {
                return _Pais;
            }
            set
            {
                _Pais = value;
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
        /// <summary>
        /// Creates an empty list on first read, so callers can add catalogues without a null check.
        /// </summary>
        public List<string> Catalogos
        {
            get
            {
                if (_Catalogos == null)
                {
                    _Catalogos = new List<string>();
                }
                return _Catalogos;
            }
            // The new list replaces the old one by reference; the old list is not cleared.
            set
            {
                if (_Catalogos != null)
                {
                    _Catalogos = null;
                }
                // The list is stored by reference, so later changes made through the caller's list
                // show up here too; assigning null makes the next read create a fresh empty list.
                _Catalogos = value;
            }
        }

    }
 
}
