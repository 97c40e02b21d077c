// Stand-in for the host CAD program's SDK (KD.SDK). The host is not on these machines: this keeps
// the host's data in memory (sessions, scene, catalogues, language, menu items), reads and writes
// it as small XML/INI files, and does no geometry, rendering or script interpretation.
// Its folder (the folder of kd.sdk.dll) is the host folder: space.ini and Catalogs/ live there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using KD.SDK.AppliEnum;
using KD.SDK.CatalogEnum;

namespace KD.SDK
{
    /// <summary>The catalogue dictionary handle; its calls are on <see cref="Catalog"/>.</summary>
    public class Dico { }

    /// <summary>One session of the host: its scene, catalogue, language and menu items.</summary>
    internal class Session
    {
        internal static Session Current;
        internal Scene Scene = new Scene();
        internal Catalog Catalog = new Catalog();
        internal Dico Dico = new Dico();
        internal string Language;
        internal List<string> MenuItems = new List<string>();

        internal Session(string iniFile)
        {
            Language = Appli.ReadIni(iniFile, "Appli", "Language");
        }
    }

    public class Appli
    {
        private Session _Session;

        /// <summary>Folder of the host (of this assembly), ending in a separator.</summary>
        public static string HostFolder
        {
            get { return Path.GetDirectoryName(typeof(Appli).Assembly.Location) + Path.DirectorySeparatorChar; }
        }

        /// <summary>Folder of the installed catalogues.</summary>
        public static string CatalogsFolder
        {
            get { return Path.Combine(HostFolder, "Catalogs"); }
        }

        /// <summary>Attaches to the host's current session.</summary>
        public Appli()
        {
            if (Session.Current == null)
                Session.Current = new Session(Path.Combine(HostFolder, "space.ini"));
            _Session = Session.Current;
        }

        /// <summary>Opens a new, separate session with its own scene and catalogue.</summary>
        public Appli(string iniFile)
        {
            _Session = new Session(Path.IsPathRooted(iniFile) ? iniFile : Path.Combine(HostFolder, iniFile));
        }

        public Scene Scene { get { return _Session.Scene; } set { _Session.Scene = value; } }
        public Catalog Catalog { get { return _Session.Catalog; } set { _Session.Catalog = value; } }
        public Dico Dico { get { return _Session.Dico; } }

        /// <summary>Menu items inserted in this session ("text|dll|class|method").</summary>
        public IList<string> MenuItems { get { return _Session.MenuItems.AsReadOnly(); } }

        /// <summary>
        /// The block number is ignored here: this attaches to the shared current session and
        /// creates it from the host folder's space.ini when there is none, whereas the host's SDK
        /// takes the calling session from that block.
        /// </summary>
        public bool StartSessionFromCallParams(int iCallParamsBlock)
        {
            if (Session.Current == null)
                Session.Current = new Session(Path.Combine(HostFolder, "space.ini"));
            _Session = Session.Current;
            return true;
        }

        public bool EndSession()
        {
            if (_Session == Session.Current)
                return false;
            _Session.Scene = new Scene();
            _Session.Catalog = new Catalog();
            return true;
        }

        public string GetLanguage() { return _Session.Language ?? ""; }

        public void SetLanguage(string language) { _Session.Language = language; }

        public string ReadStringFromIniFile(string iniFile, string section, string key)
        {
            return ReadIni(iniFile, section, key);
        }

