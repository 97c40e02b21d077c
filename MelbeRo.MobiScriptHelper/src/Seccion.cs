using KD.SDK;

namespace MelbeRo.MobiScriptHelper
{
    /// <summary>
    /// Chapter of a catalogue. Its Parent tells whether the tables are read from the catalogue
    /// loaded in the application (LoadCatalog) or from the application's exported lists.
    /// </summary>
    public class Seccion
    {
        TablaSecciones _Parent;

        public Seccion(TablaSecciones parent)
        {
            _Parent = parent;
        }

        public TablaSecciones Parent
        {
            get { return _Parent; }
        }
    }

    public class TablaSecciones
    {
        Appli _Appli;
        bool _LoadCatalog;

        public TablaSecciones(Appli appli, bool loadCatalog)
        {
            _Appli = appli;
            _LoadCatalog = loadCatalog;
        }

        public Appli CurrentAppli
        {
            get { return _Appli; }
        }

        public bool LoadCatalog
        {
            get { return _LoadCatalog; }
            set { _LoadCatalog = value; }
        }
    }
}
