/*
 * Shows the components of one scene object as rows and lets the user mark them and edit the script
 * variables and the object's remarks. Load builds the rows, the grid and the remarks box from what
 * the constructor receives, and each row click refreshes the preview. Save writes the variables,
 * the remarks and each row's mark back onto those same objects, and the caller reads them through
 * Components after the dialog closes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using KD.SDK;
using KDNewComponentsWindow.Classes;
using KDNewComponentsWindow.Utils;

namespace KDNewComponentsWindow.Forms
{
    /// <summary>
    /// Ventana de componentes: filas de los componentes del objeto, vista previa, variables del
    /// script, observaciones. Guardar devuelve OK; Salir, tras confirmar, Cancel.
    /// </summary>
    public partial class frmKDNewWindowComponents : Form
    {
        /// <summary>
        /// Shared with the caller: the Selected flags copied here on Save are what it reads
        /// afterwards.
        /// </summary>
        private WindowComponentHelper _Components;
        private Appli _Appli;
        private MelbeRo.Utils.ScriptParser _ScriptParser;
        private Component _SelectedComponent;
        /// <summary>
        /// The remarks as read on Load. Save compares against them so unchanged text is not written
        /// back.
        /// </summary>
        private string _Observaciones;

        public frmKDNewWindowComponents(WindowComponentHelper components, Appli appli, MelbeRo.Utils.ScriptParser scriptParser)
        {
            InitializeComponent();
            this._Components = components;
            this._Appli = appli;
            this._ScriptParser = scriptParser;
        }

        /// <summary>
        /// Lista de componentes con lo marcado en la ventana
        /// </summary>
        public WindowComponentHelper Components
        {
            get { return _Components; }
        }

        private void frmKDNewWindowComponents_Load(object sender, EventArgs e)
        {
            CargarTraduccion();

            // Filas en el orden de la lista; cada fila se sangra y dibuja sus líneas al cargarse
            foreach (Component comp in _Components)
            {
                // Row clicks raise OnUpdateControl, which drives the preview and the Script
                // button.
                comp.OnUpdateControl += Component_OnUpdateControl;
                comp.UComp.Margin = new Padding(0);
                flpComponentes.Controls.Add(comp.UComp);
            }

            foreach (string variable in _ScriptParser.Variables)
            {
                // One grid row per variable, in the parser's order, with its current value. Save
                // reads these rows back.
                dgvVariables.Rows.Add(variable, _ScriptParser.GetVariable(variable));
            }

            // The remarks are stored in the object's custom info under the plugin's comment key.
            _Observaciones = _Appli.Scene.ObjectGetCustomInfoCData(_Components.Id, Plugin.KD_OBJ_COMMENT);
            tbObservaciones.Text = _Observaciones;
        }

        private void CargarTraduccion()
        {
            // Filled before lVistaPrevia uses it below.
            TranslatePlugin.TradVistaPrevia = TranslatePlugin.TextoTraducir("Vista previa");

            this.Text = TranslatePlugin.TradDetalleObjeto;
            lTitulo.Text = TranslatePlugin.TradComponentesObjeto + " " + _Components.Name;
            lNumComponentes.Text = TranslatePlugin.TradNumComponentes + " " + _Components.Count;
            cbMostrarDescripcion.Text = TranslatePlugin.TradMostrarDescripcion;
            lRef.Text = TranslatePlugin.TradRef;
            lDescripcion.Text = TranslatePlugin.TradDescripcion;
            lPrecio.Text = TranslatePlugin.TradPrecio;
            lCant.Text = TranslatePlugin.TradCant;
            lVistaPrevia.Text = TranslatePlugin.TradVistaPrevia;
            bTestScript.Text = TranslatePlugin.TextoTraducir("Script...");
            lVariables.Text = TranslatePlugin.TradVariables;
            colVariable.HeaderText = TranslatePlugin.TradVariable;
            colValor.HeaderText = TranslatePlugin.TradValor;
            lObservaciones.Text = TranslatePlugin.TradObjDesc;
            bGuardar.Text = TranslatePlugin.TradToolSave;
            bSalir.Text = TranslatePlugin.TradToolExit;
            bAyuda.Text = TranslatePlugin.TradToolApplicat;
        }

        /// <summary>
        /// La fila pulsada pasa a ser el componente seleccionado y se muestra su imagen
        /// </summary>
        private void Component_OnUpdateControl(Component m, EventArgs e)
        {
            // Remembered for the Script button, which stays disabled until the first row click.
            _SelectedComponent = m;
            bTestScript.Enabled = true;

            // Regenerates the row's image file before it is read.
            m.ImageUpdate();
            if (File.Exists(m.UComp.GeneratedImage))
            {
                // Reading the bytes first leaves the file unlocked, so the next ImageUpdate can
                // overwrite it. When no file exists, the previous preview stays.
                pbVistaPrevia.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(m.UComp.GeneratedImage)));
            }
        }

        private void cbMostrarDescripcion_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Component comp in _Components)
            {
                comp.UComp.ShowDesc = cbMostrarDescripcion.Checked;
            }
        }

        /// <summary>
        /// Arriba/Abajo mueven la fila marcada, salvo al escribir; Espacio se trata al soltarlo
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The row marked for keyboard input, if any. With none, these keys keep their usual
            // behaviour.
            Component marked = _Components.FirstOrDefault(x => x.KeyUpIn);
            if (marked != null && !EnEdicion() && (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Space))
            {
                if (keyData != Keys.Space)
                {
                    // Moves the cursor from this row, upwards when the key is Up.
                    marked.UComp.SelectCursorControl(marked.UComp, keyData == Keys.Up);
                }
                // Returning true consumes the key so focus does not also react to it. Space is
                // swallowed here too and acted on in KeyUp.
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Espacio marca o desmarca la fila marcada; no llega a la casilla enfocada, que la
        /// volvería a cambiar
        /// </summary>
        private void frmKDNewWindowComponents_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees KeyUp before the focused control.
            Component marked = _Components.FirstOrDefault(x => x.KeyUpIn);
            if (marked != null && !EnEdicion() && e.KeyCode == Keys.Space)
            {
                // Reuses the row's own KeyUp handler, with null event data, to toggle the mark.
                marked.UComp.ucComponent_KeyUp(marked.UComp, null);
                e.Handled = true;
            }
        }

        private bool EnEdicion()
        {
            Control c = this.ActiveControl;
            // Descends through nested containers, such as the row user controls, to the innermost
            // focused control.
            while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null)
            {
                c = ((ContainerControl)c).ActiveControl;
            }
            // Any text box, or focus anywhere in the grid including its cell editor, counts as
            // editing. In that case the arrows and Space stay with the editor.
            return c is TextBoxBase || dgvVariables.ContainsFocus;
        }

        private void bTestScript_Click(object sender, EventArgs e)
        {
            // Nothing happens until a row has been clicked.
            if (_SelectedComponent != null)
            {
                using (frmTestScript frm = new frmTestScript(_SelectedComponent, _Appli))
                {
                    frm.ShowDialog(this);
                }
            }
        }

        private void bAyuda_Click(object sender, EventArgs e)
        {
            Process.Start(Config.UrlAyudaOnline);
        }

        private void bGuardar_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited; without this its new value would be missed.
            dgvVariables.EndEdit();
            foreach (DataGridViewRow row in dgvVariables.Rows)
            {
                // An empty cell becomes an empty string through Convert.ToString.
                _ScriptParser.SetVariable((string)row.Cells[0].Value, Convert.ToString(row.Cells[1].Value));
            }

            if (tbObservaciones.Text != _Observaciones)
            {
                _Appli.Scene.ObjectSetCustomInfoCData(_Components.Id, tbObservaciones.Text, Plugin.KD_OBJ_COMMENT);
            }

            // Plugin lee Component.Selected tras la ventana: toma lo marcado en cada fila
            foreach (Component comp in _Components)
            {
                comp.Selected = comp.UComp.Selected;
            }

            // Setting DialogResult before Close makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void bSalir_Click(object sender, EventArgs e)
        {
            // Answering No leaves the window open with nothing changed. Yes closes it with Cancel
            // and writes no variables, remarks or marks.
            if (MessageBox.Show(TranslatePlugin.TradGuardarCambios, TranslatePlugin.TradAtencion, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }
    }
}
