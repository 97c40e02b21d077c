/*
 * Rewrites the script of the active object in a KD.SDK scene so that its child blocks marked HORNO
 * or MICRO point to a newly chosen catalog block; it can also change single parameters of a block
 * and restore the script it started from. The object id taken in the constructor is the target of
 * every later call. Per-object scene variables (LASTSCRIPT, SCRIPTORIG, HORNOSUST, MICROSUST,
 * OBJSCRIPT, ESTADOSEL) carry state between separate instances, so CargaEstadoEscena reloads what
 * GuardaEstado saved. Scripts are handled as plain text in which blocks look like
 * "&CODE(CAT=...,KEY=value,...)", found by splitting on markers and reading up to the next ')'.
 * ListaComponentes leads to SustituirObjeto, which writes through SetScript and SpecialSetScript,
 * while Cancelar and ResetObjetoScript write back the saved snapshots.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AsistElectro.Utils;
using KD.SDK;

#endregion

namespace AsistElectro.Classes
{
    public class AsistElectroScene
    {
        private KD.SDK.Appli _Appli;
        /// <summary>
        /// Taken from the application once, in the constructor; every scene call goes through it.
        /// </summary>
        private KD.SDK.Scene _Scene;
        /// <summary>
        /// Id of the object that was active at construction; every read and write, including the
        /// scene variables, targets this id even if the selection changes later.
        /// </summary>
        private int _CurrentObjScene;
        private string _Catalogo;
        private List<int> _ComponentIds;
        private Articulo _ArticuloSeleccionado;
        private string _SustituyeHorno;
        private string _SustituyeMicro;
        /// <summary>
        /// Script of the target object as it was at first load; AbortarAsistentePorObjeto checks
        /// against it and Cancelar writes it back.
        /// </summary>
        private string _Script;
        /// <summary>
        /// Last rewritten script, set by SustituirObjeto and passed to GuardaEstadoScene as the
        /// OBJSCRIPT value.
        /// </summary>
        private string _ObjScript;
        private EstadoSeleccion _EstadoSeleccion;
        private SceneEnum.ViewMode _ViewMode;
        private string _ArchivoImagen;
        /// <summary>
        /// The fields ending in Deshacer are snapshots taken by CargaEstadoEscena and written back
        /// by GuardaEstadoDeshacer; _ObjScriptDeshacer holds the pre-substitution script that is
        /// also kept in SCRIPTORIG.
        /// </summary>
        private string _SustituyeHornoDeshacer;
        private string _SustituyeMicroDeshacer;
        private string _ScriptDeshacer;
        private string _ObjScriptDeshacer;
        private int _CatDeshacer;
        private int _CapDeshacer;
        private int _ArtDeshacer;
        /// <summary>
        /// Id, length and height of the block last placed by SustituirObjeto; SetScript writes the
        /// length and height back onto that block after each script change, but only when the id
        /// and the length are both above zero.
        /// </summary>
        private int _IdObjLastSust;
        private int _HLastSust;
        private int _LLastSust;

        public Articulo ArticuloSeleccionado
        {
            get { return _ArticuloSeleccionado; }
            set { _ArticuloSeleccionado = value; }
        }

        /// <summary>
        /// With no image path, the preview file path comes from Config.ImagenPreviewSaveConfig; the
        /// view mode defaults to the right view.
        /// </summary>
        public AsistElectroScene(KD.SDK.Appli appli, string archivoImagen = "",
            SceneEnum.ViewMode viewMode = SceneEnum.ViewMode.vmRight)
        {
            _Appli = appli;
            _Scene = _Appli.Scene;
            _CurrentObjScene = _Scene.GetActiveObject();
            // _EstadoSeleccion must exist before CargaEstadoEscena runs, because that method
            // writes the saved selection into it.
            _EstadoSeleccion = new EstadoSeleccion();
            _ComponentIds = new List<int>();

            CargaEstadoEscena();

            _ViewMode = viewMode;
            _ArchivoImagen = archivoImagen;
            if (string.IsNullOrEmpty(archivoImagen))
                _ArchivoImagen = Config.ImagenPreviewSaveConfig;

            _IdObjLastSust = 0;
            _LLastSust = 0;
            HLastSust = 0;
        }

        ~AsistElectroScene()
        {
            _ComponentIds.Clear();
            _ComponentIds = null;
            _EstadoSeleccion = null;
        }

        public EstadoSeleccion EstadoSel
        {
            get { return _EstadoSeleccion; }
        }

        public string ArchivoImagen
        {
            get { return _ArchivoImagen; }
        }

        /// <summary>
        /// This property and Catalogo and CodigoBloque read and write through ArticuloSeleccionado,
        /// so that article must be assigned before any of them is used.
        /// </summary>
        public string ArticuloRef
        {
            get { return _ArticuloSeleccionado.Referencia; }
            set { _ArticuloSeleccionado.Referencia = value; }
        }

        public string Catalogo
        {
            // Reading also copies the article's catalog into the backing field, so the field
            // follows the article on every read.
            get { return _Catalogo = _ArticuloSeleccionado.Catalogo; }
            set
            {
                _Catalogo = value;
                _ArticuloSeleccionado.Catalogo = _Catalogo;
            }
        }

        public string CodigoBloque
        {
            get { return _ArticuloSeleccionado.CodigoBloque; }
            set { _ArticuloSeleccionado.CodigoBloque = value; }
        }

        public string SustituyeHorno
        {
            get { return _SustituyeHorno; }
            set { _SustituyeHorno = value; }
        }

        public string SustituyeMicro
        {
            get { return _SustituyeMicro; }
            set { _SustituyeMicro = value; }
        }

        public string SustituyeHornoBlockCode
        {
            get { return this.ExtractBlockCode(this._SustituyeHorno); }
        }

        /// <summary>
        /// Strips a block marker down to its code, for example "&amp;B1(CAT=K" splits at "(" to
        /// "&amp;B1" and the first character is dropped, giving "B1"; text that lacks "&amp;" or
        /// "(" is returned as it is.
        /// </summary>
        private string ExtractBlockCode(string codeOrig)
        {
            string code = codeOrig;

            if (!string.IsNullOrEmpty(code)
                && code.Contains("&") && code.Contains("("))
            {
                code = code.Split(new string[] {"("}, StringSplitOptions.None)[0];
                code = code.Substring(1);
            }

            return code;
        }


        public string SustituyeMicroBlockCode
        {
            get { return this.ExtractBlockCode(this._SustituyeMicro); }
        }

        /// <summary>
        /// Returns true only when the starting script has no HORNO marker and no stored HORNO
        /// substitution in it, and the same holds for MICRO, that is, when the object offers
        /// nothing this class can replace.
        /// </summary>
        public bool AbortarAsistentePorObjeto()
        {
            if (!CheckExisteHornoOrig())
            {
                if (!_Script.Contains(_SustituyeHorno) || string.IsNullOrEmpty(_SustituyeHorno))
                {
                    if (!CheckExisteMicroOrig())
                    {
                        if (!_Script.Contains(_SustituyeMicro) || string.IsNullOrEmpty(_SustituyeMicro))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Recupera el script original del objeto seleccionado 
        /// </summary>
        public string ObjScript
        {
            get
            {
                string _script = "";
                if (this._Scene != null)
                {
                    _script = this._Scene.RecuperarVariable(_CurrentObjScene, "LASTSCRIPT");
                   if (string.IsNullOrEmpty(_script))
                       _script = this._Scene.ObjectGetScript(_CurrentObjScene);
                }
                return _script;
            }
            set
            {
                if (this._Scene != null)
                {
                    this._Scene.GuardarVariable(_CurrentObjScene, value, "LASTSCRIPT");
                }
            }
        }

        /// <summary>
        /// Unlike ObjScript there is no fallback here; an empty string means nothing has been saved
        /// for this object yet.
        /// </summary>
        public string LastScript
        {
            get
            {
                string _script = "";
                if (this._Scene != null)
                {
                    _script = this._Scene.RecuperarVariable(_CurrentObjScene, "LASTSCRIPT");
                }
                return _script;
            }
        }

        public int LLastSust
        {
            set { this._LLastSust = value; }
            get { return this._LLastSust; }
        }

        public int IdObjLastSust
        {
            set { this._IdObjLastSust = value; }
            get { return this._IdObjLastSust; }
        }

        public int HLastSust
        {
            set { this._HLastSust = value; }
            get { return this._HLastSust; }
        }


        /// <summary>
        /// Comprueba si existe el horno en el script
        /// </summary>
        /// <returns>true, si existe el Horno en el script</returns>
        private bool CheckExisteHornoOrig()
        {
            // Looks only at the script captured at load, not at the current object script.
            return (this._Script.Contains("&HORNO") || this._Script.Contains("&HORNO02"));
        }

        /// <summary>
        /// Comprueba si existe el Micro en el script
        /// </summary>
        /// <returns> true, si existe el Micro en el script</returns>
        private bool CheckExisteMicroOrig()
        {
            return (this._Script.Contains("&MICRO") || this._Script.Contains("&MICRO02"));
        }

        /// <summary>
        /// Carga la imagen del articulo seleccionado en la escena
        /// </summary>
        public bool CargarImagen()
        {
            // The name, dimensions and handing read below are not passed to the export, which
            // renders the scene object itself as an 800 by 800 image with the background colour
            // given as an RGB string.
            var script = _Scene.ObjectGetScript(_CurrentObjScene);
            var name = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_NAME);
            int width;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.DIMX), out width);
            int depth;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.DIMY), out depth);
            int height;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.DIMZ), out height);
            int handingType;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.STID_HANDING), out handingType);


            return this._Scene.ObjectExportImage(_CurrentObjScene, false, _ViewMode, ArchivoImagen, 800, 800,
                "255,255,255", false, 75, 1);
        }

        /// <summary>
        /// Carga la imagen del articulo seleccionado en la escena
        /// </summary>
        public bool CargarImagenSeleccionada()
        {
            // The catalog name, handing and three dimensions read here, together with the live
            // script, let the SDK render the article from its script into a 640 by 480 image
            // instead of exporting the scene object.
            var name = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_NAME);
            int width;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.DIMX), out width);
            int depth;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.DIMY), out depth);
            int height;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.DIMZ), out height);
            int handingType;
            int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.STID_HANDING), out handingType);


            var script = this._Scene.ObjectGetScript(_CurrentObjScene);
            return this._Scene.FileExportCatalogImageFromScript(name, script, handingType, width, depth, height,
                false,
                _ViewMode, ArchivoImagen, 640, 480, "", false, 75, 1);
        }


        /// <summary>
        /// Lista los componentes incluidos en el script del articulo cargado en la escena
        /// </summary>
        public void ListaComponentes(bool loadImage = true)
        {
            // _ok is carried through both substitution calls and then replaced by the image
            // result; the method itself returns nothing.
            var _ok = false;
            var idHorno = 0;
            var idMicro = 0;
            var sustHorno = false;
            var sustMicro = false;
            // Children are counted with the flag set to true but fetched by index with it set to
            // false; only the first nbChildren indexes are visited.
            var nbChildren = _Scene.ObjectGetChildrenNb(_CurrentObjScene, true);
            var codigoBloque = _ArticuloSeleccionado.CodigoBloque;
            var strHorno = string.Empty;
            var strMicro = string.Empty;
            var _script = _Scene.ObjectGetScript(this._CurrentObjScene);


            for (var i = 0; i < nbChildren; i++)
            {
                var idChild = _Scene.ObjectGetChildId(this._CurrentObjScene, i, false);
                var childScript = _Scene.ObjectGetScript(idChild);
                var referencia = _Scene.ObjectGetInfo(idChild, SceneEnum.ObjectInfo.OI_CATALOG);
                // A child counts as the HORNO block if its script mentions one of the listed
                // words, or if its catalog reference is inside the stored HORNO substitution text
                // while the selected article's chapter type is HORNO. If several children match,
                // the last one visited wins, unless the loop has already stopped because both
                // blocks were found.
                if (childScript.ToUpper().Contains("HORNO") || childScript.ToUpper().Contains("FOURENC") ||
                    childScript.ToUpper().Contains("CAFETERA") ||
                    (this._SustituyeHorno.Contains(referencia) && !string.IsNullOrEmpty(this._SustituyeHorno) &&
                     !string.IsNullOrEmpty(referencia)
                     && _ArticuloSeleccionado.TipoCapitulo == "HORNO"))
                {
                    idHorno = idChild;
                    sustHorno = true;
                    // The marker to replace is chosen from the parent script: "&HORNO02(" when
                    // present, otherwise "&CAFETERA(" when present, otherwise "&HORNO(".
                    strHorno = _script.ToUpper().Contains("&HORNO02")
                        ? "&HORNO02("
                        : _script.ToUpper().Contains("&CAFETERA(")
                            ? "&CAFETERA("
                            : "&HORNO(";
                }

                if (childScript.ToUpper().Contains("MICRO") || childScript.ToUpper().Contains("FOURMOENC") ||
                    (this._SustituyeMicro.Contains(referencia) && !string.IsNullOrEmpty(this._SustituyeMicro) &&
                     !string.IsNullOrEmpty(referencia)))
                {
                    // A MICRO child is only taken when the selected article's chapter type is
                    // MICRO, so a MICRO match under any other chapter type is ignored.
                    if (_ArticuloSeleccionado.TipoCapitulo == "MICRO")
                    {
                        idMicro = idChild;
                        sustMicro = true;
                        strMicro = _script.ToUpper().Contains("&MICRO02") ? "&MICRO02(" : "&MICRO(";
                    }
                }

                if (idHorno > 0 && idMicro > 0)
                    break;
            }

            if (!string.IsNullOrEmpty(codigoBloque))
            {
                if (sustHorno)
                {
                    // The unused id is passed as -1. SustituirObjeto then only acts on the call
                    // whose id is positive and whose kind matches the article's chapter type, so
                    // only one of the two calls can change the script.
                    _ok = SustituirObjeto(ref _SustituyeHorno, strHorno, _ok, codigoBloque, idHorno, -1);
                }

                if (sustMicro)
                {
                    _ok = SustituirObjeto(ref _SustituyeMicro, strMicro, _ok, codigoBloque, -1, idMicro);
                }

                if (loadImage)
                    _ok = CargarImagen();
            }
            else
            {
                // Without a block code nothing is substituted and no image is produced.
                MessageBox.Show(
                    "Imposible finalizar el asistente. No se recupero código de bloque del elemento seleccionado.",
                    "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Establece el script al objeto
        /// </summary>
        /// <param name="script">script a establecer</param>
        public bool SetScript(string script, bool updateScript = false)
        {
            var ok = false;
            // Dimensions, handing, pool flag and reference are read before the script is replaced
            // so that SpecialSetScript can write them back afterwards.
            var _script = _Scene.ObjectGetScript(this._CurrentObjScene);
            var id = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_ID);
            var referencia = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_REF);
            var dimx = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.DIMX);
            var dimy = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.DIMY);
            var dimz = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.DIMZ);
            var handingType = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.STID_HANDING);
            var handing = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.STID_POS_RE);
            var isInpool = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.STID_ISINPOOL);

            ok = this.SpecialSetScript(this._CurrentObjScene, script, id, dimx, dimy, dimz, handingType, handing, referencia,
                isInpool, updateScript);
            // Re-applies the length and height of the block placed last, so a later script change
            // keeps its size; for example, after placing a block with L=600 and H=595, every later
            // SetScript writes DIMX 600 and DIMZ 595 back onto it.
            if (_IdObjLastSust > 0 && _LLastSust > 0)
            {
                this._Scene.ObjectSetInfo(this._IdObjLastSust, _LLastSust.ToString(), SceneEnum.ObjectInfo.DIMX);
                this._Scene.ObjectSetInfo(this._IdObjLastSust, HLastSust.ToString(), SceneEnum.ObjectInfo.DIMZ);
            }

            return ok;
        }

        /// <summary>
        /// Ajustes especiales para el set script del script
        /// </summary>
        private bool SpecialSetScript(int idObject, string script, string referencia, string dimx, string dimy,
            string dimz, string handingtype, string handing, string refV = "", string isInPool = "-1",
            bool updateScript = false)
        {
            // The finishes configuration is captured before the script changes and reapplied last
            // by ObjectModifyFinishesList.
            var idFinishes = _Scene.ObjectGetFinishesConfig(idObject);
            // Only the value "1" is written back; any other pool state, including the default
            // "-1", leaves the flag as the script change left it.
            if (isInPool == "1")
                _Scene.ObjectSetInfo(idObject, isInPool, SceneEnum.ObjectInfo.STID_ISINPOOL);

            bool ok;
            // updateScript chooses ObjectUpdateScript instead of ObjectSetScript; callers get
            // whichever result the SDK reports.
            if (updateScript)
                ok = this._Scene.ObjectUpdateScript(idObject, script);
            else
                ok = this._Scene.ObjectSetScript(idObject, script);

            this._Scene.ObjectSetInfo(idObject, dimx, SceneEnum.ObjectInfo.DIMX);
            this._Scene.ObjectSetInfo(idObject, dimy, SceneEnum.ObjectInfo.DIMY);
            this._Scene.ObjectSetInfo(idObject, dimz, SceneEnum.ObjectInfo.DIMZ);
            this._Scene.ObjectSetInfo(idObject, handingtype, SceneEnum.ObjectInfo.STID_HANDING);
            this._Scene.ObjectSetInfo(idObject, handing, SceneEnum.ObjectInfo.STID_POS_RE);
            // The reference is only restored when one was given, so an empty reference leaves the
            // object's reference as the SDK left it.
            if (!string.IsNullOrEmpty(refV))
            {
                this._Scene.ObjectSetInfo(idObject, refV, SceneEnum.ObjectInfo.OI_REF);
            }

            this._Scene.ObjectModifyFinishesList(idFinishes, idObject);
            return ok;
        }


        /// <summary>
        /// Sustituye el objeto por el nuevo segun indique el script
        /// </summary>
        /// <param name="sustituyeObjeto">objetyo por el que se sustituira el original</param>
        /// <param name="strSustitucion">script que indica el objeto por el que se sustituira el original</param>
        /// <param name="ok"> estado de la operacion</param>
        /// <param name="codigoBloque">codigo de bloque del objeto a sustituir</param>
        /// <returns></returns>
        private bool SustituirObjeto(ref string sustituyeObjeto, string strSustitucion, bool ok, string codigoBloque,
            int sustHorno, int sustMicro)
        {
            // sustHorno and sustMicro are child object ids, with -1 meaning the kind is not being
            // replaced. The incoming ok is returned unchanged when nothing is rewritten.
            var idObject = _Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.OI_ID);
            int x;
            int width;

            // Names declared with @VAR in the original script are collected so that an H parameter
            // bound to one of them can keep its quoted variable instead of a fixed number.
            var variablesArray = this.VariablesEnScript(_ObjScriptDeshacer);
            if (variablesArray != null)
            {
                var num = variablesArray.Count();
            }

            // Substitution runs only when the article's chapter type matches the kind whose child
            // id is positive.
            if ((_ArticuloSeleccionado.TipoCapitulo == "HORNO" && sustHorno > 0)
                || (_ArticuloSeleccionado.TipoCapitulo == "MICRO" && sustMicro > 0))
            {
                var sustObj = sustHorno > 0 ? sustHorno : sustMicro;
                var idSustObj = _Scene.ObjectGetInfo(sustObj, SceneEnum.ObjectInfo.OI_ID);
                // The new length L comes from the parent object's DIMX and the new height H from
                // the child's DIMZ.
                int.TryParse(_Scene.ObjectGetInfo(_CurrentObjScene, SceneEnum.ObjectInfo.DIMX), out x);
                int.TryParse(_Scene.ObjectGetInfo(sustObj, SceneEnum.ObjectInfo.DIMY), out width);
                int dxDimZ;
                int.TryParse(_Scene.ObjectGetInfo(sustObj, SceneEnum.ObjectInfo.DIMZ), out dxDimZ);
                int posZ;
                int.TryParse(_Scene.ObjectGetInfo(sustObj, SceneEnum.ObjectInfo.POSZ), out posZ);
                var _script = _Scene.ObjectGetScript(this._CurrentObjScene);
                var scriptComplete = "";
                // On the first substitution there is no stored text yet, so the marker found by
                // ListaComponentes, such as "&HORNO(", is used.
                if (string.IsNullOrEmpty(sustituyeObjeto))
                    sustituyeObjeto = strSustitucion;

                var hayQuecambiar = false;
                // Requires the marker after position 0, so after the Replace the first split piece
                // is always the text before the first block, and it is kept unchanged as
                // childs[0].
                if (_script.IndexOf(sustituyeObjeto) > 0)
                {
                    // The new block opening, for example "&B1(CAT=K" for block code B1 and catalog
                    // K; when it equals the stored text, this block is already in place and
                    // nothing changes.
                    var newSst = "&" + codigoBloque + "(CAT=" + _ArticuloSeleccionado.Catalogo;
                    hayQuecambiar = newSst != sustituyeObjeto;
                    if (hayQuecambiar)
                    {
                        var strP = width > 0 ? ",P=" + width : "";
                        strP = "";
                        // Every occurrence of the old marker becomes the new opening, and
                        // splitting on the new opening gives the prefix followed by one piece for
                        // each block, each piece starting just after an opening.
                        scriptComplete = _script.Replace(sustituyeObjeto, newSst);
                        var childs = scriptComplete.Split(new string[] {newSst}, StringSplitOptions.RemoveEmptyEntries);
                        scriptComplete = childs[0];

                        int index = 0;
                        foreach (var child in childs)
                        {
                            if (index > 0)
                            {
                                // Y is read from this block's piece, like Z.
                                var strY = this.BuscarYEnScriptSustitucion(childs[index], "");
                                var AlturaORG = this.BuscarZEnScriptSustitucion(childs[index]);
                                if (AlturaORG == "0")
                                {
                                    AlturaORG = "";
                                }
                                else
                                    AlturaORG = ",Z=" + AlturaORG;

                                if (strY == "0")
                                {
                                    strY = "";
                                }
                                else
                                    strY = ",Y=" + strY;

                                var hayVariable = false;
                                var variable = "";
                                // Stops at the first @VAR name that the piece binds to H; the name
                                // found is the one kept in the rebuilt block.
                                foreach (var variableEnArray in variablesArray)
                                {
                                    variable = variableEnArray;
                                    hayVariable = this.CheckAlturaDpteVariable(child, variableEnArray);
                                    if (hayVariable)
                                        break;
                                }

                                // Each rebuilt block is the new opening, fresh L and H, the kept Y
                                // and Z, then the piece from its first ')' onward, so every other
                                // old parameter before that ')' is dropped.
                                if (hayVariable)
                                {
                                    if (string.IsNullOrEmpty(AlturaORG))
                                    {
                                        scriptComplete = scriptComplete + newSst +
                                                         (string.Format(",L={0},H=\"{1}\"", x, variable)) +
                                                         child.Substring(child.IndexOf(")"));
                                    }
                                    else
                                    {
                                        AlturaORG = AlturaORG.Replace(",Z=", "");
                                        scriptComplete = scriptComplete + newSst +
                                                         (string.Format(",L={0},H=\"{1}\",Z={2}", x, variable,
                                                             AlturaORG)) + child.Substring(child.IndexOf(")"));
                                    }
                                }
                                else
                                    scriptComplete = scriptComplete + newSst +
                                                     (string.Format(",L={0},H={1}{4}{2}{3}", x, dxDimZ, AlturaORG,
                                                         strP, strY))
                                                     + child.Substring(child.IndexOf(")"));
                            }

                            index++;
                        }

                        // Stored as the new marker, so a later substitution replaces this opening
                        // instead of the original HORNO or MICRO marker.
                        sustituyeObjeto = newSst;
                        _ArticuloSeleccionado.DimZScript = dxDimZ;
                    }
                }

                if (hayQuecambiar)
                {
                    // The pre-substitution script is kept aside because GuardarObjetoOriginal and
                    // the later steps may change _ObjScriptDeshacer; it is put back afterwards.
                    var newScript = this._ObjScriptDeshacer;
                    this.GuardarObjetoOriginal(); //guarda el script del OBJETO ORIGEN seleccionado

                    // Records the rewritten script in LASTSCRIPT and in _ObjScript before it is
                    // applied to the object.
                    this.ObjScript = this._ObjScript = scriptComplete;
                    ok = this.SetScript(scriptComplete);
                    this._Scene.ObjectSelect(this._CurrentObjScene, false);

                    if (!string.IsNullOrEmpty(codigoBloque))
                    {
                        // The first scene object whose catalog entry equals the block code is
                        // taken as the placed block; its size is set now and remembered so that
                        // SetScript can reapply it later.
                        var lastBlockId = this.GetIdBlock(codigoBloque);
                        this._LLastSust = x;
                        this.HLastSust = dxDimZ;
                        this.IdObjLastSust = lastBlockId;

                        _Scene.ObjectSetInfo(lastBlockId, x.ToString(), SceneEnum.ObjectInfo.DIMX);
                        _Scene.ObjectSetInfo(lastBlockId, dxDimZ.ToString(), SceneEnum.ObjectInfo.DIMZ);
                    }

                    // Writing the kept script back into SCRIPTORIG means that SCRIPTORIG still
                    // holds the script from before the first substitution, however many
                    // substitutions follow.
                    this._ObjScriptDeshacer = newScript;
                    if (!string.IsNullOrEmpty(newScript))
                        this.GuardarObjetoOriginal(); //guarda el script del OBJETO ORIGEN seleccionado
                }
            }

            return ok;
        }

        private List<string> VariablesEnScript(string script)
        {
            var listVars = new List<string>();
            var cardID = "";
            if (script.Contains("@VAR("))
                cardID = "@VAR(";
            if (script.Contains("@VAR ("))
                cardID = "@VAR (";
            if (!string.IsNullOrEmpty(cardID) && script.Contains(cardID))
            {
                var cardIDArray = script.Split(new string[] {cardID}, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < cardIDArray.Count(); i++)
                {
                    // Only pieces that begin with a quote, optionally after one space, hold a
                    // name; the name runs up to the next quote, and empty names are skipped.
                    if (cardIDArray[i].StartsWith("\"") || cardIDArray[i].StartsWith(" \""))
                    {
                        var variable = cardIDArray[i];
                        if (variable.StartsWith("\""))
                            variable = variable.Substring(1);
                        if (variable.StartsWith(" \""))
                            variable = variable.Substring(2);

                        var variableHasta = "";
                        for (int j = 0; j < variable.Count(); j++)
                        {
                            if (variable[j] == '\"')
                                break;
                            variableHasta += variable[j];
                        }

                        if (!string.IsNullOrEmpty(variableHasta))
                            listVars.Add(variableHasta);
                    }
                }
            }

            return listVars;
        }

        /// <summary>
        /// Accepts H="name" with or without spaces around the equals sign.
        /// </summary>
        private bool CheckAlturaDpteVariable(string src, string variable)
        {
            return src.Contains(string.Format("H=\"{0}\"", variable))
                   || src.Contains(string.Format("H = \"{0}\"", variable));
        }

        /// <summary>
        /// Busca la variable Z en el nuevo script del objeto que se ha agregado
        /// </summary>
        /// <param name="script">objetyo por el que se sustituira el original</param>
        /// <returns></returns>
        private string BuscarZEnScriptSustitucion(string script)
        {
            return BuscarVariableEnScriptSustitucion("Z", script);
        }

        /// <summary>
        /// Busca la variable Y en el nuevo script del objeto que se ha agregado
        /// </summary>
        /// <param name="script">objetyo por el que se sustituira el original</param>
        /// <param name="hornoMicro"></param>
        /// <returns></returns>
        public string BuscarYEnScriptSustitucion(string script, string hornoMicro = "")
        {
            if (string.IsNullOrEmpty(hornoMicro))
            {
                return BuscarVariableEnScriptSustitucion("Y", script);
            }
            else
            {
                return BuscarVariableEnScriptSustitucion("Y", script, hornoMicro);
            }
        }

        /// <summary>
        /// Scans the text before the first ')': the first letter equal to the key in either case
        /// starts the match, the next '=' after it begins the value, and digits are collected until
        /// a space or a comma that follows a digit. For example, "CAT=A,Y=10,Z=720)" with key Y
        /// gives "10". The result is "0" when the key is missing or no digit follows the '='.
        /// </summary>
        private string BuscarVariableEnScriptSustitucion(string variable, string script)
        {
            var strY = "";
            var ha = false;
            var ey = false;
            var iy = false;
            var oy = false;
            var number = 0;
            // The text is uppercased here, so the key must be passed in uppercase for this early
            // exit to find it.
            if (!script.ToUpper().Contains(variable + "=") && !script.ToUpper().Contains(variable + " ="))
                return "0";

            var scriptCortado = script;
            for (int i = 0; i < scriptCortado.Length; i++)
            {
                var letter = scriptCortado[i];
                if (letter == ')')
                {
                    oy = true;
                    break;
                }

                if (!ey)
                    ey = letter.ToString().ToUpper() == variable[0].ToString() ||
                         letter.ToString().ToLower() == variable[0].ToString();
                else if (!ha)
                    ha = letter == '=';

                if (ey && ha)
                {
                    if (int.TryParse(letter.ToString(), out number))
                    {
                        iy = true;
                        strY += number.ToString();
                    }

                    if (iy)
                    {
                        if (letter == ' ' || letter == ',' || letter == ')')
                        {
                            oy = true;
                            break;
                        }
                    }

                    if (letter == ' ' || letter == ',' || letter == ')')
                    {
                        oy = true;
                    }
                }

                if (oy)
                    break;
            }

            if (string.IsNullOrEmpty(strY))
                strY = "0";

            return strY;
        }

        /// <summary>
        /// Reads the key from the block that follows the first hornoMicro marker. For example,
        /// "...&amp;B1(CAT=K,L=600,Y=35)..." split on "&amp;B1(" gives "CAT=K,L=600,Y=35", where Y
        /// gives "35". The result is "0" when the marker or the key is missing, and it is empty
        /// when the value does not start with a digit.
        /// </summary>
        public string BuscarVariableEnScriptSustitucion(string variable, string script, string hornoMicro)
        {
            var strY = "0";
            var childs = script.Split(new string[] {hornoMicro}, StringSplitOptions.RemoveEmptyEntries);
            if (childs.Count() > 1)
            {
                var scriptY = childs[1];
                // The block must have a closing ')', because IndexOf returns -1 without one and
                // Substring then throws.
                scriptY = scriptY.Substring(0, scriptY.IndexOf(")"));

                if (scriptY.ToUpper().Contains(variable + "=")
                    || script.ToUpper().Contains(variable + " ="))
                {
                    var variablesArray =
                        scriptY.Split(new string[] {","}, StringSplitOptions.RemoveEmptyEntries).ToList();
                    // Takes the first comma item that starts with the key after trimming, and then
                    // keeps the leading digits of the text after its '='.
                    var strYArray =
                        variablesArray.Where(x => x.Trim().StartsWith(variable)).FirstOrDefault();
                    if (!string.IsNullOrEmpty(strYArray))
                    {
                        variablesArray = strYArray.Split(new string[] {"="}, StringSplitOptions.RemoveEmptyEntries)
                            .ToList();
                        if (variablesArray.Count > 1)
                        {
                            strYArray = variablesArray[1];
                            strY = "";
                            foreach (var col in strYArray)
                            {
                                var number = 0;
                                if (!int.TryParse(col.ToString(), out number))
                                {
                                    break;
                                }

                                strY += col.ToString();
                            }
                        }
                    }
                }
            }

            return strY;
        }

        /// <summary>
        /// Sets a single key in the block named by hornoMicro. Without updateScript the object
        /// script is replaced through SetScript. With updateScript the script is only saved to
        /// LASTSCRIPT, and the first scene object whose catalog entry matches the block code is
        /// moved by addPosition on Z; for example, POSZ 700 with addPosition 50 becomes 750.
        /// </summary>
        public bool AddModifVar(string variable, string valor, string hornoMicro = "", bool updateScript = false,
            int addPosition = 0)
        {
            var check = false;
            // Saves the current script as LASTSCRIPT before the first change, so ObjScript reads
            // from the variable from then on.
            if (string.IsNullOrEmpty(this.LastScript))
                this.GuardarVariable(this.ObjScript, "LASTSCRIPT");

            var script = ObjScript;
            var oldValor = BuscarVariableEnScriptSustitucion(variable, script, hornoMicro);
            // "0" from the lookup means the key was not found, so AddVar appends the key instead
            // of replacing it.
            if (oldValor == "0")
            {
                //hay que configurarla
                oldValor = "";
            }

            var scriptTest = this.AddVar(variable, valor, script, hornoMicro, oldValor);
            // Returns true only when AddVar actually changed the text.
            if (script != scriptTest)
            {
                if (!updateScript)
                    this.SetScript(scriptTest, updateScript);
                check = true;
            }

            if (updateScript)
            {
                var sceneObjects = this._Scene.SceneGetObjectsNb();
                var blockCode = this.ExtractBlockCode(hornoMicro);
                for (var u = 0; u < sceneObjects; u++)
                {
                    var idObject = this._Scene.SceneGetObjectId(u);

                    // The block code is taken from the hornoMicro text, for example "&B1(CAT=K"
                    // gives "B1", and is compared with each object's catalog entry; only the first
                    // match is moved.
                    if (this._Scene.ObjectGetInfo(idObject, SceneEnum.ObjectInfo.OI_CATALOG) != blockCode)
                        continue;
                    int position;
                    int.TryParse(this._Scene.ObjectGetInfo(idObject, SceneEnum.ObjectInfo.POSZ), out position);
                    int newVal;
                    int.TryParse(oldValor, out newVal);
                    this._Scene.ObjectSetInfo(idObject, (position + addPosition).ToString(),
                        SceneEnum.ObjectInfo.POSZ);
                    break;
                }

                if (check)
                    this._Scene.GuardarVariable(this._CurrentObjScene, scriptTest, "LASTSCRIPT");
            }

            return check;
        }

        /// <summary>
        /// Returns the first scene object whose catalog entry equals the code, or 0 when none does.
        /// </summary>
        private int GetIdBlock(string codigoBloque)
        {
            int theIdObject = 0;
            var sceneObjects = this._Scene.SceneGetObjectsNb();
            for (var i = 0; i < sceneObjects; i++)
            {
                var idObject = this._Scene.SceneGetObjectId(i);
                if (this._Scene.ObjectGetInfo(idObject, SceneEnum.ObjectInfo.OI_CATALOG) == codigoBloque)
                {
                    theIdObject = idObject;
                    break;
                }
            }

            return theIdObject;
        }

        /// <summary>
        /// Splits the script on "CAT=" and edits the piece that follows the last piece containing
        /// hornoMicro, or the piece after the first "CAT=" when hornoMicro is empty or not found.
        /// For example, "X&amp;B1(CAT=K,L=600)Y" with "&amp;B1(" and Z=35 becomes
        /// "X&amp;B1(CAT=K,L=600,Z=35)Y". A script with no "CAT=" is returned unchanged.
        /// </summary>
        private string AddVar(string variable, string valor, string script, string hornoMicro = "",
            string oldValor = "")
        {
            var scriptFinal = script;
            var index = 1;
            var cad = "";
            var cadY = script.Split(new string[] {"CAT="}, StringSplitOptions.RemoveEmptyEntries);
            if (!string.IsNullOrEmpty(hornoMicro))
            {
                // Reduces a full opening such as "&B1(CAT=K" to "&B1(", because the split pieces
                // no longer contain "CAT=".
                var hornom = hornoMicro.Split(new string[] {"CAT="}, StringSplitOptions.RemoveEmptyEntries);
                if (hornom.Count() > 1)
                    hornoMicro = hornom[0];
            }

            if (cadY.Count() > 1)
            {
                if (!string.IsNullOrEmpty(hornoMicro))
                {
                    for (int i = 0; i < cadY.Count(); i++)
                    {
                        if (cadY[i].Contains(hornoMicro))
                        {
                            cad = cadY[i + 1];
                            index = i + 1;
                        }
                    }
                }

                if (string.IsNullOrEmpty(cad))
                {
                    cad = cadY[index];
                }

                // Only the text up to ')' is searched, so the key is replaced or added within this
                // block's parameter list.
                var posParentesis = cad.IndexOf(")");
                cad = cad.Substring(0, posParentesis);
                if (!string.IsNullOrEmpty(oldValor))
                {
                    // An existing "key=old" is rewritten to "key=new"; otherwise ",key=new" is
                    // added just before the ')'.
                    if (cad.Contains(string.Format("{0}={1}", variable, oldValor)))
                        cad = cadY[index].Replace(string.Format("{0}={1}", variable, oldValor),
                            string.Format("{0}={1}", variable, valor));
                    else
                        cad = cadY[index].Replace(cad, cad + string.Format(",{0}={1}", variable, valor));
                }
                else
                {
                    cad = cadY[index].Replace(cad, cad + string.Format(",{0}={1}", variable, valor));
                }
            }

            if (!string.IsNullOrEmpty(cad))
            {
                var cadNew = "";
                // Rejoins the pieces with "CAT=", using the edited piece at its index, and then
                // trims the trailing "CAT=" added after the last piece.
                for (int i = 0; i < cadY.Count(); i++)
                {
                    if (i == index)
                    {
                        cadNew += cad + "CAT=";
                    }
                    else
                        cadNew += cadY[i] + "CAT=";
                }

                scriptFinal = cadNew.Substring(0, cadNew.Length - "CAT=".Length);
            }

            return scriptFinal;
        }

        /*
         * Dado que hayun fallo al hacer las acciones  tanto las sustituciones como la vuelta atrás, hay que guardar en variable el script original del ITEM
         */

        /// <summary>
        /// Guarda el script del objeto original en variable para despues poder deshacer la sustitucion
        /// </summary>
        private void GuardarObjetoOriginal()
        {
            // When no snapshot is held in memory, SCRIPTORIG is read; if that is empty too, the
            // live script is stored only when it contains HORNO or MICRO. When a snapshot is held,
            // it is written back to SCRIPTORIG instead.
            if (string.IsNullOrEmpty(_ObjScriptDeshacer))
            {
                string varOriginal = _Scene.RecuperarVariable(_CurrentObjScene, "SCRIPTORIG");
                if (string.IsNullOrEmpty(varOriginal))
                {
                    string scriptOrg = this._Scene.ObjectGetScript(_CurrentObjScene);
                    if (!string.IsNullOrEmpty(scriptOrg))
                    {
                        if (scriptOrg.Contains("HORNO") || scriptOrg.Contains("MICRO"))
                        {
                            varOriginal = scriptOrg;
                            _Scene.GuardarVariable(_CurrentObjScene, scriptOrg, "SCRIPTORIG");
                        }
                    }
                }

                _ObjScriptDeshacer = varOriginal;
            }
            else
                _Scene.GuardarVariable(_CurrentObjScene, _ObjScriptDeshacer, "SCRIPTORIG");
        }

        /// <summary>
        /// Returns the snapshot, loading it through GuardarObjetoOriginal when memory is empty; it
        /// can still be empty when no script containing HORNO or MICRO was ever seen.
        /// </summary>
        private string RecuperaObjetoOriginal()
        {
            if (string.IsNullOrEmpty(_ObjScriptDeshacer))
                GuardarObjetoOriginal();

            return _ObjScriptDeshacer;
        }

        /// <summary>
        /// Always returns true, whether or not a reset took place.
        /// </summary>
        public bool ResetObjeto()
        {
            ResetObjetoScript();
            return true;
        }

        /// <summary>
        /// Guarda el estado actual de la escena para poder markar si hubieran cambios en la misma
        /// </summary>
        public void GuardaEstadoScene()
        {
            // Saves the current substitution texts, scripts and selection so that a new instance
            // for the same object resumes from them.
            GuardaEstado(this._SustituyeHorno, this._SustituyeMicro,
                this._Script, this._ObjScript, this._EstadoSeleccion.Catalogo, this._EstadoSeleccion.Capitulo,
                this._EstadoSeleccion.Articulo);
        }

        /// <summary>
        /// Guarda el estado de deshacer en la escena
        /// </summary>
        public void GuardaEstadoDeshacer()
        {
            // Puts back the script captured at load and then saves the Deshacer snapshots, so the
            // object and its variables return to their state when this instance was created.
            this.SetScript(this._Script);
            this.GuardaEstado(this._SustituyeHornoDeshacer, this._SustituyeMicroDeshacer,
                this._Script, this._ObjScriptDeshacer, this._CatDeshacer, this._CapDeshacer,
                this._ArtDeshacer);
        }

        public void GuardaEstadoReset()
        {
            // Applies the pre-substitution script and clears both substitution texts, OBJSCRIPT
            // and the selection; the -1 values make GuardaEstado empty ESTADOSEL.
            this.SetScript(this._ObjScriptDeshacer);
            GuardaEstado(string.Empty, string.Empty,
                this._ObjScriptDeshacer, string.Empty, -1, -1,
                -1);
        }

        public void GuardaEstado(string sustHorno,
            string sustMicro,
            string script,
            string objScrpt,
            int cat,
            int cap,
            int art)
        {
            this._Scene.GuardarVariable(this._CurrentObjScene, sustHorno, "HORNOSUST");
            this._Scene.GuardarVariable(this._CurrentObjScene, sustMicro, "MICROSUST");
            this._Scene.GuardarVariable(this._CurrentObjScene, script, "LASTSCRIPT");
            // SCRIPTORIG always comes from _ObjScriptDeshacer, whatever script argument is passed.
            this._Scene.GuardarVariable(this._CurrentObjScene, this._ObjScriptDeshacer, "SCRIPTORIG");
            var scriptObj = this._Scene.ObjectGetScript(_CurrentObjScene);
            this._Scene.GuardarVariable(this._CurrentObjScene, objScrpt, "OBJSCRIPT");


            // The selection is stored as "catalog;chapter;article", for example "2;5;17", which
            // CargaEstadoEscena splits back into three numbers.
            var estadoSeleccion = string.Format("{0};{1};{2}", cat, cap, art);
            this._Scene.GuardarVariable(this._CurrentObjScene, estadoSeleccion, "ESTADOSEL");
            if (cat < 0)
            {
                this._Scene.GuardarVariable(this._CurrentObjScene, "", "ESTADOSEL");
            }
        }

        public void GuardarVariable(string valor, string variable)
        {
            this._Scene.GuardarVariable(this._CurrentObjScene, valor, variable);
        }


        public void CargaEstadoEscena()
        {
            // Each value is loaded only while its field is still empty, so calling this again
            // keeps what is held in memory. On first load the live script also overwrites
            // LASTSCRIPT.
            if (string.IsNullOrEmpty(this._Script))
            {
                this._Script = _Scene.ObjectGetScript(this._CurrentObjScene);
                this._ScriptDeshacer = this._Script;
                this._Scene.GuardarVariable(this._CurrentObjScene, this._Script, "LASTSCRIPT");
            }

            if (string.IsNullOrEmpty(this._SustituyeHorno))
            {
                this._SustituyeHorno = this._Scene.RecuperarVariable(this._CurrentObjScene, "HORNOSUST");
                this._SustituyeHornoDeshacer = this._SustituyeHorno;
            }

            if (string.IsNullOrEmpty(this._SustituyeMicro))
            {
                this._SustituyeMicro = this._Scene.RecuperarVariable(this._CurrentObjScene, "MICROSUST");
                this._SustituyeMicroDeshacer = this._SustituyeMicro;
            }

            var select = this._Scene.RecuperarVariable(this._CurrentObjScene, "ESTADOSEL");
            // A saved selection must have all three ';'-separated parts, because indexes 0 to 2
            // are read; each number also becomes the Deshacer copy used by Cancelar.
            if (!string.IsNullOrEmpty(select))
            {
                var estadoSelect = select.Split(new string[] {";"}, StringSplitOptions.RemoveEmptyEntries);
                int numEst;
                int.TryParse(estadoSelect[0], out numEst);
                this._EstadoSeleccion.Catalogo = numEst;
                this._CatDeshacer = numEst;
                int.TryParse(estadoSelect[1], out numEst);
                this._EstadoSeleccion.Capitulo = numEst;
                this._CapDeshacer = numEst;
                int.TryParse(estadoSelect[2], out numEst);
                this._EstadoSeleccion.Articulo = numEst;
                this._ArtDeshacer = numEst;
            }

            // Loads the pre-substitution script from SCRIPTORIG or from the live script, as
            // GuardarObjetoOriginal allows.
            if (string.IsNullOrEmpty(this._ObjScriptDeshacer))
            {
                this._ObjScriptDeshacer = this.RecuperaObjetoOriginal();
            }
        }

        public void ResetObjetoScript()
        {
            // Does nothing when no original script was ever stored, so the object keeps its
            // current script.
            if (!string.IsNullOrEmpty(this._ObjScriptDeshacer))
            {
                GuardaEstadoReset();
            }
        }

        /// <summary>
        /// Returns the object and its saved state to what they were when this instance was
        /// constructed.
        /// </summary>
        public void Cancelar()
        {
            GuardaEstadoDeshacer();
        }
    }
}
