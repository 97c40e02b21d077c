using System.Windows.Forms;
using AsistElectro.Classes;
using AsistElectro.Forms;

namespace AsistElectro
{
    public class Plugin
    {
        private KD.SDK.Appli _appli; //Aplicacion sdk

        /// <summary>
        /// Constructor del plugin
        /// </summary>
        public Plugin()
        {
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
        /// Asistente de electrodomésticos sobre el objeto activo (menú que registra KDNewComponentsWindow).
        /// </summary>
        /// <param name="iCallParamsBlock"></param>
        /// <returns>false si el objeto no tiene horno ni microondas que sustituir</returns>
        public bool AsistElectro(int iCallParamsBlock)
        {
            AsistElectroScene manejoScene = new AsistElectroScene(this.CurrentAppli);
            if (manejoScene.AbortarAsistentePorObjeto())
            {
                MessageBox.Show("El objeto seleccionado no tiene horno ni microondas que sustituir.",
                    "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            AsistElectroCatalog manejoCatalog = new AsistElectroCatalog(this.CurrentAppli);
            using (frmAsistElectro frm = new frmAsistElectro(this.CurrentAppli, manejoCatalog, manejoScene))
            {
                frm.ShowDialog();
            }
            return true;
        }
    }
}
