using System;
using System.Windows.Forms;
using KD.SDK;
using AsistElectro.Utils;
using KD.SDK.SceneEnum;
using AsistElectro.UserControls;
using AsistElectro.Classes;
using System.Drawing;

namespace AsistElectro.Forms
{
    public partial class frmAsistElectroEditPosicion : Form
    {
        private ScenePositionElectroHelper _Speh;
        private DialogResult _DlgRst; // Indica si se guardan o se cancelan los cambios del formulario (si hay)
        // Variables para inicializar la clase
        private string _ImageFile; // Ruta a la imagen local
        private Appli _AppliScn; // Acceso a la API de 3DDC (para el tema de la escena)
        private Appli _Appli; // Acceso a la API de 3DDC (para el tema de CAD3D)
        private Scene _Scn; // La escena
        private int _PlacedObject; // El objeto de la escena a buscar
        private string _Script; // El script
        // Constantes término de corrección eje Y
        public int VariableCorreccionProfHorno { get { return _VariableCorreccionProfHorno; } set { _VariableCorreccionProfHorno = value; } }
        public int VariableCorreccionProfMicro { get { return _VariableCorreccionProfMicro; } set { _VariableCorreccionProfMicro = value; } }
        public string Script { get { return _Script; } set { _Script = value; } }
        // Manejo de la escena
        private AsistElectroScene _AsistScene;
        // Términos de corrección de la posición del objeto
        private int _VariableCorreccionProfHorno;
        private int _VariableCorreccionProfMicro;
        private int _VariableCorreccionProfCafe;
        private int _VariableCorreccionPosY;
        // Cuando estamos cargando
        private bool _Loading;

        /// <summary>
        /// Default step in millimetres, shown in tbCorreccion when the form loads.
        /// </summary>
        const int CORREGIR_POSICION_OBJ = 10;

        // Cuando se llama al formulario con la posición del electro
        public frmAsistElectroEditPosicion(Appli appli, AsistElectroScene manejoScene, string sceneElectro = "", int correccionHorno = 0, int correccionMicro = 0)
        {
            InitializeComponent();
            // An empty scene name falls back to the configured scene.
            if (String.IsNullOrEmpty(sceneElectro))
            {
                sceneElectro = Config.SceneElectro;
            }
            _Speh = new ScenePositionElectroHelper(appli, manejoScene, sceneElectro);
            _VariableCorreccionProfHorno = correccionHorno;
            _VariableCorreccionProfMicro = correccionMicro;
            Inicializa(Config.PathPluginImageResources + "ImageScn.jpg", _Speh.Scn, _Speh.Appli, _Speh.AppliScn, _Speh.IdObject, _Speh.ScriptPlaced, _Speh.AsistScene);
        }

        // Cuando se llama con los valores aportados por otro formulario
        public frmAsistElectroEditPosicion(string imageFile, ScenePositionElectroHelperObject obj)
        {
            InitializeComponent();
            Inicializa(imageFile, obj.Appli.Scene, obj.Appli, obj.AppliScn, obj.IdObject, obj.Script, obj.ManejoScene);
        }

        // Inicialización
        private void Inicializa(string imageFile, Scene scn, Appli appli, Appli appliScn, int placedObject, string script, AsistElectroScene manejoScene)
        {
            // Valores pasados por parámetro
            _ImageFile = imageFile;
            _Scn = scn;
            _Appli = appli;
            _AppliScn = appliScn;
            _PlacedObject = placedObject;
            _Script = script;
            // An empty script falls back to the script of the parent scene.
            if (String.IsNullOrEmpty(_Script))
            {
                _Script = manejoScene.ObjScript;
            }
            // Seleccionamos el objeto a visualizar
            _Scn.ObjectSelect(_PlacedObject, false);
            // Se crea AsistScene con una referencia a la escena actual (Necesario para activar la escena hija)
            _AsistScene = new AsistElectroScene(_Appli, _ImageFile, ViewMode.PhongWithoutShadows);
            // Se copian los valores a la escena hija (su LASTSCRIPT es el script con el que trabaja)
            _AsistScene.GuardaEstado(manejoScene.SustituyeHorno, manejoScene.SustituyeMicro, manejoScene.ObjScript, manejoScene.ObjScript, 0, 0, 0);
            _AsistScene.ArticuloSeleccionado = manejoScene.ArticuloSeleccionado;
            // Se carga el estado actual en la escena hija
            _AsistScene.CargaEstadoEscena();
            // Se incluye el último ID de objeto insertado en la escena HIJA
            _AsistScene.IdObjLastSust = manejoScene.IdObjLastSust;
            _AsistScene.LLastSust = manejoScene.LLastSust;
            _AsistScene.HLastSust = manejoScene.HLastSust;
            _DlgRst = DialogResult.None;
            _VariableCorreccionPosY = CORREGIR_POSICION_OBJ;
        }

