/*
 * Keeps a list of articles tied to an application handle and finds an article, or loads its image,
 * by reference or by its position within a chapter. Each article added through the overload gets a
 * reference to this list. Chapter lookups use the index of the chapter's first article as a base
 * and add the given offset, so each chapter's articles need to sit together in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using KD.SDK;
using GeneracionClavesCatalogos;
using AsistElectro.Utils;

namespace AsistElectro.Classes
{
    public class ListaArticulo:List<Articulo>
    {
        KD.SDK.Appli _Appli;
        #region Propiedades
        public KD.SDK.Appli Appli
        {
            get { return _Appli; }
        }
        public string ArchivoImagen
        {
            get
            {
                return AsistElectro.Utils.Config.ImagenElectroSaveConfig;
            }
        }
        #endregion

        #region Constructor
        public ListaArticulo(KD.SDK.Appli appli)
            : base()
        {
            _Appli = appli;
        }
        #endregion

        #region Metodos
        public void Add(string referencia, string descripcion, string catalogo, int dimx, int dimy, int dimz, int indiceCapitulo, string codigoBloque, string tipoCapitulo, string codigoArticulo)
        {
            Add(new Articulo(referencia, descripcion, catalogo, dimx, dimy, dimz, this, indiceCapitulo, codigoBloque, tipoCapitulo, codigoArticulo));
        }

        /// <summary>
        /// Returns false only when no article has this reference; otherwise the article's own
        /// result is ignored and true is returned.
        /// </summary>
        public bool RecuperaImagenPorReferencia(string referencia)
        {
            bool existeArchivo = true;
            var art = (from x in this
                           where x.Referencia == referencia 
                           select x).FirstOrDefault();

            if (art != null)
            {
                art.RecuperaImagenPorReferencia();
            }
            else
            {
                existeArchivo = false;
            }

            return existeArchivo;
        }

        /// <summary>
        /// First() throws when no article has this chapter. Example: the chapter starts at index 5
        /// and indice is 2, so the article at 7 loads its image. A negative indice returns true
        /// without loading anything.
        /// </summary>
        public bool RecuperaImagenPorReferencia(int indice, int capituloSeleccionado)
        {
            bool existeArchivo = true;

            int indiceCapitulo = this.IndexOf((from x in this
                                                     where x.Capitulo == capituloSeleccionado
                                                     select x).First());

            if (indice >= 0)
            {
                existeArchivo = this[indiceCapitulo + indice].RecuperaImagenPorReferencia();
            }

            return existeArchivo;
        }

        public Articulo RecuperaArticuloSeleccionado(int indice, int capituloSeleccionado)
        {
            // -1 stays the base when either argument is negative, so a negative indice makes the
            // sum negative and null is returned.
            var indiceCapitulo = -1;
            if (indice >= 0 && capituloSeleccionado >= 0)
                indiceCapitulo = this.IndexOf((from x in this
                                               where x.Capitulo == capituloSeleccionado
                                               select x).First());
            if (indice + indiceCapitulo < 0)
                return null;
            // Example: the chapter starts at 5 and indice is 2, giving this[7].
            return this[indice + indiceCapitulo];
        }
        #endregion 
    }
}
