namespace AsistElectro.Classes
{
    /// <summary>
    /// Catálogo de Asistente.
    /// </summary>
    public class AsistElectroCatalogo
    {
        private string _Nombre;
        private string _NombreArchivo;
        private bool _Cargado;
        private bool _EnLista;
        private string _Clave;
        private ListaCatalogo _Padre;

        /// <summary>
        /// Instancia un Catálogo.
        /// </summary>
        /// <param name="nombre">Nombre del catálogo a mostrar.</param>
        /// <param name="cargado">Determina si el archivo fue cargado previamente.</param>
        /// <param name="clave">Clave con la que se desencriptará el catálogo.</param>
        /// <param name="nombreArchivo">Nombre del archivo.</param>
        public AsistElectroCatalogo(string nombre, bool cargado, string clave, string nombreArchivo, ListaCatalogo padre)
        {
            // EnLista is not set here and starts false, so a catalogue stays out of ListaAsistente
            // until the caller sets it.
            _Nombre = nombre;
            _Cargado = cargado;
            _Clave = clave;
            _NombreArchivo = nombreArchivo;
            _Padre = padre;
        }

        /// <summary>
        /// Nombre del catálogo.
        /// </summary>
        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        /// <summary>
        /// Nombre del archivo.
        /// </summary>
        public string NombreArchivo
        {
            get { return _NombreArchivo; }
            set { _NombreArchivo = value; }
        }

        /// <summary>
        /// Indica si el catálogo fue cargado previamente.
        /// </summary>
        public bool Cargado
        {
            // This is overwritten on every load attempt with the result of that attempt.
            get { return _Cargado; }
            set { _Cargado = value; }
        }

        /// <summary>
        /// Clave de encriptación del catálogo.
        /// </summary>
        public string Clave
        {
            // The key stored here is never used for loading; loading uses the configured keys
            // instead.
            get { return _Clave; }
            set { _Clave = value; }
        }

        /// <summary>
        /// Nos dice si está en la lista.
        /// </summary>
        public bool EnLista
        {
            get { return _EnLista; }
            set { _EnLista = value; }
        }

        public override string ToString()
        {
            return _Nombre;
        }
    }
}