        internal static string ReadIni(string iniFile, string section, string key)
        {
            if (string.IsNullOrEmpty(iniFile) || !File.Exists(iniFile))
                return "";
            string current = "";
            foreach (string raw in File.ReadAllLines(iniFile))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    current = line.Substring(1, line.Length - 2);
                else if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase) && line.Contains("="))
                {
                    int eq = line.IndexOf('=');
                    if (string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        return line.Substring(eq + 1).Trim();
                }
            }
            return "";
        }

        /// <summary>
        /// Only records the item, as "text|dll|class|method". The control key, key code, help text,
        /// separator flag and insertAt position are ignored here, while the host places a real item
        /// in its menu with them. The returned id is 1000 plus the item's index, so the first item
        /// gets 1000 and the second 1001.
        /// </summary>
        public int InsertMenuItemFromId(string text, ControlKey controlKey, VirtualKeyCode keyCode, string helpText,
            bool separator, int insertAt, string dllName, string className, string methodName)
        {
            _Session.MenuItems.Add(string.Join("|", text, dllName, className, methodName));
            return 1000 + _Session.MenuItems.Count - 1;
        }

        // ---- installed catalogues ----

        internal static string CatalogPath(string file)
        {
            if (string.IsNullOrEmpty(file)) return "";
            return Path.IsPathRooted(file) ? file : Path.Combine(CatalogsFolder, file);
        }

        private static IEnumerable<string> InstalledCatalogs()
        {
            if (!Directory.Exists(CatalogsFolder)) return new string[0];
            return Directory.GetFiles(CatalogsFolder, "*.cat").Select(Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal);
        }

        private static Catalog Open(string file)
        {
            Catalog catalog = new Catalog();
            catalog.Read(CatalogPath(file));
            return catalog;
        }

        public string GetCatalogsList(bool all, string format)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string file in InstalledCatalogs())
                sb.Append(format.Replace("@fn", file).Replace("@n", Open(file).GetInfo(InfoId.I_NAME)));
            return sb.ToString();
        }

        public string CatalogGetInfo(string catalogFile, InfoId info)
        {
            return File.Exists(CatalogPath(catalogFile)) ? Open(catalogFile).GetInfo(info) : "";
        }

        public string CatalogGetSectionsList(string catalogFile, bool all, string format)
        {
            Catalog c = Open(catalogFile);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < c.TableGetLinesNb(TableId.SECTIONS, -1); i++)
                sb.Append(format.Replace("@c", c.TableGetLineInfo(TableId.SECTIONS, -1, i, 0))
                                .Replace("@n", c.TableGetLineInfo(TableId.SECTIONS, -1, i, 1))
                                .Replace("@r", i.ToString()));
            return sb.ToString();
        }

        /// <summary>Blocks of one chapter; @r is the block's absolute rank in the blocks table.</summary>
        public string CatalogGetBlocksList(string catalogFile, int sectionRank, bool all, string format)
        {
            Catalog c = Open(catalogFile);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < c.TableGetLinesNb(TableId.BLOCKS, -1); i++)
            {
                if (c.TableGetClusterRankFromLineRank(TableId.BLOCKS, i) != sectionRank) continue;
                sb.Append(format.Replace("@c", c.TableGetLineInfo(TableId.BLOCKS, -1, i, 0))
                                .Replace("@de", c.TableGetLineInfo(TableId.BLOCKS, -1, i, 8))
                                .Replace("@n", c.TableGetLineInfo(TableId.BLOCKS, -1, i, 2))
                                .Replace("@r", i.ToString())
                                .Replace("@s", c.TableGetLineInfo(TableId.BLOCKS, -1, i, Catalog.BLOCK_SCRIPT_COLUMN)));
            }
            return sb.ToString();
        }

        /// <summary>Article lines of one block (its absolute rank), or of all blocks with -1.</summary>
        public string CatalogGetArticlesList(string catalogFile, int blockRank, bool all, string format)
        {
            Catalog c = Open(catalogFile);
            StringBuilder sb = new StringBuilder();
            int n = c.TableGetLinesNb(TableId.ARTICLES, blockRank);
            for (int i = 0; i < n; i++)
                sb.Append(format.Replace("@n", c.TableGetLineInfo(TableId.ARTICLES, blockRank, i, 0))
                                .Replace("@w", c.TableGetLineInfo(TableId.ARTICLES, blockRank, i, 2))
                                .Replace("@d", c.TableGetLineInfo(TableId.ARTICLES, blockRank, i, 3))
                                .Replace("@ht", c.TableGetLineInfo(TableId.ARTICLES, blockRank, i, 1))
                                .Replace("@h", c.TableGetLineInfo(TableId.ARTICLES, blockRank, i, 4)));
            return sb.ToString();
        }

        public string CatalogGetFinishTypeName(string catalogPath, int finishType)
        {
            return File.Exists(CatalogPath(catalogPath)) ? Open(catalogPath).FinishTypeName(finishType) : "";
        }
    }
}
