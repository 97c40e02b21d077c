using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AsistElectro.Utils
{
    /// <summary>
    /// Clase para la configuración del plugin: líneas clave=valor de Config.cfg en la carpeta del
    /// plugin, escrito con los valores por defecto cuando no existe.
    /// </summary>
    public static class Config
    {
        private const string ARCHIVO_CONFIG = "Config.cfg";
        private const char SEPARADOR_LISTA = ';';

        /// <summary>
        /// Valores por defecto, en el orden en que se escriben. Los archivos sin ruta se buscan en la
        /// carpeta del plugin.
        /// </summary>
        private static readonly string[][] _PorDefecto =
        {
            new[] { "UrlAyudaOnline", "http://www.help-portal.example/applicats/docpdf/asistelectro/asistelectro.html" },
            new[] { "MarcasCapitulos", "" },
            new[] { "ListaClaves", "" },
            new[] { "ImagenPreviewSaveConfig", "ImagenPreview.png" },
            new[] { "ImagenElectroSaveConfig", "ImagenElectro.png" },
            new[] { "SceneElectro", "SceneElectro.scn" },
        };

        /// <summary>
        /// Ruta del plugin
        /// </summary>
        public static string PathPlugin
        {
            get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Plugins", "AsistElectro") + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// Ruta de la carpeta de imágenes del plugin
        /// </summary>
        public static string PathPluginImageResources
        {
            get { return Path.Combine(PathPlugin, "Images", "Resources") + Path.DirectorySeparatorChar; }
        }

        public static string UrlAyudaOnline
        {
            get { return LeerConfig()["UrlAyudaOnline"]; }
        }

        /// <summary>
        /// Códigos de capítulo a mostrar; un prefijo "H_" o "M_" los marca como de hornos o de microondas.
        /// </summary>
        public static IEnumerable<string> MarcasCapitulos
        {
            get { return Lista("MarcasCapitulos"); }
        }

        /// <summary>
        /// Claves de catálogo guardadas, encriptadas.
        /// </summary>
        public static List<string> ListaClaves
        {
            get { return Lista("ListaClaves"); }
        }

        /// <summary>
        /// Añade una clave (ya encriptada) a ListaClaves y guarda la configuración.
        /// </summary>
        public static string NuevaClave
        {
            set
            {
                Dictionary<string, string> config = LeerConfig();
                config["ListaClaves"] = string.Join(SEPARADOR_LISTA.ToString(), Lista("ListaClaves").Concat(new[] { value }));
                GuardarConfig(config);
            }
        }

        /// <summary>
        /// Imagen de previsualización del objeto de la escena
        /// </summary>
        public static string ImagenPreviewSaveConfig
        {
            get { return Path.Combine(PathPlugin, LeerConfig()["ImagenPreviewSaveConfig"]); }
        }

        /// <summary>
        /// Imagen del electrodoméstico del catálogo
        /// </summary>
        public static string ImagenElectroSaveConfig
        {
            get { return Path.Combine(PathPlugin, LeerConfig()["ImagenElectroSaveConfig"]); }
        }

        /// <summary>
        /// Escena del alzado en la que se coloca el objeto para ajustar la posición
        /// </summary>
        public static string SceneElectro
        {
            get { return Path.Combine(PathPlugin, LeerConfig()["SceneElectro"]); }
        }

        private static List<string> Lista(string clave)
        {
            return LeerConfig()[clave].Split(new[] { SEPARADOR_LISTA }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// Lee Config.cfg (lo escribe con los valores por defecto si no existe); las claves que
        /// falten toman su valor por defecto.
        /// </summary>
        private static Dictionary<string, string> LeerConfig()
        {
            Dictionary<string, string> config = _PorDefecto.ToDictionary(x => x[0], x => x[1]);
            if (!File.Exists(PathPlugin + ARCHIVO_CONFIG))
                GuardarConfig(config);

            foreach (string linea in File.ReadAllLines(PathPlugin + ARCHIVO_CONFIG))
            {
                int igual = linea.IndexOf('=');
                if (igual > 0)
                    config[linea.Substring(0, igual).Trim()] = linea.Substring(igual + 1).Trim();
            }
            return config;
        }

        private static void GuardarConfig(Dictionary<string, string> config)
        {
            Directory.CreateDirectory(PathPlugin);
            File.WriteAllLines(PathPlugin + ARCHIVO_CONFIG, config.Select(x => x.Key + "=" + x.Value).ToArray());
        }

        /// <summary>
        /// La configuración en una tabla de dos columnas: clave y valor.
        /// </summary>
        public static DataTable ConfigToDataTable()
        {
            DataTable tabla = new DataTable("Config");
            tabla.Columns.Add("Clave", typeof(string));
            tabla.Columns.Add("Valor", typeof(string));
            foreach (KeyValuePair<string, string> item in LeerConfig())
                tabla.Rows.Add(item.Key, item.Value);
            return tabla;
        }

        /// <summary>
        /// Aplica los valores editados en la tabla y guarda la configuración.
        /// </summary>
        public static void DataTableToConfig(DataTable tabla)
        {
            Dictionary<string, string> config = LeerConfig();
            foreach (DataRow fila in tabla.Rows)
                config[Convert.ToString(fila[0])] = Convert.ToString(fila[1]);
            GuardarConfig(config);
        }
    }
}
