// Stand-in for the host CAD program's SDK (KD.SDK): a scene kept in memory and read from / written
// to a small XML file. No geometry, no script interpretation; image exports draw a plain picture.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using KD.SDK.CatalogEnum;
using KD.SDK.SceneEnum;

namespace KD.SDK
{
    public class Scene
    {
        private class SceneObject
        {
            public int Id;
            public int ParentId;
            public List<int> Children = new List<int>();
            public string Script = "";
            public string Finishes = "";
            public Dictionary<int, string> Info = new Dictionary<int, string>();
            public Dictionary<string, string> Custom = new Dictionary<string, string>();
        }

        private readonly Dictionary<int, SceneObject> _Objects = new Dictionary<int, SceneObject>();
        private readonly List<int> _TopLevel = new List<int>();
        private readonly Dictionary<string, string> _Custom = new Dictionary<string, string>();
        private readonly List<KeyValuePair<string, string>> _Generics = new List<KeyValuePair<string, string>>();
        private int _Active = -1;

        public Scene() { }

        // ---- files ----

        public bool FileLoad(string sceneFile, bool merge)
        {
            if (!File.Exists(sceneFile)) return false;
            _Objects.Clear(); _TopLevel.Clear(); _Custom.Clear(); _Generics.Clear();
            XElement root = XDocument.Load(sceneFile).Root;
            foreach (XElement c in root.Elements("Custom")) _Custom[(string)c.Attribute("key")] = c.Value;
            foreach (XElement g in root.Elements("Generic"))
                _Generics.Add(new KeyValuePair<string, string>((string)g.Attribute("catalog") ?? "", (string)g.Attribute("finishes") ?? ""));
            foreach (XElement o in root.Elements("Object")) _TopLevel.Add(ReadObject(o, 0));
            _Active = (int?)root.Attribute("active") ?? -1;
            return true;
        }

        private int ReadObject(XElement e, int parentId)
        {
            SceneObject o = new SceneObject { Id = (int)e.Attribute("id"), ParentId = parentId };
            o.Finishes = (string)e.Attribute("finishes") ?? "";
            o.Script = (string)e.Element("Script") ?? "";
            foreach (XElement i in e.Elements("Info"))
                o.Info[(int)Enum.Parse(typeof(ObjectInfo), (string)i.Attribute("name"))] = i.Value;
            foreach (XElement c in e.Elements("Custom")) o.Custom[(string)c.Attribute("key")] = c.Value;
            _Objects[o.Id] = o;
            foreach (XElement child in e.Elements("Object")) o.Children.Add(ReadObject(child, o.Id));
            return o.Id;
        }

        /// <summary>Writes the scene back (the host example saves it so a user can read the changes).</summary>
        public bool FileSave(string sceneFile)
        {
            XElement root = new XElement("Scene", new XAttribute("active", _Active));
            foreach (var c in _Custom) root.Add(new XElement("Custom", new XAttribute("key", c.Key), c.Value));
            foreach (var g in _Generics) root.Add(new XElement("Generic", new XAttribute("catalog", g.Key), new XAttribute("finishes", g.Value)));
            foreach (int id in _TopLevel) root.Add(WriteObject(_Objects[id]));
            new XDocument(root).Save(sceneFile);
            return true;
        }

        private XElement WriteObject(SceneObject o)
        {
            XElement e = new XElement("Object", new XAttribute("id", o.Id));
            if (o.Finishes != "") e.Add(new XAttribute("finishes", o.Finishes));
            foreach (var i in o.Info.OrderBy(x => x.Key))
                e.Add(new XElement("Info", new XAttribute("name", Enum.IsDefined(typeof(ObjectInfo), i.Key) ? ((ObjectInfo)i.Key).ToString() : i.Key.ToString()), i.Value));
            foreach (var c in o.Custom) e.Add(new XElement("Custom", new XAttribute("key", c.Key), c.Value));
            e.Add(new XElement("Script", o.Script));
            foreach (int child in o.Children) e.Add(WriteObject(_Objects[child]));
            return e;
        }

        // ---- objects ----

        private SceneObject Get(int id)
        {
            SceneObject o;
            return _Objects.TryGetValue(id == -2 ? _Active : id, out o) ? o : null;
        }

        public int GetActiveObject() { return _Active; }

        public bool ObjectSelect(int id, bool addToSelection)
        {
            if (Get(id) == null) return false;
            _Active = Get(id).Id;
            return true;
        }

