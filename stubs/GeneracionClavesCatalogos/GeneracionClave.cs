// Stand-in for the catalogue-key library of the host's maker (GeneracionClavesCatalogos), which is
// not on these machines. It makes no key and writes nothing: it only lets the plug-in's calls run.
using KD.SDK;

namespace GeneracionClavesCatalogos
{
    public static class GeneracionClave
    {
        /// <summary>Makes no key for the object's catalogue; false tells that none was made.</summary>
        public static bool ClaveEnCatalogo(Appli appli, int objectId)
        {
            return false;
        }
    }
}
