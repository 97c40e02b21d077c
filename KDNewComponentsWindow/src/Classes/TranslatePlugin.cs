/*
 * Supplies the plugin's interface texts in the host application's current language. Spanish source
 * texts are kept as private constants and used as lookup keys, and each public property passes one
 * of them through TextoTraducir. TextoTraducir asks the host for its language and translates the
 * key with a TraduceDataList loaded from an .ini file named after that language. StartTranslate
 * must be called first to store the host object, because every translation reads through it. The
 * loaded table and the last seen language are kept in static fields shared by all callers, and the
 * table is reloaded whenever the host's language changes.
 */
using System;
using QuaneRix.Application;
using QuaneRix.Utilities;

namespace KDNewComponentsWindow.Classes
{
	/// <summary>
	/// Every member is static, so the cached translation table and the host reference are shared by
	/// every form that reads a property here.
	/// </summary>
	public class TranslatePlugin
	{
		/// <summary>
		/// Translation table for the language in _CurrLang. It is null until the first
		/// TextoTraducir call and is replaced as a whole when the language changes, never edited in
		/// place.
		/// </summary>
		private static TraduceDataList _Data;
		/// <summary>
		/// Language code the host reported on the most recent TextoTraducir call. It starts as
		/// null, so the first call always counts as a language change and triggers a load.
		/// </summary>
		private static string _CurrLang;

		#region Constantes de traducción
		/// <summary>
		/// The text of each constant is itself the key handed to TraduceText. Rewording a constant
		/// changes its lookup key, so the entries in the language .ini files must match it.
		/// </summary>
		private const string TRAD_KEY_ASIST_TITLE = "Colocación de elementos bajo escalera";
        private const string TRAD_KEY_CAT_NO_COMP = "Asistente no compatible con el catálogo del elemento.";
		#endregion

        #region Constantes de traducción del script EL_COLOCAR_PUERTAS
        private const string TRAD_KEY_DOCUM = "Documentación";
        private const string TRAD_KEY_MEASSURE = "Introduce las medidas:";
        private const string TRAD_KEY_SETCHANGES = "Aplicar cambios";
        private const string TRAD_KEY_INVEST = "Invertir y aplicar";
        private const string TRAD_KEY_AVDOORS = "Puertas disponibles:";
        private const string TRAD_KEY_OPENER = "Apertura:";
        private const string TRAD_KEY_DOTLEFT = "Izqu.";
        private const string TRAD_KEY_DOTRIGHT = "Der.";
        private const string TRAD_KEY_DOT2P = "2 p.";
        private const string TRAD_KEY_SETDOORS = "Colocar puertas >>>>>";
        private const string TRAD_KEY_WIZARD = "Asistente";
        private const string TRAD_KEY_EXIT = "Salir";
        private const string TRAD_KEY_HELP = "Ayuda";
        private const string TRAD_KEY_ABOUT = "Acerca de ...";
        private const string TRAD_KEY_MSJ_CLOSE = "Se va a cerrar el formulario sin guardar cambios. ¿Está seguro?";
        private const string TRAD_KEY_MSJ_ERR_SETCHANGES = "Excepción al aplicar cambios";
        private const string TRAD_KEY_MSJ_ERR_SETDOORS = "Excepción al colocar las puertas";
        private const string TRAD_KEY_SELECT_ENC = "Seleccionar encastre";
        private const string TRAD_KEY_OPTION_SELECT_ENC = "Elije una opción de encastre para continuar.";
        #endregion