        public string ObjectGetInfo(int id, ObjectInfo info)
        {
            SceneObject o = Get(id);
            if (o == null) return "";
            if (info == ObjectInfo.OI_ID) return o.Id.ToString();
            string value;
            return o.Info.TryGetValue((int)info, out value) ? value : "";
        }

        public bool ObjectSetInfo(int id, string value, ObjectInfo info)
        {
            SceneObject o = Get(id);
            if (o == null) return false;
            o.Info[(int)info] = value ?? "";
            return true;
        }

        public string ObjectGetScript(int id)
        {
            SceneObject o = Get(id);
            return o == null ? "" : o.Script;
        }

        public bool ObjectSetScript(int id, string script)
        {
            SceneObject o = Get(id);
            if (o == null) return false;
            o.Script = script ?? "";
            return true;
        }

        public bool ObjectUpdateScript(int id, string script) { return ObjectSetScript(id, script); }

        private IEnumerable<int> Descendants(SceneObject o)
        {
            foreach (int child in o.Children)
            {
                yield return child;
                foreach (int d in Descendants(_Objects[child])) yield return d;
            }
        }

        public int ObjectGetChildrenNb(int id, bool recursive = false)
        {
            SceneObject o = Get(id);
            if (o == null) return 0;
            return recursive ? Descendants(o).Count() : o.Children.Count;
        }

        public int ObjectGetChildId(int id, int rank, bool recursive = false)
        {
            SceneObject o = Get(id);
            if (o == null) return -1;
            List<int> list = recursive ? Descendants(o).ToList() : o.Children;
            return rank >= 0 && rank < list.Count ? list[rank] : -1;
        }

        public int ObjectGetParentId(int id)
        {
            SceneObject o = Get(id);
            return o == null ? -1 : o.ParentId;
        }

        public string ObjectGetFinishesConfig(int id)
        {
            SceneObject o = Get(id);
            return o == null ? "" : o.Finishes;
        }

        public bool ObjectModifyFinishesList(string config, int id)
        {
            SceneObject o = Get(id);
            if (o == null) return false;
            o.Finishes = config ?? "";
            return true;
        }

        /// <summary>Finish types are not modelled: only checks that the object exists.</summary>
        public bool ObjectModifyFinishesConfig(int id, int finishType, int finish, bool rebuild)
        {
            return Get(id) != null;
        }

        /// <summary>No geometry here: only checks that the object exists.</summary>
        public bool ObjectRebuild(int id) { return Get(id) != null; }

        public string ObjectGetCustomInfo(int id, string key)
        {
            SceneObject o = Get(id);
            string value;
            return o != null && key != null && o.Custom.TryGetValue(key, out value) ? value : "";
        }

        public bool ObjectSetCustomInfo(int id, string value, string key)
        {
            SceneObject o = Get(id);
            if (o == null || key == null) return false;
            o.Custom[key] = value ?? "";
            return true;
        }

        public string SceneGetCustomInfo(string key)
        {
            string value;
            return key != null && _Custom.TryGetValue(key, out value) ? value : "";
        }

        public bool SceneSetCustomInfo(string value, string key)
        {
            _Custom[key] = value ?? "";
            return true;
        }

        private IEnumerable<int> AllObjects()
        {
            foreach (int id in _TopLevel)
            {
                yield return id;
                foreach (int d in Descendants(_Objects[id])) yield return d;
            }
        }

        public int SceneGetObjectsNb() { return _Objects.Count; }

        public int SceneGetObjectId(int rank)
        {
            List<int> all = AllObjects().ToList();
            return rank >= 0 && rank < all.Count ? all[rank] : -1;
        }

        // ---- generics ----

        public int SceneGetGenericsNb() { return _Generics.Count; }

        public bool SceneAddGeneric(string catalogFile)
        {
            _Generics.Add(new KeyValuePair<string, string>(catalogFile ?? "", ""));
            return true;
        }

        public bool SceneDeleteGeneric(int rank)
        {
            if (rank < 0 || rank >= _Generics.Count) return false;
            _Generics.RemoveAt(rank);
            return true;
        }

        public string GenericGetCatalogFileName(int rank)
        {
            return rank >= 0 && rank < _Generics.Count ? _Generics[rank].Key : "";
        }

        public string GenericGetFinishesConfig(int rank)
        {
            return rank >= 0 && rank < _Generics.Count ? _Generics[rank].Value : "";
        }

        public bool GenericModifyFinishList(int rank, string config)
        {
            if (rank < 0 || rank >= _Generics.Count) return false;
            _Generics[rank] = new KeyValuePair<string, string>(_Generics[rank].Key, config ?? "");
            return true;
        }

