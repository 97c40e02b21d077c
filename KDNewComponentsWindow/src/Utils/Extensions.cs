using System;
using System.Collections.Generic;
using System.Linq;

using KD.SDK;
using KD.SDK.SceneEnum;

using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace KDNewComponentsWindow.Utils
{
    public static class Extensions
    {
        private const string CDATA_INIT = "<![CDATA[";
        private const string CDATA_END = "]]>";

        #region CDATA
        /// <summary>
        /// Outputs the custom info value which specified info key has been assigned to a certain object
        /// This method retrieves a Unescape/CDATA value for search strings types
        /// </summary>
        /// <param name="objectId">Id to recover its infos from</param>
        /// <param name="infoKey">Info type to modify</param>
        /// <returns>The custom info value assigned to the specified object</returns>
        public static string ObjectGetCustomInfoCData(this Scene scene, int objectId, string infoKey)
        {
            string value = scene.ObjectGetCustomInfo(objectId, infoKey);
            // Only values that start with the CDATA opener are unwrapped, and every marker inside
            // them is removed, not just the outer pair.
            if (!string.IsNullOrEmpty(value) && value.StartsWith(CDATA_INIT))
            {
                value = value.Replace(CDATA_INIT, "");
                value = value.Replace(CDATA_END, "");
            }
            return value;
        }

        /// <summary>
        /// Outputs the custom info value which specified info key has been assigned to a certain object
        /// This method sets a Unescape/CDATA value for search strings types
        /// </summary>
        /// <param name="objectId">Id to recover its infos from</param>
        /// <param name="infoKey">Info type to modify</param>
        /// <returns>The custom info value assigned to the specified object</returns>
        public static bool ObjectSetCustomInfoCData(this Scene scene, int objectId, string value, string infoKey)
        {
            // A value that already contains the opener anywhere is stored unchanged. A null value
            // throws here.
            if (!value.Contains(CDATA_INIT))
            {
                value = string.Format("{0}{1}{2}", CDATA_INIT, value, CDATA_END);
            }
            return scene.ObjectSetCustomInfo(objectId, value, infoKey);
        }
        #endregion

        /// <summary>
        /// Esta funcion toma la medida indica el nº en mm, si desde script se lanza como cm cambia a cm, esto codigo se ejecuta en scrip, 
        /// si se cambia afectaria cuando estubiera construido el objeto
        /// </summary>
        /// <param name="measure"></param>
        /// <param name="description"></param>
        /// <returns>Medida en Cm si en la caja descripcion del objeto lo pide</returns>
        public static string GetMeasureTextForDescription(this string measure, string description)
        {
            string res = measure;

            int val;
            int.TryParse(measure, out val);
            // Values with "cm" in the description are divided with integer division, so 1235 gives
            // "123 cm". A measure that does not parse becomes "0 cm"; with mm the original text is
            // kept.
            if (description.Contains("cm"))
            {
                res = (val / 10).ToString() + " cm";
            }
            else
            {
                res += " mm";
            }

            return res;
        }

        #region StringMethodsScript
        /// <summary>
        /// Returns a true value whether here is or not a contained string inside the contains string
        /// </summary>
        /// <param name="contains">String that could contains the contained string</param>
        /// <param name="contained">String that could be contained by the other one</param>
        /// <returns>true value whether here is or not a contained string inside the contains string</returns>
        public static bool ContainsWord(this string contains, string contained, bool caseSensitive = false)
        {
            return MelbeRo.Utils.Extensions.ContainsWord(contains, contained, caseSensitive);
        }

        /// <summary>
        /// Splits the string into words with the given list of specified separators
        /// </summary>
        /// <param name="extract">String to be extracted</param>
        /// <param name="separators">Expression of separators between words, or a default concatenated expression as the received one</param>
        /// <returns>An array with all the distinct words</returns>
        public static string[] ExtractWords(this string extract, string separators = ",()=[] ")
        {
            return MelbeRo.Utils.Extensions.ExtractWords(extract, separators);
        }

        /// <summary>
        /// Splits the string into words with the given list of specified separators
        /// </summary>
        /// <param name="extract">String to be extracted</param>
        /// <param name="separators">Array of configurated expressions of separators between words, or a default concatenated expression as the received one</param>
        /// <returns>An array with all the distinct words</returns>
        public static string[] ExtractWords(this string extract, string[] separators)
        {
            return MelbeRo.Utils.Extensions.ExtractWords(extract, separators);
        }
        #endregion

        /// <summary>
        /// Método para parsear la descripción de un objeto.
        /// 
        /// Descripción modo Vellerel: 
        /// 
        /// >&amp;Catalog&amp;\archivomodelo.surf;;480,2:480,1;_null
        /// 
        /// >archivomodelo.surf;;480,2:480,1;_null
        /// 
        /// Descripción modo KD:
        /// 
        /// >id_catalogo_fusterie|id_catalogo_obj|instalacion|cod_material|cod_acabado;&amp;Catalog&amp;\archivomodelo.surf;;480,2:480,1;_null
        /// 
        /// >id_catalogo_fusterie|id_catalogo_obj|instalacion|cod_material|cod_acabado;archivomodelo.surf;;480,2:480,1;_null
        /// </summary>
        /// <param name="extract"></param>
        /// <param name="appli"></param>
        /// <returns></returns>
        public static string ParseDescription(this string extract, int idObj, KD.SDK.Appli appli)
        {
            //Si la cadena es p.e: Frente:Ral 3020 + Pintura soberana Standar (mín. ancho 10 cm), extract serarà el mismo
            string res = extract;

            string path = appli.Scene.ObjectGetInfo(idObj, ObjectInfo.OI_CATALOGPATH);

            int numGenerics = appli.Scene.SceneGetGenericsNb();

            string fi = "";

            //Obtines los finshes del generico
            for (int i = 0; i < numGenerics; i++)
            {
                // The first generic whose catalog file name contains the object's catalog path
                // supplies the finishes; with no match the finish list stays empty.
                if (appli.Scene.GenericGetCatalogFileName(i).Contains(path))
                {
                    fi = appli.Scene.GenericGetFinishesConfig(i);
                    break;
                }
            }

            //Si contiene un finish básico cambiamos las id por nombre
            string[] config = fi.Split(new string[] { ";;" }, StringSplitOptions.RemoveEmptyEntries);
            // When the text holds ";;", only the part before it is split by commas into finish
            // ids; otherwise the ";;" pieces are used as they are.
            if (config.Count() > 1)
            {
                config = config[0].Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
            }


            //Obtines los acabados que tiene
            List<string> finishes = new List<string>();
            foreach (string elem in config)
            {
                int iFinish;
                // An id that does not parse is looked up as 0. Names that come back empty are
                // dropped.
                int.TryParse(elem, out iFinish);
                string finish = appli.CatalogGetFinishTypeName(path, iFinish);
                if (!string.IsNullOrEmpty(finish))
                {
                    finishes.Add(finish);
                }
            }

            //Descripción
            string[] words = extract.ExtractWords(Environment.NewLine);

            // A single-line description is returned unchanged. Otherwise duplicate lines and lines
            // beginning with a finish name followed by " :" are dropped, ignoring case.
            if (words.Count() > 1)
            {
                //Se borran las descripciones repetidas en la original
                List<String> lstWord = words.ToList();
                List<string> lstNotRepeted = new List<string>();
                foreach (var elemWord in lstWord)
                {
                    if (!lstNotRepeted.Contains(elemWord))
                    {
                        bool contains = false;
                        foreach (var finish in finishes)
                        {
                            if (elemWord.ToLower().StartsWith(finish.ToLower() + " :"))
                            {
                                contains = true;
                                break;
                            }
                        }

                        if(!contains)
                        lstNotRepeted.Add(elemWord);
                    }
                }

                // If filtering leaves one line or none, the original text is returned instead.
                if (lstNotRepeted.Count > 1)
                {
                    res = String.Join(Environment.NewLine, lstNotRepeted);
                }
            }

            return res;
        }

        #region Método suspend y resume re/pintado
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);
        private const int WM_SETREDRAW = 11;

        /// <summary>
        /// Método para suspender repintado
        /// </summary>
        /// <param name="control"></param>
        public static void SuspendDrawing(this Control control)
        {
            // WM_SETREDRAW false stops the control from repainting until ResumeDrawing. Each call
            // must be paired with ResumeDrawing, or the control stays unpainted.
            SendMessage(control.Handle, WM_SETREDRAW, false, 0);
        }
        /// <summary>
        /// Método para resumir repintado.
        /// </summary>
        /// <param name="control"></param>
        public static void ResumeDrawing(this Control control)
        {
            SendMessage(control.Handle, WM_SETREDRAW, true, 0);
            // Turning redraw back on does not repaint what changed in the meantime, so a Refresh
            // is forced.
            control.Refresh();
        }

        #endregion
    }
}
