using System.IO;
using QuaneRix.Utilities;

namespace QuaneRix
{
    /// <summary>
    /// The files of one design: the scene file, the setup file (sellers and shops) and the
    /// suppliers file. The scene is read at construction; the setup and suppliers paths usually
    /// come from the scene file, so their readers are created when first read. A relative setup or
    /// suppliers path is taken from the scene file's folder.
    /// </summary>
    public class VellerelFiles
    {
        private string _SceneFile;
        private string _Site;
        private string _Supplier;
        private SceneXmlHelper _EscenaXml;
        private SiteXmlHelper _SiteXml;
        private SupplierXmlHelper _SupplierXml;

        public VellerelFiles(string sceneFile, string setupFile, string suppliersFile)
        {
            _SceneFile = sceneFile;
            _EscenaXml = new SceneXmlHelper(sceneFile);
            Site = setupFile;
            Supplier = suppliersFile;
        }

        public SceneXmlHelper EscenaXml
        {
            get { return _EscenaXml; }
        }

        public string Site
        {
            set
            {
                _Site = RutaJuntoAEscena(value);
                _SiteXml = null;
            }
        }

        public string Supplier
        {
            set
            {
                _Supplier = RutaJuntoAEscena(value);
                _SupplierXml = null;
            }
        }

        public SiteXmlHelper SiteXml
        {
            get
            {
                if (_SiteXml == null)
                    _SiteXml = new SiteXmlHelper(_Site);
                return _SiteXml;
            }
        }

        public SupplierXmlHelper SupplierXml
        {
            get
            {
                if (_SupplierXml == null)
                    _SupplierXml = new SupplierXmlHelper(_Supplier);
                return _SupplierXml;
            }
        }

        private string RutaJuntoAEscena(string ruta)
        {
            if (string.IsNullOrEmpty(ruta))
                return ruta;
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(_SceneFile)), ruta);
        }
    }
}