        #region Constantes de traducción del script EL_COLOCAR_ELEM_CAJEADOS
        private const string TRAD_KEY_CAJ = "Cajeado";
        private const string TRAD_KEY_TITLE_CAJ = "Cajeados";
        private const string TRAD_KEY_TITLE_ASISTCAJ = "Asistente elementos cajeados";
        private const string TRAD_KEY_STEP1 = "Paso 1";
        private const string TRAD_KEY_STEP2 = "Paso 2";
        private const string TRAD_KEY_TYPE_FUNITURE = "Selecciona el tipo de mueble y el tipo de cajeado";
        private const string TRAD_KEY_SET_MEASURES = "Introduce las medidas y acepta para colocar el objeto";
        private const string TRAD_KEY_TIPOCASCO = "Tipo de casco";
        private const string TRAD_KEY_OPT1_TIPOCASCO = "Interior";
        private const string TRAD_KEY_OPT2_TIPOCASCO = "L.Abierta";
        private const string TRAD_KEY_LENGHT_FURNITURE = "Anchura: {0} mm.";
        private const string TRAD_KEY_IN_MM = "En mm.";
        private const string TRAD_KEY_DOOR_HIGHT = "Altura de la puerta";
        private const string TRAD_KEY_DOOR_HIGHT_LEFT = "Altura lateral izq.";
        private const string TRAD_KEY_DOOR_HIGHT_RIGHT = "Altura lateral der.";
        private const string TRAD_KEY_HIGHT_DIFFERENCE = "Diferencia de altura";
        private const string TRAD_KEY_FIX = "Fijar";
        private const string TRAD_KEY_HIGHT_FURNITURE = "Altura del mueble";
        private const string TRAD_KEY_HIGHT_POST = "Altura trasera";
        private const string TRAD_KEY_DEPTH_FURNITURE = "Profundidad del mueble";
        private const string TRAD_KEY_DEPTH_RIGHT = "Profundidad cost. derecho";
        private const string TRAD_KEY_DEPTH_LEFT = "Profundidad cost. izquierdo";
        private const string TRAD_KEY_CHAMFER_POS = "Posición del chaflán";
        private const string TRAD_KEY_IN_DOORS = "En puertas";
        private const string TRAD_KEY_POST = "Posterior";
        private const string TRAD_KEY_DEPTH_SHELF = "Profundidad del estante";
        private const string TRAD_KEY_DEPTH_RIGHT_SHELF = "Profundidad lado derecho";
        private const string TRAD_KEY_DEPTH_LEFT_SHELF = "Profundidad lado izquierdo";
        private const string TRAD_KEY_HIGHT_COST_LEFT = "Altura costado izq.";
        private const string TRAD_KEY_HIGHT_COST_RIGHT = "Altura costado der.";
        private const string TRAD_KEY_LENGHT_SET = "Anchura conjunto";
        private const string TRAD_KEY_HIGHT_RIGHTLAT_SET = "Altura lateral der.";
        private const string TRAD_KEY_HIGHT_LEFTLAT_SET = "Altura lateral izq.";
        private const string TRAD_KEY_DESC_HIGHT = "altura";
        private const string TRAD_KEY_DESC_DEPTH = "profundidad";
        /// <summary>
        /// The {0}, {1} and {2} slots are part of the key text, so a translated entry must keep the
        /// same numbered slots for any caller that formats the returned string.
        /// </summary>
        private const string TRAD_KEY_TV_FURNITURE = "{0} - Altura Cost. derecho: {1} cm; Altura Cost. izquierdo: {2} cm";
        private const string TRAD_KEY_TV_DOORSHELF = "{0} - Altura lado derecho: {1} cm; Altura Lado izquierdo: {2} cm";
        private const string TRAD_KEY_TH = "{0} - Altura trasera: {1} cm";
        private const string TRAD_KEY_TP_FURNITURE = "{0} - Prof. Cost. derecho: {1} cm; Prof. Cost. izquierdo: {2} cm";
        private const string TRAD_KEY_TP_DOORSHELF = "{0} - Prof. Lado derecho: {1} cm; Prof. Lado izquierdo: {2} cm";
        private const string TRAD_KEY_DESC_LEFT = "izquierda";
        private const string TRAD_KEY_DESC_LENGHTSUBS = " - Ancho: {0}";
        private const string TRAD_KEY_DESC_DESPTHSUBS = " - Fondo: {0}";
        private const string TRAD_KEY_DESC_LLEFTSUBS = " - Lado izquierdo: {0}";
        private const string TRAD_KEY_DESC_LRIGHTSUBS = " - Lado derecho: {0}";
        private const string TRAD_KEY_MSJ_SCRIPT_NOPROCESS = "Script no procesable por asistente de colocación de elementos para";
        private const string TRAD_KEY_MSJ_CONFIGIMG = "Configuración no válida para ImagenPreview. No se guardara la configuración";
        private const string TRAD_KEY_MSJ_NOSECTIONDATA = "No existen datos para la seccion {0} o no se ha definido sección con código {0} en el catálogo.";
        private const string TRAD_KEY_ERROR = "Error";
        private const string TRAD_KEY_ATTENTION = "¡Atención!";
        private const string TRAD_KEY_COMPONENTS = "Componentes:";
        #endregion

