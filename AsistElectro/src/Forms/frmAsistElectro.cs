using System;
using System.Drawing;
using System.Windows.Forms;
using AsistElectro.Classes;
using System.IO;

namespace AsistElectro.Forms
{
    public partial class frmAsistElectro : Form
    {

        /// <summary>
        /// Step for each press of the depth "+" or "-" buttons. It is added to or taken from the Y
        /// value written into the script.
        /// </summary>
        private const int CORREGIR_POSICION_OBJ = 10;
        /// <summary>
        /// Sentinel meaning "depth correction not yet read from the script". Any catalogue, chapter
        /// or search change resets both corrections to it, so the next adjustment starts again from
        /// the script's own value.
        /// </summary>
        private const int VALOR_INIT = -10000000; 

        //Miembros
        private KD.SDK.Appli _Appli;
        private AsistElectroCatalog _ManejoCatalog;
        private AsistElectroScene _ManejoScene;

        private bool _Reseteado;
        private bool _UserClick;
        private bool _AsistenteAbortado;
        private String _LMensaje;
        private bool _IsLoading;

        private int _VariableCorreccionProfHorno;
        private int _VariableCorreccionProfMicro;

        #region Constructores
        
   
        /// <summary>
        /// The form stays hidden until Load has restored the previous selection, so the user never
        /// sees the lists rebinding.
        /// </summary>
        public frmAsistElectro(KD.SDK.Appli appli, AsistElectroCatalog manejoCatalog, AsistElectroScene manejoScene)
        {
                       
            //Definición de los miembros //
            this.Visible = false; 
            InitializeComponent(); 
            
            _Appli = appli;
            _AsistenteAbortado = false;
            _ManejoCatalog = manejoCatalog;
            _ManejoScene = manejoScene;
            _VariableCorreccionProfHorno = VALOR_INIT;
            _VariableCorreccionProfMicro = VALOR_INIT; 
        }
        #endregion

        

        #region Eventos del form


