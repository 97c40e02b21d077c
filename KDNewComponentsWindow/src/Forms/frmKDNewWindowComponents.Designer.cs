namespace KDNewComponentsWindow.Forms
{
    partial class frmKDNewWindowComponents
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
            this.pTitulo = new System.Windows.Forms.Panel();
            this.lTitulo = new System.Windows.Forms.Label();
            this.lNumComponentes = new System.Windows.Forms.Label();
            this.cbMostrarDescripcion = new System.Windows.Forms.CheckBox();
            this.pCabecera = new System.Windows.Forms.Panel();
            this.lRef = new System.Windows.Forms.Label();
            this.lDescripcion = new System.Windows.Forms.Label();
            this.lPrecio = new System.Windows.Forms.Label();
            this.lCant = new System.Windows.Forms.Label();
            this.flpComponentes = new System.Windows.Forms.FlowLayoutPanel();
            this.pDerecha = new System.Windows.Forms.Panel();
            this.lVistaPrevia = new System.Windows.Forms.Label();
            this.pbVistaPrevia = new System.Windows.Forms.PictureBox();
            this.bTestScript = new System.Windows.Forms.Button();
            this.lVariables = new System.Windows.Forms.Label();
            this.dgvVariables = new System.Windows.Forms.DataGridView();
            this.colVariable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lObservaciones = new System.Windows.Forms.Label();
            this.tbObservaciones = new System.Windows.Forms.TextBox();
            this.pBotones = new System.Windows.Forms.Panel();
            this.bGuardar = new System.Windows.Forms.Button();
            this.bAyuda = new System.Windows.Forms.Button();
            this.bSalir = new System.Windows.Forms.Button();
            this.pTitulo.SuspendLayout();
            this.pCabecera.SuspendLayout();
            this.pDerecha.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbVistaPrevia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVariables)).BeginInit();
            this.pBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pTitulo
            // 
            this.pTitulo.BackColor = System.Drawing.Color.White;
            this.pTitulo.Controls.Add(this.cbMostrarDescripcion);
            this.pTitulo.Controls.Add(this.lNumComponentes);
            this.pTitulo.Controls.Add(this.lTitulo);
            this.pTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTitulo.Location = new System.Drawing.Point(0, 0);
            this.pTitulo.Name = "pTitulo";
            this.pTitulo.Size = new System.Drawing.Size(800, 56);
            this.pTitulo.TabIndex = 0;
            // 
            // lTitulo
            // 
            this.lTitulo.AutoSize = true;
            this.lTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTitulo.Location = new System.Drawing.Point(12, 9);
            this.lTitulo.Name = "lTitulo";
            this.lTitulo.Size = new System.Drawing.Size(150, 16);
            this.lTitulo.TabIndex = 0;
            this.lTitulo.Text = "Componentes del objeto:";
            // 
            // lNumComponentes
            // 
            this.lNumComponentes.AutoSize = true;
            this.lNumComponentes.Location = new System.Drawing.Point(12, 32);
            this.lNumComponentes.Name = "lNumComponentes";
            this.lNumComponentes.Size = new System.Drawing.Size(90, 13);
            this.lNumComponentes.TabIndex = 1;
            this.lNumComponentes.Text = "Nº componentes:";
            // 
            // cbMostrarDescripcion
            // 
            this.cbMostrarDescripcion.AutoSize = true;
            this.cbMostrarDescripcion.Checked = true;
            this.cbMostrarDescripcion.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMostrarDescripcion.Location = new System.Drawing.Point(260, 31);
            this.cbMostrarDescripcion.Name = "cbMostrarDescripcion";
            this.cbMostrarDescripcion.Size = new System.Drawing.Size(122, 17);
            this.cbMostrarDescripcion.TabIndex = 2;
            this.cbMostrarDescripcion.Text = "Mostrar descripción";
            this.cbMostrarDescripcion.UseVisualStyleBackColor = true;
            this.cbMostrarDescripcion.CheckedChanged += new System.EventHandler(this.cbMostrarDescripcion_CheckedChanged);
            // 
            // pCabecera
            // 
            this.pCabecera.BackColor = System.Drawing.Color.Gainsboro;
            this.pCabecera.Controls.Add(this.lCant);
            this.pCabecera.Controls.Add(this.lPrecio);
            this.pCabecera.Controls.Add(this.lDescripcion);
            this.pCabecera.Controls.Add(this.lRef);
            this.pCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pCabecera.Location = new System.Drawing.Point(0, 56);
            this.pCabecera.Name = "pCabecera";
            this.pCabecera.Size = new System.Drawing.Size(460, 22);
            this.pCabecera.TabIndex = 1;
            // 
            // lRef
            // 
            this.lRef.Location = new System.Drawing.Point(18, 4);
            this.lRef.Name = "lRef";
            this.lRef.Size = new System.Drawing.Size(99, 15);
            this.lRef.TabIndex = 0;
            this.lRef.Text = "Ref.";
            // 
            // lDescripcion
            // 
            this.lDescripcion.Location = new System.Drawing.Point(129, 4);
            this.lDescripcion.Name = "lDescripcion";
            this.lDescripcion.Size = new System.Drawing.Size(196, 15);
            this.lDescripcion.TabIndex = 1;
            this.lDescripcion.Text = "Descripción";
            // 
            // lPrecio
            // 
            this.lPrecio.Location = new System.Drawing.Point(326, 4);
            this.lPrecio.Name = "lPrecio";
            this.lPrecio.Size = new System.Drawing.Size(50, 15);
            this.lPrecio.TabIndex = 2;
            this.lPrecio.Text = "Precio";
            this.lPrecio.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lCant
            // 
            this.lCant.Location = new System.Drawing.Point(380, 4);
            this.lCant.Name = "lCant";
            this.lCant.Size = new System.Drawing.Size(40, 15);
            this.lCant.TabIndex = 3;
            this.lCant.Text = "Cant.";
            // 
            // flpComponentes
            // 
            this.flpComponentes.AutoScroll = true;
            this.flpComponentes.BackColor = System.Drawing.Color.White;
            this.flpComponentes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpComponentes.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpComponentes.Location = new System.Drawing.Point(0, 78);
            this.flpComponentes.Name = "flpComponentes";
            this.flpComponentes.Size = new System.Drawing.Size(460, 512);
            this.flpComponentes.TabIndex = 2;
            this.flpComponentes.WrapContents = false;
            // 
            // pDerecha
            // 
            this.pDerecha.BackColor = System.Drawing.Color.White;
            this.pDerecha.Controls.Add(this.tbObservaciones);
            this.pDerecha.Controls.Add(this.lObservaciones);
            this.pDerecha.Controls.Add(this.dgvVariables);
            this.pDerecha.Controls.Add(this.lVariables);
            this.pDerecha.Controls.Add(this.bTestScript);
            this.pDerecha.Controls.Add(this.pbVistaPrevia);
            this.pDerecha.Controls.Add(this.lVistaPrevia);
            this.pDerecha.Dock = System.Windows.Forms.DockStyle.Right;
            this.pDerecha.Location = new System.Drawing.Point(460, 56);
            this.pDerecha.Name = "pDerecha";
            this.pDerecha.Size = new System.Drawing.Size(340, 534);
            this.pDerecha.TabIndex = 3;
            // 
            // lVistaPrevia
            // 
            this.lVistaPrevia.AutoSize = true;
            this.lVistaPrevia.Location = new System.Drawing.Point(10, 6);
            this.lVistaPrevia.Name = "lVistaPrevia";
            this.lVistaPrevia.Size = new System.Drawing.Size(66, 13);
            this.lVistaPrevia.TabIndex = 0;
            this.lVistaPrevia.Text = "Vista previa";
            // 
            // pbVistaPrevia
            // 
            this.pbVistaPrevia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbVistaPrevia.Location = new System.Drawing.Point(10, 24);
            this.pbVistaPrevia.Name = "pbVistaPrevia";
            this.pbVistaPrevia.Size = new System.Drawing.Size(320, 200);
            this.pbVistaPrevia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbVistaPrevia.TabIndex = 1;
            this.pbVistaPrevia.TabStop = false;
            // 
            // bTestScript
            // 
            this.bTestScript.Enabled = false;
            this.bTestScript.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bTestScript.Location = new System.Drawing.Point(230, 228);
            this.bTestScript.Name = "bTestScript";
            this.bTestScript.Size = new System.Drawing.Size(100, 23);
            this.bTestScript.TabIndex = 2;
            this.bTestScript.Text = "Script...";
            this.bTestScript.UseVisualStyleBackColor = true;
            this.bTestScript.Click += new System.EventHandler(this.bTestScript_Click);
            // 
            // lVariables
            // 
            this.lVariables.AutoSize = true;
            this.lVariables.Location = new System.Drawing.Point(10, 258);
            this.lVariables.Name = "lVariables";
            this.lVariables.Size = new System.Drawing.Size(59, 13);
            this.lVariables.TabIndex = 3;
            this.lVariables.Text = "Variables...";
            // 
            // dgvVariables
            // 
            this.dgvVariables.AllowUserToAddRows = false;
            this.dgvVariables.AllowUserToDeleteRows = false;
            this.dgvVariables.BackgroundColor = System.Drawing.Color.White;
            this.dgvVariables.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVariables.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colVariable,
            this.colValor});
            this.dgvVariables.Location = new System.Drawing.Point(10, 276);
            this.dgvVariables.Name = "dgvVariables";
            this.dgvVariables.RowHeadersVisible = false;
            this.dgvVariables.Size = new System.Drawing.Size(320, 120);
            this.dgvVariables.TabIndex = 4;
            // 
            // colVariable
            // 
            this.colVariable.HeaderText = "Variable";
            this.colVariable.Name = "colVariable";
            this.colVariable.ReadOnly = true;
            this.colVariable.Width = 150;
            // 
            // colValor
            // 
            this.colValor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colValor.HeaderText = "Valor";
            this.colValor.Name = "colValor";
            // 
            // lObservaciones
            // 
            this.lObservaciones.AutoSize = true;
            this.lObservaciones.Location = new System.Drawing.Point(10, 404);
            this.lObservaciones.Name = "lObservaciones";
            this.lObservaciones.Size = new System.Drawing.Size(126, 13);
            this.lObservaciones.TabIndex = 5;
            this.lObservaciones.Text = "Observaciones del objeto";
            // 
            // tbObservaciones
            // 
            this.tbObservaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbObservaciones.Location = new System.Drawing.Point(10, 422);
            this.tbObservaciones.Multiline = true;
            this.tbObservaciones.Name = "tbObservaciones";
            this.tbObservaciones.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbObservaciones.Size = new System.Drawing.Size(320, 104);
            this.tbObservaciones.TabIndex = 6;
            // 
            // pBotones
            // 
            this.pBotones.BackColor = System.Drawing.Color.White;
            this.pBotones.Controls.Add(this.bSalir);
            this.pBotones.Controls.Add(this.bAyuda);
            this.pBotones.Controls.Add(this.bGuardar);
            this.pBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBotones.Location = new System.Drawing.Point(0, 590);
            this.pBotones.Name = "pBotones";
            this.pBotones.Size = new System.Drawing.Size(800, 50);
            this.pBotones.TabIndex = 4;
            // 
            // bGuardar
            // 
            this.bGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bGuardar.Location = new System.Drawing.Point(12, 10);
            this.bGuardar.Name = "bGuardar";
            this.bGuardar.Size = new System.Drawing.Size(90, 30);
            this.bGuardar.TabIndex = 0;
            this.bGuardar.Text = "Guardar";
            this.bGuardar.UseVisualStyleBackColor = true;
            this.bGuardar.Click += new System.EventHandler(this.bGuardar_Click);
            // 
            // bAyuda
            // 
            this.bAyuda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bAyuda.Location = new System.Drawing.Point(108, 10);
            this.bAyuda.Name = "bAyuda";
            this.bAyuda.Size = new System.Drawing.Size(90, 30);
            this.bAyuda.TabIndex = 1;
            this.bAyuda.Text = "Applicat";
            this.bAyuda.UseVisualStyleBackColor = true;
            this.bAyuda.Click += new System.EventHandler(this.bAyuda_Click);
            // 
            // bSalir
            // 
            this.bSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSalir.Location = new System.Drawing.Point(698, 10);
            this.bSalir.Name = "bSalir";
            this.bSalir.Size = new System.Drawing.Size(90, 30);
            this.bSalir.TabIndex = 2;
            this.bSalir.Text = "Salir";
            this.bSalir.UseVisualStyleBackColor = true;
            this.bSalir.Click += new System.EventHandler(this.bSalir_Click);
            // 
            // frmKDNewWindowComponents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 640);
            this.Controls.Add(this.flpComponentes);
            this.Controls.Add(this.pCabecera);
            this.Controls.Add(this.pDerecha);
            this.Controls.Add(this.pBotones);
            this.Controls.Add(this.pTitulo);
            this.KeyPreview = true;
            this.Name = "frmKDNewWindowComponents";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Detalle del objeto";
            this.Load += new System.EventHandler(this.frmKDNewWindowComponents_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmKDNewWindowComponents_KeyUp);
            this.pTitulo.ResumeLayout(false);
            this.pTitulo.PerformLayout();
            this.pCabecera.ResumeLayout(false);
            this.pDerecha.ResumeLayout(false);
            this.pDerecha.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbVistaPrevia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVariables)).EndInit();
            this.pBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pTitulo;
        private System.Windows.Forms.Label lTitulo;
        private System.Windows.Forms.Label lNumComponentes;
        private System.Windows.Forms.CheckBox cbMostrarDescripcion;
        private System.Windows.Forms.Panel pCabecera;
        private System.Windows.Forms.Label lRef;
        private System.Windows.Forms.Label lDescripcion;
        private System.Windows.Forms.Label lPrecio;
        private System.Windows.Forms.Label lCant;
        private System.Windows.Forms.FlowLayoutPanel flpComponentes;
        private System.Windows.Forms.Panel pDerecha;
        private System.Windows.Forms.Label lVistaPrevia;
        private System.Windows.Forms.PictureBox pbVistaPrevia;
        private System.Windows.Forms.Button bTestScript;
        private System.Windows.Forms.Label lVariables;
        private System.Windows.Forms.DataGridView dgvVariables;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVariable;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValor;
        private System.Windows.Forms.Label lObservaciones;
        private System.Windows.Forms.TextBox tbObservaciones;
        private System.Windows.Forms.Panel pBotones;
        private System.Windows.Forms.Button bGuardar;
        private System.Windows.Forms.Button bAyuda;
        private System.Windows.Forms.Button bSalir;
    }
}