        private void bGuardarCambios_Click(object sender, EventArgs e)
        {
            _DlgRst = DialogResult.OK;
            this.Close();
        }

        private void GuardarClave(string clave)
        {
            Config.NuevaClave = Encrypt.EncrypString(clave);
        }
        
        private void CargarImagenesFormulario()
        {
            String sPathRsc;
            sPathRsc = Config.PathPluginImageResources;
            // Only OK.png is checked. The icon is loaded under the same condition.
            if (System.IO.File.Exists(sPathRsc + "OK.png"))
            {
                bGuardar.Image = System.Drawing.Image.FromFile(sPathRsc + "OK.png");
                this.Icon = new Icon(sPathRsc + "logoin.ico");
            }
        }

        private void bSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Order matters: the wall is resized and selected, the view and zoom are set, and the
        /// image is exported before the picture box loads it. The picture box is created only when
        /// a wall is found.
        /// </summary>
        private void frmAsistElectroEditPosicion_Load(object sender, EventArgs e)
        {
            _Loading = true;
            tbCorreccion.Text = _VariableCorreccionPosY.ToString();
            CargarImagenesFormulario();
            rbHorno.Checked = true;
            // Componemos la escena en alzado
            int IdMuro = IdMuroBuscado();
            if (IdMuro > 0)
            {
                AjustarAlturaMuro(IdMuro);
                _Scn.ObjectSelect(IdMuro, false);
                _Scn.ViewSetMode(ViewMode.PhongWithoutShadows);
                _Scn.ZoomAdjusted();
                _Scn.ZoomReduce();
                // Renders a 1080 x 1080 image on a white background over the same file each time,
                // so the picture box is refreshed by assigning the path again.
                _Scn.FileExportImage(_ImageFile, 1080, 1080, "255;255;255");
                pbImagenEscena = new ucScrollPictureBox(false);
                panel1.Controls.Add(pbImagenEscena);
                pbImagenEscena.Dock = DockStyle.Fill;
                pbImagenEscena.ImageLocation = _ImageFile;
            }
            _Loading = false;
        }


        // Devuelve el ID del tercer muro de la escena, o 0 si no lo hay
        private int IdMuroBuscado()
        {
            // Counts only objects whose info 32 equals "7" and returns the third of them. Fewer
            // than three gives 0, and the caller then skips the image.
            int tObjetos = _Scn.SceneGetObjectsNb();
            int nMuros = 0;
            int IdMuroEncontrado = 0;
            int IdMuro = 0;
            String sModel = "";
            for (int i = 0; i < tObjetos; i++)
            {
                IdMuro = _Scn.SceneGetObjectId(i);
                sModel = _Scn.ObjectGetInfo(IdMuro, (ObjectInfo)32);
                if (sModel == "7")
                {
                    sModel = _Scn.ObjectGetInfo(IdMuro, ObjectInfo.OBJECT_INFO_MODEL);
                    nMuros++;
                    if (nMuros == 3) // Segun estan posicionados los muros en la escena el 3º es el necesario
                    {
                        IdMuroEncontrado = IdMuro;
                        break;
                    }
                }
            }
            return IdMuroEncontrado;
        }

        // Ajustar la altura del muro en la imagen, en función de la altura del horno/microondas a encajar
        private void AjustarAlturaMuro(int idMuro)
        {
            int hueco;
            if (Int32.TryParse(_Scn.ObjectGetInfo(_PlacedObject, (ObjectInfo)14), out hueco))
            {
                _Scn.ObjectSetInfo(idMuro, (hueco + 150).ToString(), (ObjectInfo)14);
            }
        }