        /// <summary>
        /// Restores the catalogue, chapter and article last saved in EstadoSel. _UserClick stays
        /// false while the lists are bound, so the SelectedIndexChanged events that binding raises
        /// do not reload anything or write state back.
        /// </summary>
        private void frmAsistElectro_Load(object sender, EventArgs e)
        {
            // The label's designer text is a format template with {0}, {1} and {2}. It is kept
            // here because CargarImagenes overwrites the label with the formatted message, and
            // each later article must be formatted from the template.
            _LMensaje = lMensajeAltura.Text; 
            _IsLoading = true;
            pScriptObjeto.Visible = false; 

            int catalogo = 0;
            int capitulo = 0;
            int articulo = 0;

            //Hago visible el contendedor
            this.Visible = true;
            
            //El estado guardado en el Escene
            catalogo = _ManejoScene.EstadoSel.Catalogo;
            capitulo = _ManejoScene.EstadoSel.Capitulo;
            articulo = _ManejoScene.EstadoSel.Articulo;

            //No va a ser interacción del usuario hasta acabar de inicializar los controles
            _UserClick = false;

            //Rellenar el las cajas de selección
            lbCatalogos.DataSource = _ManejoCatalog.ListaCatalogos.ListaAsistente;
            // Each assignment to the catalogue handler loads the list bound on the next line. The
            // order catalogue, chapter, article must be kept.
            _ManejoCatalog.CatalogoSeleccionado = catalogo;

            lbCapitulos.DataSource = _ManejoCatalog.ListaCapitulos;
            _ManejoCatalog.CapituloSeleccionado = capitulo;

            lbArticulos.DataSource = _ManejoCatalog.ListaArticulosLB;
            _ManejoCatalog.ArticuloSeleccionado = articulo;

            // Indexes are pushed into the ListBoxes only when an oven replacement is set.
            // Otherwise the lists keep whatever selection binding gave them.
            if (!String.IsNullOrEmpty(_ManejoScene.SustituyeHorno))
            {
                //Si es sustitución, selecciono los catálogos a los que tenga referencia el script
                    lbCatalogos.SelectedIndex = _ManejoCatalog.CatalogoSeleccionado;
                    lbCapitulos.SelectedIndex = _ManejoCatalog.CapituloSeleccionado; 
                    lbArticulos.SelectedIndex = _ManejoCatalog.ArticuloSeleccionado; 
            }

            //Recupero la imagen del artículo seleccionado
            if (_ManejoCatalog.ListaCapitulos.Count > 0)
            {
                _ManejoCatalog.ListaArticulos.RecuperaImagenPorReferencia(articulo, _ManejoCatalog.CapituloSeleccionado);
                
            }

            lbCatalogos.Focus();
            CargarImagenesFormulario();
            
            // From here on, index changes are treated as the user's, so the explicit calls below
            // do real work.
            _UserClick = true; 

            //Aquí configuro la vista de artículos porque ya he terminado de recargar las estructuras
            //y en este punto de inicio tengo que relanzar el evento.
            if (_ManejoCatalog.ListaArticulosLB.Count > 0)
            {
                // Runs the article handler by hand because every event raised during binding was
                // ignored while _UserClick was false.
                lbArticulos_SelectedIndexChanged(null, null); 
            }
            else if (_ManejoCatalog.ListaCapitulos.Count > 0)
            {
                //CUIDADO: _ManejoCatalog.ListaCapitulos y no _ManejoCatalog.ListaArticulosLB

                //Capitulo puede venir vacío en el primer load, para evitarlo 
                //uso directamente el cátalogo. 

                lbCatalogos.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Only the presence of OK.png decides whether any button image or the icon is loaded.
        /// </summary>
        private void CargarImagenesFormulario()
        {
            //Cargo la imagen en los botones
            if (File.Exists(Utils.Config.PathPluginImageResources + "OK.png"))
            {
                bGuardarCambios.Image = Image.FromFile(Utils.Config.PathPluginImageResources + "OK.png");
                bReset.Image = Image.FromFile(Utils.Config.PathPluginImageResources + "flecherougeEXEC.png");
                bSalir.Image = Image.FromFile(Utils.Config.PathPluginImageResources + "Close.png");
                bAyuda.Image = Image.FromFile(Utils.Config.PathPluginImageResources + "first1.png");
                this.bCorregirScript.Image = Image.FromFile(Utils.Config.PathPluginImageResources + "flecherougeEXECpeque.png");

                //Cargo el icono
                this.Icon = new Icon(Utils.Config.PathPluginImageResources + "logoin.ico");
            }
        }

        /// <summary>
        /// Closing after Save (DialogResult OK), after Reset or after an abort needs no
        /// confirmation. Every other close, including Exit, which sets Cancel, asks first. "Yes"
        /// undoes the scene changes, and "No" keeps the form open.
        /// </summary>
        private void frmAsistElectro_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!(_Reseteado || _AsistenteAbortado || this.DialogResult == DialogResult.OK))
            {
                if (MessageBox.Show(
                   "Se va a cerrar el asistente sin guardar los cambios. ¿Está seguro?",
                   "Atención",
                   MessageBoxButtons.YesNo,
                   MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                {

                    _ManejoScene.Cancelar();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        #endregion

        #region Control de eventos de listboxes

        /// <summary>
        /// Runs for binding, for clicks and, through KeyUp, for arrow keys. The data reload happens
        /// only when _UserClick is set. The selection is always saved to EstadoSel.
        /// </summary>
        private void lbCatalogos_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_UserClick)
            {
                //Se ha cambiado el catálogo, nunca debo conservar un texto de búsqueda.
                _ManejoCatalog.TextoBusqueda = "";

                //Reiniciamos variable de correción
                _VariableCorreccionProfHorno = VALOR_INIT;
                _VariableCorreccionProfMicro = VALOR_INIT;

                //CatalogoSeleccionado carga los capitulos del artículo del catálogo
                //correspondiente
                _ManejoCatalog.CatalogoSeleccionado = lbCatalogos.SelectedIndex;

                //Subsecuentemente debo cargar los capítulos del catálogo
                lbCapitulos.DataSource = null; 
                // Clearing DataSource first forces the ListBox to rebind even when ListaCapitulos
                // returns the same list instance.
                lbCapitulos.DataSource = _ManejoCatalog.ListaCapitulos; 
            }

            //Guardo el estado
            _ManejoScene.EstadoSel.Catalogo = lbCatalogos.SelectedIndex;
            if (_ManejoCatalog.ListaCapitulos.Count > 0)
            {
                // Selecting the first chapter raises the chapter handler, which in turn loads the
                // articles.
                lbCapitulos.SelectedIndex = 0;

            }
        }

        private void lbCapitulos_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_UserClick)
            {
                //Se ha cambiado de capítulo, nunca debo conservar un texto de búsqueda.
                _ManejoCatalog.TextoBusqueda = "";

                //Reiniciamos variable de correción
                _VariableCorreccionProfHorno = VALOR_INIT;
                _VariableCorreccionProfMicro = VALOR_INIT;

                //Seleccionado capítulo cargo los electrodomésticos
                _ManejoCatalog.CapituloSeleccionado = lbCapitulos.SelectedIndex;

                lbArticulos.DataSource = null; 
                // Same rebinding as for the chapters: the clear forces a refresh.
                lbArticulos.DataSource = _ManejoCatalog.ListaArticulosLB;      
            }
            //Guardo el estado
            _ManejoScene.EstadoSel.Capitulo = lbCapitulos.SelectedIndex;
            if (_ManejoCatalog.ListaArticulosLB.Count > 0)
            {
                //Si vengo de la cache pero el artículo que busco no existe por las carcaterísticas
                //de mando, tiro del primero 
                lbArticulos.SelectedIndex = (_ManejoCatalog.ArticuloSeleccionado >= 0 && _ManejoCatalog.ArticuloSeleccionado < _ManejoCatalog.ListaArticulosLB.Count ? _ManejoCatalog.ArticuloSeleccionado : 0);
            }
        }

        /// <summary>
        /// Looks up the selected article, then updates the appliance image, the scene preview and
        /// the debug script. Layout is suspended so the preview panels are laid out once, not once
        /// per change.
        /// </summary>
        private void lbArticulos_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_UserClick)
            {
                //Suspendo hasta actualizar la previsualización
                this.SuspendLayout();
                scGeneral.SuspendLayout();

                if (lbArticulos.DataSource != null)
                {
                    _ManejoScene.ArticuloSeleccionado = RecuperaArticuloSeleccionado();

                    //ListaArticulosLB está relleno en cuanto se ha seleccionado un capítulo.
                    //ListaArticulosLBusqueda se mantiene sincronizado con ListaArticulosLB
                    //en el getter de ListaArticulosLB

                    //Hasta que no haya artículo, no actualizo la previsualización
                    if (_ManejoScene.ArticuloSeleccionado != null)
                    {
                        //CargarImagenes
                        CargarImagenes();

                        // Once an article is shown, _UserClick drops back to false, so
                        // programmatic index changes are ignored until the next click or arrow
                        // key. _IsLoading is cleared, so the remembered index is no longer
                        // preferred.
                        _UserClick = false;
                        _IsLoading = false;
                        tbScriptDepurar.Text = _ManejoScene.ObjScript;
                    }
                }
      
                //Guardo el estado
                _ManejoScene.EstadoSel.Articulo = lbArticulos.SelectedIndex;
                scGeneral.ResumeLayout();
                this.ResumeLayout();
                
            }
        }

