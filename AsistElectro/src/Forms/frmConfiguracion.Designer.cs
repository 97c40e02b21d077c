namespace AsistElectro.Forms
{
    partial class frmConfiguracion
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The button images loaded from files in CargarImagenesFormulario are released with the form.
            if (disposing)
            {
                foreach (System.Windows.Forms.Button b in new[] { bGuardarCambios, button1, button2, bSalir })
                    b.Image?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pBotones = new System.Windows.Forms.Panel();
            this.bSalir = new System.Windows.Forms.Button();
            this.bGuardarCambios = new System.Windows.Forms.Button();
            this.pInstrucciones = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.lInstruccionesImg = new System.Windows.Forms.Label();
            this.pConfiguraciones = new System.Windows.Forms.Panel();
            this.dgvConfiguracion = new System.Windows.Forms.DataGridView();
            this.pCatalogos = new System.Windows.Forms.Panel();
            this.dgvCatalogos = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.lCatalogosElectro = new System.Windows.Forms.Label();
            this.pBotones.SuspendLayout();
            this.pInstrucciones.SuspendLayout();
            this.pConfiguraciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfiguracion)).BeginInit();
            this.pCatalogos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCatalogos)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBotones
            // 
            this.pBotones.BackColor = System.Drawing.Color.White;
            this.pBotones.Controls.Add(this.bSalir);
            this.pBotones.Controls.Add(this.bGuardarCambios);
            this.pBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBotones.Location = new System.Drawing.Point(0, 402);
            this.pBotones.Name = "pBotones";
            this.pBotones.Size = new System.Drawing.Size(985, 92);
            this.pBotones.TabIndex = 0;
            // 
            // bSalir
            // 
            this.bSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bSalir.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSalir.Location = new System.Drawing.Point(894, 5);
            this.bSalir.Name = "bSalir";
            this.bSalir.Size = new System.Drawing.Size(87, 84);
            this.bSalir.TabIndex = 3;
            this.bSalir.UseVisualStyleBackColor = true;
            this.bSalir.Click += new System.EventHandler(this.bSalir_Click);
            // 
            // bGuardarCambios
            // 
            this.bGuardarCambios.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bGuardarCambios.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bGuardarCambios.Location = new System.Drawing.Point(6, 5);
            this.bGuardarCambios.Name = "bGuardarCambios";
            this.bGuardarCambios.Size = new System.Drawing.Size(87, 84);
            this.bGuardarCambios.TabIndex = 2;
            this.bGuardarCambios.UseVisualStyleBackColor = true;
            this.bGuardarCambios.Click += new System.EventHandler(this.bGuardarCambios_Click);
            // 
            // pInstrucciones
            // 
            this.pInstrucciones.BackColor = System.Drawing.Color.White;
            this.pInstrucciones.Controls.Add(this.button1);
            this.pInstrucciones.Controls.Add(this.lInstruccionesImg);
            this.pInstrucciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pInstrucciones.Location = new System.Drawing.Point(0, 0);
            this.pInstrucciones.Name = "pInstrucciones";
            this.pInstrucciones.Size = new System.Drawing.Size(985, 30);
            this.pInstrucciones.TabIndex = 8;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(3, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(32, 21);
            this.button1.TabIndex = 7;
            this.button1.UseVisualStyleBackColor = false;
            // 
            // lInstruccionesImg
            // 
            this.lInstruccionesImg.AutoSize = true;
            this.lInstruccionesImg.Font = new System.Drawing.Font("Open Sans", 10F);
            this.lInstruccionesImg.ForeColor = System.Drawing.Color.DimGray;
            this.lInstruccionesImg.Location = new System.Drawing.Point(34, 4);
            this.lInstruccionesImg.Name = "lInstruccionesImg";
            this.lInstruccionesImg.Size = new System.Drawing.Size(896, 19);
            this.lInstruccionesImg.TabIndex = 6;
            this.lInstruccionesImg.Text = "Esta configuración queda guardada en la carpeta del asistente. Las imágenes se guardan en la carpeta de texturas de su programa.";
            // 
            // pConfiguraciones
            // 
            this.pConfiguraciones.Controls.Add(this.dgvConfiguracion);
            this.pConfiguraciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pConfiguraciones.Location = new System.Drawing.Point(0, 30);
            this.pConfiguraciones.Name = "pConfiguraciones";
            this.pConfiguraciones.Size = new System.Drawing.Size(985, 156);
            this.pConfiguraciones.TabIndex = 9;
            // 
            // dgvConfiguracion
            // 
            this.dgvConfiguracion.AllowUserToAddRows = false;
            this.dgvConfiguracion.AllowUserToDeleteRows = false;
            this.dgvConfiguracion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConfiguracion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConfiguracion.Location = new System.Drawing.Point(0, 0);
            this.dgvConfiguracion.Name = "dgvConfiguracion";
            this.dgvConfiguracion.Size = new System.Drawing.Size(985, 156);
            this.dgvConfiguracion.TabIndex = 10;
            // 
            // pCatalogos
            // 
            this.pCatalogos.Controls.Add(this.dgvCatalogos);
            this.pCatalogos.Controls.Add(this.panel1);
            this.pCatalogos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pCatalogos.Location = new System.Drawing.Point(0, 186);
            this.pCatalogos.Name = "pCatalogos";
            this.pCatalogos.Size = new System.Drawing.Size(985, 216);
            this.pCatalogos.TabIndex = 10;
            // 
            // dgvCatalogos
            // 
            this.dgvCatalogos.AllowUserToAddRows = false;
            this.dgvCatalogos.AllowUserToDeleteRows = false;
            this.dgvCatalogos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCatalogos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCatalogos.Location = new System.Drawing.Point(0, 30);
            this.dgvCatalogos.Name = "dgvCatalogos";
            this.dgvCatalogos.Size = new System.Drawing.Size(985, 186);
            this.dgvCatalogos.TabIndex = 11;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.lCatalogosElectro);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(985, 30);
            this.panel1.TabIndex = 9;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.White;
            this.button2.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(3, 2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(32, 21);
            this.button2.TabIndex = 7;
            this.button2.UseVisualStyleBackColor = false;
            // 
            // lCatalogosElectro
            // 
            this.lCatalogosElectro.AutoSize = true;
            this.lCatalogosElectro.Font = new System.Drawing.Font("Open Sans", 10F);
            this.lCatalogosElectro.ForeColor = System.Drawing.Color.DimGray;
            this.lCatalogosElectro.Location = new System.Drawing.Point(34, 4);
            this.lCatalogosElectro.Name = "lCatalogosElectro";
            this.lCatalogosElectro.Size = new System.Drawing.Size(313, 19);
            this.lCatalogosElectro.TabIndex = 6;
            this.lCatalogosElectro.Text = "Catálogos de electrodomésticos en el equipo.";
            // 
            // frmConfiguracion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(985, 494);
            this.Controls.Add(this.pCatalogos);
            this.Controls.Add(this.pConfiguraciones);
            this.Controls.Add(this.pInstrucciones);
            this.Controls.Add(this.pBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmConfiguracion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuración";
            this.pBotones.ResumeLayout(false);
            this.pInstrucciones.ResumeLayout(false);
            this.pInstrucciones.PerformLayout();
            this.pConfiguraciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfiguracion)).EndInit();
            this.pCatalogos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCatalogos)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pBotones;
        private System.Windows.Forms.Panel pInstrucciones;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lInstruccionesImg;
        private System.Windows.Forms.Button bGuardarCambios;
        private System.Windows.Forms.Button bSalir;
        private System.Windows.Forms.Panel pConfiguraciones;
        private System.Windows.Forms.DataGridView dgvConfiguracion;
        private System.Windows.Forms.Panel pCatalogos;
        private System.Windows.Forms.DataGridView dgvCatalogos;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label lCatalogosElectro;
    }
}
