/*
 * Builds and runs the appearance wizard: a maximized form where several sample controls are
 * styled, and whose button-style settings are written into an XML document together with a check
 * value. The parameterless constructor clears the loaded profile code from EW_GLOBAL and uses it
 * to name the per-profile XML file in the Config folder. It then fills the style-name combo from
 * the stored styles and wires one shared ewStripsBase into the sample menus, tool strips and
 * status strip. It also switches style application on for the sample controls and fills the
 * element combo and line-style grid, then calls RestablecerEstilo. btEjecutar_Click asks for
 * confirmation and runs _ExecuteAsistenteProcess with the wizard buttons disabled. Save_ewbutton
 * replaces one class node under the Apariencia root and closes it with a _Control value, which is
 * hashed from the node's names, its values and the licence text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace brinoria.formul.Forms
{
    /// <summary>Formulario de apariencia del TPV</summary>
    public partial class frmAppaerance : brinoria.formul.Forms.FormAsistente
    {
        #region Globals
        /// <summary>
        /// Built around menuStripPantalla in the constructor and then assigned as _StripBase to
        /// both sample tool strips, the maintenance menu strip and the status strip, so all of them
        /// share this one instance.
        /// </summary>
        private brinoria.objetos.ewStripsBase _oewStripsBase;
        /// <summary>
        /// First holds the Config folder path, then the full path of the profile's XML file once
        /// the constructor finishes.
        /// </summary>
        private string _cFitxer;
        /// <summary>
        /// Set to true in the constructor just before it is tested, so the style-enabling block
        /// there runs on every parameterless construction.
        /// </summary>
        private bool _bEsNou;
        /// <summary>
        /// Reset to false near the end of the constructor, after all the sample controls and lists
        /// have been filled.
        /// </summary>
        private bool _HiHaCanvis;
        private bool _bCambiandoLinea;
        /// <summary>
        /// These three forms are never shown here; the constructor only sets _AplicarEstilos on
        /// each of them.
        /// </summary>
        private FormBase _oFormBase = new FormBase();
        private FormListado _oFormListado = new FormListado();
        private FormMante _oFormMante = new FormMante();
        private brinoria.botones.UserControls.btNavegacionewbutton _obtNavegacionewbutton = new brinoria.botones.UserControls.btNavegacionewbutton();

        /// <summary>
        /// Category attributes held as plain System.Attribute values, one for each group of
        /// appearance settings.
        /// </summary>
        private System.Attribute categoriaVariosApariencia = new System.ComponentModel.CategoryAttribute("Varios_Apariencia"); 
        private System.Attribute categoriaVariosAparienciaMantenimientos = new System.ComponentModel.CategoryAttribute("Varios_Apariencia_Mantenimiento");
        private System.Attribute categoriaVariosAparienciaHeathers = new System.ComponentModel.CategoryAttribute("Varios_Apariencia_Heathers");
        private System.Attribute categoriaVariosAparienciaListados = new System.ComponentModel.CategoryAttribute("Varios_Apariencia_Listados");

        /// <summary>
        /// Obtained from DiccionarioFactory when the field is initialised and emptied again by the
        /// constructor before any style is loaded.
        /// </summary>
        private brinoria.interficies.Diccionario.IDiccionarioAppearence _diccionarioAppearence = brinoria.global.Diccionarios.DiccionarioFactory.GetDiccionarioAppearence();

        /// <summary>
        /// Filled by InicialitzarLiniesVenda from EstilosLineasVenta._EstilsLiniesVenda and keyed
        /// by each style's _Nombre.
        /// </summary>
        private Dictionary<string, brinoria.objetos.ewEstiloLineaVenta> _oLineasVenta;
        /// <summary>
        /// Receives the stored styles through FUNCIONESESTILOS._GetEstilos; its "nombre" column
        /// feeds the style-name combo.
        /// </summary>
        private DataTable ldtEstilos = new DataTable();
        /// <summary>
        /// Starts as an empty document; Save_ewbutton needs it to already hold an "Apariencia" root
        /// element, or its first SelectSingleNode returns null.
        /// </summary>
        private System.Xml.XmlDocument _xmlConfiguracion = new System.Xml.XmlDocument();
        private bool _bComprovantCanvis = false;
        #endregion

        #region Controles
        private System.ComponentModel.IContainer components;
        private Label ewlabel7;
        private TextBox textBoxLicencia;
        private TabPage tabPageForm;
        private TreeView treeViewObjectes;
        private Label label1;
        private SplitContainer splitContainer2;
        internal PropertyGrid pgewFormBase;
        private Label ewlabel1;
        private PictureBox pbLateral;
        private Label label2;
        private ImageList imageListNodes;
        private Button buttonRestablecerForm;
        private Button buttonRestablecerTodo;
        private TabPage tabPageListados;
        private SplitContainer splitContainer5;
        private Button buttonRestablecerListados;
        internal PropertyGrid pgewListados;
        private Label label4;
        private TabPage tabPageMantenimientos;
        private SplitContainer splitContainer7;
        private Label label7;
        private Button buttonRestablecerMantenimientos;
        internal PropertyGrid pgewMantenimientos;
        private Label label8;
        private Panel ewpanelListadosOpcionesTitulo;
        private Panel ewpanelListadosFiltros;
        private Label ewlabelListadoTitulo;
        private Label ewlabelListadoOpciones;
        private brinoria.objetos.ewpicturebox ewpictureboxListadosTitulo;
        private brinoria.objetos.ewpicturebox ewpictureboxListadosOpciones;
        private brinoria.botones.btDocCancelar btDocCancelar1;
        private brinoria.botones.btDocAceptar btDocAceptar1;
        private CheckBox ewcheckboxListadosOpciones;
        private Panel ewpanelListadosFiltroActivo1;
        private Label ewlabel9;
        private Panel ewpanelListadosFiltroBase1;
        private Label ewlabel5;
        private Label ewlabel11;
        private CheckBox ewcheckbox2;
        private CheckBox ewcheckbox1;
        private Panel panelCaptionListados;
        private PictureBox pictureBox3;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Panel ewpanelListadosFiltroBase2;
        private CheckBox ewcheckbox3;
        private Label ewlabel12;
        private Panel ewpanelListadosFiltroBase3;
        private CheckBox ewcheckbox4;
        private Label ewlabel13;
        private brinoria.objetos.ewbutton ewbutton3;
        private brinoria.objetos.ewbutton ewbutton2;
        private brinoria.objetos.ewbutton ewbutton1;
        private brinoria.objetos.ewbutton ewbuttonFiltro1;
        private Panel panelCaptionMantenimientos;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private Panel panelTituloMantenimiento;
        private brinoria.objetos.ewpicturebox ewpictureboxMantenimiento;
        private Label labelTituloMantenimiento;
        private Panel panelIzquierdoMantenimiento;
        private brinoria.objetos.ewmenustrip menuStripMantenimiento;
        private ToolStripMenuItem mantenimientoMenuItem;
        private ToolStripMenuItem tsbIrA;
        private ToolStripMenuItem tsbPrimero;
        private ToolStripMenuItem tsbAnterior;
        private ToolStripMenuItem tsbSiguiente;
        private ToolStripMenuItem tsbUltimo;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsbBuscar;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem tsbNuevo;
        private ToolStripMenuItem tsbEliminar;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsbLista;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsbImprimir;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem tsbSalir;
        private ToolStripMenuItem tsbEdicion;
        private ToolStripMenuItem tsbEditar;
        private ToolStripMenuItem tsbGuardar;
        private ToolStripMenuItem tsbCancelar;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem tsbAccesos;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem tsbFavoritos;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem tsbTactil;
        private ToolStripMenuItem tsbProcesos;
        private Panel panelPanelCentralColapsable;
        private Panel panelPanelCentral;
        private brinoria.objetos.ewtextbox ewtextboxCodigo;
        private brinoria.objetos.ewtextbox ewtextboxNombre;
        private Label ewlabelCodigo;
        private Label ewlabelNombre;
        private brinoria.botones.UserControls.btToolStripMantenimientos btToolStripMantenimientos;
        private Label labelTituloPanelCentral;
        private brinoria.botones.UserControls.btNavegacion btNavegacionMantenimiento;
        private brinoria.botones.btTabsMantes btTabsMantesBase;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn1;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn2;
        private ToolTip toolTipPanelColapsible;
        private brinoria.objetos.ewpicturebox ewpicturebox1;
        private Label ewlabelTextoPanelMantenimiento;
        private ComboBox comboBoxElementos;
        private brinoria.objetos.UserControls.ewPanelColapsable ewPanelColapsableXMLMaster;
        private brinoria.objetos.ewgrid ewgridXMLMaster;
        private RadioButton ewradiobuttonpantalla;
        private CheckBox ewcheckboxpantalla;
        private brinoria.objetos.ewlabel ewlabelXMLMaster;
        private brinoria.botones.UserControls.btNavegacion btNavegacionpantalla;
        private brinoria.objetos.ewcombobox ewcomboboxpantalla;
        private brinoria.objetos.ewbutton ewbuttonXMLMaster;
        private brinoria.botones.UserControls.btToolStripMantenimientos btToolStripPantalla;
        private brinoria.objetos.ewmenustrip menuStripPantalla;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripMenuItem toolStripMenuItem16;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem toolStripMenuItem17;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem toolStripMenuItem18;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem toolStripMenuItem19;
        private Panel panel1;
        private PictureBox pictureBox7;
        private PictureBox pictureBox8;
        private PictureBox pictureBox9;
        private brinoria.objetos.ewtextbox ewtextboxpantalla;
        private brinoria.objetos.ewstatusstrip ewstatusstrippantalla;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton toolStripButton1;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem segundoElementoToolStripMenuItem;
        private ToolStripMenuItem primerElementoToolStripMenuItem;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn Descripcio;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbEstiloNuevo;
        private ToolStripButton tsbEstiloGuardar;
        private ToolStripLabel toolStripLabel2;
        private ToolStripButton tsbEstiloPredeterminado;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripButton tsbEstiloBorrar;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripButton tsbEstiloRestablecer;
        private ToolStripComboBox tstbEstiloNombre;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripButton tsbEstiloAnterior;
        private ToolStripButton tsbEstiloSiguiente;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripButton tsbCerrar;
        private Label lblPredeterminado;
        private brinoria.objetos.ewbutton ewbuttonEstilosBase;
        private brinoria.objetos.ewtextbox ewtextboxEstilosBase;
        private brinoria.objetos.UserControls.ewPanelColapsable ewPanelColapsableBase;
        private brinoria.objetos.ewlabel ewlabelEstilosBase;
        private brinoria.botones.btDocCancelar btDocCancelarBase;
        private brinoria.botones.btDocAceptar btDocAceptarBase;
        private brinoria.objetos.ewLine ewLinePanelCentral;
        private brinoria.objetos.ewtabcontrol ewtabcontrol1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label label3;
        private Panel ewpanelListadosOpciones;
        private Label label5;
        #endregion

        #region Constructor
        /// <summary>
        /// Runs the parameterless constructor first, so the file name, lists and sample controls
        /// are ready before a named style is loaded.
        /// </summary>
        public frmAppaerance(string tcNombreEstilo) : this()
        {
            // A null, empty or whitespace-only name skips loading and leaves the form as the base
            // constructor set it up.
            if(!String.IsNullOrWhiteSpace(tcNombreEstilo))
                CargarNodosXMLTablaEstilos(tcNombreEstilo);
        }

        /// <summary>Constructor; si no existe el directorio de configuración, lo crea.</summary>
        public frmAppaerance()
        {
            // The loaded profile code is kept before it is cleared, and the configuration file
            // name is built from the kept value below.
            string lcCodiPerfil = brinoria.global.EW_GLOBAL._CodiPerfilCarregat;
            // From here on, any code that reads _CodiPerfilCarregat while this form is being built
            // sees an empty code; only the local copy keeps the profile.
            brinoria.global.EW_GLOBAL._CodiPerfilCarregat = "";

            InitializeComponent();
            
            // The folder is joined by plain concatenation, so GetSage50Path must end in a
            // separator; for a root of C:\App\ and profile code 01, the file becomes
            // C:\App\Config\brinoria.tpv01.xml, and an empty code gives brinoria.tpv.xml.
            _cFitxer = brinoria.functions.FUNCTIONS.GetSage50Path() + @"Config\";

            // Directory.CreateDirectory also creates any missing parent folders, so a fresh
            // installation gets the whole path.
            if (!Directory.Exists(_cFitxer))
                Directory.CreateDirectory(_cFitxer);
            
            // The file name is "brinoria.tpv" plus the profile code plus ".xml", placed inside the
            // Config folder.
            _cFitxer = _cFitxer + "brinoria.tpv" + lcCodiPerfil + ".xml";
 
            _bEsNou = true;

            brinoria.global.EW_GLOBAL._CodiPerfilCarregat = "";

            // Emptied so that appearance values left over from earlier use of the shared
            // dictionary do not carry into this session.
            _diccionarioAppearence.Clear();
            _MenuOpcionesBoton = false;
            // The style names are added only when _GetEstilos reports success; on failure the
            // combo stays empty. Each name is trimmed of padding.
            if (brinoria.objetos.FUNCIONESESTILOS._GetEstilos(ref ldtEstilos))
                foreach (DataRow ldrEstilo in ldtEstilos.Rows)
                    tstbEstiloNombre.Items.Add(ldrEstilo["nombre"].ToString().Trim());

            // Convert.ToString turns a null variable into an empty string; this text is later
            // hashed into every _Control value that Save_ewbutton writes.
            textBoxLicencia.Text = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_ewlicencia"));
            ewpictureboxListadosOpciones.Image = brinoria.images.Properties.Resources.list_options;
            ewpictureboxListadosTitulo.Image = brinoria.images.Properties.Resources.list_filter;
            ewpictureboxMantenimiento.Image = brinoria.images.Properties.Resources.maintenance;
            ewpicturebox1.Image = brinoria.images.Properties.Resources.collapse_16;

            // The menu, tool strips and status strip below receive this same object, which ties
            // the sample strips together.
            _oewStripsBase = new brinoria.objetos.ewStripsBase(menuStripPantalla);

            // The string indexer of a ToolStrip's Items returns null for an unknown name, so these
            // lines need items named tsbNuevo, tsbEditar, tsbEliminar and tsbSalir, or they throw.
            btToolStripPantalla._StripBase = _oewStripsBase;
            btToolStripPantalla.Items["tsbNuevo"].Enabled = true;
            btToolStripPantalla.Items["tsbEditar"].Enabled = true;
            btToolStripPantalla.Items["tsbEliminar"].Enabled = true;
            btToolStripPantalla.Items["tsbSalir"].Enabled = false;
            
            // The maintenance menu strip gets the same strips base but keeps its item states as
            // designed.
            menuStripMantenimiento._StripBase = _oewStripsBase;

            btToolStripMantenimientos._StripBase = _oewStripsBase;
            btToolStripMantenimientos.Items["tsbNuevo"].Enabled = true;
            btToolStripMantenimientos.Items["tsbEditar"].Enabled = true;
            btToolStripMantenimientos.Items["tsbEliminar"].Enabled = true;
            btToolStripMantenimientos.Items["tsbSalir"].Enabled = false;

                       
            // The status strip joins the same shared strips base.
            ewstatusstrippantalla._StripBase = _oewStripsBase;

            // Marks every sample form and control so that it applies styles; ewPanelColapsableBase
            // is set twice, which has no further effect.
            if (_bEsNou)
            {
                _oewStripsBase._AplicarEstilos = true;
                _oFormBase._AplicarEstilos = true;
                _oFormListado._AplicarEstilos = true;
                _oFormMante._AplicarEstilos = true;
                ewbuttonEstilosBase._PropiedadesDeEstilos._AplicarEstilos = true;
                ewgridXMLMaster._AplicarEstilos = true;
                ewlabelEstilosBase._PropiedadesDeEstilos._AplicarEstilos = true;
                ewPanelColapsableBase._AplicarEstilos = true;
                ewtextboxEstilosBase._PropiedadesDeEstilos._AplicarEstilos = true;
                ewPanelColapsableBase._AplicarEstilos = true;
            }

            // These eleven fixed entries take indices 0 to 10; InicialitzarLiniesVenda appends the
            // sale-line style descriptions after them.
            comboBoxElementos.Items.Add("Formularios base");
            comboBoxElementos.Items.Add("Etiquetas, casillas y opciones");
            comboBoxElementos.Items.Add("Menús, barras de botones y barras de estado");
            comboBoxElementos.Items.Add("Botones y elementos 3D");
            comboBoxElementos.Items.Add("Botones de navegación");
            comboBoxElementos.Items.Add("Paneles colapsables");
            comboBoxElementos.Items.Add("Cuadros de texto");
            comboBoxElementos.Items.Add("Cuadrículas de datos");
            comboBoxElementos.Items.Add("Botón aceptar");
            comboBoxElementos.Items.Add("Botón cancelar");
            comboBoxElementos.Items.Add("Grupo de páginas");

            // Must run after the fixed combo entries are added, so that the line-style
            // descriptions come after index 10 and do not move the fixed ones.
            InicialitzarLiniesVenda();

            // Cleared after all the setup above, so that filling the lists and controls does not
            // count as a pending change.
            _HiHaCanvis = false;

            // Runs last, once the combos, the strips base and the line-style grid exist.
            RestablecerEstilo();

        }

        /// <summary>
        /// Hides the wizard's next, previous and cancel buttons and maximizes the form once it is
        /// first shown.
        /// </summary>
        protected override void OnShown(EventArgs e) {
            base.OnShown(e);
            // Skipped in the designer, so the inherited buttons stay visible and the form keeps
            // its size there.
            if (!this.DesignMode) {
                this.btSiguiente.Visible = false;
                this.btAnterior.Visible = false;
                this.WindowState = FormWindowState.Maximized;
                this.btCancelar.Visible = false;

            }
        }
        /// <summary>
        /// Loads the sale-line styles, adds six "Normal" styles and shows all of them in the grid.
        /// Styles with a description also become entries in the element combo.
        /// </summary>
        private void InicialitzarLiniesVenda()
        {
            // The dictionary returned here is added to directly, so Dictionary.Add throws if it
            // already holds a key equal to Normal1 through Normal6.
            _oLineasVenta = brinoria.docsven.UserControls.EstilosLineasVenta._EstilsLiniesVenda();

            brinoria.objetos.ewEstiloLineaVenta loEstil;

            // Each Normal style takes the grid's current cell background and font colours, as they
            // are after InitializeComponent and the style switches in the constructor.
            loEstil = new brinoria.objetos.ewEstiloLineaVenta("Normal1", ewgridXMLMaster._ColorFondoCelda, ewgridXMLMaster._ColorFuenteCelda, "");
            _oLineasVenta.Add(loEstil._Nombre, loEstil);

            loEstil = new brinoria.objetos.ewEstiloLineaVenta("Normal2", ewgridXMLMaster._ColorFondoCelda, ewgridXMLMaster._ColorFuenteCelda, "");
            _oLineasVenta.Add(loEstil._Nombre, loEstil);

            loEstil = new brinoria.objetos.ewEstiloLineaVenta("Normal3", ewgridXMLMaster._ColorFondoCelda, ewgridXMLMaster._ColorFuenteCelda, "");
            _oLineasVenta.Add(loEstil._Nombre, loEstil);

            loEstil = new brinoria.objetos.ewEstiloLineaVenta("Normal4", ewgridXMLMaster._ColorFondoCelda, ewgridXMLMaster._ColorFuenteCelda, "");
            _oLineasVenta.Add(loEstil._Nombre, loEstil);

            loEstil = new brinoria.objetos.ewEstiloLineaVenta("Normal5", ewgridXMLMaster._ColorFondoCelda, ewgridXMLMaster._ColorFuenteCelda, "");
            _oLineasVenta.Add(loEstil._Nombre, loEstil);

            loEstil = new brinoria.objetos.ewEstiloLineaVenta("Normal6", ewgridXMLMaster._ColorFondoCelda, ewgridXMLMaster._ColorFuenteCelda, "");
            _oLineasVenta.Add(loEstil._Nombre, loEstil);

            // Two columns: Descripcio holds text for display, and TipoContingut holds the style
            // object itself, so a grid row can lead back to its style.
            DataTable ldtTable = new DataTable();
            DataColumn ldcColumn = new DataColumn("Descripcio", typeof(System.String));
            ldtTable.Columns.Add(ldcColumn);
            ldcColumn = new DataColumn("TipoContingut", typeof(brinoria.objetos.ewEstiloLineaVenta));
            ldtTable.Columns.Add(ldcColumn);

            // This row is replaced at the start of each loop pass and is never added to the table.
            DataRow ldrRow = ldtTable.NewRow();
            foreach (KeyValuePair<string, brinoria.objetos.ewEstiloLineaVenta> lkvpEstil in _oLineasVenta)
            {
                // One row is added for each dictionary entry, including the six Normal styles.
                ldrRow = ldtTable.NewRow();
                ldrRow["Descripcio"] = lkvpEstil.Value._Descripcion;
                ldrRow["TipoContingut"] = lkvpEstil.Value;
                ldtTable.Rows.Add(ldrRow);
                // A style with a blank description still gets a grid row but no entry in
                // comboBoxElementos.
                if (!String.IsNullOrWhiteSpace(lkvpEstil.Value._Descripcion)) {
                    comboBoxElementos.Items.Add(lkvpEstil.Value._Descripcion);
                }
            }

            // With column generation off, only the designer's columns appear, so TipoContingut
            // stays hidden while its value remains in the bound row. The grid is read-only and
            // cannot add or delete rows.
            ewgridXMLMaster.AutoGenerateColumns = false;
            ewgridXMLMaster.AllowUserToAddRows = false;
            ewgridXMLMaster.AllowUserToDeleteRows = false; 
            ewgridXMLMaster.ReadOnly = true;
            ewgridXMLMaster.DataSource = ldtTable;
            // Looks the column up by its Name; a designer column named Descripcio must exist, or
            // this indexer returns null and the line throws.
            ewgridXMLMaster.Columns["Descripcio"].DataPropertyName = "Descripcio";

        }

 
        /// <summary>
        /// Asks for confirmation, then runs _ExecuteAsistenteProcess while the four wizard buttons
        /// are disabled, so they cannot be clicked again during the run.
        /// </summary>
        protected override void btEjecutar_Click(object sender, EventArgs e)
        {
            // Answering No returns at once and leaves the button states as they were.
            if (MessageBox.Show("¿Desea finalizar y guardar la configuración del asistente?" + Environment.NewLine + Environment.NewLine + 
                                "Recuerde que para ver los cambios será necesario reiniciar la aplicación (TPV).",
                "Cerrar asistente", MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                return;
            // The buttons are disabled before the process runs so that a second click cannot start
            // it again while it is still running.
            btSiguiente.Enabled = false;
            btAnterior.Enabled = false;
            btEjecutar.Enabled = false;
            btCancelar.Enabled = false;

            _ExecuteAsistenteProcess();

            // Only Enabled is restored; the Visible = false set in OnShown is untouched, so the
            // next, previous and cancel buttons stay hidden.
            btSiguiente.Enabled = true;
            btAnterior.Enabled = true;
            btEjecutar.Enabled = true;
            btCancelar.Enabled = true;
        }

        /// <summary>
        /// Writes one button-style node under Apariencia. The node has a fixed list of elements,
        /// plus extra elements that depend on the runtime type of the style object, and ends with a
        /// _Control hash of everything written.
        /// </summary>
        private void Save_ewbutton(string tcNomClase, brinoria.objetos.ewbuttonEstilosBase toPropiedadesDeEstilos)
        {
            System.Xml.XmlElement ltxElemento;
            string lcMd5 = "";

            // A null or blank class name falls back to brinoria.objetos.ewbutton; the name is used
            // both as an XPath step and as an element name, so it must be a valid XML name.
            if (string.IsNullOrWhiteSpace(tcNomClase))
                tcNomClase = "brinoria.objetos.ewbutton";

            // Selects the document's root element named Apariencia; if there is none,
            // ltxnNodoPadre is null and the next line throws NullReferenceException.
            System.Xml.XmlNode ltxnNodoPadre = _xmlConfiguracion.SelectSingleNode("Apariencia");
            System.Xml.XmlNode ltxnNodoClase = ltxnNodoPadre.SelectSingleNode(tcNomClase);

            // Only the first child with this name is removed; the new node is then appended at the
            // end, so saving a class again moves it after its siblings.
            if (ltxnNodoClase != null)
                ltxnNodoPadre.RemoveChild(ltxnNodoClase);

            ltxnNodoClase = _xmlConfiguracion.CreateElement(tcNomClase);
            ltxnNodoPadre.AppendChild(ltxnNodoClase);

            // bool.ToString gives "True" or "False", and ToLower turns these into "true" or
            // "false", the XML boolean spelling.
            ltxElemento = _xmlConfiguracion.CreateElement("_AplicarEstilos");
            ltxElemento.InnerText = toPropiedadesDeEstilos._AplicarEstilos.ToString().ToLower();
            ltxnNodoClase.AppendChild(ltxElemento);
            // Each element adds its name followed by its text to the hash source, in the order
            // written; with styles enabled it starts "_AplicarEstilostrue_EstiloDeBoton…".
            // Changing the order or the set of elements therefore changes _Control.
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;

            ltxElemento = _xmlConfiguracion.CreateElement("_EstiloDeBoton");
            ltxElemento.InnerText = toPropiedadesDeEstilos._EstiloDeBoton.ToString();
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;
            
            ltxElemento = _xmlConfiguracion.CreateElement("_EstiloDeBorde");
            ltxElemento.InnerText = toPropiedadesDeEstilos._EstiloDeBorde.ToString();
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;
            
            ltxElemento = _xmlConfiguracion.CreateElement("_RadioRedondeo");
            ltxElemento.InnerText = toPropiedadesDeEstilos._RadioRedondeo.ToString();
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;

            ltxElemento = _xmlConfiguracion.CreateElement("_AnguloDegradado");
            ltxElemento.InnerText = toPropiedadesDeEstilos._AnguloDegradado.ToString();
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;

            ltxElemento = _xmlConfiguracion.CreateElement("_DistanciaDegradado");
            ltxElemento.InnerText = toPropiedadesDeEstilos._DistanciaDegradado.ToString();
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;
            
            ltxElemento = _xmlConfiguracion.CreateElement("_ColorBorde");
            ltxElemento.InnerText = Color_To_Name(toPropiedadesDeEstilos._ColorBorde);
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;
            
            ltxElemento = _xmlConfiguracion.CreateElement("_ColorResalte");
            ltxElemento.InnerText = Color_To_Name(toPropiedadesDeEstilos._ColorResalte);
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;

            ltxElemento = _xmlConfiguracion.CreateElement("_ColorFondoClaro");
            ltxElemento.InnerText = Color_To_Name(toPropiedadesDeEstilos._ColorFondoClaro);
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;

            ltxElemento = _xmlConfiguracion.CreateElement("_ColorFondoOscuro");
            ltxElemento.InnerText = Color_To_Name(toPropiedadesDeEstilos._ColorFondoOscuro);
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;

            ltxElemento = _xmlConfiguracion.CreateElement("_ColorFondoClaroMouseMove");
            ltxElemento.InnerText = Color_To_Name(toPropiedadesDeEstilos._ColorFondoClaroMouseMove);
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;

            ltxElemento = _xmlConfiguracion.CreateElement("_ColorFondoOscuroMouseMove");
            ltxElemento.InnerText = Color_To_Name(toPropiedadesDeEstilos._ColorFondoOscuroMouseMove);
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;

            ltxElemento = _xmlConfiguracion.CreateElement("_ColorFondoClaroMouseDown");
            ltxElemento.InnerText = Color_To_Name(toPropiedadesDeEstilos._ColorFondoClaroMouseDown);
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;

            ltxElemento = _xmlConfiguracion.CreateElement("_ColorFondoOscuroMouseDown");
            ltxElemento.InnerText = Color_To_Name(toPropiedadesDeEstilos._ColorFondoOscuroMouseDown);
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;
            
            ltxElemento = _xmlConfiguracion.CreateElement("_ColorTransparenteImagen");
            ltxElemento.InnerText = Color_To_Name(toPropiedadesDeEstilos._ColorTransparenteImagen);
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;

            ltxElemento = _xmlConfiguracion.CreateElement("_ColorFuente");
            ltxElemento.InnerText = Color_To_Name(toPropiedadesDeEstilos._ColorFuente);
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;
            
            ltxElemento = _xmlConfiguracion.CreateElement("_ColorDisabled");
            ltxElemento.InnerText = Color_To_Name(toPropiedadesDeEstilos._ColorDisabled);
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;
            
            ltxElemento = _xmlConfiguracion.CreateElement("_ColorFuenteDisabled");
            ltxElemento.InnerText = Color_To_Name(toPropiedadesDeEstilos._ColorFuenteDisabled);
            ltxnNodoClase.AppendChild(ltxElemento);
            lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;


            // These three type checks are independent, so an object that matches more than one of
            // them gets every matching block. Each block appends its elements to the hash source
            // in the same way.
            if (toPropiedadesDeEstilos is brinoria.objetos.ewtabcontrolEstilosBase)
            {
                ltxElemento = _xmlConfiguracion.CreateElement("_ColorFuenteSel");
                ltxElemento.InnerText = Color_To_Name(((brinoria.objetos.ewtabcontrolEstilosBase)toPropiedadesDeEstilos)._ColorFuenteSel);
                ltxnNodoClase.AppendChild(ltxElemento);
                lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;
            }

            if (toPropiedadesDeEstilos is brinoria.objetos.btDocsEstilosBase)
            {
                ltxElemento = _xmlConfiguracion.CreateElement("_MostrarImagen");
                ltxElemento.InnerText = ((brinoria.objetos.btDocsEstilosBase)toPropiedadesDeEstilos)._MostrarImagen.ToString().ToLower();
                ltxnNodoClase.AppendChild(ltxElemento);
                lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;
            }

            // Navigation styles add three graph colours, in the order line, light, dark, which is
            // also their order in the hash source.
            if (toPropiedadesDeEstilos is brinoria.objetos.btNavegacionEstilosBase)
            {
                ltxElemento = _xmlConfiguracion.CreateElement("_ColorLiniaGrafica");
                ltxElemento.InnerText = Color_To_Name(((brinoria.objetos.btNavegacionEstilosBase)toPropiedadesDeEstilos)._ColorLiniaGrafica);
                ltxnNodoClase.AppendChild(ltxElemento);
                lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;
                ltxElemento = _xmlConfiguracion.CreateElement("_ColorClaroGrafica");
                ltxElemento.InnerText = Color_To_Name(((brinoria.objetos.btNavegacionEstilosBase)toPropiedadesDeEstilos)._ColorClaroGrafica);
                ltxnNodoClase.AppendChild(ltxElemento);
                lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;
                ltxElemento = _xmlConfiguracion.CreateElement("_ColorOscuroGrafica");
                ltxElemento.InnerText = Color_To_Name(((brinoria.objetos.btNavegacionEstilosBase)toPropiedadesDeEstilos)._ColorOscuroGrafica);
                ltxnNodoClase.AppendChild(ltxElemento);
                lcMd5 = lcMd5 + ltxElemento.Name + ltxElemento.InnerText;
            }

            // The text is read from the licence box at save time, so editing that box changes
            // every _Control value written afterwards.
            string lcLicencia = textBoxLicencia.Text;
            // A "#" separates the element data from the licence; with an empty licence the source
            // simply ends in "#".
            lcMd5 = lcMd5 + "#" + lcLicencia;
            // The whole concatenated string is passed to FUNCTIONS._Md5, and its result becomes
            // the check value.
            lcMd5 = brinoria.functions.FUNCTIONS._Md5(lcMd5);
            
            // _Control is appended last and is not part of its own hash source, so any edit to an
            // earlier element or to the licence text changes the value it must hold.
            ltxElemento = _xmlConfiguracion.CreateElement("_Control");
            ltxElemento.InnerText = lcMd5;
            ltxnNodoClase.AppendChild(ltxElemento);
        }
        #endregion

    }
}