        /// <summary>
        /// With search text, the index points into the search results and the result is null when
        /// there are none. Without it, the article is looked up by index and chapter.
        /// </summary>
        private AsistElectro.Classes.Articulo RecuperaArticuloSeleccionado()
        {
            Articulo articulo = null;

            if (!String.IsNullOrEmpty(_ManejoCatalog.TextoBusqueda))
            {
                
                if (_ManejoCatalog.ListaArticulosLBusqueda != null &&
                    _ManejoCatalog.ListaArticulosLBusqueda.Count > 0)
                {
                    articulo = _ManejoCatalog.ListaArticulosLBusqueda[lbArticulos.SelectedIndex];
                }               
            }
            else
            {
                articulo = _ManejoCatalog.ListaArticulos.RecuperaArticuloSeleccionado(
                    //En la primera carga, el formulario no se ha mostrado todavía, por lo que
                    //el artículo seleccionado (index) es el número inicial -1 (aparecerá seleccionado el primero)
                    //si previamente alguien ha cargado un índice válido en _ManejoCatalog.ArticuloSeleccionado
                    //no habré cambiado el artículo todavía por el hecho de cargar el form. Le doy preferencia al
                    //el index que ya haya seteado el _ManejoCatalog (siempre que sea >= 0)
                    (lbArticulos.SelectedIndex != _ManejoCatalog.ArticuloSeleccionado && _ManejoCatalog.ArticuloSeleccionado >= 0 && _IsLoading ? 
                                    _ManejoCatalog.ArticuloSeleccionado : lbArticulos.SelectedIndex)
                    , _ManejoCatalog.CapituloSeleccionado
                  );
            }
            return articulo;
        }

       
        #region Eventos de los botones.