        /// <summary>
        /// Each press adds the text box value to the running total of the selected appliance; text
        /// that is not a whole number gives 0 and leaves the position unchanged. Starting from 0
        /// with a step of 10, the total becomes 10 and the step is passed as -10.
        /// </summary>
        private void bHaciaFuera_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            int correccionY = 0;
            string modelo = "";
            int CorrFormulario;
            Int32.TryParse(tbCorreccion.Text, out CorrFormulario);
            if (rbHorno.Checked)
            {
                modelo = _AsistScene.SustituyeHorno;
            }
            if (rbMicro.Checked)
            {
                modelo = _AsistScene.SustituyeMicro;
            }
            if (!String.IsNullOrEmpty(modelo))
            {
                if (rbHorno.Checked)
                {
                    _VariableCorreccionProfHorno += CorrFormulario;
                    correccionY = _VariableCorreccionProfHorno;
                }
                if (rbMicro.Checked)
                {
                    _VariableCorreccionProfMicro += CorrFormulario;
                    correccionY = _VariableCorreccionProfMicro;
                }
                // The image is exported and reloaded only when AddModifVar reports a change.
                if (_AsistScene.AddModifVar("Y", correccionY.ToString(), modelo, true, -CorrFormulario))
                {
                    _Scn.FileExportImage(_ImageFile, 1080, 1080, "255;255;255");
                    pbImagenEscena.ImageLocation = _ImageFile;
                }
            }
        }

        /// <summary>
        /// Mirror of bHaciaFuera_Click: the step is subtracted from the total and passed with a
        /// positive sign. With a total of 10 and a step of 10, the total returns to 0 and the step
        /// is passed as 10.
        /// </summary>
        private void bHaciaDentro_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            int correccionY = 0;
            string modelo = "";
            int CorrFormulario;
            Int32.TryParse(tbCorreccion.Text, out CorrFormulario);
            if (rbHorno.Checked)
            {
                modelo = _AsistScene.SustituyeHorno;
            }
            if (rbMicro.Checked)
            {
                modelo = _AsistScene.SustituyeMicro;
            }
            if (!String.IsNullOrEmpty(modelo))
            {
                if (rbHorno.Checked)
                {
                    _VariableCorreccionProfHorno -= CorrFormulario;
                    correccionY = _VariableCorreccionProfHorno;
                }
                if (rbMicro.Checked)
                {
                    _VariableCorreccionProfMicro -= CorrFormulario;
                    correccionY = _VariableCorreccionProfMicro;
                }
                if (_AsistScene.AddModifVar("Y", correccionY.ToString(), modelo, true, CorrFormulario))
                {
                    _Scn.FileExportImage(_ImageFile, 1080, 1080, "255;255;255");
                    pbImagenEscena.ImageLocation = _ImageFile;
                }
            }
        }

        /// <summary>
        /// Selecting an appliance resets its own accumulated correction to zero.
        /// </summary>
        private void rbHornoMicro_CheckedChanged(object sender, EventArgs e)
        {
            if (rbHorno.Checked)
            {
                _VariableCorreccionProfHorno = 0;
            }
            if (rbMicro.Checked)
            {
                _VariableCorreccionProfMicro = 0;
            }
        }

        /// <summary>
        /// Closing without pressing Save, from the title bar or bSalir, leaves _DlgRst at None and
        /// is treated as Cancel. Answering No sets e.Cancel and keeps the dialog open with its
        /// changes.
        /// </summary>
        private void frmAsistElectroEditPosicion_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_DlgRst == DialogResult.None)
                _DlgRst = DialogResult.Cancel;
            if (_DlgRst == DialogResult.Cancel)
            {
                if (MessageBox.Show("Se va a cerrar el asistente sin guardar los cambios. ¿Está seguro?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    _AsistScene.Cancelar();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // On OK the script is read back from the child scene before the helper is
                // finalized. The helper is then set to null so it is finalized only once.
                _Script = _AsistScene.ObjScript;
                if (_Speh != null)
                    _Speh.Finalizar();
                _Speh = null;
            }
            // The caller reads OK or Cancel from DialogResult once the form closes.
            this.DialogResult = _DlgRst;
        }
    }
}
