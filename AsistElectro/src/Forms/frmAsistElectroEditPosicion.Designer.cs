namespace AsistElectro.Forms
{
    partial class frmAsistElectroEditPosicion
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pBotones = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lValorCorreccion = new System.Windows.Forms.Label();
            this.tbCorreccion = new System.Windows.Forms.TextBox();
            this.bHaciaDentro = new System.Windows.Forms.Button();
            this.bHaciaFuera = new System.Windows.Forms.Button();
            this.rbMicro = new System.Windows.Forms.RadioButton();
            this.rbHorno = new System.Windows.Forms.RadioButton();
            this.bGuardar = new System.Windows.Forms.Button();
            this.pImagen = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pBotones.SuspendLayout();
            this.pImagen.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBotones
            // 
            this.pBotones.Controls.Add(this.label1);
            this.pBotones.Controls.Add(this.lValorCorreccion);
            this.pBotones.Controls.Add(this.tbCorreccion);
            this.pBotones.Controls.Add(this.bHaciaDentro);
            this.pBotones.Controls.Add(this.bHaciaFuera);
            this.pBotones.Controls.Add(this.rbMicro);
            this.pBotones.Controls.Add(this.rbHorno);
            this.pBotones.Controls.Add(this.bGuardar);
            this.pBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBotones.Location = new System.Drawing.Point(0, 428);
            this.pBotones.Name = "pBotones";
            this.pBotones.Size = new System.Drawing.Size(435, 78);
            this.pBotones.TabIndex = 18;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(324, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 17);
            this.label1.TabIndex = 24;
            this.label1.Text = "mm.";
            // 
            // lValorCorreccion
            // 
            this.lValorCorreccion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lValorCorreccion.AutoSize = true;
            this.lValorCorreccion.Location = new System.Drawing.Point(203, 34);
            this.lValorCorreccion.Name = "lValorCorreccion";
            this.lValorCorreccion.Size = new System.Drawing.Size(55, 17);
            this.lValorCorreccion.TabIndex = 23;
            this.lValorCorreccion.Text = "Corregir";
            // 
            // tbCorreccion
            // 
            this.tbCorreccion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbCorreccion.Location = new System.Drawing.Point(270, 31);
            this.tbCorreccion.Name = "tbCorreccion";
            this.tbCorreccion.Size = new System.Drawing.Size(48, 24);
            this.tbCorreccion.TabIndex = 22;
            // 
            // bHaciaDentro
            // 
            this.bHaciaDentro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bHaciaDentro.Location = new System.Drawing.Point(89, 43);
            this.bHaciaDentro.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bHaciaDentro.Name = "bHaciaDentro";
            this.bHaciaDentro.Size = new System.Drawing.Size(101, 30);
            this.bHaciaDentro.TabIndex = 21;
            this.bHaciaDentro.Text = "Hacia dentro";
            this.bHaciaDentro.UseVisualStyleBackColor = true;
            this.bHaciaDentro.Click += new System.EventHandler(this.bHaciaDentro_Click);
            // 
            // bHaciaFuera
            // 
            this.bHaciaFuera.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bHaciaFuera.Location = new System.Drawing.Point(89, 5);
            this.bHaciaFuera.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bHaciaFuera.Name = "bHaciaFuera";
            this.bHaciaFuera.Size = new System.Drawing.Size(101, 30);
            this.bHaciaFuera.TabIndex = 20;
            this.bHaciaFuera.Text = "Hacia fuera";
            this.bHaciaFuera.UseVisualStyleBackColor = true;
            this.bHaciaFuera.Click += new System.EventHandler(this.bHaciaFuera_Click);
            // 
            // rbMicro
            // 
            this.rbMicro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbMicro.AutoSize = true;
            this.rbMicro.Location = new System.Drawing.Point(14, 46);
            this.rbMicro.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbMicro.Name = "rbMicro";
            this.rbMicro.Size = new System.Drawing.Size(58, 21);
            this.rbMicro.TabIndex = 19;
            this.rbMicro.TabStop = true;
            this.rbMicro.Text = "Micro";
            this.rbMicro.UseVisualStyleBackColor = true;
            // 
            // rbHorno
            // 
            this.rbHorno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbHorno.AutoSize = true;
            this.rbHorno.Location = new System.Drawing.Point(12, 7);
            this.rbHorno.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbHorno.Name = "rbHorno";
            this.rbHorno.Size = new System.Drawing.Size(61, 21);
            this.rbHorno.TabIndex = 18;
            this.rbHorno.TabStop = true;
            this.rbHorno.Text = "Horno";
            this.rbHorno.UseVisualStyleBackColor = true;
            // 
            // bGuardar
            // 
            this.bGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bGuardar.BackColor = System.Drawing.Color.White;
            this.bGuardar.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bGuardar.Location = new System.Drawing.Point(363, 12);
            this.bGuardar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bGuardar.Name = "bGuardar";
            this.bGuardar.Size = new System.Drawing.Size(60, 60);
            this.bGuardar.TabIndex = 17;
            this.bGuardar.UseVisualStyleBackColor = false;
            this.bGuardar.Click += new System.EventHandler(this.bGuardarCambios_Click);
            // 
            // pImagen
            // 
            this.pImagen.Controls.Add(this.panel1);
            this.pImagen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pImagen.Location = new System.Drawing.Point(0, 0);
            this.pImagen.Name = "pImagen";
            this.pImagen.Size = new System.Drawing.Size(435, 428);
            this.pImagen.TabIndex = 19;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(435, 428);
            this.panel1.TabIndex = 18;
            // 
            // frmAsistElectroEditPosicion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(435, 506);
            this.Controls.Add(this.pImagen);
            this.Controls.Add(this.pBotones);
            this.Font = new System.Drawing.Font("Open Sans", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmAsistElectroEditPosicion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ajustar colocación de electrodomésticos";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAsistElectroEditPosicion_FormClosing);
            this.Load += new System.EventHandler(this.frmAsistElectroEditPosicion_Load);
            this.pBotones.ResumeLayout(false);
            this.pBotones.PerformLayout();
            this.pImagen.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private AsistElectro.UserControls.ucScrollPictureBox pbImagenEscena;
        private System.Windows.Forms.Panel pBotones;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lValorCorreccion;
        private System.Windows.Forms.TextBox tbCorreccion;
        private System.Windows.Forms.Button bHaciaDentro;
        private System.Windows.Forms.Button bHaciaFuera;
        private System.Windows.Forms.RadioButton rbMicro;
        private System.Windows.Forms.RadioButton rbHorno;
        private System.Windows.Forms.Button bGuardar;
        private System.Windows.Forms.Panel pImagen;
        private System.Windows.Forms.Panel panel1;
    }
}
