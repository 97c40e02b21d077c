/*
 * Holds one catalogue article with its reference, description, article and block codes, chapter
 * index and type, and X/Y/Z sizes as read from the catalogue tables. It builds a size label and
 * compares the catalogue Z size with one set later through DimZScript. It exports the article's
 * picture through the application and image path of the parent list.
 */
using System;
using System.Linq;
using KD.SDK;
using System.Drawing.Imaging;

namespace AsistElectro.Classes
{
    /// <summary>
    /// Define la estructura de un artículo.
    /// </summary>
    public class Articulo
    {
        #region Definición campos

        private string _Referencia;
        private string _CodigoArticulo;
        private string _Descripcion;
        /// <summary>
        /// Parent list; RecuperaImagenPorReferencia reads its Appli and ArchivoImagen, so it must
        /// not be null when an image is requested.
        /// </summary>
        private ListaArticulo _Padre;
        
        // Datos para recuperar la imagen del catálogo
        private string _Catalogo;
        /// <summary>
        /// Position of the article's chapter range, matching the index of the chapter name in the
        /// catalogue handler's ListaCapitulos.
        /// </summary>
        private int _Capitulo;
        private string _CodigoBloque;
        private string _TipoCapitulo;
        private int _DimX, _DimY, _DimZ, _DimZScript;
        #endregion

        #region Constructor
        public Articulo(string referencia, string descripcion, string catalogo, int dimx, int dimy, int dimz, ListaArticulo padre,
            int indiceCapitulo, string codigoBloque, string tipoCapitulo, string codigoArticulo)
        {
            _Referencia = referencia;
            _Descripcion = descripcion;
            _Catalogo = catalogo;
            _Padre = padre;
            _Capitulo = indiceCapitulo;
            _CodigoBloque = codigoBloque;
            _TipoCapitulo = tipoCapitulo;
            // -1 makes DimZNoCoinciden false until a positive script value is stored.
            _DimX = dimx; _DimY = dimy; _DimZ = dimz; _DimZScript = -1;
            _CodigoArticulo = codigoArticulo;
        }
        #endregion

        #region Propiedades

        public string Referencia
        {
            get { return _Referencia; }
            set { _Referencia = value; }
        }

        public string CodigoArticulo
        {
            get { return _CodigoArticulo; }
            set { _CodigoArticulo = value; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

        public string Catalogo
        {
            get
            {
                string xName = _Catalogo;
                // The check ignores case and looks anywhere in the name: "Hornos" becomes
                // "Hornos.cat", while "Hornos.CAT" is returned unchanged.
                if (!xName.ToLower().Contains(".cat"))
                    xName += ".cat";
                return xName;
            }
            set { _Catalogo = value; }
        }

        public string CodigoBloque
        {
            get { return _CodigoBloque; }
            set { _CodigoBloque = value; }
        }

        public int Capitulo
        {
            get { return _Capitulo; }
        }

        public string TipoCapitulo
        {
            get { return _TipoCapitulo; }
        }

        public int DimZ
        {
            get { return _DimZ; }
            set { _DimZ = value; }
        }

        public int DimZScript
        {
            get { return _DimZScript; }
            set { _DimZScript = value; }
        }

        /// <summary>
        /// Indica si la DimZ no coincide con la del script.
        /// Si la DimZ del script no es positiva se considera que coinciden.
        /// </summary>
        public bool DimZNoCoinciden
        {
            // Example: DimZ 600 and DimZScript 590 gives true, while DimZScript -1 or 0 gives
            // false whatever DimZ holds.
            get { return _DimZScript != _DimZ && _DimZScript > 0; }
        }

        public string MedidasStr
        {
            get
            {
                string xMedidas = "";
                // Both X and Y must be positive to produce a label such as "600x595"; otherwise
                // the result is an empty string.
                if (_DimX > 0 && _DimY > 0)
                {
                    if (!string.IsNullOrEmpty(_DimX.ToString()) && !string.IsNullOrEmpty(_DimY.ToString()))
                        xMedidas = string.Format("{0}x{1}", _DimX, _DimY);
                }

                return xMedidas;
            }
        }
        #endregion

        #region Métodos
        public override string ToString()
        {
            return Descripcion;
        }

        public bool RecuperaImagenPorReferencia()
        {
            // Passes the stored catalogue name as given, without the ".cat" suffix that the
            // Catalogo property adds, and returns the SDK call's result as success; the picture is
            // 280 by 280 in PNG format.
            return _Padre.Appli.Scene.FileExportCatalogImage(_Catalogo, Referencia, 0, false, (SceneEnum.ViewMode)7, _Padre.ArchivoImagen, 280, 280, "", false, 75, PictureFormat.PNG);
        }
        #endregion
    }
}
