/*
 * Holds translation data and options used to write translated catalog texts. TablaTraduccion is a
 * list of rows matched by reference, each holding texts keyed by language. It also keeps the
 * available languages and the language chosen for translation. ComprobarIdiomaTraduccion sets that
 * language only when it is listed. CatalogoOpcionesTraduccion carries the settings Dico reads:
 * which text fills the short-description key, the measure pattern and its substitution, and the
 * maximum number of rewrites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KD.SDK;
using MelbeRo.Utils;
using KD.SDK.CatalogEnum;

using System.Data.OleDb;
using System.Windows.Forms;

namespace MelbeRo.MobiScriptHelper
{
    public class TablaTraduccion : List<TablaTraduccionTexto> 
    {
        KD.SDK.Catalog _Catalog;
        string _Fichero;
        List<string> _Idiomas;
        string _IdiomaTraduccion;

        public List<string> Idiomas
        {
            get
            {
                return _Idiomas;
            }
            set
            {
                _Idiomas = value;
            }
        }

        public string IdiomaTraduccion
        {
            get
            {
                return _IdiomaTraduccion; 
            }
            set
            {
                _IdiomaTraduccion = value;
            }
        }
      
        /// <summary>
        /// The language list is created only when a file path is given, so
        /// ComprobarIdiomaTraduccion needs a table built with a non-empty path.
        /// </summary>
        public TablaTraduccion(string fichero, KD.SDK.Catalog catalog, int colReferencia = 0, bool idiomaEnCabecera = false)
        {           
            _Catalog = catalog;
            _Fichero = fichero;
            if (!string.IsNullOrEmpty(_Fichero))
            {               
                _Idiomas = new List<string>();                   
            }
        }
    
        public bool ComprobarIdiomaTraduccion(string idioma)
        {
            // Exact, case-sensitive match against the listed languages; on a miss,
            // IdiomaTraduccion keeps its previous value.
            var result = _Idiomas.Contains(idioma);
            if(result)
                _IdiomaTraduccion = idioma;
            return result;
        }
    }

    public class CatalogoOpcionesTraduccion
    {
        /// <summary>
        /// Values of TipoCargaDescripcion: what Dico writes as the block label; -1 writes no label.
        /// </summary>
        public const int TIPO_CARGA_DESC_REFERENCIA = 0;
        public const int TIPO_CARGA_DESC_DESC_CORTA = 1;
        public const int TIPO_CARGA_DESC_DESC_LARGA = 2;
        public const int TIPO_CARGA_SOLO_REF_CATALOGO = 3;
        public const int TIPO_CARGA_NO_ESTABLECER = -1;

        int _TipoCargaDescripcion;
        int _Metodo;
        string _PatronMedida;
        string _PatronMedidaSustitucion;
        int _NOcurrencias;

        /// <summary>
        /// Leaves both patterns null, which makes Dico skip measure rewriting; at most one
        /// occurrence is rewritten.
        /// </summary>
        public CatalogoOpcionesTraduccion(int tipoCargaDescripcion, int metodo)
        {
            _TipoCargaDescripcion = tipoCargaDescripcion;
            _Metodo = metodo;
            _NOcurrencias = 1;
        }

        public CatalogoOpcionesTraduccion(int tipoCargaDescripcion, int metodo, string patronMedida, string patronMedidaSustitucion, int nOcurrencias = 1)
        {
            _TipoCargaDescripcion = tipoCargaDescripcion;
            _Metodo = metodo;
            _PatronMedida = patronMedida;
            _PatronMedidaSustitucion = patronMedidaSustitucion;
            _NOcurrencias = nOcurrencias;
        }

        public int TipoCargaDescripcion
        {
            get
            {
                return _TipoCargaDescripcion;
            }
            set
            {
                _TipoCargaDescripcion = value;
            }
        }

        public int Metodo
        {
            get
            {
                return _Metodo;
            }
            set
            {
                _Metodo = value;
            }
        }

        /// <summary>
        /// Maximum number of words rewritten per call in the word-by-word mode of
        /// ProcesaOpcionesTraduccion.
        /// </summary>
        public int NOcurrencias
        {
            get
            {
                return _NOcurrencias;
            }
            set
            {
                _NOcurrencias = value;
            }
        }

        /// <summary>
        /// A regular expression; when it contains "{PATRON}", it is split there into pieces paired
        /// by position with those of PatronMedidaSustitucion.
        /// </summary>
        public string PatronMedida
        {
            get
            {
                return _PatronMedida;
            }
            set
            {
                _PatronMedida = value;
            }
        }

        public string PatronMedidaSustitucion
        {
            get
            {
                return _PatronMedidaSustitucion;
            }
            set
            {
                _PatronMedidaSustitucion = value;
            }
        }
    }

}
