using System.IO;

namespace QuaneRix.Application
{
    /// <summary>
    /// Folders of the host program. Location is the folder of the running host executable,
    /// PluginLocation its Plugins folder and LangLocation its Lang folder, where the translation
    /// files "&lt;language&gt;.ini" live. Each path ends with a directory separator, so a file name
    /// can be appended directly.
    /// </summary>
    public static class Environment
    {
        public static string Location
        {
            get { return Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + Path.DirectorySeparatorChar; }
        }

        public static string PluginLocation
        {
            get { return Path.Combine(Location, "Plugins") + Path.DirectorySeparatorChar; }
        }

        public static string LangLocation
        {
            get { return Path.Combine(Location, "Lang") + Path.DirectorySeparatorChar; }
        }
    }
}
