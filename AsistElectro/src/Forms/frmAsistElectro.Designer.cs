namespace AsistElectro.Forms
{
    partial class frmAsistElectro
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pBotones = new System.Windows.Forms.Panel();
            this.bReset = new System.Windows.Forms.Button();
            this.lMensajeAltura = new System.Windows.Forms.Label();
            this.bGuardarCambios = new System.Windows.Forms.Button();
            this.bSalir = new System.Windows.Forms.Button();
            this.msMenuPrincipal = new System.Windows.Forms.MenuStrip();
            this.asistenteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuraciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.administrarClavesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.corregirColocaciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.depurarScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opcionesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acercaDeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acercaDeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.acercaDeToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.pTitulo = new System.Windows.Forms.Panel();
            this.bAyuda = new System.Windows.Forms.Button();
            this.lDocumentacion = new System.Windows.Forms.Label();
            this.lTitulo = new System.Windows.Forms.Label();
            this.tToolTipAyuda = new System.Windows.Forms.ToolTip(this.components);
            this.pBusqueda = new System.Windows.Forms.Panel();
            this.tbBusqueda = new System.Windows.Forms.TextBox();
            this.lBusqueda = new System.Windows.Forms.Label();
            this.scGeneral = new System.Windows.Forms.SplitContainer();
            this.gbCatalogos = new System.Windows.Forms.GroupBox();
            this.lbCapitulos = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lbCatalogos = new System.Windows.Forms.ListBox();
            this.scContenedor = new System.Windows.Forms.SplitContainer();
            this.gbArticulos = new System.Windows.Forms.GroupBox();
            this.pbImagenElectrodomestico = new System.Windows.Forms.PictureBox();
            this.pImagen = new System.Windows.Forms.Panel();
            this.lElectroPreview = new System.Windows.Forms.Label();
            this.lbArticulos = new System.Windows.Forms.ListBox();
            this.gbPrevisualizacionObjeto = new System.Windows.Forms.GroupBox();
            this.pbPrevisualizacionObjeto = new System.Windows.Forms.PictureBox();
            this.pCorrecciones = new System.Windows.Forms.Panel();
            this.btnAjustarEn2D = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.lCorrColHorno = new System.Windows.Forms.Label();
            this.lCorregirColocacion = new System.Windows.Forms.Label();
            this.pScriptObjeto = new System.Windows.Forms.Panel();
            this.pScriptTextBox = new System.Windows.Forms.Panel();
            this.tbScriptDepurar = new System.Windows.Forms.TextBox();
            this.pButtonScript = new System.Windows.Forms.Panel();
            this.bCorregirScript = new System.Windows.Forms.Button();
            this.pBotones.SuspendLayout();
            this.msMenuPrincipal.SuspendLayout();
            this.pTitulo.SuspendLayout();
            this.pBusqueda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scGeneral)).BeginInit();
            this.scGeneral.Panel1.SuspendLayout();
            this.scGeneral.Panel2.SuspendLayout();
            this.scGeneral.SuspendLayout();
            this.gbCatalogos.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scContenedor)).BeginInit();
            this.scContenedor.Panel1.SuspendLayout();
            this.scContenedor.Panel2.SuspendLayout();
            this.scContenedor.SuspendLayout();
            this.gbArticulos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImagenElectrodomestico)).BeginInit();
            this.pImagen.SuspendLayout();
            this.gbPrevisualizacionObjeto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrevisualizacionObjeto)).BeginInit();
            this.pCorrecciones.SuspendLayout();
            this.pScriptObjeto.SuspendLayout();
            this.pScriptTextBox.SuspendLayout();
            this.pButtonScript.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBotones
            // 
            this.pBotones.BackColor = System.Drawing.Color.White;
            this.pBotones.Controls.Add(this.bReset);
            this.pBotones.Controls.Add(this.lMensajeAltura);
            this.pBotones.Controls.Add(this.bGuardarCambios);
            this.pBotones.Controls.Add(this.bSalir);
            this.pBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBotones.Location = new System.Drawing.Point(0, 762);
            this.pBotones.Name = "pBotones";
            this.pBotones.Size = new System.Drawing.Size(1279, 95);
            this.pBotones.TabIndex = 0;
            // 
            // bReset
            // 
            this.bReset.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bReset.Location = new System.Drawing.Point(96, 9);
            this.bReset.Name = "bReset";
            this.bReset.Size = new System.Drawing.Size(87, 84);
            this.bReset.TabIndex = 4;
            this.tToolTipAyuda.SetToolTip(this.bReset, "Resetea el objeto a su estado antes de abrir el asistente");
            this.bReset.UseVisualStyleBackColor = true;
            this.bReset.Click += new System.EventHandler(this.bReset_Click);
            // 
            // lMensajeAltura
            // 
            this.lMensajeAltura.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lMensajeAltura.ForeColor = System.Drawing.Color.Red;
            this.lMensajeAltura.Location = new System.Drawing.Point(215, 33);
            this.lMensajeAltura.Name = "lMensajeAltura";
            this.lMensajeAltura.Size = new System.Drawing.Size(742, 39);
            this.lMensajeAltura.TabIndex = 3;
            this.lMensajeAltura.Text = "¡Atención! La altura del objeto seleccionado {0} no se corresponde con las medida" +
                "s del horno / micro (altura: {1}) al situarlo en la escena. Altura del hueco: {2" +
                "}.";
            this.lMensajeAltura.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lMensajeAltura.Visible = false;
            // 
            // bGuardarCambios
            // 
            this.bGuardarCambios.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bGuardarCambios.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bGuardarCambios.Location = new System.Drawing.Point(3, 8);
            this.bGuardarCambios.Name = "bGuardarCambios";
            this.bGuardarCambios.Size = new System.Drawing.Size(87, 84);
            this.bGuardarCambios.TabIndex = 1;
            this.tToolTipAyuda.SetToolTip(this.bGuardarCambios, "Guardar");
            this.bGuardarCambios.UseVisualStyleBackColor = true;
            this.bGuardarCambios.Click += new System.EventHandler(this.bGuardarCambios_Click);
            // 
            // bSalir
            // 
            this.bSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bSalir.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSalir.Location = new System.Drawing.Point(1188, 8);
            this.bSalir.Name = "bSalir";
            this.bSalir.Size = new System.Drawing.Size(87, 84);
            this.bSalir.TabIndex = 0;
            this.tToolTipAyuda.SetToolTip(this.bSalir, "Salir");
            this.bSalir.UseVisualStyleBackColor = true;
            this.bSalir.Click += new System.EventHandler(this.bSalir_Click);
            // 
            // msMenuPrincipal
            // 
            this.msMenuPrincipal.BackColor = System.Drawing.Color.White;
            this.msMenuPrincipal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.asistenteToolStripMenuItem,
            this.acercaDeToolStripMenuItem});
            this.msMenuPrincipal.Location = new System.Drawing.Point(0, 0);
            this.msMenuPrincipal.Name = "msMenuPrincipal";
            this.msMenuPrincipal.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.msMenuPrincipal.Size = new System.Drawing.Size(1279, 24);
            this.msMenuPrincipal.TabIndex = 1;
            this.msMenuPrincipal.Text = "menuStrip1";
            // 
            // asistenteToolStripMenuItem
            // 
            this.asistenteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuraciónToolStripMenuItem,
            this.salirToolStripMenuItem});
            this.asistenteToolStripMenuItem.Name = "asistenteToolStripMenuItem";
            this.asistenteToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.asistenteToolStripMenuItem.Text = "Asistente";
            // 
            // configuraciónToolStripMenuItem
            // 
            this.configuraciónToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.administrarClavesToolStripMenuItem,
            this.corregirColocaciónToolStripMenuItem,
            this.depurarScriptToolStripMenuItem,
            this.opcionesToolStripMenuItem});
            this.configuraciónToolStripMenuItem.Name = "configuraciónToolStripMenuItem";
            this.configuraciónToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.configuraciónToolStripMenuItem.Text = "Configuración";
            // 
            // administrarClavesToolStripMenuItem
            // 
            this.administrarClavesToolStripMenuItem.Name = "administrarClavesToolStripMenuItem";
            this.administrarClavesToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.administrarClavesToolStripMenuItem.Text = "Administrar claves";
            this.administrarClavesToolStripMenuItem.Click += new System.EventHandler(this.administrarClavesToolStripMenuItem_Click);
            // 
            // corregirColocaciónToolStripMenuItem
            // 
            this.corregirColocaciónToolStripMenuItem.Name = "corregirColocaciónToolStripMenuItem";
            this.corregirColocaciónToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.corregirColocaciónToolStripMenuItem.Text = "Corregir colocación";
            this.corregirColocaciónToolStripMenuItem.Click += new System.EventHandler(this.corregirColocacionToolStripMenuItem_Click);
            // 
            // depurarScriptToolStripMenuItem
            // 
            this.depurarScriptToolStripMenuItem.Name = "depurarScriptToolStripMenuItem";
            this.depurarScriptToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.depurarScriptToolStripMenuItem.Text = "Depurar script";
            this.depurarScriptToolStripMenuItem.Click += new System.EventHandler(this.depurarScriptToolStripMenuItem_Click);
            // 
            // opcionesToolStripMenuItem
            // 
            this.opcionesToolStripMenuItem.Name = "opcionesToolStripMenuItem";
            this.opcionesToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.opcionesToolStripMenuItem.Text = "Opciones";
            this.opcionesToolStripMenuItem.Click += new System.EventHandler(this.opcionesToolStripMenuItem_Click);
            // 
            // salirToolStripMenuItem
            // 
            this.salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            this.salirToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.salirToolStripMenuItem.Text = "Salir";
            this.salirToolStripMenuItem.Click += new System.EventHandler(this.salirToolStripMenuItem_Click);
            // 
            // acercaDeToolStripMenuItem
            // 
            this.acercaDeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.acercaDeToolStripMenuItem1,
            this.acercaDeToolStripMenuItem2});
            this.acercaDeToolStripMenuItem.Name = "acercaDeToolStripMenuItem";
            this.acercaDeToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
            this.acercaDeToolStripMenuItem.Text = "Ayuda";
            // 
            // acercaDeToolStripMenuItem1
            // 
            this.acercaDeToolStripMenuItem1.Name = "acercaDeToolStripMenuItem1";
            this.acercaDeToolStripMenuItem1.Size = new System.Drawing.Size(159, 22);
            this.acercaDeToolStripMenuItem1.Text = "Documentación";
            this.acercaDeToolStripMenuItem1.Click += new System.EventHandler(this.acercaDeToolStripMenuItem1_Click);
            // 
            // acercaDeToolStripMenuItem2
            // 
            this.acercaDeToolStripMenuItem2.Name = "acercaDeToolStripMenuItem2";
            this.acercaDeToolStripMenuItem2.Size = new System.Drawing.Size(159, 22);
            this.acercaDeToolStripMenuItem2.Text = "Acerca de ...";
            // 
            // pTitulo
            // 
            this.pTitulo.BackColor = System.Drawing.Color.White;
            this.pTitulo.Controls.Add(this.bAyuda);
            this.pTitulo.Controls.Add(this.lDocumentacion);
            this.pTitulo.Controls.Add(this.lTitulo);
            this.pTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTitulo.Location = new System.Drawing.Point(0, 24);
            this.pTitulo.Name = "pTitulo";
            this.pTitulo.Size = new System.Drawing.Size(1279, 47);
            this.pTitulo.TabIndex = 2;
            // 
            // bAyuda
            // 
            this.bAyuda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bAyuda.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bAyuda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bAyuda.Location = new System.Drawing.Point(1230, 10);
            this.bAyuda.Name = "bAyuda";
            this.bAyuda.Size = new System.Drawing.Size(37, 41);
            this.bAyuda.TabIndex = 6;
            this.tToolTipAyuda.SetToolTip(this.bAyuda, "Navegar a ayuda online");
            this.bAyuda.UseVisualStyleBackColor = true;
            this.bAyuda.Click += new System.EventHandler(this.bAyuda_Click);
            // 
            // lDocumentacion
            // 
            this.lDocumentacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lDocumentacion.AutoSize = true;
            this.lDocumentacion.Font = new System.Drawing.Font("Open Sans", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lDocumentacion.ForeColor = System.Drawing.Color.DimGray;
            this.lDocumentacion.Location = new System.Drawing.Point(1073, 16);
            this.lDocumentacion.Name = "lDocumentacion";
            this.lDocumentacion.Size = new System.Drawing.Size(160, 27);
            this.lDocumentacion.TabIndex = 5;
            this.lDocumentacion.Text = "Documentación";
            this.lDocumentacion.Click += new System.EventHandler(this.label2_Click);
            // 
            // lTitulo
            // 
            this.lTitulo.AutoSize = true;
            this.lTitulo.Font = new System.Drawing.Font("Open Sans", 17.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTitulo.ForeColor = System.Drawing.Color.Coral;
            this.lTitulo.Location = new System.Drawing.Point(6, 12);
            this.lTitulo.Name = "lTitulo";
            this.lTitulo.Size = new System.Drawing.Size(525, 32);
            this.lTitulo.TabIndex = 4;
            this.lTitulo.Text = "Asistente para colocación de electrodomésticos";
            // 
            // pBusqueda
            // 
            this.pBusqueda.BackColor = System.Drawing.Color.White;
            this.pBusqueda.Controls.Add(this.tbBusqueda);
            this.pBusqueda.Controls.Add(this.lBusqueda);
            this.pBusqueda.Dock = System.Windows.Forms.DockStyle.Top;
            this.pBusqueda.Location = new System.Drawing.Point(0, 71);
            this.pBusqueda.Name = "pBusqueda";
            this.pBusqueda.Size = new System.Drawing.Size(1279, 32);
            this.pBusqueda.TabIndex = 3;
            // 
            // tbBusqueda
            // 
            this.tbBusqueda.Location = new System.Drawing.Point(116, 4);
            this.tbBusqueda.Name = "tbBusqueda";
            this.tbBusqueda.Size = new System.Drawing.Size(259, 24);
            this.tbBusqueda.TabIndex = 4;
            this.tbBusqueda.TextChanged += new System.EventHandler(this.tbBusqueda_TextChanged);
            // 
            // lBusqueda
            // 
            this.lBusqueda.AutoSize = true;
            this.lBusqueda.Location = new System.Drawing.Point(7, 7);
            this.lBusqueda.Name = "lBusqueda";
            this.lBusqueda.Size = new System.Drawing.Size(103, 17);
            this.lBusqueda.TabIndex = 3;
            this.lBusqueda.Text = "Buscar elemento";
            // 
            // scGeneral
            // 
            this.scGeneral.BackColor = System.Drawing.Color.White;
            this.scGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scGeneral.Location = new System.Drawing.Point(0, 103);
            this.scGeneral.Name = "scGeneral";
            // 
            // scGeneral.Panel1
            // 
            this.scGeneral.Panel1.Controls.Add(this.gbCatalogos);
            // 
            // scGeneral.Panel2
            // 
            this.scGeneral.Panel2.Controls.Add(this.scContenedor);
            this.scGeneral.Size = new System.Drawing.Size(1279, 659);
            this.scGeneral.SplitterDistance = 375;
            this.scGeneral.SplitterWidth = 5;
            this.scGeneral.TabIndex = 5;
            // 
            // gbCatalogos
            // 
            this.gbCatalogos.BackColor = System.Drawing.Color.White;
            this.gbCatalogos.Controls.Add(this.lbCapitulos);
            this.gbCatalogos.Controls.Add(this.panel1);
            this.gbCatalogos.Controls.Add(this.lbCatalogos);
            this.gbCatalogos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCatalogos.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCatalogos.Location = new System.Drawing.Point(0, 0);
            this.gbCatalogos.Name = "gbCatalogos";
            this.gbCatalogos.Size = new System.Drawing.Size(375, 659);
            this.gbCatalogos.TabIndex = 4;
            this.gbCatalogos.TabStop = false;
            this.gbCatalogos.Text = "Catálogos disponibles";
            // 
            // lbCapitulos
            // 
            this.lbCapitulos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCapitulos.FormattingEnabled = true;
            this.lbCapitulos.ItemHeight = 17;
            this.lbCapitulos.Location = new System.Drawing.Point(3, 395);
            this.lbCapitulos.Name = "lbCapitulos";
            this.lbCapitulos.Size = new System.Drawing.Size(369, 261);
            this.lbCapitulos.TabIndex = 1;
            this.lbCapitulos.Click += new System.EventHandler(this.lbCapitulos_Click);
            this.lbCapitulos.SelectedIndexChanged += new System.EventHandler(this.lbCapitulos_SelectedIndexChanged);
            this.lbCapitulos.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lbCapitulos_KeyUp);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 364);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(369, 31);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(182, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Capítulos del catálogo ------------";
            // 
            // lbCatalogos
            // 
            this.lbCatalogos.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbCatalogos.FormattingEnabled = true;
            this.lbCatalogos.ItemHeight = 17;
            this.lbCatalogos.Location = new System.Drawing.Point(3, 20);
            this.lbCatalogos.Name = "lbCatalogos";
            this.lbCatalogos.Size = new System.Drawing.Size(369, 344);
            this.lbCatalogos.TabIndex = 0;
            this.lbCatalogos.Click += new System.EventHandler(this.lbCatalogos_Click);
            this.lbCatalogos.SelectedIndexChanged += new System.EventHandler(this.lbCatalogos_SelectedIndexChanged);
            this.lbCatalogos.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lbCatalogos_KeyUp);
            this.lbCatalogos.SystemColorsChanged += new System.EventHandler(this.lbCatalogos_SelectedIndexChanged);
            // 
            // scContenedor
            // 
            this.scContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scContenedor.Location = new System.Drawing.Point(0, 0);
            this.scContenedor.Name = "scContenedor";
            // 
            // scContenedor.Panel1
            // 
            this.scContenedor.Panel1.Controls.Add(this.gbArticulos);
            // 
            // scContenedor.Panel2
            // 
            this.scContenedor.Panel2.Controls.Add(this.gbPrevisualizacionObjeto);
            this.scContenedor.Size = new System.Drawing.Size(899, 659);
            this.scContenedor.SplitterDistance = 320;
            this.scContenedor.SplitterWidth = 5;
            this.scContenedor.TabIndex = 4;
            // 
            // gbArticulos
            // 
            this.gbArticulos.BackColor = System.Drawing.Color.White;
            this.gbArticulos.Controls.Add(this.pbImagenElectrodomestico);
            this.gbArticulos.Controls.Add(this.pImagen);
            this.gbArticulos.Controls.Add(this.lbArticulos);
            this.gbArticulos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbArticulos.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbArticulos.Location = new System.Drawing.Point(0, 0);
            this.gbArticulos.Name = "gbArticulos";
            this.gbArticulos.Size = new System.Drawing.Size(320, 659);
            this.gbArticulos.TabIndex = 4;
            this.gbArticulos.TabStop = false;
            this.gbArticulos.Text = "Electrodomésticos disponibles";
            // 
            // pbImagenElectrodomestico
            // 
            this.pbImagenElectrodomestico.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbImagenElectrodomestico.Location = new System.Drawing.Point(3, 395);
            this.pbImagenElectrodomestico.Name = "pbImagenElectrodomestico";
            this.pbImagenElectrodomestico.Size = new System.Drawing.Size(314, 261);
            this.pbImagenElectrodomestico.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImagenElectrodomestico.TabIndex = 8;
            this.pbImagenElectrodomestico.TabStop = false;
            // 
            // pImagen
            // 
            this.pImagen.Controls.Add(this.lElectroPreview);
            this.pImagen.Dock = System.Windows.Forms.DockStyle.Top;
            this.pImagen.Location = new System.Drawing.Point(3, 364);
            this.pImagen.Name = "pImagen";
            this.pImagen.Size = new System.Drawing.Size(314, 31);
            this.pImagen.TabIndex = 7;
            // 
            // lElectroPreview
            // 
            this.lElectroPreview.AutoSize = true;
            this.lElectroPreview.Location = new System.Drawing.Point(5, 7);
            this.lElectroPreview.Name = "lElectroPreview";
            this.lElectroPreview.Size = new System.Drawing.Size(266, 17);
            this.lElectroPreview.TabIndex = 2;
            this.lElectroPreview.Text = "Previsualización de electrodoméstico ------------";
            // 
            // lbArticulos
            // 
            this.lbArticulos.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbArticulos.FormattingEnabled = true;
            this.lbArticulos.ItemHeight = 17;
            this.lbArticulos.Location = new System.Drawing.Point(3, 20);
            this.lbArticulos.Name = "lbArticulos";
            this.lbArticulos.Size = new System.Drawing.Size(314, 344);
            this.lbArticulos.TabIndex = 2;
            this.lbArticulos.Click += new System.EventHandler(this.lbArticulos_Click);
            this.lbArticulos.SelectedIndexChanged += new System.EventHandler(this.lbArticulos_SelectedIndexChanged);
            this.lbArticulos.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lbArticulos_KeyUp);
            // 
            // gbPrevisualizacionObjeto
            // 
            this.gbPrevisualizacionObjeto.BackColor = System.Drawing.Color.White;
            this.gbPrevisualizacionObjeto.Controls.Add(this.pbPrevisualizacionObjeto);
            this.gbPrevisualizacionObjeto.Controls.Add(this.pCorrecciones);
            this.gbPrevisualizacionObjeto.Controls.Add(this.pScriptObjeto);
            this.gbPrevisualizacionObjeto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPrevisualizacionObjeto.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPrevisualizacionObjeto.Location = new System.Drawing.Point(0, 0);
            this.gbPrevisualizacionObjeto.Name = "gbPrevisualizacionObjeto";
            this.gbPrevisualizacionObjeto.Size = new System.Drawing.Size(574, 659);
            this.gbPrevisualizacionObjeto.TabIndex = 5;
            this.gbPrevisualizacionObjeto.TabStop = false;
            this.gbPrevisualizacionObjeto.Text = "Previsualización en escena";
            // 
            // pbPrevisualizacionObjeto
            // 
            this.pbPrevisualizacionObjeto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbPrevisualizacionObjeto.Location = new System.Drawing.Point(3, 20);
            this.pbPrevisualizacionObjeto.Name = "pbPrevisualizacionObjeto";
            this.pbPrevisualizacionObjeto.Size = new System.Drawing.Size(568, 486);
            this.pbPrevisualizacionObjeto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbPrevisualizacionObjeto.TabIndex = 2;
            this.pbPrevisualizacionObjeto.TabStop = false;
            this.pbPrevisualizacionObjeto.DoubleClick += new System.EventHandler(this.pbPrevisualizacionObjeto_DoubleClick);
            // 
            // pCorrecciones
            // 
            this.pCorrecciones.Controls.Add(this.btnAjustarEn2D);
            this.pCorrecciones.Controls.Add(this.button3);
            this.pCorrecciones.Controls.Add(this.button4);
            this.pCorrecciones.Controls.Add(this.label2);
            this.pCorrecciones.Controls.Add(this.button2);
            this.pCorrecciones.Controls.Add(this.button1);
            this.pCorrecciones.Controls.Add(this.lCorrColHorno);
            this.pCorrecciones.Controls.Add(this.lCorregirColocacion);
            this.pCorrecciones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pCorrecciones.Location = new System.Drawing.Point(3, 506);
            this.pCorrecciones.Name = "pCorrecciones";
            this.pCorrecciones.Size = new System.Drawing.Size(568, 64);
            this.pCorrecciones.TabIndex = 1;
            // 
            // btnAjustarEn2D
            // 
            this.btnAjustarEn2D.Location = new System.Drawing.Point(394, 24);
            this.btnAjustarEn2D.Name = "btnAjustarEn2D";
            this.btnAjustarEn2D.Size = new System.Drawing.Size(143, 25);
            this.btnAjustarEn2D.TabIndex = 10;
            this.btnAjustarEn2D.Text = "Ajustar en alzado";
            this.btnAjustarEn2D.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAjustarEn2D.UseVisualStyleBackColor = true;
            this.btnAjustarEn2D.Click += new System.EventHandler(this.button5_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(274, 40);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(29, 20);
            this.button3.TabIndex = 9;
            this.button3.Text = "-";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button2_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(274, 19);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(29, 20);
            this.button4.TabIndex = 8;
            this.button4.Text = "+";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(210, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 17);
            this.label2.TabIndex = 7;
            this.label2.Text = "Micro -->";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(134, 40);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(29, 20);
            this.button2.TabIndex = 6;
            this.button2.Text = "-";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(134, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(29, 20);
            this.button1.TabIndex = 5;
            this.button1.Text = "+";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lCorrColHorno
            // 
            this.lCorrColHorno.AutoSize = true;
            this.lCorrColHorno.Location = new System.Drawing.Point(70, 30);
            this.lCorrColHorno.Name = "lCorrColHorno";
            this.lCorrColHorno.Size = new System.Drawing.Size(61, 17);
            this.lCorrColHorno.TabIndex = 4;
            this.lCorrColHorno.Text = "Horno -->";
            // 
            // lCorregirColocacion
            // 
            this.lCorregirColocacion.AutoSize = true;
            this.lCorregirColocacion.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lCorregirColocacion.Location = new System.Drawing.Point(3, 0);
            this.lCorregirColocacion.Name = "lCorregirColocacion";
            this.lCorregirColocacion.Size = new System.Drawing.Size(431, 17);
            this.lCorregirColocacion.TabIndex = 3;
            this.lCorregirColocacion.Text = "Corregir colocación (mueve el elemento hacia afuera o dentro con \"+\" o \"-\").";
            // 
            // pScriptObjeto
            // 
            this.pScriptObjeto.Controls.Add(this.pScriptTextBox);
            this.pScriptObjeto.Controls.Add(this.pButtonScript);
            this.pScriptObjeto.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pScriptObjeto.Location = new System.Drawing.Point(3, 570);
            this.pScriptObjeto.Name = "pScriptObjeto";
            this.pScriptObjeto.Size = new System.Drawing.Size(568, 86);
            this.pScriptObjeto.TabIndex = 0;
            // 
            // pScriptTextBox
            // 
            this.pScriptTextBox.Controls.Add(this.tbScriptDepurar);
            this.pScriptTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pScriptTextBox.Location = new System.Drawing.Point(0, 0);
            this.pScriptTextBox.Name = "pScriptTextBox";
            this.pScriptTextBox.Size = new System.Drawing.Size(537, 86);
            this.pScriptTextBox.TabIndex = 1;
            // 
            // tbScriptDepurar
            // 
            this.tbScriptDepurar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbScriptDepurar.Location = new System.Drawing.Point(0, 0);
            this.tbScriptDepurar.Multiline = true;
            this.tbScriptDepurar.Name = "tbScriptDepurar";
            this.tbScriptDepurar.Size = new System.Drawing.Size(537, 86);
            this.tbScriptDepurar.TabIndex = 0;
            // 
            // pButtonScript
            // 
            this.pButtonScript.Controls.Add(this.bCorregirScript);
            this.pButtonScript.Dock = System.Windows.Forms.DockStyle.Right;
            this.pButtonScript.Location = new System.Drawing.Point(537, 0);
            this.pButtonScript.Name = "pButtonScript";
            this.pButtonScript.Size = new System.Drawing.Size(31, 86);
            this.pButtonScript.TabIndex = 0;
            // 
            // bCorregirScript
            // 
            this.bCorregirScript.BackColor = System.Drawing.Color.White;
            this.bCorregirScript.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.bCorregirScript.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bCorregirScript.Location = new System.Drawing.Point(-1, 33);
            this.bCorregirScript.Name = "bCorregirScript";
            this.bCorregirScript.Size = new System.Drawing.Size(32, 21);
            this.bCorregirScript.TabIndex = 8;
            this.bCorregirScript.UseVisualStyleBackColor = false;
            this.bCorregirScript.Click += new System.EventHandler(this.bCorregirScript_Click);
            // 
            // frmAsistElectro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1279, 857);
            this.Controls.Add(this.scGeneral);
            this.Controls.Add(this.pBusqueda);
            this.Controls.Add(this.pTitulo);
            this.Controls.Add(this.pBotones);
            this.Controls.Add(this.msMenuPrincipal);
            this.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmAsistElectro";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Asistente de electrodomésticos";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAsistElectro_FormClosing);
            this.Load += new System.EventHandler(this.frmAsistElectro_Load);
            this.pBotones.ResumeLayout(false);
            this.msMenuPrincipal.ResumeLayout(false);
            this.msMenuPrincipal.PerformLayout();
            this.pTitulo.ResumeLayout(false);
            this.pTitulo.PerformLayout();
            this.pBusqueda.ResumeLayout(false);
            this.pBusqueda.PerformLayout();
            this.scGeneral.Panel1.ResumeLayout(false);
            this.scGeneral.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scGeneral)).EndInit();
            this.scGeneral.ResumeLayout(false);
            this.gbCatalogos.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.scContenedor.Panel1.ResumeLayout(false);
            this.scContenedor.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scContenedor)).EndInit();
            this.scContenedor.ResumeLayout(false);
            this.gbArticulos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImagenElectrodomestico)).EndInit();
            this.pImagen.ResumeLayout(false);
            this.pImagen.PerformLayout();
            this.gbPrevisualizacionObjeto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPrevisualizacionObjeto)).EndInit();
            this.pCorrecciones.ResumeLayout(false);
            this.pCorrecciones.PerformLayout();
            this.pScriptObjeto.ResumeLayout(false);
            this.pScriptTextBox.ResumeLayout(false);
            this.pScriptTextBox.PerformLayout();
            this.pButtonScript.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel pBotones;
        private System.Windows.Forms.Button bSalir;
        private System.Windows.Forms.Button bGuardarCambios;
        private System.Windows.Forms.MenuStrip msMenuPrincipal;
        private System.Windows.Forms.ToolStripMenuItem asistenteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configuraciónToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acercaDeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acercaDeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem acercaDeToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem administrarClavesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem opcionesToolStripMenuItem;
        private System.Windows.Forms.Label lMensajeAltura;
        private System.Windows.Forms.Panel pTitulo;
        private System.Windows.Forms.Label lDocumentacion;
        private System.Windows.Forms.Label lTitulo;
        private System.Windows.Forms.Button bAyuda;
        private System.Windows.Forms.ToolTip tToolTipAyuda;
        private System.Windows.Forms.Button bReset;
        private System.Windows.Forms.Panel pBusqueda;
        private System.Windows.Forms.TextBox tbBusqueda;
        private System.Windows.Forms.Label lBusqueda;
        private System.Windows.Forms.SplitContainer scGeneral;
        private System.Windows.Forms.GroupBox gbCatalogos;
        private System.Windows.Forms.ListBox lbCapitulos;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lbCatalogos;
        private System.Windows.Forms.SplitContainer scContenedor;
        private System.Windows.Forms.GroupBox gbArticulos;
        private System.Windows.Forms.Panel pImagen;
        private System.Windows.Forms.Label lElectroPreview;
        private System.Windows.Forms.ListBox lbArticulos;
        private System.Windows.Forms.GroupBox gbPrevisualizacionObjeto;
        private System.Windows.Forms.PictureBox pbImagenElectrodomestico;
        private System.Windows.Forms.Panel pScriptObjeto;
        private System.Windows.Forms.ToolStripMenuItem depurarScriptToolStripMenuItem;
        private System.Windows.Forms.Panel pScriptTextBox;
        private System.Windows.Forms.TextBox tbScriptDepurar;
        private System.Windows.Forms.Panel pButtonScript;
        private System.Windows.Forms.Button bCorregirScript;
        private System.Windows.Forms.Panel pCorrecciones;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lCorrColHorno;
        private System.Windows.Forms.Label lCorregirColocacion;
        private System.Windows.Forms.ToolStripMenuItem corregirColocaciónToolStripMenuItem;
        private System.Windows.Forms.PictureBox pbPrevisualizacionObjeto;
        private System.Windows.Forms.Button btnAjustarEn2D;
    }
}
