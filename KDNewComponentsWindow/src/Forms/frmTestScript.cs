/*
 * Shows a component's script as it was when the form opened next to an editable copy, and renders
 * a preview image of the scene object for each. Every render runs the same sequence: set the
 * script on the object, set its Rotation to CompRef, set Ref again, then export a 1024x1024 image
 * on a white background to a path derived from UComp.GeneratedImage, which a picture box loads by
 * path. The two-argument constructor must be used, because every handler dereferences _Component
 * and _Appli. bSalir writes the opening script back before closing, while bGuardarCambios closes
 * without setting any script.
 */
using System;
using System.Windows.Forms;
using KDNewComponentsWindow.Classes;
using KD.SDK;

namespace KDNewComponentsWindow.Forms
{
    public partial class frmTestScript : Form
    {
        /// <summary>
        /// Supplies CompId, Ref, CompRef, Script and UComp.GeneratedImage to every scene call; each
        /// handler fills its Ref from the scene when Ref is empty.
        /// </summary>
        private Component _Component;
        private Appli _Appli;
        
        /// <summary>
        /// Leaves _Component and _Appli null, so any handler on this instance would throw.
        /// </summary>
        public frmTestScript()
        {
            InitializeComponent();
        }

        public frmTestScript(Component comp, Appli appli)
        {
            InitializeComponent();
            this._Component = comp;
            this._Appli = appli;
        }

        private void bSalir_Click(object sender, EventArgs e)
        {
            // tbScript is read-only and filled at load, so this is the script the object had when
            // the form opened.
            string script = this.tbScript.Text;
            if (string.IsNullOrEmpty(_Component.Ref))
            {
                _Component.Ref = _Appli.Scene.ObjectGetInfo(_Component.CompId, KD.SDK.SceneEnum.ObjectInfo.Ref);
            }

            //Se guarda modificación del script en el EID
            this._Appli.Scene.ObjectSetScript(_Component.CompId, script);

            //Se deshace la rotación para que se pueda volver a cargar el objeto modificado, si no, lo cargará con la rotación que estaba guardando en el EID
            this._Appli.Scene.ObjectSetInfo(this._Component.CompId, this._Component.CompRef, KD.SDK.SceneEnum.ObjectInfo.Rotation);
            // Setting Ref again after the rotation reset lets the scene reload the object with the
            // script just set.
            this._Appli.Scene.ObjectSetInfo(this._Component.CompId, this._Component.Ref, KD.SDK.SceneEnum.ObjectInfo.Ref);
            this.Close();
        }

        private void frmTestScript_Load(object sender, EventArgs e)
        {
            // Read before this form sets any script, so it holds the object's script at opening.
            string script = this._Appli.Scene.ObjectGetScript(_Component.CompId);

            // For example "c.jpg" gives "c_1.jpg" here and "c_2.jpg" below; Replace changes every
            // ".jpg" in the path, not only the extension.
            string imageScript = _Component.UComp.GeneratedImage.Replace(".jpg", "_1.jpg");
            string imageModifica = _Component.UComp.GeneratedImage.Replace(".jpg", "_2.jpg");

            if (string.IsNullOrEmpty(_Component.Ref))
            {
                _Component.Ref = _Appli.Scene.ObjectGetInfo(_Component.CompId, KD.SDK.SceneEnum.ObjectInfo.Ref);
            }

            this.tbScript.Text = script;
            // The editable box starts from the component's own Script, not from the scene.
            this.tbScriptModifica.Text = this._Component.Script;

            //cargamos la imagen con el script inicial
            this._Appli.Scene.ObjectSetScript(_Component.CompId, script);
            this._Appli.Scene.ObjectSetInfo(this._Component.CompId, this._Component.CompRef, KD.SDK.SceneEnum.ObjectInfo.Rotation);
            this._Appli.Scene.ObjectSetInfo(this._Component.CompId, this._Component.Ref, KD.SDK.SceneEnum.ObjectInfo.Ref);
            this._Appli.Scene.ObjectExportImage(this._Component.CompId, false, KD.SDK.SceneEnum.ViewMode.RealisticOriginalMatMesh, imageScript, 1024, 1024, "255,255,255", false, 60, 0);

            //cargamos la imagen con el script de inicio
            this._Appli.Scene.ObjectSetScript(_Component.CompId, this._Component.Script);
            // After this second render the object is left carrying _Component.Script.
            this._Appli.Scene.ObjectSetInfo(this._Component.CompId, this._Component.CompRef, KD.SDK.SceneEnum.ObjectInfo.Rotation);
            this._Appli.Scene.ObjectSetInfo(this._Component.CompId, this._Component.Ref, KD.SDK.SceneEnum.ObjectInfo.Ref);
            this._Appli.Scene.ObjectExportImage(this._Component.CompId, false, KD.SDK.SceneEnum.ViewMode.RealisticOriginalMatMesh, imageModifica, 1024, 1024, "255,255,255", false, 60, 0);

            // Assigned after both exports, so each box loads the file just written.
            this.pbImagenScript.ImageLocation = imageScript;
            this.pbImagenScriptModifica.ImageLocation = imageModifica;

        }

