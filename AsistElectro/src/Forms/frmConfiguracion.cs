/*
 * Shows the assistant's settings in an editable grid and the catalog list in a read-only grid. The
 * settings grid is bound to the DataTable returned by Config.ConfigToDataTable, with a fixed-width
 * read-only first column and a second column that fills the rest. Edits go straight into that
 * table. The save button hands the table to Config.DataTableToConfig and closes, while the exit
 * button closes without writing anything.
 */
using AsistElectro.Classes;
using AsistElectro.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace AsistElectro.Forms
{
    public partial class frmConfiguracion : Form
    {
        private AsistElectroCatalog _ManejoCatalog = null;

        /// <summary>
        /// This constructor fills only the settings grid; the catalog grid stays empty and no
        /// button images or icon are loaded.
        /// </summary>
        public frmConfiguracion()
        {
            InitializeComponent();
            dgvConfiguracion.DataSource = Config.ConfigToDataTable();
            dgvConfiguracion.Columns[0].Width = 200;
            dgvConfiguracion.Columns[0].ReadOnly = true;
            dgvConfiguracion.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        public frmConfiguracion(AsistElectroCatalog manejoCatalogos)
        {
            InitializeComponent();

            dgvConfiguracion.DataSource = Config.ConfigToDataTable();
            dgvConfiguracion.Columns[0].Width = 200;
            dgvConfiguracion.Columns[0].ReadOnly = true;
            dgvConfiguracion.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // The field must be set before AgregarColumnasCatalogos runs, because that method
            // binds the grid to its ListaCatalogos.
            _ManejoCatalog = manejoCatalogos;

            AgregarColumnasCatalogos();


            CargarImagenesFormulario();
        }

        private void CargarImagenesFormulario()
        {
           
            // The existence of OK.png alone decides whether all five image files are loaded; if it
            // is absent, the buttons stay blank and the default icon remains.
            if (System.IO.File.Exists(Config.PathPluginImageResources + "OK.png"))
            {
                this.bGuardarCambios.Image = Image.FromFile(Config.PathPluginImageResources + "OK.png");
                this.button1.Image = Image.FromFile(Config.PathPluginImageResources + "first.png");
                this.button2.Image = Image.FromFile(Config.PathPluginImageResources + "first.png");
                this.bSalir.Image = Image.FromFile(Config.PathPluginImageResources + "Close.png");
                this.Icon = new Icon(Config.PathPluginImageResources + "logoin.ico");
            }
        }




        private void bGuardarCambios_Click(object sender, EventArgs e)
        {
            // The cast holds because DataSource is the table assigned in the constructor, so grid
            // edits are already in it.
            Config.DataTableToConfig((DataTable)dgvConfiguracion.DataSource);
            this.Close();
        }

 
        private void bSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AgregarColumnasCatalogos()
        {
            dgvCatalogos.DataSource = null;
            // With auto-generation off, binding shows only the three columns added below rather
            // than every property of the list items.
            dgvCatalogos.AutoGenerateColumns = false;

            dgvCatalogos.AddColumn("Nombre", "Nombre", 200);
            dgvCatalogos.AddColumn("NombreArchivo", "Fichero", mode: DataGridViewAutoSizeColumnMode.Fill);

            var selectionColumn = new DataGridViewCheckBoxColumn();
            selectionColumn.Name = "Cargado";
            selectionColumn.DataPropertyName = "Cargado";
            selectionColumn.ReadOnly = true;
            dgvCatalogos.Columns.Add(selectionColumn);

            dgvCatalogos.DataSource = _ManejoCatalog.ListaCatalogos;
            dgvCatalogos.ReadOnly = true;
        }
    }
}
