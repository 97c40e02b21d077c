using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace KDNewComponentsWindow.Utils
{
    /// <summary>
    /// Clase para la configuración del plugin
    /// </summary>
    public class Config
    {
        private static List<String> _Config;
        /// <summary>
        /// Cadena para guardar la url de ayuda online.
        /// </summary>
        private static String _UrlAyudaOnline;
        /// <summary>
        /// Propiedad que gestiona la url de ayuda online.
        /// </summary>
        public static String UrlAyudaOnline
        {
            get
            {
                // The file is read lazily on first access, and again whenever the loaded list is
                // empty.
                if(_Config == null || _Config.Count == 0)
                {
                    LeerConfig();
                }

                return _UrlAyudaOnline;
            }
            set
            {
                // Loading first also creates the default file when it is missing, so GuardarConfig
                // always has a line 0 to overwrite.
                if(_Config == null)
                {
                    LeerConfig();
                }

                _UrlAyudaOnline = value;
                GuardarConfig();
            }
        }
        
        /// <summary>
        /// Ruta de la carpeta de imagenes de usuario
        /// </summary>
        public static string PathImages
        {
            get
            {
                // The folder is created on demand, so callers always get an existing directory
                // path with a trailing backslash.
                if (!System.IO.Directory.Exists(Config.PathPlugin + @"Images\"))
                    System.IO.Directory.CreateDirectory(Config.PathPlugin + @"Images\");

                return Config.PathPlugin + @"Images\";
            }
        }

        //Account
        public static string Account { get; set; }

        /// <summary>
        /// Ruta del plugin
        /// </summary>
        public static string PathPlugin
        {
            get
            {
                return PathExe + @"Plugins\KDNewComponentsWindow\";
            }
        }

        /// <summary>
        /// Ruta de la carpeta Resources del plugin
        /// </summary>
        public static string PathPluginImageResources
        {
            get
            {
                if (!System.IO.Directory.Exists(Config.PathPlugin + @"Images\Resources\"))
                    System.IO.Directory.CreateDirectory(Config.PathPlugin + @"Images\Resources\");

                return PathPlugin + @"Images\Resources\";
            }
        }

        /// <summary>
        /// Ruta de la carpeta KDDll
        /// </summary>
        public static string PathDll
        {
            get
            {
                return PathExe + @"Plugins\KDDll\";
            }
        }

        /// <summary>
        /// Estudia si tiene instalado el plugin Asistente de Electrodomesticos
        /// </summary>
        public static bool PluginElectroInstaled
        {
            get
            {
                return System.IO.Directory.Exists(PathPluginElectro);
            }
        }

        /// <summary>
        /// Ruta de la aplicacion que se esta ejecutando Vellerel
        /// </summary>
        public static string PathVelleRelApp
        {
            get
            {
                return PathExe + @"cp.exe";
            }
        }
        
        /// <summary>
        /// Ruta de la aplicacion de diseño que se esta ejecutando KD
        /// </summary>
        public static string PathKDApp
        {
            get
            {
                return PathExe + @"kd_app.exe";
            }
        }

        /// <summary>
        /// Plugin donde se guardan los electrodomesticos
        /// </summary>
        public static string PathPluginElectro
        {
            get
            {
                return PathExe + @"Plugins\AsistElectro\";
            }
        }

        /// <summary>
        /// Ruta de space.ini donde se guarda la version y la licencia
        /// </summary> 
        public static string PathSpaceIni
        {
            get
            {
                return PathExe + @"space.ini";
            }
        }

        /// <summary>
        /// Ruta de la aplicacion Exe que se esta ejecutando VelleRel o KD
        /// </summary>
        private static string PathExe
        {
            get
            {
                // All paths are relative to the folder of the host executable, with a trailing
                // backslash so file names can be appended directly.
                return Path.GetDirectoryName(Application.ExecutablePath) + @"\";
            }
        }


        //Métodos
        /// <summary>
        /// Método para leer de configuración.
        /// </summary>
        public static void LeerConfig()
        {
            // When no config file exists, a default one with a single help URL line is written
            // before it is read.
            if(!File.Exists(PathPlugin + "Config.cfg"))
            {
                List<string> archivoConfig = new List<string>();
                archivoConfig.Add("UrlAyudaOnline=http://www.help-portal.example/applicats/docpdf/ventanadecomponentes/ventanadecomponentes.html");

                File.WriteAllLines(PathPlugin + "Config.cfg", archivoConfig.ToArray());
            }

            _Config = File.ReadAllLines(PathPlugin + "Config.cfg").ToList();
            foreach(String item in _Config)
            {
                // If several lines hold the key, the last one wins; with none, the URL stays as
                // before.
                if(item.Contains("UrlAyudaOnline="))
                {
                    _UrlAyudaOnline=item.Replace("UrlAyudaOnline=", "");
                }
            }
        }

        /// <summary>
        /// Método para guardar configuración
        /// </summary>
        public static void GuardarConfig()
        {
            // Assumes the URL is always on line 0 and overwrites it whatever that line holds; an
            // empty file would throw here.
            _Config[0] = "UrlAyudaOnline=" + _UrlAyudaOnline;
            File.WriteAllLines(PathPlugin + "Config.cfg", _Config.ToArray());
        }

    }
}