        private void bRecarga_Click(object sender, EventArgs e)
        {
            // Same "_2" path as at load, so the previous preview file is overwritten.
            string imageModifica = _Component.UComp.GeneratedImage.Replace(".jpg", "_2.jpg");
            if (string.IsNullOrEmpty(_Component.Ref))
            {
                _Component.Ref = _Appli.Scene.ObjectGetInfo(_Component.CompId, KD.SDK.SceneEnum.ObjectInfo.Ref);
            }

            // Renders whatever is currently typed in the editable box.
            this._Appli.Scene.ObjectSetScript(_Component.CompId, this.tbScriptModifica.Text);
            this._Appli.Scene.ObjectSetInfo(this._Component.CompId, this._Component.CompRef, KD.SDK.SceneEnum.ObjectInfo.Rotation);
            this._Appli.Scene.ObjectSetInfo(this._Component.CompId, this._Component.Ref, KD.SDK.SceneEnum.ObjectInfo.Ref);
            this._Appli.Scene.ObjectExportImage(this._Component.CompId, false, KD.SDK.SceneEnum.ViewMode.RealisticOriginalMatMesh, imageModifica, 1024, 1024, "255,255,255", false, 60, 0);

            this.pbImagenScriptModifica.ImageLocation = imageModifica;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Resets the editable box to the opening script, then renders it with the same
            // sequence as bRecarga.
            tbScriptModifica.Text = tbScript.Text;
            string imageModifica = _Component.UComp.GeneratedImage.Replace(".jpg", "_2.jpg");
            if (string.IsNullOrEmpty(_Component.Ref))
            {
                _Component.Ref = _Appli.Scene.ObjectGetInfo(_Component.CompId, KD.SDK.SceneEnum.ObjectInfo.Ref);
            }

            this._Appli.Scene.ObjectSetScript(_Component.CompId, this.tbScriptModifica.Text);
            this._Appli.Scene.ObjectSetInfo(this._Component.CompId, this._Component.CompRef, KD.SDK.SceneEnum.ObjectInfo.Rotation);
            this._Appli.Scene.ObjectSetInfo(this._Component.CompId, this._Component.Ref, KD.SDK.SceneEnum.ObjectInfo.Ref);
            this._Appli.Scene.ObjectExportImage(this._Component.CompId, false, KD.SDK.SceneEnum.ViewMode.RealisticOriginalMatMesh, imageModifica, 1024, 1024, "255,255,255", false, 60, 0);

            this.pbImagenScriptModifica.ImageLocation = imageModifica;
        }

        private void bGuardarCambios_Click(object sender, EventArgs e)
        {
            // Unlike bSalir, no script is set here, so the object keeps the last script applied by
            // this form.
            this.Close();
        }
    }
}
