namespace KDNewComponentsWindow.Forms
{
    partial class frmTestScript
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTestScript));
            this.tToolTipAyuda = new System.Windows.Forms.ToolTip(this.components);
            this.bSalir = new System.Windows.Forms.Button();
            this.pTitulo = new System.Windows.Forms.Panel();
            this.pBotones = new System.Windows.Forms.Panel();
            this.pAsistente = new System.Windows.Forms.Panel();
            this.tbScript = new System.Windows.Forms.TextBox();
            this.lScript = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.bRecarga = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.pbImagenScript = new System.Windows.Forms.PictureBox();
            this.pbImagenScriptModifica = new System.Windows.Forms.PictureBox();
            this.lImagenInicial = new System.Windows.Forms.Label();
            this.lImagenScriptModificado = new System.Windows.Forms.Label();
            this.tbScriptModifica = new System.Windows.Forms.TextBox();
            this.bGuardarCambios = new System.Windows.Forms.Button();
            this.pTitulo.SuspendLayout();
            this.pBotones.SuspendLayout();
            this.pAsistente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImagenScript)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImagenScriptModifica)).BeginInit();
            this.SuspendLayout();
            // 
            // bSalir
            // 
            this.bSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bSalir.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSalir.Image = ((System.Drawing.Image)(resources.GetObject("bSalir.Image")));
            this.bSalir.Location = new System.Drawing.Point(1047, 8);
            this.bSalir.Name = "bSalir";
            this.bSalir.Size = new System.Drawing.Size(60, 60);
            this.bSalir.TabIndex = 0;
            this.tToolTipAyuda.SetToolTip(this.bSalir, "Salir");
            this.bSalir.UseVisualStyleBackColor = true;
            this.bSalir.Click += new System.EventHandler(this.bSalir_Click);
            // 
            // pTitulo
            // 
            this.pTitulo.BackColor = System.Drawing.Color.White;
            this.pTitulo.Controls.Add(this.tbScriptModifica);
            this.pTitulo.Controls.Add(this.button1);
            this.pTitulo.Controls.Add(this.bRecarga);
            this.pTitulo.Controls.Add(this.lScript);
            this.pTitulo.Controls.Add(this.tbScript);
            this.pTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTitulo.Location = new System.Drawing.Point(0, 0);
            this.pTitulo.Name = "pTitulo";
            this.pTitulo.Size = new System.Drawing.Size(1115, 138);
            this.pTitulo.TabIndex = 3;
            // 
            // pBotones
            // 
            this.pBotones.BackColor = System.Drawing.Color.White;
            this.pBotones.Controls.Add(this.bGuardarCambios);
            this.pBotones.Controls.Add(this.bSalir);
            this.pBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBotones.Location = new System.Drawing.Point(0, 614);
            this.pBotones.Name = "pBotones";
            this.pBotones.Size = new System.Drawing.Size(1115, 73);
            this.pBotones.TabIndex = 4;
            // 
            // pAsistente
            // 
            this.pAsistente.BackColor = System.Drawing.Color.White;
            this.pAsistente.Controls.Add(this.splitContainer1);
            this.pAsistente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pAsistente.Location = new System.Drawing.Point(0, 138);
            this.pAsistente.Name = "pAsistente";
            this.pAsistente.Size = new System.Drawing.Size(1115, 476);
            this.pAsistente.TabIndex = 5;
            // 
            // tbScript
            // 
            this.tbScript.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbScript.Location = new System.Drawing.Point(12, 38);
            this.tbScript.Multiline = true;
            this.tbScript.Name = "tbScript";
            this.tbScript.ReadOnly = true;
            this.tbScript.Size = new System.Drawing.Size(508, 94);
            this.tbScript.TabIndex = 0;
            // 
            // lScript
            // 
            this.lScript.AutoSize = true;
            this.lScript.Location = new System.Drawing.Point(12, 17);
            this.lScript.Name = "lScript";
            this.lScript.Size = new System.Drawing.Size(235, 18);
            this.lScript.TabIndex = 1;
            this.lScript.Text = "Script - modifica las variables y prueba";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lImagenInicial);
            this.splitContainer1.Panel1.Controls.Add(this.pbImagenScript);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lImagenScriptModificado);
            this.splitContainer1.Panel2.Controls.Add(this.pbImagenScriptModifica);
            this.splitContainer1.Size = new System.Drawing.Size(1115, 476);
            this.splitContainer1.SplitterDistance = 533;
            this.splitContainer1.TabIndex = 0;
            // 
            // bRecarga
            // 
            this.bRecarga.Location = new System.Drawing.Point(980, 39);
            this.bRecarga.Name = "bRecarga";
            this.bRecarga.Size = new System.Drawing.Size(127, 23);
            this.bRecarga.TabIndex = 2;
            this.bRecarga.Text = "Recarga imagen";
            this.bRecarga.UseVisualStyleBackColor = true;
            this.bRecarga.Click += new System.EventHandler(this.bRecarga_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(980, 68);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(127, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Recarga script";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pbImagenScript
            // 
            this.pbImagenScript.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbImagenScript.Location = new System.Drawing.Point(12, 31);
            this.pbImagenScript.Name = "pbImagenScript";
            this.pbImagenScript.Size = new System.Drawing.Size(508, 439);
            this.pbImagenScript.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImagenScript.TabIndex = 0;
            this.pbImagenScript.TabStop = false;
            // 
            // pbImagenScriptModifica
            // 
            this.pbImagenScriptModifica.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbImagenScriptModifica.Location = new System.Drawing.Point(13, 31);
            this.pbImagenScriptModifica.Name = "pbImagenScriptModifica";
            this.pbImagenScriptModifica.Size = new System.Drawing.Size(553, 439);
            this.pbImagenScriptModifica.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImagenScriptModifica.TabIndex = 1;
            this.pbImagenScriptModifica.TabStop = false;
            // 
            // lImagenInicial
            // 
            this.lImagenInicial.AutoSize = true;
            this.lImagenInicial.Location = new System.Drawing.Point(9, 10);
            this.lImagenInicial.Name = "lImagenInicial";
            this.lImagenInicial.Size = new System.Drawing.Size(141, 18);
            this.lImagenInicial.TabIndex = 2;
            this.lImagenInicial.Text = "Imagen Script cargado";
            // 
            // lImagenScriptModificado
            // 
            this.lImagenScriptModificado.AutoSize = true;
            this.lImagenScriptModificado.Location = new System.Drawing.Point(10, 10);
            this.lImagenScriptModificado.Name = "lImagenScriptModificado";
            this.lImagenScriptModificado.Size = new System.Drawing.Size(161, 18);
            this.lImagenScriptModificado.TabIndex = 3;
            this.lImagenScriptModificado.Text = "Imagen Script modificado";
            // 
            // tbScriptModifica
            // 
            this.tbScriptModifica.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbScriptModifica.Location = new System.Drawing.Point(550, 38);
            this.tbScriptModifica.Multiline = true;
            this.tbScriptModifica.Name = "tbScriptModifica";
            this.tbScriptModifica.Size = new System.Drawing.Size(424, 94);
            this.tbScriptModifica.TabIndex = 4;
            // 
            // bGuardarCambios
            // 
            this.bGuardarCambios.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bGuardarCambios.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bGuardarCambios.Image = ((System.Drawing.Image)(resources.GetObject("bGuardarCambios.Image")));
            this.bGuardarCambios.Location = new System.Drawing.Point(3, 8);
            this.bGuardarCambios.Name = "bGuardarCambios";
            this.bGuardarCambios.Size = new System.Drawing.Size(60, 60);
            this.bGuardarCambios.TabIndex = 2;
            this.tToolTipAyuda.SetToolTip(this.bGuardarCambios, "Guardar");
            this.bGuardarCambios.UseVisualStyleBackColor = true;
            this.bGuardarCambios.Click += new System.EventHandler(this.bGuardarCambios_Click);
            // 
            // frmTestScript
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1115, 687);
            this.Controls.Add(this.pAsistente);
            this.Controls.Add(this.pBotones);
            this.Controls.Add(this.pTitulo);
            this.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmTestScript";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Asistente";
            this.Load += new System.EventHandler(this.frmTestScript_Load);
            this.pTitulo.ResumeLayout(false);
            this.pTitulo.PerformLayout();
            this.pBotones.ResumeLayout(false);
            this.pAsistente.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImagenScript)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImagenScriptModifica)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip tToolTipAyuda;
        private System.Windows.Forms.Panel pTitulo;
        private System.Windows.Forms.Panel pBotones;
        private System.Windows.Forms.Button bSalir;
        private System.Windows.Forms.Panel pAsistente;
        private System.Windows.Forms.TextBox tbScriptModifica;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button bRecarga;
        private System.Windows.Forms.Label lScript;
        private System.Windows.Forms.TextBox tbScript;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lImagenInicial;
        private System.Windows.Forms.PictureBox pbImagenScript;
        private System.Windows.Forms.Label lImagenScriptModificado;
        private System.Windows.Forms.PictureBox pbImagenScriptModifica;
        private System.Windows.Forms.Button bGuardarCambios;
    }
}
