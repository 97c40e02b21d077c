/*
 * Copies an object from the caller's scene into a second, separately opened application session
 * that has another scene file loaded. The constructor opens that session, loads the file and puts
 * the source catalog and finishes in generic slot 0. PlaceObject then places the copy with the
 * source position, X and Y dimensions and finishes, and stores its id and script. The auxiliary
 * session stays open until Finalizar runs, either directly or from the finalizer.
 * ScenePositionElectroHelperObject bundles both sessions with the placed id and the source
 * object's script.
 */
using KD.SDK;
using System.Windows.Forms;
using System.IO;
using AsistElectro.Utils;
using GeneracionClavesCatalogos;

namespace AsistElectro.Classes
{
    public class ScenePositionElectroHelper
    {
        /// <summary>
        /// Auxiliary session created and ended by this class; the caller's session in _AppliScn is
        /// only read and is never ended here.
        /// </summary>
        private Appli _Appli;

        private Appli _AppliScn;

        private Scene _Scn;

        private Catalog _Ctg;

        private string _FileScene;

        private string _CatalogFile;

        private int _IdObject;

        private AsistElectroScene _AsistScene;

        private string _ScriptPlaced;

        public string ScriptPlaced
        {
            get
            {
                return _ScriptPlaced;
            }
            set
            {
                _ScriptPlaced = value;
            }
        }

        public Appli Appli
        {
            get
            {
                return _Appli;
            }
            set
            {
                _Appli = value;
            }
        }

        public Appli AppliScn
        {
            get
            {
                return _AppliScn;
            }
            set
            {
                _AppliScn = value;
            }
        }

        public Scene Scn
        {
            get
            {
                return _Scn;
            }
            set
            {
                _Scn = value;
            }
        }

        public Catalog Ctg
        {
            get
            {
                return _Ctg;
            }
            set
            {
                _Ctg = value;
            }
        }

        public string FileScene
        {
            get
            {
                return _FileScene;
            }
            set
            {
                _FileScene = value;
            }
        }

        public string CatalogFile
        {
            get
            {
                return _CatalogFile;
            }
            set
            {
                _CatalogFile = value;
            }
        }

        public int IdObject
        {
            get
            {
                return _IdObject;
            }
            set
            {
                _IdObject = value;
            }
        }

        public AsistElectroScene AsistScene
        {
            get
            {
                return _AsistScene;
            }
            set
            {
                _AsistScene = value;
            }
        }

        public ScenePositionElectroHelper(Appli appliScn, AsistElectroScene asistScene, string fileScn)
        {
            _AppliScn = appliScn;

            // A new session is opened and given fresh Scene and Catalog objects before anything is
            // loaded, and it takes the language of the caller's session.
            _Appli = new Appli("space.ini");

            _Appli.Scene = new Scene();

            _Appli.Catalog = new Catalog();
            
            _Appli.SetLanguage(_AppliScn.GetLanguage());

            _FileScene = fileScn;

            // The finish configuration of generic 0 is read from the source scene now, before the
            // auxiliary scene is loaded, and reapplied at the end of the load sequence below.
            string ComoLoTengo = _AppliScn.Scene.GenericGetFinishesConfig(0); 

            _CatalogFile = this._AppliScn.Scene.ObjectGetInfo(-2, SceneEnum.ObjectInfo.soiFile);

            int idActual = _AppliScn.Scene.GetActiveObject();

            _ScriptPlaced = string.Empty;

            // When the file is missing, nothing is loaded or placed: Scn and AsistScene stay null,
            // IdObject stays 0 and ScriptPlaced stays empty, but the auxiliary session is already
            // open and still needs Finalizar.
            if (File.Exists(_FileScene))
            {
                GeneracionClave.ClaveEnCatalogo(_AppliScn, idActual);

                _Scn = _Appli.Scene;

                _Scn.FileLoad(fileScn, false);

                // Generic 0 of the loaded scene is removed and the source catalog file is added,
                // and the line after edits index 0 expecting it to hold that catalog.
                _Scn.SceneDeleteGeneric(0);

                _Scn.SceneAddGeneric(_CatalogFile);

                _Scn.GenericModifyFinishList(0, ComoLoTengo);

                // Set before PlaceObject, which hands it on to the helper object it builds.
                _AsistScene = asistScene;

                PlaceObject();
            }
        }
        /// <summary>
        /// Destructor de la clase ScenePositionElectroHelper.
        /// Cierra la aplicación auxiliar creada o al menos, intenta cerrarla.
        /// </summary>
        ~ScenePositionElectroHelper()
        {
            //Se cierra la aplicaccon auxiliar
            Finalizar();
        }

        /// <summary>
        /// Ends the auxiliary session and drops the reference, so repeated calls, including the one
        /// from the finalizer, do nothing, and PlaceObject's guard fails afterwards.
        /// </summary>
        public void Finalizar()
        {
            if (_Appli != null)
            {
                _Appli.EndSession();

                _Appli.Scene = null;

                _Appli = null;
            }
        }