        #region Constantes de traducción de FrmInfoObjeto
        private const string TRAD_KEY_COMPONENTS_OBJ = "Componentes del objeto:";
        private const string TRAD_KEY_QUANTITY = "Cantidad";
        private const string TRAD_KEY_MSJ_ERR_QUANTITY = "Cantidad introducida no válida.";
		private const string TRAD_KEY_SAVE_CHANGES = "Tienes cambios sin guardar. ¿Seguro que quieres salir sin guardar los cambios?";
		private const string TRAD_KEY_REF = "Ref.";
        private const string TRAD_KEY_DESCRIPTION = "Descripción";
        private const string TRAD_KEY_PRICE = "Precio";
        private const string TRAD_KEY_QTY = "Cant.";
        private const string TRAD_KEY_DETAIL_OBJ = "Detalle del objeto";
        private const string TRAD_KEY_NUM_COMPONENTS = "Nº componentes:";
        private const string TRAD_KEY_VAR = "Variable";
        private const string TRAD_KEY_VALUE = "Valor";
        private const string TRAD_KEY_PREVIEW = "Vista previa";
        private const string TRAD_KEY_OPEN = "Abierto:";
        #endregion

        #region Constantes de traducción de FrmNewComponentsWindow
        private const string TRAD_KEY_ATTRIBUTESDOCK = "Atributos...";
        private const string TRAD_KEY_FINISHESDOCK = "Acabados...";
        private const string TRAD_KEY_PRICEDOCK = "Precio...";
        private const string TRAD_KEY_SHOWDESC = "Mostrar descripción";
        private const string TRAD_KEY_ELECTRO = "Electro...";
        private const string TRAD_KEY_ELECTROASIST = "Asistente de electrodomésticos";
        private const string TRAD_KEY_VARS = "Variables...";
        private const string TRAD_KEY_OBJDESC = "Observaciones del objeto";
        private const string TRAD_KEY_TOOLSAVE = "Guardar";
        private const string TRAD_KEY_TOOLEXIT = "Salir";
        private const string TRAD_KEY_TOOLATTR = "Atributos del objeto";
        private const string TRAD_KEY_TOOLFINISH = "Acabados del objeto";
        private const string TRAD_KEY_TOOLPRICE = "Ventana de precio del objeto";
        private const string TRAD_KEY_TOOLELECTRO = "Asistente de electrodomésticos";
        private const string TRAD_KEY_TOOLAPPLICAT = "Applicat";
        #endregion

        /// <summary>
        /// Host application object. It is read on every translation, so it must be set through
        /// StartTranslate or the Appli setter before any Trad property is read.
        /// </summary>
        private static KD.SDK.Appli _Appli;
        public static KD.SDK.Appli Appli { get => _Appli; set => _Appli = value; }
		public static int iCallParamsBlock { get; set; }

        #region FrmInfoObjeto
        /// <summary>
        /// Each property calls TextoTraducir on every read instead of caching its result. A string
        /// a form has already copied into a control keeps the language that was current at the
        /// moment it was read.
        /// </summary>
        public static string TradDetalleObjeto => TextoTraducir(TRAD_KEY_DETAIL_OBJ);

        public static string TradComponentesObjeto => TextoTraducir(TRAD_KEY_COMPONENTS_OBJ);

        public static string TradRef => TextoTraducir(TRAD_KEY_REF);

        public static string TradDescripcion => TextoTraducir(TRAD_KEY_DESCRIPTION);

        public static string TradPrecio => TextoTraducir(TRAD_KEY_PRICE);

        public static string TradCant => TextoTraducir(TRAD_KEY_QTY);

        public static string TradVariable => TextoTraducir(TRAD_KEY_VAR);

        public static string TradNumComponentes => TextoTraducir(TRAD_KEY_NUM_COMPONENTS);

        public static string TradValor => TextoTraducir(TRAD_KEY_VALUE);

        public static string TradAbierto => TextoTraducir(TRAD_KEY_OPEN);
        #endregion

