/*
 * Holds three integers, Catalogo, Capitulo and Articulo, which can be read or written one at a
 * time through the properties or set together through SetEstadoSeleccion.
 */
namespace AsistElectro.Classes
{
    public class EstadoSeleccion
    {
        private int _Catalogo;

        private int _Capitulo;

        private int _Articulo;
        /// <summary>
        /// Constructor
        /// </summary>
        public EstadoSeleccion()
        {
            // All three values start at zero, so a fresh instance equals new EstadoSeleccion(0, 0,
            // 0).
            _Catalogo = 0;
            _Capitulo = 0;
            _Articulo = 0;
        }

        public EstadoSeleccion(int catalogo, int capitulo, int articulo)
        {
            _Catalogo = catalogo;

            _Capitulo = capitulo;

            _Articulo = articulo;
        }

        public int Catalogo
        {
            get
            {
                return _Catalogo;
            }
            set
            {
                _Catalogo = value;
            }
        }

        public int Capitulo
        {
            get
            {
                return _Capitulo;
            }
            set
            {
                _Capitulo = value;
            }
        }

        public int Articulo
        {
            get
            {
                return _Articulo;
            }
            set
            {
                _Articulo = value;
            }
        }

        /// <summary>
        /// Overwrites all three values in one call with no range check, so negatives and zero are
        /// stored as given.
        /// </summary>
        public void SetEstadoSeleccion(int catalogo, int capitulo, int articulo)
        {
            _Catalogo = catalogo;

            _Capitulo = capitulo;

            _Articulo = articulo;
        }
    }
}
