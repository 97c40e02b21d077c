using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AsistElectro.UserControls
{
    /// <summary>
    /// Imagen con barras de desplazamiento: a tamaño real, o ajustada al control.
    /// </summary>
    public class ucScrollPictureBox : UserControl
    {
        private readonly PictureBox _PictureBox;
        private string _ImageLocation;

        public ucScrollPictureBox(bool ajustar)
        {
            AutoScroll = !ajustar;
            _PictureBox = new PictureBox();
            _PictureBox.SizeMode = ajustar ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.AutoSize;
            _PictureBox.Dock = ajustar ? DockStyle.Fill : DockStyle.None;
            Controls.Add(_PictureBox);
        }

        /// <summary>
        /// Archivo de la imagen; se vuelve a leer cada vez que se asigna.
        /// </summary>
        public string ImageLocation
        {
            get { return _ImageLocation; }
            set
            {
                _ImageLocation = value;
                Image anterior = _PictureBox.Image;
                _PictureBox.Image = File.Exists(value) ? Image.FromStream(new MemoryStream(File.ReadAllBytes(value))) : null;
                if (anterior != null)
                    anterior.Dispose();
            }
        }
    }
}