        /// <summary>
        /// Coloca el objeto activo de la escena original en el 
        /// archivo SCN temporal que acepta cambios.
        /// </summary>
        private void PlaceObject()
        {
            // Scn is set only when the scene file existed, so this guard also skips placement for
            // a missing file.
            if ((_Appli != null) && (_AppliScn != null) && (_Scn != null))
            {
                string catalog = _AppliScn.Scene.ObjectGetInfo(-2, SceneEnum.ObjectInfo.soiBlockCatalogue);

                // A value that does not parse as an integer becomes 0 without any error: a reading
                // such as "12.5" gives xObject = 0, placing the copy at that coordinate.
                int.TryParse(_AppliScn.Scene.ObjectGetInfo(-2, SceneEnum.ObjectInfo.soiX), out int xObject);

                int.TryParse(_AppliScn.Scene.ObjectGetInfo(-2, SceneEnum.ObjectInfo.soiY), out int yObject);

                int.TryParse(_AppliScn.Scene.ObjectGetInfo(-2, SceneEnum.ObjectInfo.soiZ), out int zObject);

                int.TryParse(_AppliScn.Scene.ObjectGetInfo(-2, SceneEnum.ObjectInfo.soiDimX), out int dimX);

                int.TryParse(_AppliScn.Scene.ObjectGetInfo(-2, SceneEnum.ObjectInfo.soiDimY), out int dimY);

                _AppliScn.Scene.GenericGetFinishesConfig(0);
                _Appli.Scene.GenericGetFinishesConfig(0);

                // Position and the X and Y dimensions come from the source object; the remaining
                // arguments are fixed literals, so they are the same for every copy.
                int idNuevo = _Appli.Scene.EditPlaceObject(_CatalogFile, catalog, xObject, yObject, zObject, dimX, dimY, 1500, 100, 0, 180d, false, false, false);

                // Finishes can only be copied once the new id exists, so this step follows the
                // placement.
                string finishBBDD = _AppliScn.Scene.ObjectGetFinishesConfig(-2);

                _Appli.Scene.ObjectModifyFinishesList(finishBBDD, idNuevo);

                string catalogoObj = _Appli.Scene.ObjectGetInfo(idNuevo, SceneEnum.ObjectInfo.soiBlockCatalogue);

                string finishConfig = _Appli.Scene.ObjectGetFinishesConfig(idNuevo);

                // Script of the placed copy, readable through ScriptPlaced once the constructor
                // returns.
                _ScriptPlaced = _Appli.Scene.ObjectGetScript(idNuevo);

                ScenePositionElectroHelperObject objetosNuevos = new ScenePositionElectroHelperObject(_Appli, _AppliScn, _FileScene, _CatalogFile, idNuevo);

                objetosNuevos.ManejoScene = _AsistScene;

                // Only a positive id is recorded; otherwise IdObject keeps its earlier value,
                // which is 0 for a new helper.
                if (idNuevo > 0)
                {
                    _IdObject = idNuevo;
                }
            }
        }      
    }

    public class ScenePositionElectroHelperObject
    {
        private Appli _Appli;

        private Appli _AppliScn;

        private Scene _Scn;

        private string _FileScene;

        private string _CatalogFile;

        private int _IdObject;

        private string _Script;

        private AsistElectroScene _ManejoScene;

        /// <summary>
        /// Only the sessions, the auxiliary scene and the id are stored here; Script is read from
        /// the source session, so it holds the source object's script, not the placed copy's.
        /// </summary>
        public ScenePositionElectroHelperObject(Appli appli, Appli appliScn, string fileScene, string catalogFile, int idObject)
        {
            _Appli = appli;

            _AppliScn = appliScn;

            _Scn = appli.Scene;

            _IdObject = idObject;

            _Script = appliScn.Scene.ObjectGetScript(-2);
        }

        public Appli Appli
        {
            get
            {
                return _Appli;
            }
            set
            {
                _Appli = value;
            }
        }

        public Appli AppliScn
        {
            get
            {
                return _AppliScn;
            }
            set
            {
                _AppliScn = value;
            }
        }

        public Scene Scn
        {
            get
            {
                return _Scn;
            }
            set
            {
                _Scn = value;
            }
        }

        public string FileScene
        {
            get
            {
                return _FileScene;
            }
            set
            {
                _FileScene = value;
            }
        }

        public string CatalogFile
        {
            get
            {
                return _CatalogFile;
            }
            set
            {
                _CatalogFile = value;
            }
        }

        public int IdObject
        {
            get
            {
                return _IdObject;
            }
            set
            {
                _IdObject = value;
            }
        }

        public string Script
        {
            get
            {
                return _Script;
            }
            set
            {
                _Script = value;
            }
        }

        /// <summary>
        /// Null until assigned after construction, as PlaceObject does right after creating the
        /// instance.
        /// </summary>
        public AsistElectroScene ManejoScene
        {
            get
            {
                return _ManejoScene;
            }
            set
            {
                _ManejoScene = value;
            }
        }
    }
}
