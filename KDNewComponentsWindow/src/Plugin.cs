/*
 * Hooks a component window into the host design application's object-components events.
 * OnObjectComponentsBefore reads the active object and its children from the scene into the shared
 * WindowComponent collection and parses the object's script into _ScriptParser. OnObjectComponents
 * then shows the dialog over that collection. Only when the dialog closes with OK does
 * OnObjectComponentsAfter_ write selections and quantities back, reapply an edited script and
 * rebuild the object, and the outcome is kept in _OnObjectComponentsAfterRst for the later After
 * event. A scene custom info named KDNewComponentsWindow switches the component handling on or
 * off, and on application start an appliance-assistant menu item may be inserted.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using KD.SDK;
using KD.SDK.AppliEnum;
using KD.SDK.SceneEnum;

using MelbeRo.Utils;

using KDNewComponentsWindow.Utils;
using KDNewComponentsWindow.Classes;
using KDNewComponentsWindow.Forms;

namespace KDNewComponentsWindow
{
    public class Plugin
    {
        //Definición de variables del plugin
        private KD.SDK.Appli _appli; //Aplicacion sdk
        /// <summary>
        /// Filled by OnObjectComponentsBefore and replaced by the dialog's edited collection on OK;
        /// created on first access through the WindowComponent property.
        /// </summary>
        private KDNewComponentsWindow.Classes.WindowComponentHelper _WindowComponent;

        /// <summary>
        /// Parser over the active object's script, made fresh in each OnObjectComponentsBefore that
        /// runs while the window is active; the dialog and OnObjectComponentsAfter_ both use it, so
        /// those calls need a prior Before call to have set it.
        /// </summary>
        private MelbeRo.Utils.ScriptParser _ScriptParser;

        public const string KD_OBJ_COMMENT = "KD_OBJ_COMMENT";
        
        /// <summary>
        /// Both flags are set in OnAppStartAfter from whether the files at Config.PathKDApp and
        /// Config.PathVelleRelApp exist, and are used there to choose the menu insert position.
        /// </summary>
        private bool _EsKD;
        private bool _EsVelleRel;

        /// <summary>
        /// Result of the last OnObjectComponents run, returned as-is by OnObjectComponentsAfter;
        /// starts true so that event returns true before any run.
        /// </summary>
        private bool _OnObjectComponentsAfterRst = true;

        #region Variables Generales del plugin

        //Construcotr y variables que rodean al plugin durante su ejecución
        /// <summary>
        /// Construcotr del plugin
        /// </summary>
        public Plugin()
        {
            // The SDK application object is created here, and every scene and catalog access in
            // this class goes through it.
            _appli = new KD.SDK.Appli();
        }

        /// <summary>
        /// Devuelve la aplicación desde el SDK
        /// </summary>
        public KD.SDK.Appli CurrentAppli
        {
            get { return this._appli; }
        }

        /// <summary>
        /// Devuelve la escena desde el SDK
        /// </summary>
        public KD.SDK.Scene CurrentScene
        {
            get { return this._appli.Scene; }
        }

        /// <summary>
        /// Devuelve el catalogo desde el SDK
        /// </summary>
        public KD.SDK.Catalog CurrentCatalog
        {
            get { return this._appli.Catalog; }
        }

        /// <summary>
        /// Objeto que contiene los componentes de la mesa.
        /// </summary>
        public KDNewComponentsWindow.Classes.WindowComponentHelper WindowComponent
        {
            get
            {
                // Created lazily, bound to the current application, so the collection exists even
                // before OnObjectComponentsBefore runs.
                if (_WindowComponent == null)
                {
                    _WindowComponent = new KDNewComponentsWindow.Classes.WindowComponentHelper(this.CurrentAppli);
                }
                return _WindowComponent;
            }
            set { _WindowComponent = value; }
        }

        /// <summary>
        /// devuelve is esta activo o no el plugin KDNewComponents, lo almacena en el objeto 1 de escena
        /// </summary>
        private bool KDNewComponentsActive
        {
            get
            {
                // Empty counts as active, so a scene that never stored the key has the window
                // enabled; any other value than "1" or empty, such as "0", disables it.
                return ((_appli.Scene.SceneGetCustomInfo("KDNewComponentsWindow") == "1") || (_appli.Scene.SceneGetCustomInfo("KDNewComponentsWindow") == "")) ? true : false;
            }
        }

        private static int _ElectroMenu;
        /// <summary>
        /// Menu item id returned by InsertMenuItemFromId, or -1 when the appliance-assistant folder
        /// is missing and no item is inserted.
        /// </summary>
        public static int ElectroMenu
        {
            get { return Plugin._ElectroMenu; }
            set { Plugin._ElectroMenu = value; }
        }

        #endregion Variables

        #region Métodos Locales

        #region EventManager

        /// <summary>
        /// OnAppStartBefore
        /// </summary>
        /// <param name="iCallParamsBlock"></param>
        /// <returns>cancelExec</returns>
        public bool OnAppStartBefore(int iCallParamsBlock)
        {
            // Stores the host's call block in TranslatePlugin, then starts translation with the
            // application.
            TranslatePlugin.iCallParamsBlock = iCallParamsBlock;
            if (this.CurrentAppli == null)
            {
                _appli = new KD.SDK.Appli();
            }
            TranslatePlugin.StartTranslate(this.CurrentAppli);
            return true;
        }

        /// <summary>
        /// OnAppStartAfter
        /// </summary>
        /// <param name="iCallParamsBlock"></param>
        /// <returns>cancelExec</returns>
        public bool OnAppStartAfter(int iCallParamsBlock)
        {
            // The executable checks use paths built from the host's own executable folder, so they
            // describe the installed application rather than the scene.
            _EsKD = File.Exists(KDNewComponentsWindow.Utils.Config.PathKDApp);
            _EsVelleRel = File.Exists(KDNewComponentsWindow.Utils.Config.PathVelleRelApp);

            // Reads Version from the VelleRel section of space.ini; an empty result selects the
            // fallback position below.
            string _VelleRelVersion = _appli.ReadStringFromIniFile(KDNewComponentsWindow.Utils.Config.PathSpaceIni, "VelleRel", "Version");
            
            ObjectMenuItemsId _InsertAtToppos = ObjectMenuItemsId.TOOLS_TOPPOS;
            // Falls back to TOOLS_TOPPO23 as the insert position when the version entry is empty,
            // when the VelleRel executable exists, or when the KD executable exists with a version
            // other than "9.00".
            if ((_EsKD && _VelleRelVersion != "9.00") || String.IsNullOrEmpty(_VelleRelVersion) || _EsVelleRel) //Versión sin e-componentes
            {
                _InsertAtToppos = ObjectMenuItemsId.TOOLS_TOPPO23;
            }
                
            //Version especifica de electro
            ElectroMenu = -1;
            // The item is inserted only when the AsistElectro plugin folder exists, passing
            // AsistElectro.dll, Plugin and AsistElectro as the item's target.
            if (Config.PluginElectroInstaled)
            {
                ElectroMenu = this.CurrentAppli.InsertMenuItemFromId("Asistente de electrodomésticos",
                    ControlKey.NoControlKey,
                    VirtualKeyCode.NoKeyPressed, string.Empty, false, (int)_InsertAtToppos,
                        "AsistElectro.dll", "Plugin", "AsistElectro");
            }

            return true;
        }

        /// <summary>
        /// OnFileOpenAfter
        /// </summary>
        /// <param name="iCallParamsBlock"></param>
        /// <returns>cancelExec</returns>
        public bool OnFileOpenAfter(int iCallParamsBlock)
        {
            return true;
        }

        /// <summary>
        /// OnObjectComponentsBefore
        /// </summary>
        /// <param name="iCallParamsBlock"></param>
        /// <returns>cancelExec</returns>
        public bool OnObjectComponentsBefore(int iCallParamsBlock)
        {
            bool res = true;

            // When TranslatePlugin has no application yet, it is given this one and
            // OnAppStartBefore is run here so translation is started before the window data is
            // read.
            if (KDNewComponentsWindow.Classes.TranslatePlugin.Appli == null)
            {
                KDNewComponentsWindow.Classes.TranslatePlugin.Appli = this._appli;
                OnAppStartBefore(iCallParamsBlock);
            }

            // When inactive nothing is collected and the collection keeps whatever it held; the
            // method returns true either way.
            if (this.KDNewComponentsActive)
            {
                var scene = this._appli.Scene;
                var activeObject = scene.GetActiveObject();

                // Cleared first so components of a previously opened object don't mix with this
                // one; Ref, Name, Script and Id then describe the parent object itself.
                this.WindowComponent.Clear();
                string tableRef = scene.ObjectGetInfo(activeObject, ObjectInfo.OI_CATALOGFILENAME);
                string tableName = scene.ObjectGetInfo(activeObject, ObjectInfo.OI_BLOCKNAME);
                string tableScript = scene.ObjectGetScript(activeObject);
                // The parser keeps the parent's original script; OnObjectComponentsAfter_ later
                // compares its ModifiedScript with it.
                _ScriptParser = new MelbeRo.Utils.ScriptParser(tableScript, "1");

                // Children are counted and fetched with the same true flag, so index i walks the
                // same list that ObjectGetChildId reads.
                int totalComponent = scene.ObjectGetChildrenNb(activeObject, true);

                this.WindowComponent.Ref = tableRef;
                this.WindowComponent.Name = tableName;
                this.WindowComponent.Script = tableScript;
                this.WindowComponent.Id = activeObject;
                for (int i = 0; i < totalComponent; i++)
                {
                    int childId = scene.ObjectGetChildId(activeObject, i, true);

                    int auxRank;
                    // A missing or non-numeric rank leaves auxRank at 0.
                    int.TryParse(scene.ObjectGetInfo(childId, ObjectInfo.OI_JOINTMSSCR_RANK), out auxRank);

                    string compRef = scene.ObjectGetInfo(childId, ObjectInfo.OI_CATALOGFILENAME);
                    string compReference = scene.ObjectGetInfo(childId, ObjectInfo.OI_FURNREFERENCE);
                    string compName = scene.ObjectGetInfo(childId, ObjectInfo.OI_BLOCKNAME);
                    string compDescription = scene.ObjectGetInfo(childId, ObjectInfo.OI_FURNDESCRIPTION);
                    string compFi = scene.ObjectGetInfo(childId, ObjectInfo.OI_FURNISH);
                    string compHand = scene.ObjectGetInfo(childId, ObjectInfo.OI_FURNHAND);
                    string compApplyDim = scene.ObjectGetInfo(childId, ObjectInfo.OI_FURNAPPLYDIM);
                    string compSelected = scene.ObjectGetInfo(childId, ObjectInfo.OI_FURNFREE);
                    string esUnificado = scene.ObjectGetInfo(childId, ObjectInfo.OI_FURNLINEAR);
                    string compHandingType = scene.ObjectGetInfo(childId, ObjectInfo.OI_FURNFURNITURETYPE);
                    string compPrice = scene.ObjectGetInfo(childId, ObjectInfo.OI_FURNMATERIALDESCRIPTIONOVER);
                    string compScriptBlockCode = scene.ObjectGetInfo(childId, ObjectInfo.OI_MATERIALDESCRIPTION);

                    int parentId;
                    // The parent component id is read from the OI_ROTATION3DANGLE info; when it
                    // doesn't parse, parentId is 0.
                    int.TryParse(scene.ObjectGetInfo(childId, ObjectInfo.OI_ROTATION3DANGLE), out parentId);

                    string fi = scene.ObjectGetFinishesConfig(childId);
                    // From here tableScript holds each child's own script; the parent's script
                    // stays in WindowComponent.Script and the parser.
                    tableScript = scene.ObjectGetScript(childId);

                    double porCajon;
                    // Price text that doesn't parse with the current culture becomes -1, so
                    // esPorCajon is false; e.g. "12" gives 12 and true, "" gives -1 and false.
                    if (!double.TryParse(compPrice, out porCajon))
                    {
                        porCajon = -1;
                    }
                    bool esPorCajon = porCajon >= 0;

                    int parent = scene.ObjectGetParentId(childId);

                    // A child is kept only when OI_FURNISH is "1" or its price parsed as zero or
                    // more; a kept child without a price is added with 0.
                    if (compFi == "1" || esPorCajon)
                    {
                        Component comp = this.WindowComponent.Add(childId, compRef, compName, compDescription,
                            compSelected, fi, this._appli, parent, auxRank, porCajon >= 0 ? porCajon : 0);
                        {
                            comp.BlockCode = compScriptBlockCode;
                            comp.Script = tableScript;
                            comp.CompParentId = parentId;
                            comp.SetVisibleControls();
                            comp.Finish = fi;
                            comp.Ref = compReference;

                            // Only components added earlier in this loop can be found, so a parent
                            // that comes later in the walk, or was not kept, leaves TreeParent
                            // null.
                            comp.TreeParent = this.WindowComponent.Where(x => x.CompId == parentId).FirstOrDefault();

                            // CompRank is the child's position i in the scene walk, counting
                            // skipped children too.
                            comp.CompRank = i;
                            
                        }
                    }
                }

                return res;
            }
            return res;
        }

        /// <summary>
        /// OnObjectComponents_
        /// </summary>
        /// <param name="iCallParamsBlock"></param>
        /// <returns>cancelExec</returns>
        public bool OnObjectComponents_(int iCallParamsBlock)
        {
            bool res = false;
            if (this.KDNewComponentsActive)
            {
                if (WindowComponent.Count > 0)
                {
                    // The dialog works on the collection and parser filled by
                    // OnObjectComponentsBefore; with no kept components it isn't shown and false
                    // is returned.
                    using (frmKDNewWindowComponents form = new frmKDNewWindowComponents(this.WindowComponent, this.CurrentAppli, this._ScriptParser))
                    {
                        DialogResult dr = form.ShowDialog();

                        if (dr == DialogResult.OK)
                        {
                            // On OK the dialog's Components replace the collection that
                            // OnObjectComponentsAfter_ writes back; on Cancel the collection is
                            // left as read.
                            this.WindowComponent = form.Components;
                        }
                        res = dr == DialogResult.OK;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// OnObjectComponentsAfter_
        /// </summary>
        /// <param name="iCallParamsBlock"></param>
        /// <returns>cancelExec</returns>
        public bool OnObjectComponentsAfter_(int iCallParamsBlock)
        {
            bool res = (this.KDNewComponentsActive);
            if (res)
            {
                // Last row first: a child's own selection and raw quantity are written before its
                // parent's pass reads that selection and writes the multiplied quantity over it.
                foreach (KDNewComponentsWindow.Classes.Component elem in this.WindowComponent.AsEnumerable().Reverse())
                {
                    // A component whose CompParentId matches no collected component falls back to
                    // the collection's ParentComponent, so top-level rows follow the parent
                    // object's selection.
                    KDNewComponentsWindow.Classes.Component parentComp = this.WindowComponent.Any(x => x.CompId == elem.CompParentId)
                        ? this.WindowComponent.Where(x => x.CompId == elem.CompParentId).First()
                        : this.WindowComponent.ParentComponent;

                    // Selection is written to OI_FURNFREE only when that parent is selected;
                    // otherwise the scene keeps its current value for this row.
                    if (parentComp.Selected)
                    {
                        this.CurrentScene.ObjectSetInfo(elem.CompId,
                            (elem.UComp.Selected) ? "1" : "0",
                            ObjectInfo.OI_FURNFREE);
                    }

                    // Rows with an empty quantity leave the scene quantity untouched and skip the
                    // child pass.
                    if (!string.IsNullOrEmpty(elem.CompQuantity))
                    {
                        this.CurrentScene.ObjectSetInfo(elem.CompId, elem.CompQuantity,
                            ObjectInfo.OI_FURNQUANTITY);

                        int numObjects = this.CurrentScene.ObjectGetChildrenNb(elem.CompId, true);

                        for (int i = 0; i < numObjects; i++)
                        {
                            int childId = this.CurrentScene.ObjectGetChildId(elem.CompId, i, true);
                            if (this.CurrentScene.ObjectGetInfo(childId, ObjectInfo.OI_FURNFREE) == "1")
                            {
                                KDNewComponentsWindow.Classes.Component childComp = this.WindowComponent.Where(x => x.CompId == childId).FirstOrDefault();
                                if (childComp != null && childComp.CompQuantityDbl > 0)
                                {
                                    // Free children with a positive quantity get their own
                                    // quantity times this row's; e.g. a child with 3 under a row
                                    // with 2 is written as 6.
                                    this.CurrentScene.ObjectSetInfo(childId, (childComp.CompQuantityDbl * elem.CompQuantityDbl).ToString(),
                                       ObjectInfo.OI_FURNQUANTITY);
                                }
                            }
                        }
                    }
                }

                //Se para la mesa
                this.CurrentScene.ObjectSetInfo(this.WindowComponent.ParentComponent.CompId, "1",
                    ObjectInfo.OI_FURNHAND);

                // The parent object is also flagged as changed before the finishes call and the
                // rebuild below.
                this.CurrentScene.ObjectSetInfo(this.WindowComponent.ParentComponent.CompId, "1",
                    ObjectInfo.OI_CHANGEDFLAG);


                //Evitar un error de interfaz no mostrando un objeto que no es una mesa (no puede mostrar acabados)
                this._appli.Scene.ObjectModifyFinishesConfig(4997, 4, 2, true);

                //Se refresca la escena
                this._appli.Scene.ObjectRebuild(this.WindowComponent.Id);

                // Records whether the script was reapplied, since only then are scene children
                // paired again with the components.
                bool moded = false;
                // The script is reapplied only when the modified script differs from the original
                // with newlines made spaces and still contains "@VAR"; the ModifiedScript, with the
                // edited variables, is passed.
                if (this._ScriptParser.ModifiedScript != _ScriptParser.Script.Replace(Environment.NewLine, " ")
                    && this._ScriptParser.ModifiedScript.Contains("@VAR"))
                {
                    // All info arguments are passed empty, so MyObjectSetScript rereads each from
                    // the object and writes it back around the new script.
                    MyObjectSetScript(this.WindowComponent.ParentComponent.CompId, this._ScriptParser.ModifiedScript,
                        "", "", "", "", "", "", "", "", "", this.CurrentAppli);
                    moded = true;
                }

                // Children are read from the active object after the rebuild, so their ids are the
                // scene's current ones.
                int idActive = this.CurrentScene.GetActiveObject();
                int numChildren = this.CurrentScene.ObjectGetChildrenNb(idActive, true);
                if (moded)
                {
                    // Children are paired by catalog file name and order of appearance: for each
                    // component's ref, k counts children of that ref met so far, and the k-th such
                    // child takes the k-th component sharing the ref. E.g. with two components of
                    // ref A, the first A child gets the first component's CompId and selection,
                    // the second A child the second's.
                    for (int j = 0; j < this.WindowComponent.Count; j++)
                    {
                        var resultRef = this.WindowComponent.Where(x => x.CompRef == this.WindowComponent[j].CompRef).ToList();
                        int k = 0;
                        for (int i = 0; i < numChildren; i++)
                        {
                            for (int z = 0; z < resultRef.Count; z++)
                            {
                                Component component = resultRef[z];
                                bool salida = false;
                                int compId = this.CurrentScene.ObjectGetChildId(idActive, i, true);
                                string compRef = this.CurrentScene.ObjectGetInfo(compId, ObjectInfo.OI_CATALOGFILENAME);
                                // Both the ref and the position in resultRef must match, so each
                                // of several same-ref components takes a different child.
                                if (component.CompRef == compRef && resultRef.IndexOf(component) == k)
                                {
                                    if (component != null)
                                    {
                                        component.CompId = compId;
                                        var compFree = this.CurrentScene.ObjectGetInfo(compId, ObjectInfo.OI_FURNFREE);
                                        var freeSet = (component.Selected) ? "1" : "0";
                                        this.CurrentScene.ObjectSetInfo(compId, freeSet, ObjectInfo.OI_FURNFREE);
                                        salida = true;
                                    }
                                    if (component.CompRef == compRef)
                                    {
                                        k++;
                                    }
                                    if (salida)
                                        break;
                                }
                            }
                        }
                    }
                }

                // Reports true only when the collection holds at least one component.
                res = WindowComponent != null ? WindowComponent.Count > 0 : false;
            }

            return res;
        }

        /// <summary>
        /// OnObjectComponents
        /// </summary>
        /// <param name="iCallParamsBlock"></param>
        /// <returns>cancelExec</returns>
        public bool OnObjectComponents(int iCallParamsBlock)
        {
            // The after step runs only when the dialog returned OK, since && skips it otherwise,
            // and the combined result is stored for OnObjectComponentsAfter.
            bool res = this.OnObjectComponents_(iCallParamsBlock);
            res = res && this.OnObjectComponentsAfter_(iCallParamsBlock);
            this._OnObjectComponentsAfterRst = res;
            return this._OnObjectComponentsAfterRst;
        }

        /// <summary>
        /// OnObjectComponentsAfter
        /// </summary>
        /// <param name="iCallParamsBlock"></param>
        /// <returns>cancelExec</returns>
        public bool OnObjectComponentsAfter(int iCallParamsBlock)
        {
            // Returns the result stored by the last OnObjectComponents, or true if none has run.
            return this._OnObjectComponentsAfterRst;
        }

        /// <summary>
        /// ActivateKDNewComponents
        /// </summary>
        /// <param name="iCallParamsBlock"></param>
        /// <returns>cancelExec</returns>
        public bool ActivateKDNewComponents(int iCallParamsBlock)
        {
            var custom = this._appli.Scene.SceneGetCustomInfo("KDNewComponentsWindow");
            // Toggles the stored flag: "1" or empty becomes "0", anything else becomes "1", so the
            // first call on a fresh scene turns the window off.
            custom = (custom == "1" || String.IsNullOrEmpty(custom)) ? "0" : "1";
            this._appli.Scene.SceneSetCustomInfo(custom, "KDNewComponentsWindow");
            return true;
        }
        #endregion

        #endregion

        #region Métodos Genericos
        /// <summary>
        /// Any empty info argument is first filled from the object's current value, with all reads
        /// done before ObjectSetScript, so the values written back are those the object had before
        /// the new script; nothing happens when _Appli is null.
        /// </summary>
        public static void MyObjectSetScript(int idObject, string script, string referencia, string description,
            string dimx, string dimy, string dimz, string handingtype, string handing, string price, string refV = "",
            KD.SDK.Appli _Appli = null)
        {
            if (_Appli != null)
            {
                if (String.IsNullOrEmpty(referencia))
                {
                    referencia = _Appli.Scene.ObjectGetInfo(idObject, ObjectInfo.OI_CATALOGFILENAME);
                }
                if (String.IsNullOrEmpty(dimx))
                {
                    dimx = _Appli.Scene.ObjectGetInfo(idObject, ObjectInfo.OI_DIMENSIONX);
                }
                if (String.IsNullOrEmpty(dimy))
                {
                    dimy = _Appli.Scene.ObjectGetInfo(idObject, ObjectInfo.OI_DIMENSIONY);
                }
                if (String.IsNullOrEmpty(dimz))
                {
                    dimz = _Appli.Scene.ObjectGetInfo(idObject, ObjectInfo.OI_DIMENSIONZ);
                }
                if (String.IsNullOrEmpty(handingtype))
                {
                    handingtype = _Appli.Scene.ObjectGetInfo(idObject, ObjectInfo.OI_FURNMIRROR);
                }
                if (String.IsNullOrEmpty(handing))
                {
                    handing = _Appli.Scene.ObjectGetInfo(idObject, ObjectInfo.OI_FURNSWITCHDIM);
                }
                if (String.IsNullOrEmpty(description))
                {
                    description = _Appli.Scene.ObjectGetInfo(idObject, ObjectInfo.OI_FURNDESCRIPTION);
                }
                if (String.IsNullOrEmpty(price))
                {
                    price = _Appli.Scene.ObjectGetInfo(idObject, ObjectInfo.OI_FURNMATERIALDESCRIPTIONOVER);
                }
                if (String.IsNullOrEmpty(refV))
                {
                    refV = _Appli.Scene.ObjectGetInfo(idObject, ObjectInfo.OI_FURNREFERENCE);
                }

                _Appli.Scene.ObjectSetScript(idObject, script);
                _Appli.Scene.ObjectSetInfo(idObject, referencia, ObjectInfo.OI_CATALOGFILENAME);
                _Appli.Scene.ObjectSetInfo(idObject, dimx, ObjectInfo.OI_DIMENSIONX);
                _Appli.Scene.ObjectSetInfo(idObject, description, ObjectInfo.OI_FURNDESCRIPTION);
                _Appli.Scene.ObjectSetInfo(idObject, price, ObjectInfo.OI_FURNMATERIALDESCRIPTIONOVER);
                _Appli.Scene.ObjectSetInfo(idObject, dimy, ObjectInfo.OI_DIMENSIONY);
                _Appli.Scene.ObjectSetInfo(idObject, dimz, ObjectInfo.OI_DIMENSIONZ);
                _Appli.Scene.ObjectSetInfo(idObject, handingtype, ObjectInfo.OI_FURNMIRROR);
                _Appli.Scene.ObjectSetInfo(idObject, handing, ObjectInfo.OI_FURNSWITCHDIM);
                // refV is written only when non-empty even after the fallback read, so an object
                // without a reference keeps it unset.
                if (!String.IsNullOrEmpty(refV))
                {
                    _Appli.Scene.ObjectSetInfo(idObject, refV, ObjectInfo.OI_FURNREFERENCE);
                }
            }
        }
        #endregion
    }
}
