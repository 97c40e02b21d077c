/*
 * Writes translations of a catalog's block descriptions into the catalog dictionary for a target
 * language, then updates the dictionary and saves the catalog file. Traducir checks the languages
 * and picks a method. The block method walks the block table, finds the matching article in the
 * article list and writes a shortened description plus a reference-based label. The article method
 * takes texts from the translation table, matched by reference prefix. Both keep a running rank
 * that sums each block's line count, so a block's first line in the tables table is that rank
 * minus its count. Traducido fires once per block row so callers can follow progress through
 * LineaTraducida.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using KD.SDK;
using MelbeRo.Utils;
using KD.SDK.CatalogEnum;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.OleDb;


namespace MelbeRo.MobiScriptHelper
{
    public class Dico
    {
        public delegate void ElementoTraducido(Dico diccionario, EventArgs e);
        /// <summary>
        /// Raised once per block-table row while translating, and once with the full row count when
        /// the source and target languages match; handlers read LineaTraducida for progress.
        /// </summary>
        public event ElementoTraducido Traducido;
        /// <summary>
        /// Every Traducido call passes this field as its event arguments; it starts out null.
        /// </summary>
        public EventArgs e = null;

        //columnas de la tabla del catalogo de bloques
        const int CODE_COLUMN = 0;
        /// <summary>
        /// DESC_COLUMN and DESS_COLUMN are read from the block table as the long and short
        /// description keys; NBLK_COLUMN holds how many lines of the tables table belong to the
        /// block.
        /// </summary>
        const int DESC_COLUMN = 8;
        const int NBLK_COLUMN = 3;
        const int DESS_COLUMN = 2;
        /// <summary>
        /// APER_COLUMN and REFR_COLUMN index the tables table (CatalogTablesMd), not the block
        /// table, so REFR_COLUMN sharing index 0 with CODE_COLUMN is no clash.
        /// </summary>
        const int APER_COLUMN = 1;
        const int REFR_COLUMN = 0;

        /// <summary>
        /// Values for Traducir's metodo argument; any other value matches no case of its switch, so
        /// nothing is written or saved.
        /// </summary>
        public const int METODO_TABLA_BLOQUES = 0;
        public const int METODO_TABLA_ARTICULOS = 1;
        /// <summary>
        /// Placeholder that splits a measure pattern and its substitution into matching pieces in
        /// ProcesaOpcionesTraduccion.
        /// </summary>
        const string PATRON_MEDIDA = "{PATRON}";


        /// <summary>
        /// Set from the catalog's default language in the constructor; every write targets
        /// _LanguageDestino, and dictionary lines are matched by their text in this language.
        /// </summary>
        string _LanguageOrigen;
        string _LanguageDestino;

        KD.SDK.Appli _Appli;
        KD.SDK.Catalog _Catalog;
        KD.SDK.Dico _Dico;
        TablaArticulos _Lista;
        Log _Log;

        /// <summary>
        /// Progress counter: incremented for each block row, including skipped ones, and reset to 0
        /// when a run ends.
        /// </summary>
        int _LineaTraducida;
        CatalogoOpcionesTraduccion _Opciones;
        TablaTraduccion _TablaTraduccion;
        string _LogErrores;
        string _TablaTraduccionTexto;
        string _FicheroCatalogo;

        /// <summary>
        /// Words stripped from translation-table texts after they are lowercased, so only lowercase
        /// entries can match.
        /// </summary>
        List<string> _PalabrasSustituir;

        /// <summary>
        /// Language and LanguageDestino read and write the same field.
        /// </summary>
        public string Language
        {
            get { return _LanguageDestino; }
            set { _LanguageDestino = value; }
        }

        public int LineaTraducida
        {
            get { return _LineaTraducida; }
            set { _LineaTraducida = value; }
        }

        public string LanguageDestino
        {
            get { return _LanguageDestino; }
            set { _LanguageDestino = value; }
        }

        public int NBloques
        {
            get
            {
                // Read live from the block table on each access, with rank -1, so it reflects the
                // catalog at the moment of the call.
                return _Catalog.TableGetLinesNb(TableId.CatalogBlocksMd, -1);
            }
        }

        public CatalogoOpcionesTraduccion Opciones
        {
            get
            {
                // Created on first read with the reference label type, the block method and no
                // measure pattern, so a Dico that is never given options skips pattern processing.
                if (_Opciones == null)
                    _Opciones = new CatalogoOpcionesTraduccion(CatalogoOpcionesTraduccion.TIPO_CARGA_DESC_REFERENCIA, METODO_TABLA_BLOQUES);
                return _Opciones;
            }
            set
            {
                _Opciones = value;
            }
        }

        public TablaTraduccion TablaTraduccion
        {
            get
            {
                return _TablaTraduccion;
            }
            set
            {
                _TablaTraduccion = value;
            }
        }

        /// <summary>
        /// The source language comes from the catalog and not from the caller. The translation
        /// table is built from its path with reference column 0 and no language header. Errors go
        /// to a log opened at logErrores.
        /// </summary>
        public Dico(KD.SDK.Appli appli, TablaArticulos lista, string language, string ficheroCatalogo, string logErrores, string tablaTraduccion, List<string> palabrasSustituir)
        {
            _Appli = appli;
            _Dico = _Appli.Dico;
            _Catalog = _Appli.Catalog;
            _Lista = lista;
            _LanguageOrigen = _Catalog.GetInfo(InfoId.DefLanguageNm); // El idioma de origen es el del catalogo
            _LanguageDestino = language;
            _Log = new MelbeRo.Utils.Log(logErrores);
            _TablaTraduccion = new TablaTraduccion(tablaTraduccion, _Catalog, 0, false);
            _LogErrores = logErrores;
            _TablaTraduccionTexto = tablaTraduccion;
            _FicheroCatalogo = ficheroCatalogo;
            _PalabrasSustituir = palabrasSustituir;
        }

        public void Traducir(int metodo = METODO_TABLA_BLOQUES)
        {           
            // Read before the branch because the same-language path reports this count as the
            // finished progress.
            int nBloques = NBloques;
            // Si el idioma origen del catálogo es el mismo que el idioma de destino no se hace nada
            if (_LanguageDestino != _LanguageOrigen)
            {
                switch(metodo)
                {
                    case METODO_TABLA_BLOQUES:
                        TraducirTablaBloques();                       
                        break;
                    case METODO_TABLA_ARTICULOS:                       
                        // When the table has no texts in the target language nothing is written.
                        if (_TablaTraduccion.ComprobarIdiomaTraduccion(_LanguageDestino))
                            TraducirTablaArticulos();
                        break;                    
                }
            }
            else
            {
                // When the languages match, nothing is written to the catalog, but listeners still
                // get one event with LineaTraducida equal to the block count before it goes back
                // to 0.
                MessageBox.Show("Se ha especificado el mismo lenguaje de origen y de destino. No se realizó ninguna acción.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);              
                // Simplemente se informa de que todas las líneas se han traducido
                _LineaTraducida = nBloques;
                if (Traducido != null)
                {
                    Traducido(this, e);
                }
                _LineaTraducida = 0;
            }
        }


        /// <summary>
        /// Traduce la tabla de artículos del catálogo
        /// </summary>
        void TraducirTablaArticulos()
        {
           // Same loop as the block method; only the per-block call differs.
           TraducirTablaBloques(METODO_TABLA_ARTICULOS);         
        }

        /// <summary>
        /// Traduce una tabla de bloques
        /// </summary>
        /// <param name="metodo">Indica si se ha de traducir desde una tabla de bloques(metodo = 0) o desde una tabla Excel (metodo = 1)</param>
        void TraducirTablaBloques(int metodo = METODO_TABLA_BLOQUES)
        {
            int nBloques = NBloques;
            int rank = 0;
            // Si el idioma origen del catálogo es el mismo que el idioma de destino no se hace nada
            if (_LanguageDestino != _LanguageOrigen)
            {
                for (int i = 0; i < nBloques; i++)
                {                    
                    int nbLk = 0;
                    // An empty or non-numeric count leaves nbLk at 0, so the block is skipped but
                    // still counted for progress.
                    int.TryParse(_Catalog.TableGetLineInfo(TableId.CatalogBlocksMd, -1, i, NBLK_COLUMN), out nbLk);
                    if (nbLk > 0)
                    {
                        rank += nbLk;
                        string descripcion = _Catalog.TableGetLineInfo(TableId.CatalogBlocksMd, -1, i, DESC_COLUMN); 
                        string descripcionCorta = _Catalog.TableGetLineInfo(TableId.CatalogBlocksMd, -1, i, DESS_COLUMN);

                        /* Si el método es 0 el fichero a traducir es un catálogo de bloques, por tanto solamente hay que
                         * traducir la descripción y la descripción larga; si el método es 1 el fichero a traducir es un catálogo
                         * de artículos en el cual se tiene que traducir todas las descripciones de todos sus bloques asociados*/
                        if (metodo == METODO_TABLA_BLOQUES)
                            // La descripción es la i-ésima, y hay que hacer una cantidad igual al número de líneas
                            TraducirDescripcion(descripcion, descripcionCorta, rank, nbLk);
                        else
                        {
                            TraducirDescripcionDesdeTablaExcel(descripcion, descripcionCorta, rank, nbLk, "");
                        }
                    }

                    // Progress advances for every row, so the final value equals nBloques whether
                    // or not each block was translated.
                    _LineaTraducida++;
                    if (Traducido != null)
                    {
                        Traducido(this, e);
                    }                   
                }               
                _LineaTraducida = 0;
                // The catalog file is saved only when DicoUpdate succeeds; on failure a message
                // box is shown and the dictionary writes made above are not saved to
                // _FicheroCatalogo here.
                if(!_Catalog.DicoUpdate())
                    MessageBox.Show("Error actualizando dico.");                
                else
                    _Catalog.FileSave(_FicheroCatalogo);
            }
        }

        /// <summary>
        /// Translates one block from the article list. It reads the reference and aperture value of
        /// the block's first line in the tables table and resolves the article. It then writes the
        /// article's joined long description under the key descripcion, and a label under
        /// descripcionCorta + "#" + reference. Whether anything was saved decides the log line at
        /// the end.
        /// </summary>
        public void TraducirDescripcion(string descripcion, string descripcionCorta, int lineRankCount, int numNbBlockTable)
        {
            string articulo = "";
            int nEntradas = _Catalog.DicoGetLinesNb();
            Articulo art = null;
            string descripcionCortaCatalogo = "";          
            string descripcionLargaCatalogo = "";


            string textoOriginal = descripcion;
            bool guardado = false;
            
            int columnaActual = lineRankCount - numNbBlockTable;

            articulo = _Catalog.TableGetLineInfo(TableId.CatalogTablesMd, -1, columnaActual, REFR_COLUMN);
            
            var refHuecoMirilla = _Catalog.TableGetLineInfo(TableId.CatalogTablesMd, -1, columnaActual, APER_COLUMN);

            // The first article whose Referencia equals the catalog reference exactly wins.
            art = _Lista.Where(x => x.Referencia == articulo).FirstOrDefault();
            /* Algunas referencias de artículos de solapar tienen estragos entre el catalogo y la tabla de
             * artículos, pareciendo que acaban por un "." y un número cuando en realidad están
             * terminando por un "_".*/
            if (art == null)
            {              
                if (articulo.Contains("_"))
                {
                    // Fallback order: the text before the first underscore ("AB.1_X" gives
                    // "AB.1"), then that text with dots removed ("AB1"), then the same
                    // underscore-free text matched against Codigo.
                    string articuloSinGuionesBajos = articulo.Split(new string[] {"_"}, StringSplitOptions.RemoveEmptyEntries)[0];
                    art = _Lista.Where(x => x.Referencia == articuloSinGuionesBajos).FirstOrDefault();
                    if(art == null)
                        art = _Lista.Where(x => x.Referencia == articuloSinGuionesBajos.Replace(".","")).FirstOrDefault();

                    if (art == null)
                        art = _Lista.Where(x => x.Codigo == articuloSinGuionesBajos).FirstOrDefault();
                }
                else
                {
                    // Without underscores, the fallbacks are the reference with dots removed, then
                    // the raw reference matched against Codigo.
                    art = _Lista.Where(x => x.Referencia == articulo.Replace(".", "")).FirstOrDefault();
                    if(art == null)
                        art = _Lista.Where(x => x.Codigo == articulo).FirstOrDefault();
                }
            }          
            // Texts are built only when an article was found, or under SOLO_REF_CATALOGO, which
            // labels with the raw catalog reference when no article exists.
            if (art != null || Opciones.TipoCargaDescripcion == CatalogoOpcionesTraduccion.TIPO_CARGA_SOLO_REF_CATALOGO)
            {
                string referenciaArticulo = "";


                switch (Opciones.TipoCargaDescripcion)
                {
                    case CatalogoOpcionesTraduccion.TIPO_CARGA_DESC_DESC_CORTA:
                        // The short-description type labels with the short description of the
                        // article's parent block.
                        referenciaArticulo = art.TablaArticulosPadre.BloquePadre.DescripcionCorta;
                        break;
                    case CatalogoOpcionesTraduccion.TIPO_CARGA_DESC_REFERENCIA:
                    case CatalogoOpcionesTraduccion.TIPO_CARGA_SOLO_REF_CATALOGO:
                        // Underscores become hyphens and trailing hyphens are trimmed: "AB_12_"
                        // becomes "AB-12-" and then "AB-12".
                        referenciaArticulo = art == null ? articulo : art.Referencia.Replace("_","-");
                        if (referenciaArticulo.EndsWith("-"))
                            referenciaArticulo = referenciaArticulo.TrimEnd('-');
                        if (numNbBlockTable > 1) // para mejorar la posición en el diccionario
                        {
                            // Inside this branch, only a two-line block whose first line has a
                            // non-empty APER_COLUMN value keeps the plain label; a three-line
                            // block labelled "AB-12" gets "AB-12(...)".
                            bool mostrarReferenciaResumida = ((numNbBlockTable == 2 && refHuecoMirilla != "") || (numNbBlockTable == 1 )) ? true : false;
                            if(!mostrarReferenciaResumida)
                                referenciaArticulo += "(...)";
                        }                      
                        break;
                    case CatalogoOpcionesTraduccion.TIPO_CARGA_DESC_DESC_LARGA:
                        referenciaArticulo = art.Descripcion;
                        break;
                    case CatalogoOpcionesTraduccion.TIPO_CARGA_NO_ESTABLECER:
                        // An empty label makes the check below skip the second dictionary write; a
                        // type value matching no case also leaves it empty.
                        referenciaArticulo = "";
                        break;
                }      
                descripcionLargaCatalogo = referenciaArticulo;

                // The joined description needs an article, so SOLO_REF_CATALOGO without an article
                // writes only the label.
                if (art != null)
                    descripcionCortaCatalogo = ProcesaDescripcionLarga(art.Descripcion);
              
            }   
        
            if (!string.IsNullOrEmpty(descripcionCortaCatalogo))
            {
                if (!string.IsNullOrEmpty(Opciones.PatronMedida))
                {
                    // Opciones was read on the line above, so _Opciones is already created when it
                    // is used directly here.
                    descripcionCortaCatalogo = ProcesaOpcionesTraduccion(descripcionCortaCatalogo, _Opciones.NOcurrencias, _Opciones.PatronMedida);
                }
                // When the original description has more than one line and its last line contains
                // "@LU", that line is appended after a newline so the marker is kept in the
                // translated text.
                string[] lineasDescripcionLarga = descripcion.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                if (lineasDescripcionLarga.Count() > 1)
                {
                    string ultimaLineaDescripcionLarga = lineasDescripcionLarga.Last();
                    if (ultimaLineaDescripcionLarga.Contains("@LU"))
                    {
                        if (!descripcionCortaCatalogo.EndsWith(Environment.NewLine))
                            descripcionCortaCatalogo += Environment.NewLine;
                        descripcionCortaCatalogo += ultimaLineaDescripcionLarga;
                    }                    
                }

                // The write by key is tried first. If it fails, every dictionary line whose
                // source-language text equals descripcion is set instead, and guardado keeps the
                // result of the last matching write.
                guardado = _Catalog.DicoSetStringFromKey(descripcion, _LanguageDestino, descripcionCortaCatalogo);
                if(!guardado)
                {
                    int nEntradas2 = _Catalog.DicoGetLinesNb();
                    for(int i = 0; i < nEntradas2; i++)
                    {
                        string textoEntradaDiccionario = _Catalog.DicoGetStringFromLineRank(i, _LanguageOrigen);
                        if(textoEntradaDiccionario == descripcion)
                        {
                            guardado = _Catalog.DicoSetStringFromLineRank(i, _LanguageDestino, descripcionCortaCatalogo);
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(descripcionLargaCatalogo))
            {
                // guardado is overwritten here, so the final log check reflects the label writes
                // whenever a label exists. Lines whose source-language text equals
                // descripcionCorta also receive the label.
                guardado = _Catalog.DicoSetStringFromKey(descripcionCorta + "#" + articulo, _LanguageDestino, descripcionLargaCatalogo);
                var kk = _Catalog.DicoGetStringFromKey(descripcionCorta + "#" + articulo, _LanguageOrigen);
                int nEntradas2 = _Catalog.DicoGetLinesNb();
                for (int i = 0; i < nEntradas2; i++)
                {
                    string textoEntradaDiccionario = _Catalog.DicoGetStringFromLineRank(i, _LanguageOrigen);
                    if (textoEntradaDiccionario == descripcionCorta)
                    {
                        guardado = _Catalog.DicoSetStringFromLineRank(i, _LanguageDestino, descripcionLargaCatalogo);
                    }
                }
            }
            

            // guardado stays false when neither text was built, so every block without a found
            // article (outside SOLO_REF_CATALOGO) is logged as not found.
            if (!guardado)
            {
                if(art != null)
                    _Log.EscribirEnLog(string.Format("No traducido: Artículo: {0} - Texto origen: {1} - Texto a establecer: {2}", art.Referencia, textoOriginal, descripcionCortaCatalogo));
                else
                    _Log.EscribirEnLog(string.Format("Artículo no encontado: {0} - Texto origen: {1}", articulo, textoOriginal));
            }
        }

        /// <summary>
        /// Translates one block from the translation table. For each of the block's lines, the
        /// first table row whose Referencia is a prefix of the line's reference and has text in
        /// IdiomaTraduccion supplies the description. That text is lowercased, stripped of the
        /// listed words and recapitalised. The description key receives it, and the short key
        /// receives that text or a label, depending on the load type.
        /// </summary>
        public void TraducirDescripcionDesdeTablaExcel(string descripcion, string descripcionCorta, int lineRankCount, int numNbBlockTable, string referenciaArticulo = "")
        {         
            int startBloqueActual = lineRankCount - numNbBlockTable; // Nos devuelve el ultimo y puede haber varios (hasta un maximo de 5)
            string descTabla = "";

            for (int i = startBloqueActual; i < startBloqueActual + numNbBlockTable; i++)
            {
                string referencia = _Catalog.TableGetLineInfo(TableId.CatalogTablesMd,-1, i , REFR_COLUMN);
                string tipoLinea = _Catalog.TableGetLineInfo(TableId.CatalogTablesMd, -1, i, APER_COLUMN);

                /* Buscamos en los datos de MS lo que se debe establecer y lo establecemos */
                for (int j = 0; j < _TablaTraduccion.Count; j++)
                {
                    // Prefix match: reference "ABC123" matches a row with Referencia "ABC". A
                    // matching row with no text in the language does not stop the search.
                    if (referencia.StartsWith(_TablaTraduccion[j].Referencia))
                    {
                        // IdiomaTraduccion is set by ComprobarIdiomaTraduccion, which Traducir
                        // calls and requires to succeed before this path runs.
                        if (_TablaTraduccion[j].Textos.ContainsKey(_TablaTraduccion.IdiomaTraduccion))
                        {
                            descTabla = _TablaTraduccion[j].Textos[_TablaTraduccion.IdiomaTraduccion].ToLower();
                            /*  Hay que remplazar todas aquellas palabras que no entienden las
                                impresoras */
                            foreach (var palabra in _PalabrasSustituir)
                            {
                                descTabla = descTabla.Replace(palabra, "");
                            }
                            descTabla = Extensions.QuitarPrimerEspacioYCapitalizaPrimeraLetra(descTabla);

                            if (!string.IsNullOrEmpty(descripcion))
                            {
                                // Every matched line writes the same key, so the text from the
                                // block's last matched line is the one left.
                                _Catalog.DicoSetStringFromKey(descripcion, _LanguageDestino, descTabla);
                            }
                            // When a description exists, only the reference type writes the short
                            // key; with an empty description, every type except NO_ESTABLECER
                            // writes it.
                            if (string.IsNullOrEmpty(descripcion) || Opciones.TipoCargaDescripcion == CatalogoOpcionesTraduccion.TIPO_CARGA_DESC_REFERENCIA)
                            {
                                switch(Opciones.TipoCargaDescripcion)
                                {
                                    case CatalogoOpcionesTraduccion.TIPO_CARGA_DESC_DESC_CORTA:
                                        _Catalog.DicoSetStringFromKey(descripcionCorta, _LanguageDestino, descTabla);
                                        break;
                                    case CatalogoOpcionesTraduccion.TIPO_CARGA_DESC_REFERENCIA:
                                        string referenciaTabla = _TablaTraduccion[j].Referencia;                                       
                                        if (numNbBlockTable > 1) // para mejorar la posición en el diccionario
                                        {
                                            // Here a two-line block keeps the plain table
                                            // reference only when the line's APER_COLUMN value is
                                            // "I" or "D"; otherwise "(...)" is appended.
                                            bool mostrarReferenciaResumida = ((numNbBlockTable == 2 && (tipoLinea == "I" || tipoLinea == "D")) ) ? true : false;
                                            if(!mostrarReferenciaResumida)
                                                referenciaTabla += "(...)";
                                        }
                                        // Only the block's first line writes the label, so later
                                        // lines cannot replace it.
                                        if(i == startBloqueActual)
                                            _Catalog.DicoSetStringFromKey(descripcionCorta, _LanguageDestino, referenciaTabla);
                                        break;
                                    case CatalogoOpcionesTraduccion.TIPO_CARGA_DESC_DESC_LARGA:
                                        _Catalog.DicoSetStringFromKey(descripcionCorta, _LanguageDestino, descTabla);
                                        break;
                                    case CatalogoOpcionesTraduccion.TIPO_CARGA_NO_ESTABLECER:
                                        break;
                                }                                
                            }
                            // Stops at the first usable row for this line.
                            break;
                        }
                    }
                }
            }          
        }

        /// <summary>
        /// Joins a multi-line description into one line. A line whose first word parses as a number
        /// is joined with ", " unless the previous line already ends with ","; other lines are
        /// joined with a space. "Puerta" and "600 mm" give "Puerta, 600 mm", while "Puerta," and
        /// "600 mm" give "Puerta, 600 mm" with no doubled comma. A description of one line or none
        /// is returned unchanged.
        /// </summary>
        private string ProcesaDescripcionLarga(string descripcionLarga)
        {
            string descripcionEditada = "";
            int i = 0;
            string[] lineas = descripcionLarga.MySplitAll(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
            if (lineas.Count() > 1)
            {
                foreach (var linea in lineas)
                {
                    var lineaSinEspacios = linea.MySplitAll(" ", StringSplitOptions.RemoveEmptyEntries);
                    if (i > 0 && i < lineas.Count())
                    {
                        double numeroEnLinea;
                        /* Si la linea anterior no acaba en una coma y esta linea empieza por un numero hay que poner una coma entre la anterior y esta */
                        if (double.TryParse(lineaSinEspacios[0], out numeroEnLinea))
                        {
                            if (!lineas[i - 1].EndsWith(","))
                                descripcionEditada += ", " + linea;
                            else
                                descripcionEditada += " " + linea;
                        }
                        else
                        {
                            descripcionEditada += " " + linea;
                        }
                    }
                    else
                    {
                        descripcionEditada += linea;
                    }
                    i++;
                }
            }
            else
            {
                // En este caso la descripcion solo tiene 1 línea
                descripcionEditada = descripcionLarga;
            }

            return descripcionEditada;
        }


        /// <summary>
        /// Rewrites measure text. With a pattern without "{PATRON}", the pattern is one regular
        /// expression replaced throughout. With "{PATRON}", the pattern and the substitution are
        /// split at it, and each non-empty piece is replaced by the piece at the same position:
        /// pattern "ancho {PATRON} mm" with substitution "A{PATRON}" turns "ancho 600 mm" into
        /// "A600". With no pattern, words are rewritten one by one against PatronMedida, at most
        /// nOcurrencias times.
        /// </summary>
        private string ProcesaOpcionesTraduccion(string descripcionLarga, int nOcurrencias = 1, string pattern = "")
        {            
            string descripcionEditada = "";            
            int i = 0;
            int ocurrencias = 0;

            if (string.IsNullOrEmpty(pattern))
            {
                string[] lineas = descripcionLarga.MySplitAll(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
                if (lineas.Count() >= 1)
                {                  
                    foreach (var linea in lineas)
                    {
                        var lineaSinEspacios = linea.MySplitAll(" ", StringSplitOptions.RemoveEmptyEntries);
                        for (int j = 0; j < lineaSinEspacios.Count(); ++j)
                        {
                            string palabra = lineaSinEspacios[j];
                            // A word containing the pattern but not equal to it and without a
                            // comma is replaced with the substitution applied; if the substitution
                            // is empty the word is dropped, yet it still counts as an occurrence.
                            if (palabra.Contains(_Opciones.PatronMedida) && !palabra.Contains(",") && palabra != _Opciones.PatronMedida && ocurrencias < nOcurrencias)
                            {
                                if (!string.IsNullOrEmpty(_Opciones.PatronMedidaSustitucion))
                                    descripcionEditada += palabra.Replace(_Opciones.PatronMedida, _Opciones.PatronMedidaSustitucion) + " ";
                                ++ocurrencias;
                            }
                            else if (palabra == _Opciones.PatronMedida + ",")
                            {
                                // For a word equal to the pattern plus a comma, the trailing space
                                // is cut and a comma is appended in place of the word: "600 "
                                // followed by "mm," gives "600,".
                                descripcionEditada = descripcionEditada.Substring(0, descripcionEditada.LastIndexOf(" "));                        
                                if (descripcionEditada.EndsWith(" "))
                                    descripcionEditada = descripcionEditada.Substring(0, descripcionEditada.Length - 1);
                                descripcionEditada += ",";
                            }
                            else if (palabra.Contains(_Opciones.PatronMedida) && palabra.Contains(",") && palabra != _Opciones.PatronMedida)
                            {
                                if (descripcionEditada.EndsWith(" "))
                                    descripcionEditada = descripcionEditada.Substring(0, descripcionEditada.Length - 1);
                                descripcionEditada += ", ";
                            }
                            else
                            {
                                int notused;
                                // A bare pattern word after an integer word replaces every
                                // occurrence of that integer in the text built so far with the
                                // substitution, then appends the pattern.
                                if (j > 0 && int.TryParse(lineaSinEspacios[j-1], out notused) && (palabra == _Opciones.PatronMedida || palabra == (_Opciones.PatronMedida + ",")) && ocurrencias < nOcurrencias)
                                {
                                    descripcionEditada = descripcionEditada.Replace(lineaSinEspacios[j - 1], _Opciones.PatronMedidaSustitucion);
                                    descripcionEditada += _Opciones.PatronMedida + " ";
                                    ++ocurrencias;
                                }
                                else
                                {
                                    descripcionEditada += palabra + " ";
                                }
                            }

                        }                    
                        // Each source line ends with a newline, so the result keeps the line
                        // structure, with a trailing space before each break.
                        descripcionEditada += Environment.NewLine;
                    }
                }
                else
                {
                    // En este caso la descripcion no tiene líneas
                    descripcionEditada = descripcionLarga;
                }
            }
            else
            {
                if (!pattern.Contains(PATRON_MEDIDA))
                    descripcionEditada = Regex.Replace(descripcionLarga, _Opciones.PatronMedida, _Opciones.PatronMedidaSustitucion);
                else
                {            
                    // La medida esta en medio del texto
                    string[] patternMedida = pattern.Split(new string[] { PATRON_MEDIDA }, StringSplitOptions.None);
                    string[] patternMedidaSustitucion = _Opciones.PatronMedidaSustitucion.Split(new string[] { PATRON_MEDIDA }, StringSplitOptions.None);
                    int cont = 0;
                    descripcionEditada = descripcionLarga;
                    foreach (var patt in patternMedida)
                    {
                        if (!string.IsNullOrEmpty(patt))
                            descripcionEditada = Regex.Replace(descripcionEditada, patt, patternMedidaSustitucion[cont] ?? "");
                        ++cont;
                    }

                }
            }
           
            return descripcionEditada;
        }
    }
}