        #region FrmNewComponentsWindow
        public static string TradAtributosPSusp => TextoTraducir(TRAD_KEY_ATTRIBUTESDOCK);

        public static string TradAcabadosPSusp => TextoTraducir(TRAD_KEY_FINISHESDOCK);

        public static string TradPrecioPSusp => TextoTraducir(TRAD_KEY_PRICEDOCK);

        public static string TradMostrarDescripcion => TextoTraducir(TRAD_KEY_SHOWDESC);

        public static string TradElectro => TextoTraducir(TRAD_KEY_ELECTRO);

        public static string TradObjDesc => TextoTraducir(TRAD_KEY_OBJDESC);

        public static string TradVariables => TextoTraducir(TRAD_KEY_VARS);

        public static string TradToolSave => TextoTraducir(TRAD_KEY_TOOLSAVE);

        /// <summary>
        /// Unlike its neighbours, this is a plain auto-property that is not translated here. It
        /// holds whatever a caller assigns and stays null until then.
        /// </summary>
        public static string TradVistaPrevia { get; set; }

        public static string TradToolExit => TextoTraducir(TRAD_KEY_TOOLEXIT);

        public static string TradToolAtributtes => TextoTraducir(TRAD_KEY_TOOLATTR);

        public static string TradToolFinish => TextoTraducir(TRAD_KEY_TOOLFINISH);

        public static string TradToolPrice => TextoTraducir(TRAD_KEY_TOOLPRICE);

        /// <summary>
        /// This property reads TRAD_KEY_ELECTROASIST, not TRAD_KEY_TOOLELECTRO. Both constants hold
        /// the same text, so the lookup key is the same either way.
        /// </summary>
        public static string TradToolElectro => TextoTraducir(TRAD_KEY_ELECTROASIST);

        public static string TradToolApplicat => TextoTraducir(TRAD_KEY_TOOLAPPLICAT);
        #endregion

        public static string TradError => TextoTraducir(TRAD_KEY_ERROR);

        public static string TradGuardarCambios => TextoTraducir(TRAD_KEY_SAVE_CHANGES);

        public static string TradComponentes => TextoTraducir(TRAD_KEY_COMPONENTS);

        public static string TradAtencion => TextoTraducir(TRAD_KEY_ATTENTION);

        /// <summary>
        /// Refreshes the cached language, rebuilds the table only when needed, and then translates.
        /// The variable parameter is accepted but does not affect the result.
        /// </summary>
        public static string TextoTraducir(string texto, bool variable = false)
        {
            // The language is asked on every call, so switching the host's language takes effect
            // on the next property read without restarting the plugin.
            string currentLanguage = _Appli.GetLanguage();
            // This is ordinal string inequality. On the first call _CurrLang is null, so any
            // non-null language code makes this true.
            bool isDiferentCurrentLang = currentLanguage != _CurrLang;
            if (isDiferentCurrentLang)
                _CurrLang = currentLanguage;

            // The path is built by joining LangLocation directly to the language code and ".ini".
            // For example, a LangLocation ending in a separator plus code "xx" gives LangLocation
            // + "xx.ini". No separator is inserted, so LangLocation must already end with one.
            // GetLanguage is called a second time here rather than reusing currentLanguage.
            string pathTranslatedFile = QuaneRix.Application.Environment.LangLocation + _Appli.GetLanguage() + ".ini";
            

			// The file is read only when no table exists yet or the language just changed.
			// Otherwise the path built above is discarded and the cached table is reused, so a
			// given language file is loaded once per switch to that language.
			if (_Data == null || isDiferentCurrentLang)
                _Data = new TraduceDataList(pathTranslatedFile);

            // The result is whatever TraduceText returns for the Spanish key. Its handling of a
            // key missing from the .ini file is decided there, not here.
            return  _Data.TraduceText(texto);
		}
        
        /// <summary>
        /// Stores the host object and always returns an empty string. It loads no translation data;
        /// the first load is deferred until the first TextoTraducir call.
        /// </summary>
        public static string StartTranslate(KD.SDK.Appli appli)
        {
            // Replacing the host does not clear _Data. The cached table is only rebuilt if the new
            // host reports a language different from _CurrLang on the next translation.
            _Appli = appli;

            return "";
        } 
    }
}