        private void bGuardarCambios_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so FormClosing skips the confirmation prompt.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            _ManejoScene.GuardaEstadoScene();
            this.Close();
        }

        private void bReset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(
                   "Resetear devolverá al objeto a su estado inicial y cerrará el asistente. ¿Está seguro?",
                   "Resetear",
                   MessageBoxButtons.OKCancel,
                   MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.OK)
            {
                _ManejoScene.ResetObjeto();
                // Set before Close for the same reason: a reset must not ask again or call
                // Cancelar.
                _Reseteado = true;
                this.Close();
            }
        }
        
        private void bSalir_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        #endregion

        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            this.Close(); 
        }

        #endregion

      
        

        #region Métodos del formulario

        /// <summary>
        /// Does nothing when no article is selected. When the catalogue image cannot be produced,
        /// it reports the error and leaves both previews unchanged.
        /// </summary>
        private void CargarImagenes()
        {
            //Le paso el índice CARGADO, no el que está seleccionado, y además el catálogo activo en el momento de 
            //la selección de artículos.

            int index = lbArticulos.SelectedIndex;
            if (index >= 0)
            {
                int pCapituloSeleccionado = _ManejoCatalog.CapituloSeleccionado;
                if (!String.IsNullOrEmpty(_ManejoCatalog.TextoBusqueda))
                {
                    // Search results can come from any chapter, so the chapter is taken from the
                    // article itself rather than from the chapter list.
                    pCapituloSeleccionado = _ManejoScene.ArticuloSeleccionado.Capitulo;
                }

                if (RecuperaImagenPorReferencia(index, pCapituloSeleccionado))
                {
                    //Formulario
                    pbImagenElectrodomestico.ImageLocation = _ManejoCatalog.ListaArticulos.ArchivoImagen;

                    //Plugin
                    pbImagenElectrodomestico.SizeMode = PictureBoxSizeMode.CenterImage;
                    _ManejoScene.ListaComponentes(true);
                    pbPrevisualizacionObjeto.ImageLocation = _ManejoScene.ArchivoImagen;

                    Articulo articulo = _ManejoScene.ArticuloSeleccionado;
                    // Warns when DimZ differs from the script's DimZScript, and hides the warning
                    // otherwise. For example, it fills the template with the reference, DimZ and
                    // DimZScript.
                    this.lMensajeAltura.Visible = false;
                    if (articulo.DimZNoCoinciden)
                    {
                        this.lMensajeAltura.Text = String.Format(
                              _LMensaje  
                            , articulo.Referencia
                            , articulo.DimZ.ToString()
                            , articulo.DimZScript.ToString());
                            
                        this.lMensajeAltura.Visible = true;
                    }
                }
                else
                {
                    //No puedo recuperar de ninguna manera la imagen.
                    MessageBox.Show(
                    "Error al generar la imagen: " + _ManejoCatalog.ListaArticulos.ArchivoImagen,
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        private bool RecuperaImagenPorReferencia(int index, int capituloSeleccionado
        )
        {
            bool ret = false;
            if (!String.IsNullOrEmpty(_ManejoCatalog.TextoBusqueda))
            {
                ret =  _ManejoCatalog.ListaArticulos.RecuperaImagenPorReferencia(
                    _ManejoScene.ArticuloSeleccionado.Referencia);
            }
            else
            {
                ret = _ManejoCatalog.ListaArticulos.RecuperaImagenPorReferencia(index, capituloSeleccionado);
            }
            return ret;
        }
        #endregion

        #region ClickEnListBox

        private void lbCatalogos_Click(object sender, EventArgs e)
        {
            // A click marks the next SelectedIndexChanged as the user's own.
            this._UserClick = true; 
        }

        private void lbCapitulos_Click(object sender, EventArgs e)
        {
            this._UserClick = true; 
        }

        private void lbArticulos_Click(object sender, EventArgs e)
        {
            this._UserClick = true; 
        }
        #endregion

      

        //Boton administrar claves

        private void administrarClavesToolStripMenuItem_Click(object sender, EventArgs e)
        {

            frmPasswords frmP = new frmPasswords(); 
            frmP.ShowDialog(); 

        }

        /// <summary>
        /// Wired to the lDocumentacion label in the designer. The help menu entry and the help
        /// button reuse it.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Utils.Config.UrlAyudaOnline); 

        }
        
        //Opciones de la barra de menú 
        private void acercaDeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.label2_Click(null, null); 
        }

        private void bAyuda_Click(object sender, EventArgs e)
        {
            this.label2_Click(null, null); 
        }

        private void opcionesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmConfiguracion frmC = new frmConfiguracion(_ManejoCatalog))
                frmC.ShowDialog(); 
        }

        private void lbArticulos_KeyUp(object sender, KeyEventArgs e)
        {
            // Arrow keys change the selection before KeyUp, while _UserClick may still be false
            // and the change was ignored. The handler is run again here with the flag set.
            if (e.KeyData == Keys.Up || e.KeyData == Keys.Down)
            {
                _UserClick = true; 
                lbArticulos_SelectedIndexChanged(sender, null);
            }
        }

        private void lbCatalogos_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Up || e.KeyData == Keys.Down)
            {
                _UserClick = true; 
                lbCatalogos_SelectedIndexChanged(sender, null);
            }
        }

        private void lbCapitulos_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Up || e.KeyData == Keys.Down)
            {
                _UserClick = true; 
                lbCapitulos_SelectedIndexChanged(sender, null);
            }
        }

        private void tbBusqueda_TextChanged(object sender, EventArgs e)
        {
        
            // Searching starts at four characters. Shorter text clears the search and leaves the
            // article list empty.
            if (tbBusqueda.Text.Length > 3)
            {
                _ManejoCatalog.TextoBusqueda = tbBusqueda.Text;
                //Reiniciamos variable de correción
                _VariableCorreccionProfHorno = VALOR_INIT;
                _VariableCorreccionProfMicro = VALOR_INIT;

                this.lbArticulos.DataSource = null;
                this.lbArticulos.DataSource = _ManejoCatalog.ListaArticulosLBusqueda;

                _UserClick = true;
                lbArticulos_SelectedIndexChanged(sender, null); 

            }
            else
            {
                _ManejoCatalog.TextoBusqueda = "";
                //Reiniciamos variable de correción
                _VariableCorreccionProfHorno = VALOR_INIT;
                _VariableCorreccionProfMicro = VALOR_INIT;
                this.lbArticulos.DataSource = null;
            }
        }

        //Al pulsar en el menú mostramos or ocultamos panel debug
        private void depurarScriptToolStripMenuItem_Click(object sender, EventArgs e)
        {

            pScriptObjeto.Visible = !pScriptObjeto.Visible;
        }

        private void bCorregirScript_Click(object sender, EventArgs e)
        {
            //Establecemos el script
            _ManejoScene.SetScript(tbScriptDepurar.Text, false);
            

            //Si todo va bien mostramos las previsualizaciones
            if (_ManejoScene.CargarImagen())
            {
                pbPrevisualizacionObjeto.ImageLocation = _ManejoScene.ArchivoImagen;
            }
        }

        /// <summary>
        /// Shared "+" handler. button1 belongs to the oven and button4 to the microwave. It does
        /// nothing when the matching replacement string is empty.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Button botonseleccionado = (Button)sender;

            bool horno = botonseleccionado.Name == "button1" ||
                         botonseleccionado.Name == "button2";

            bool micro = botonseleccionado.Name == "button3" ||
                         botonseleccionado.Name == "button4";

            String cadenaParaPeticiones = "";
            if (horno)
            {
               cadenaParaPeticiones = _ManejoScene.SustituyeHorno;
            }

            if (micro)
            {
                cadenaParaPeticiones = _ManejoScene.SustituyeMicro;
            }

                //Profundidad a corregir
            if (!String.IsNullOrEmpty(cadenaParaPeticiones))
            {
                int profundidad = 0;

                if (horno)
                { 
                    
                    //Si es la primera vez que pulso el botón, lo inicializamos a el valor
                    //optimo de colocación según la sustitución
                    if (_VariableCorreccionProfHorno == VALOR_INIT)
                    {
                        // The first press reads the current value from the script. TryParse leaves
                        // 0 when that text does not parse. Example: a script value of 50 gives 60
                        // after one press, and a later "-" gives 50 again.
                        Int32.TryParse(_ManejoScene.BuscarYEnScriptSustitucion(_ManejoScene.ObjScript,
                                                                    _ManejoScene.SustituyeHorno), out _VariableCorreccionProfHorno);
                    }

                    if (_VariableCorreccionProfHorno == VALOR_INIT)
                    {
                        _VariableCorreccionProfHorno = 0; 
                    }
                    _VariableCorreccionProfHorno += CORREGIR_POSICION_OBJ;
                    profundidad = _VariableCorreccionProfHorno; 
                }

                if (micro)
                { 
                    
                    //Si es la primera vez que pulso el botón, lo inicializamos a el valor
                    //optimo de colocación según la sustitución
                    if (_VariableCorreccionProfMicro == VALOR_INIT)
                    {
                        Int32.TryParse(_ManejoScene.BuscarYEnScriptSustitucion(_ManejoScene.ObjScript,
                                                                    _ManejoScene.SustituyeMicro), out _VariableCorreccionProfMicro);
                    }

                    if (_VariableCorreccionProfMicro == VALOR_INIT)
                    {
                        _VariableCorreccionProfMicro = 0; 
                    }
                    _VariableCorreccionProfMicro += CORREGIR_POSICION_OBJ;
                    profundidad = _VariableCorreccionProfMicro; 
                }
                
                //Añadimos la línea de Y
                _ManejoScene.AddModifVar("Y",  profundidad.ToString(),
                                                cadenaParaPeticiones, false,
                                                0);

                //Re-cargamos imágenes
                if (_ManejoScene.CargarImagen())
                {
                    pbPrevisualizacionObjeto.ImageLocation = _ManejoScene.ArchivoImagen;
                }
                
            }
        }

        /// <summary>
        /// Shared "-" handler. button2 belongs to the oven and button3 to the microwave. It steps
        /// down by CORREGIR_POSICION_OBJ from the value read from the script.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Button botonseleccionado = (Button)sender;

            bool horno = botonseleccionado.Name == "button1" ||
                         botonseleccionado.Name == "button2";

            bool micro = botonseleccionado.Name == "button3" ||
                         botonseleccionado.Name == "button4";
                         
            
            String cadenaParaPeticiones = "";
            int profundidad = 0;


            if (horno)
            {
                cadenaParaPeticiones = _ManejoScene.SustituyeHorno;
                //Si es la primera vez que pulso el botón, lo inicializamos a el valor
                //optimo de colocación según la sustitución
                if (_VariableCorreccionProfHorno == VALOR_INIT)
                {
                    Int32.TryParse(_ManejoScene.BuscarYEnScriptSustitucion(_ManejoScene.ObjScript,
                                                                _ManejoScene.SustituyeHorno), out _VariableCorreccionProfHorno);
                }
                _VariableCorreccionProfHorno -= CORREGIR_POSICION_OBJ;
                profundidad = _VariableCorreccionProfHorno; 
            }
            if (micro)
            {
                cadenaParaPeticiones = _ManejoScene.SustituyeMicro;
                //Si es la primera vez que pulso el botón, lo inicializamos a el valor
                //optimo de colocación según la sustitución
                if (_VariableCorreccionProfMicro == VALOR_INIT)
                {
                    Int32.TryParse(_ManejoScene.BuscarYEnScriptSustitucion(_ManejoScene.ObjScript,
                                                                _ManejoScene.SustituyeMicro), out _VariableCorreccionProfMicro);
                }
                _VariableCorreccionProfMicro -= CORREGIR_POSICION_OBJ;
                profundidad = _VariableCorreccionProfMicro; 
            }
            

            //Añadimos la línea de Y
            _ManejoScene.AddModifVar("Y",  profundidad.ToString(),
                                            cadenaParaPeticiones, false,
                                            0);

            //Re-cargamos imágenes
            if (_ManejoScene.CargarImagen())
            {
                pbPrevisualizacionObjeto.ImageLocation = _ManejoScene.ArchivoImagen;
            }
        }

        //Al pulsar en el menú mostramos or ocultamos panel debug
        private void corregirColocacionToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The script panel is always shown and hidden together with the correction panel.
            pCorrecciones.Visible = !pCorrecciones.Visible;
            pScriptObjeto.Visible = pCorrecciones.Visible;
        }

        private void pbPrevisualizacionObjeto_DoubleClick(object sender, EventArgs e)
        {

              pCorrecciones.Visible = !pCorrecciones.Visible;
              pScriptObjeto.Visible = pCorrecciones.Visible;
        }

        /// <summary>
        /// Opens the elevation editor seeded with the current oven and microwave depth corrections,
        /// which are read from the script if not yet known.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {

            //Guardo el lenguaje actual porque al mostrar el formulario
            //cambiaría el lenguaje de la aplicación. 
            String lenguajeActual = this._Appli.GetLanguage(); 

            if (_VariableCorreccionProfHorno == VALOR_INIT)
            {
                Int32.TryParse(_ManejoScene.BuscarYEnScriptSustitucion(_ManejoScene.ObjScript,
                                                                _ManejoScene.SustituyeHorno), out _VariableCorreccionProfHorno);
            }
            if (_VariableCorreccionProfMicro == VALOR_INIT)
            {
                Int32.TryParse(_ManejoScene.BuscarYEnScriptSustitucion(_ManejoScene.ObjScript,
                                                                _ManejoScene.SustituyeMicro), out _VariableCorreccionProfMicro);
            }

            if (_VariableCorreccionProfHorno == VALOR_INIT)
            {
                _VariableCorreccionProfHorno = 0; 
            }

            if (_VariableCorreccionProfMicro == VALOR_INIT)
            {
                _VariableCorreccionProfHorno = 0; 
            }

            frmAsistElectroEditPosicion frmEP = new frmAsistElectroEditPosicion(this._Appli, _ManejoScene, Utils.Config.SceneElectro, _VariableCorreccionProfHorno, _VariableCorreccionProfMicro); 
            if (frmEP.ShowDialog() == DialogResult.OK)
            {
                if (!String.IsNullOrEmpty(frmEP.Script))
                {
                    // The edited script and its corrections are adopted only when the editor
                    // returns OK with a non-empty script and the preview is generated from it.
                    _ManejoScene.SetScript(frmEP.Script, false);
                    if (_ManejoScene.CargarImagen())
                    {
                        pbPrevisualizacionObjeto.ImageLocation = _ManejoScene.ArchivoImagen;

                        //Guardamos script e inicializamos la variable de corrección
                         _ManejoScene.ObjScript = frmEP.Script;
                         _VariableCorreccionProfMicro = frmEP.VariableCorreccionProfMicro; 
                         _VariableCorreccionProfHorno =  frmEP.VariableCorreccionProfHorno;
                    }
                }
            }

            // Restores the language saved on entry, whatever the editor's result.
            this._Appli.SetLanguage(lenguajeActual);


        }
    }
}
