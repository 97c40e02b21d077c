/*
 * Collects a new catalogue password typed twice, checks that both entries are filled in and match,
 * then encrypts it into Config.NuevaClave. After each save the user may clear the boxes and enter
 * another, or close the form.
 */
using System;
using System.Windows.Forms;
using KD.SDK;
using AsistElectro.Utils;
using KD.SDK.SceneEnum;

namespace AsistElectro.Forms
{
    public partial class frmPasswords : Form
    {

        public frmPasswords()
        {
            InitializeComponent();
        }

        private void bGuardarCambios_Click(object sender, EventArgs e)
        {
            String Error = "";
            // All three checks run, so their messages add up; with both boxes empty, only the
            // first two appear, since two empty strings are equal.
            if (String.IsNullOrEmpty(tbPassword.Text))
            {
                Error += "Debe introducir un valor para el password";
            }
            if (String.IsNullOrEmpty(tbPasswordRepite.Text))
            {
                Error += "Debe introducir un valor para la comprobación del password";
            }
            if (tbPassword.Text != tbPasswordRepite.Text)
            {
                Error += "Los valores introducidos no coinciden";
            }
            if (!String.IsNullOrEmpty(Error))
            {
                MessageBox.Show("Error guardando datos: " + Environment.NewLine + Error, "Error.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Only text that passed every check reaches this point; it is encrypted before being
            // stored.
            GuardarClave(tbPassword.Text);
            if (MessageBox.Show("Clave guardada. ¿Quieres guardar otra? En caso de que no, se cerrará el formulario", "Datos guardados", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                // Clearing both boxes readies the form for the next password without closing it.
                tbPassword.Text = "";
                tbPasswordRepite.Text = "";
                return;
            }
            Close();
        }

        private void GuardarClave(string clave)
        {
            Config.NuevaClave = Encrypt.EncrypString(clave);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                // A PasswordChar of '\0' turns masking off so the typed text shows; unchecking
                // restores '#'.
                tbPassword.PasswordChar = '\0';
                tbPasswordRepite.PasswordChar = '\0';
            }
            else
            {
                tbPassword.PasswordChar = '#';
                tbPasswordRepite.PasswordChar = '#';
            }
        }

        private void CargarImagenesFormulario()
        {
            String sPathRsc;
            sPathRsc = Config.PathPluginImageResources;
            
            // Only OK.png is tested, yet the close image and icon are loaded from the same folder
            // too.
            if (System.IO.File.Exists(sPathRsc + "OK.png"))
            {
                bGuardar.Image = System.Drawing.Image.FromFile(sPathRsc + "OK.png");
                bSalir.Image = System.Drawing.Image.FromFile(sPathRsc + "Close.png");
                this.Icon = new System.Drawing.Icon(sPathRsc + "logoin.ico");
            }
        }

        private void bSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmPasswords_Load(object sender, EventArgs e)
        {
            CargarImagenesFormulario();
        }
    }
}