        /// <summary>Adds a top-level object of a catalogue block; its script is the block's script.</summary>
        public int EditPlaceObject(string catalogFile, string blockCode, int x, int y, int z, int dimX, int dimY, int dimZ,
            int handing, int posRe, double angle, bool a, bool b, bool c)
        {
            SceneObject o = new SceneObject { Id = _Objects.Count == 0 ? 1 : _Objects.Keys.Max() + 1 };
            Catalog catalog = new Catalog();
            catalog.Read(Appli.CatalogPath(catalogFile));
            int block = catalog.TableGetLineRankFromName(TableId.BLOCKS, -1, 0, blockCode, true);
            o.Script = catalog.TableGetLineInfo(TableId.BLOCKS, -1, block, Catalog.BLOCK_SCRIPT_COLUMN);
            o.Info[(int)ObjectInfo.soiFile] = catalogFile ?? "";
            o.Info[(int)ObjectInfo.soiBlockCatalogue] = blockCode ?? "";
            o.Info[(int)ObjectInfo.soiX] = x.ToString();
            o.Info[(int)ObjectInfo.soiY] = y.ToString();
            o.Info[(int)ObjectInfo.soiZ] = z.ToString();
            o.Info[(int)ObjectInfo.DIMX] = dimX.ToString();
            o.Info[(int)ObjectInfo.DIMY] = dimY.ToString();
            o.Info[(int)ObjectInfo.DIMZ] = dimZ.ToString();
            o.Info[(int)ObjectInfo.Rotation] = angle.ToString(System.Globalization.CultureInfo.InvariantCulture);
            _Objects[o.Id] = o;
            _TopLevel.Add(o.Id);
            return o.Id;
        }

        // ---- views and images (a renderer is not rebuilt) ----

        public ViewMode LastViewMode { get; private set; }

        public bool ViewSetMode(ViewMode mode) { LastViewMode = mode; return true; }
        public bool ZoomAdjusted() { return true; }
        public bool ZoomReduce() { return true; }

        /// <summary>Writes a plain picture of the asked size with the text drawn on it.</summary>
        private static bool WriteImage(string file, int width, int height, string background, string text)
        {
            if (string.IsNullOrEmpty(file) || width <= 0 || height <= 0) return false;
            file = file.Replace('\\', Path.DirectorySeparatorChar); // host paths are Windows paths; libgdiplus opens the file itself
            string dir = Path.GetDirectoryName(file);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            Color back = Color.White;
            int[] rgb = (background ?? "").Split(';', ',').Select(s => int.TryParse(s, out int v) ? v : -1).ToArray();
            if (rgb.Length == 3 && rgb.All(v => v >= 0 && v <= 255)) back = Color.FromArgb(rgb[0], rgb[1], rgb[2]);
            using (Bitmap bmp = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(8, Math.Min(width, height) / 16)))
            {
                g.Clear(back);
                g.DrawRectangle(Pens.Gray, 0, 0, width - 1, height - 1);
                g.DrawString(text ?? "", font, Brushes.Black, new RectangleF(4, 4, width - 8, height - 8));
                bmp.Save(file, ImageFormat.Png);
            }
            return true;
        }

        public bool ObjectExportImage(int id, bool selection, ViewMode mode, string file, int width, int height,
            string background, bool antialiasing, int quality, int format)
        {
            SceneObject o = Get(id);
            if (o == null) return false;
            return WriteImage(file, width, height, background, ObjectGetInfo(o.Id, ObjectInfo.OI_NAME) + "\n" + o.Script);
        }

        public bool FileExportCatalogImage(string catalogFile, string reference, int handing, bool a, ViewMode mode,
            string file, int width, int height, string background, bool antialiasing, int quality, PictureFormat format)
        {
            return WriteImage(file, width, height, background, catalogFile + "\n" + reference);
        }

        public bool FileExportCatalogImageFromScript(string name, string script, int handing, int dimX, int dimY, int dimZ,
            bool a, ViewMode mode, string file, int width, int height, string background, bool antialiasing, int quality, int format)
        {
            return WriteImage(file, width, height, background, name + " " + dimX + "x" + dimY + "x" + dimZ + "\n" + script);
        }

        public bool FileExportImage(string file, int width, int height, string background)
        {
            return WriteImage(file, width, height, background, string.Join("\n", AllObjects().Select(id => id + " " + ObjectGetInfo(id, ObjectInfo.OI_NAME))));
        }
    }
}
