/*
 * Shows and edits the offline-sending settings: which companies are excluded from sending, plus
 * three checkboxes whose meaning depends on whether the TIPOOFFLINE variable is "CENTRAL" or
 * "SUCURSAL". The grid and all three checkboxes read and write the offlineEmpExcluBizRule.Instance
 * object, so row events, cancel and save all work on that one shared list and its properties.
 * _Load sets the mode-specific texts and loads the data, and _Binding attaches the checkboxes and
 * points the grid at the list. _BloquearControles sets what can be edited, and _Save, _Delete and
 * _Cancel hand the work to the same business rule. Duplicate company codes are caught cell by
 * cell, by saving a cell's value when editing begins and restoring it when editing ends.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.Negocio.Clases;
using brinoria.@global;
using brinoria.botones;
using brinoria.botones.UserControls;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;


namespace gardenix.offline.Visual.UserControls
{
    /// <summary>
    /// The public _Save, _Delete, _Cancel and _Load methods reach data only through
    /// offlineEmpExcluBizRule.Instance, so any two instances of this page edit the same shared
    /// data.
    /// </summary>
    public class offlineGECnfEnvio : PaginaManteBase, ITabMante
    {
        /// <summary>
        /// When true, _BloquearControles treats the page as read-only whatever argument it
        /// receives.
        /// </summary>
        private bool _lBajaSuscripcion;
        public _ExtensionMante extensionMante;
        /// <summary>
        /// Each constructor resolves this from the dependency injector. Its TIPOOFFLINE value picks
        /// the labels and the bound properties. A value other than "CENTRAL" or "SUCURSAL" leaves
        /// the checkboxes unbound and disabled.
        /// </summary>
        private OfflineConfig _offlineConfig;
        private IContainer components;
        public ewlabel ewlabel1;
        public ewcheckbox ewcheckbox1;
        public ewPanelTitulo ewPanelTituloCuentas;
        public Mantegrid mantegrid_empresasexcluidas;
        public ewcheckbox ewcheckPoderDefinir;
        private ewcheckbox chkEnviarEliminacionDocumentosCentral;
        private ewcheckbox chkEnviarEliminacionDatosCentral;
        private btInfo btnInfoEnvEliminarMant;
        private btInfo btnInfoEnvEliminarDoc;
        private btInfo btnInfoEnvImgMant;
        /// <summary>
        /// Both buttons are created when the field is initialised, so they already exist when
        /// ConfigurarGrid attaches them to the Empresa column.
        /// </summary>
        private btBrowser _btBrowEmpresa = new btBrowser();
        private btMante _btManteEmpresa = new btMante();
        /// <summary>
        /// Holds the code cell's value from the start of the current edit, so that
        /// _Grid_CellEndEdit can put it back when a duplicate is typed.
        /// </summary>
        private string _cOldValue = "";

        /// <summary>
        /// Supplies the help texts for the three info buttons.
        /// </summary>
        private BotonesInformacion oBotonesInfo = new BotonesInformacion();

        #region Constructores
        public offlineGECnfEnvio()
        {
            InitializeComponent();
            // This constructor and the run time one set up the grid columns, the search keys and
            // the edit handlers.
            ConfigurarGrid();
            _offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<gardenix.offline.Negocio.Clases.OfflineConfig>();
        }
        /// <summary>
        /// This overload only stores the extension maintenance object and resolves the config. It
        /// does not configure the grid or hook any events.
        /// </summary>
        public offlineGECnfEnvio(gardenix.offline.Negocio.Mantes.ManteExtGruposEmpoffline _extensionMante)
        {
            InitializeComponent();
            this.extensionMante = _extensionMante;
            _offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<gardenix.offline.Negocio.Clases.OfflineConfig>();
        }
        public offlineGECnfEnvio(ewMante toPartida, FormBase loForm = null)
            : base()
        {
            InitializeComponent();
            _offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<gardenix.offline.Negocio.Clases.OfflineConfig>();
            // The events are wired, the maintenance object and form are stored, and the grid is
            // configured only outside design mode.
            if (!this.DesignMode)
            {
                this.eventosControles();
                this._ewMante = toPartida;
                this._oForm = loForm;
                ConfigurarGrid();
                constructorVarios();
            }
        }

        /// <summary>
        /// Metodo Que inicializa las variables de la pagina
        /// </summary>
        private void constructorVarios()
        {
        }
        #endregion

        /// <summary>
        /// The checkboxes are enabled only in CENTRAL mode and only when the page is editable. For
        /// example, SUCURSAL mode with llReadOnlyPaginas false gives an editable grid, while all
        /// three checkboxes stay disabled.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            if (_lBajaSuscripcion)
            {
                llReadOnlyPaginas = true;
            }
            mantegrid_empresasexcluidas._ReadOnly = llReadOnlyPaginas;
            ewcheckPoderDefinir.Enabled = _offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE) == "CENTRAL" ? !llReadOnlyPaginas : false;
            chkEnviarEliminacionDatosCentral.Enabled = _offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE) == "CENTRAL" ? !llReadOnlyPaginas : false;
            chkEnviarEliminacionDocumentosCentral.Enabled = _offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE) == "CENTRAL" ? !llReadOnlyPaginas : false;
        }

        public override void _Binding()
        {
            // The last column takes the remaining width; with ConfigurarGrid's columns that is
            // Nombre.
            mantegrid_empresasexcluidas._Grid.Columns[mantegrid_empresasexcluidas._Grid.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // The same three controls serve both modes. In CENTRAL they bind ArticuloSucursal,
            // Delete_Cen_Mant and Delete_Cen_Doc; in SUCURSAL they bind EnviarImagenes,
            // Delete_Suc_Mant and Delete_Suc_Doc.
            if (_offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE) == "CENTRAL")
            {
                // On a repeated call the binding already exists, so the value is only re-read.
                // Adding a second binding to the same Checked property would make WinForms throw
                // an ArgumentException.
                if (ewcheckPoderDefinir.DataBindings["Checked"] != null)
                {
                    ewcheckPoderDefinir.DataBindings[0].ReadValue();
                }
                else
                {
                    // The last argument turns formatting on for the binding between the checkbox
                    // and the business-rule property.
                    ewcheckPoderDefinir.DataBindings.Add("Checked", offlineEmpExcluBizRule.Instance, "ArticuloSucursal", true);
                }

                if (chkEnviarEliminacionDatosCentral.DataBindings["Checked"] != null)
                {
                    chkEnviarEliminacionDatosCentral.DataBindings[0].ReadValue();
                }
                else
                {
                    chkEnviarEliminacionDatosCentral.DataBindings.Add("Checked", offlineEmpExcluBizRule.Instance, "Delete_Cen_Mant", true);
                }

                if (chkEnviarEliminacionDocumentosCentral.DataBindings["Checked"] != null)
                {
                    chkEnviarEliminacionDocumentosCentral.DataBindings[0].ReadValue();
                }
                else
                {
                    chkEnviarEliminacionDocumentosCentral.DataBindings.Add("Checked", offlineEmpExcluBizRule.Instance, "Delete_Cen_Doc", true);
                }
            }
            else if (_offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE) == "SUCURSAL")
            {
                if (ewcheckPoderDefinir.DataBindings["Checked"] != null)
                {
                    ewcheckPoderDefinir.DataBindings[0].ReadValue();
                }
                else
                {
                    ewcheckPoderDefinir.DataBindings.Add("Checked", offlineEmpExcluBizRule.Instance, "EnviarImagenes", true);
                }

                if (chkEnviarEliminacionDatosCentral.DataBindings["Checked"] != null)
                {
                    chkEnviarEliminacionDatosCentral.DataBindings[0].ReadValue();
                }
                else
                {
                    chkEnviarEliminacionDatosCentral.DataBindings.Add("Checked", offlineEmpExcluBizRule.Instance, "Delete_Suc_Mant", true);
                }

                if (chkEnviarEliminacionDocumentosCentral.DataBindings["Checked"] != null)
                {
                    chkEnviarEliminacionDocumentosCentral.DataBindings[0].ReadValue();
                }
                else
                {
                    chkEnviarEliminacionDocumentosCentral.DataBindings.Add("Checked", offlineEmpExcluBizRule.Instance, "Delete_Suc_Doc", true);
                }
            }
            
            // The grid is pointed at the shared list again, so rows loaded or replaced since the
            // last call are shown.
            mantegrid_empresasexcluidas._Grid.DataSource = offlineEmpExcluBizRule.Instance.source;
        }

        /// <summary>
        /// Help texts are assigned when the control loads, not in the constructor.
        /// </summary>
        private void offlineGECnfEnvio_Load(object sender, EventArgs e)
        {
            PrepararBotonesInfo();
        }

        /// <summary>
        /// AutoGenerateColumns is off and the column collection is cleared first, so the grid shows
        /// only the two columns defined below, bound by DataPropertyName.
        /// </summary>
        private void ConfigurarGrid()
        {
            mantegrid_empresasexcluidas._MostrarBrowMante = true;
            mantegrid_empresasexcluidas._Grid.AllowUserToAddRows = false;
            mantegrid_empresasexcluidas._Grid.AllowUserToDeleteRows = false;
            mantegrid_empresasexcluidas._Grid.AutoGenerateColumns = false;
            mantegrid_empresasexcluidas._Grid.Columns.Clear();

            // The code column is the only editable one. It takes at most two characters and is
            // right-aligned.
            Mantegrid.ewDataGridViewTextBoxColumn oColNuevaEmpresa = new Mantegrid.ewDataGridViewTextBoxColumn();
            oColNuevaEmpresa.DataPropertyName = "Empresa";
            oColNuevaEmpresa.Name = "Empresa";

            oColNuevaEmpresa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            oColNuevaEmpresa.HeaderText = "Código";
            oColNuevaEmpresa.ValueType = typeof(string);
            oColNuevaEmpresa.Visible = true;
            oColNuevaEmpresa._NoParar = false;
            oColNuevaEmpresa.MaxInputLength = 2;
            oColNuevaEmpresa.ReadOnly = false;
            oColNuevaEmpresa.Width = 70;
            oColNuevaEmpresa.ToolTipText = "Código de la empresa";
            mantegrid_empresasexcluidas._Grid.Columns.Add(oColNuevaEmpresa);

            // The name column cannot be edited; users type only the code.
            Mantegrid.ewDataGridViewTextBoxColumn oColNombreEmpresa = new Mantegrid.ewDataGridViewTextBoxColumn();
            oColNombreEmpresa.DataPropertyName = "Nombre";
            oColNombreEmpresa.Name = "Nombre";
            oColNombreEmpresa.HeaderText = "Nombre";
            oColNombreEmpresa.ValueType = typeof(string);
            oColNombreEmpresa.Visible = true;
            oColNombreEmpresa._NoParar = false;
            oColNombreEmpresa.ReadOnly = true;
            oColNombreEmpresa.MaxInputLength = 50;
            oColNombreEmpresa.Width = 100;
            oColNombreEmpresa.ToolTipText = "Nombre";
            oColNombreEmpresa.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            mantegrid_empresasexcluidas._Grid.Columns.Add(oColNombreEmpresa);

            // The browser searches the Empresa table of the GESTION database, lists Codigo and
            // Nombre, and returns Codigo as the key.
            _btBrowEmpresa._Campos = "Codigo,Nombre";
            _btBrowEmpresa._Campo_Predet = "Codigo";
            _btBrowEmpresa._Clave = "Codigo";
            _btBrowEmpresa._DataBase = "GESTION";
            _btBrowEmpresa._Tabla = "Empresa";
            _btBrowEmpresa._Titulo = "Buscar Empresa";
            _btBrowEmpresa._Titulos_Campos = "Código,Nombre";
            _btBrowEmpresa.NombreMantenimiento = "Empresa";
            _btBrowEmpresa.Width = 25;

            _btManteEmpresa._NombreManteNet = "Empresa";
            _btManteEmpresa.Width = 25;

            // Attaches the browser and the maintenance button to the Empresa column through
            // _TeclaF4 and _TeclaF5.
            mantegrid_empresasexcluidas._TeclaF4("Empresa", _btBrowEmpresa);
            mantegrid_empresasexcluidas._TeclaF5("Empresa", _btManteEmpresa);

            mantegrid_empresasexcluidas._Grid.DataSource = offlineEmpExcluBizRule.Instance.source;
            // The grid's add and delete actions go to the handlers below, which change the shared
            // list directly.
            mantegrid_empresasexcluidas._DataSource_Row_Delete_Event += oGridEmpresas__DataSource_Row_Delete_Event;
            mantegrid_empresasexcluidas._DataSource_Row_New_Event += oGridEmpresas__DataSource_Row_New_Event;

            // Begin-edit and end-edit work as a pair: the first saves the old code, the second
            // checks the new one for duplicates.
            mantegrid_empresasexcluidas._Grid.CellBeginEdit += _Grid_CellBeginEdit;
            mantegrid_empresasexcluidas._Grid.CellEndEdit += _Grid_CellEndEdit;
        }

        /// <summary>
        /// Runs only for the code column, and only when the new value is not blank. The count
        /// includes the edited row itself, so "more than one" means another row has the same
        /// trimmed code. For example, with rows "01" and " 01", both trim to "01", the count is 2,
        /// the message appears and the cell goes back to _cOldValue.
        /// </summary>
        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && !string.IsNullOrWhiteSpace(Convert.ToString(mantegrid_empresasexcluidas._Grid.CurrentRow.Cells[0].Value)))
            {
                var loFila = mantegrid_empresasexcluidas._Grid.Rows[e.RowIndex];

                // The grid is bound to a BindingList<EmpexcluDto>, so each row's bound item is an
                // EmpexcluDto.
                EmpexcluDto loEmpresa = (EmpexcluDto)loFila.DataBoundItem;

                var source = (BindingList<EmpexcluDto>)mantegrid_empresasexcluidas._Grid.DataSource;

                if (source.Count > 1 && source.Where(lin => lin.Empresa.Trim() == loEmpresa.Empresa.Trim()).Count() > 1)
                {
                    FUNCTIONS._MessageBox("Ya se ha añadido la empresa " + loEmpresa.Empresa.Trim() + " como empresa que no se enviará a las sucursales.", "Envío empresas a sucursales", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mantegrid_empresasexcluidas._Grid.CurrentRow.Cells[0].Value = _cOldValue;
                }
            }
        }

        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                // Keeps the code as it was before the edit, so a rejected duplicate can be undone.
                _cOldValue = (string)mantegrid_empresasexcluidas._Grid[e.ColumnIndex, e.RowIndex].Value;
            }
        }

        private void oGridEmpresas__DataSource_Row_New_Event(int tnInsertLinea)
        {
            // A blank row is added only when no row with an empty code exists yet. For example,
            // with rows "01" and "", nothing is added, so the list never gets two empty rows from
            // this handler.
            if (offlineEmpExcluBizRule.Instance.source.Count == 0 || offlineEmpExcluBizRule.Instance.source.Where(x => string.IsNullOrEmpty(x.Empresa)).Count() == 0)
            {
                EmpexcluDto loAlmacen = new EmpexcluDto();
                offlineEmpExcluBizRule.Instance.source.Add(loAlmacen);
            }
        }

        private void oGridEmpresas__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            // Passes the grid row's index to the business rule, which assumes grid order matches
            // the list order.
            offlineEmpExcluBizRule.Instance._Delete(trRowDelete.Index);
        }

        private void ewcheckPoderDefinir_CheckedChanged(object sender, EventArgs e)
        {
            // Pushes the new value to the business rule at once, so it does not wait for focus to
            // leave the checkbox.
            if (ewcheckPoderDefinir.DataBindings.Count > 0)
            {
                ewcheckPoderDefinir.DataBindings[0].WriteValue();
            }

            // The reminder appears only in CENTRAL mode and only while the checkbox is enabled. A
            // value re-read into a locked checkbox therefore raises no message.
            if (ewcheckPoderDefinir.Enabled && ewcheckPoderDefinir.Checked && _offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE) == "CENTRAL")
            {
                FUNCTIONS._MessageBox("Si activa dicha opción recuerde definir que artículos enviará a cada sucursal desde el mantenimiento de sucursales.", "Configuración envío a sucursales", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #region Métodos para el funcionamiento de la página dependiendo del botón del mantenimiento pulsado

        /// <summary>
        /// Métodos que guarda los datos de la página en las tablas correspondientes
        /// </summary>
        /// <returns>True si se guarda correctamente</returns>
        public bool _Save()
        {
            // Saving is done entirely by the business rule; the page stores nothing itself.
            return offlineEmpExcluBizRule.Instance._Save();
        }

        /// <summary>
        /// Métodos que borra los datos de la página en las tablas correspondientes
        /// </summary>
        /// <returns>True si se borró correctamente</returns>
        public bool _Delete()
        {
            // Passes -1 where the row-delete handler passes a row index.
            return offlineEmpExcluBizRule.Instance._Delete(-1);
        }

        /// <summary>
        /// Métodos que cancela los datos de la página a los valores iniciales.
        /// </summary>
        public void _Cancel()
        {
            // The same list object is cleared and refilled from sourceLast rather than replaced.
            // The grid and the row handlers therefore keep referring to the object they already
            // hold.
            offlineEmpExcluBizRule.Instance.source.Clear();

            foreach (var item in offlineEmpExcluBizRule.Instance.sourceLast)
            {
                offlineEmpExcluBizRule.Instance.source.Add(item);
            }

            // Setting the data source again makes the grid show the restored rows.
            mantegrid_empresasexcluidas._Grid.DataSource = offlineEmpExcluBizRule.Instance.source;
        }

        /// <summary>
        /// Métodos que se ejecuta al cargar el control
        /// </summary>
        public void _Load()
        {
            // The page must already have a parent here, because both modes write Parent.Text. Any
            // other TIPOOFFLINE value keeps the designer texts.
            if (_offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE) == "CENTRAL")
            {
                this.Parent.Text = "Envío a sucursales";
                ewPanelTituloCuentas._Titulo = "Configuración envío a sucursales";
                ewcheckPoderDefinir.Text = "Poder definir artículos a enviar a cada sucursal";
                btnInfoEnvImgMant.Visible = false;

                ewlabel1.Text = "Empresas que no se enviarán a sucursales:";
                chkEnviarEliminacionDatosCentral.Text = "Enviar eliminación de datos de mantenimientos a las sucursales";
                chkEnviarEliminacionDocumentosCentral.Text = "Enviar eliminación de documentos a las sucursales";
                // The info buttons are moved to sit beside this mode's checkbox texts, whose
                // lengths differ from SUCURSAL's.
                btnInfoEnvEliminarMant.Left = 837;
                btnInfoEnvEliminarDoc.Left = 759;
            }
            else if (_offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE) == "SUCURSAL")
            {
                this.Parent.Text = "Envío a central";
                ewPanelTituloCuentas._Titulo = "Configuración envío a la central";
                ewcheckPoderDefinir.Text = "Enviar imágenes de mantenimientos a la central";
                btnInfoEnvEliminarMant.Left = 821;
                btnInfoEnvEliminarDoc.Left = 747;
                // The image info button is shown only in SUCURSAL mode, where the first checkbox
                // is about sending images.
                btnInfoEnvImgMant.Visible = true;

                ewlabel1.Text = "Empresas que no se enviarán a la central:";
                chkEnviarEliminacionDatosCentral.Text = "Enviar eliminación de datos de mantenimientos a la central";
                chkEnviarEliminacionDocumentosCentral.Text = "Enviar eliminación de documentos a la central";
            }
            // Data is loaded into the shared list only after the mode-specific texts are set.
            offlineEmpExcluBizRule.Instance._Load();

            mantegrid_empresasexcluidas._InsertarConIntro = true;
            // Keeps the name column read-only after loading, as ConfigurarGrid set it.
            mantegrid_empresasexcluidas._Grid.Columns[1].ReadOnly = true;
        }


        #endregion

        /// <summary>
        /// Revisar los valores de datos almacenados en cada fila del grid
        /// </summary>
        private void mantegrid_enviosucursales__CellValidating(DataGridViewCell tdgvCurrentCel, ref bool tlOk)
        {
        }

        /// <summary>
        /// Called from the Load handler, it fills all three help texts from BotonesInformacion.
        /// </summary>
        private void PrepararBotonesInfo()
        {
            PrepararBotonInfoEnvEliminarMant();
            PrepararBotonInfoEnvEliminarDoc();
            PrepararBotonInfoEnvImgMant();
        }

        private void PrepararBotonInfoEnvEliminarDoc()
        {
            btnInfoEnvEliminarDoc._TextoInformacion = oBotonesInfo.BotonInfoEnvEliminarDoc();
        }

        private void PrepararBotonInfoEnvEliminarMant()
        {
            btnInfoEnvEliminarMant._TextoInformacion = oBotonesInfo.BotonInfoEnvEliminarMant();
        }

        private void PrepararBotonInfoEnvImgMant()
        {
            btnInfoEnvImgMant._TextoInformacion = oBotonesInfo.BotonInfoEnvImgMant();
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container when it exists; base.Dispose then frees the
            // child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The CheckedChanged handler of ewcheckPoderDefinir is wired here, so it
        /// also runs when a binding writes a value into the checkbox.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlabel1 = new ewlabel();
            this.ewcheckPoderDefinir = new ewcheckbox();
            this.ewPanelTituloCuentas = new ewPanelTitulo();
            this.mantegrid_empresasexcluidas = new Mantegrid();
            this.chkEnviarEliminacionDocumentosCentral = new ewcheckbox();
            this.chkEnviarEliminacionDatosCentral = new ewcheckbox();
            this.btnInfoEnvEliminarMant = new btInfo();
            this.btnInfoEnvEliminarDoc = new btInfo();
            this.btnInfoEnvImgMant = new btInfo();
            this.ewPanelTituloCuentas.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = LocalizacionOpcion.Localizar;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new Point(6, 82);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new Size(258, 17);
            this.ewlabel1.TabIndex = 7;
            this.ewlabel1.Text = "Empresas que no se enviarán a sucursales:";
            // 
            // ewcheckPoderDefinir
            // 
            this.ewcheckPoderDefinir._DescripcionError = "";
            this.ewcheckPoderDefinir._DescripcionOpcional = null;
            this.ewcheckPoderDefinir._EditMode = false;
            this.ewcheckPoderDefinir._EsOpcionalConfigUser = false;
            this.ewcheckPoderDefinir._GuardarEnSettings = false;
            this.ewcheckPoderDefinir._OpcionConfiguracion = "";
            this.ewcheckPoderDefinir._PermitirConfigUser = true;
            this.ewcheckPoderDefinir._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcheckPoderDefinir._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcheckPoderDefinir._UsuarioPermiteConfigUser = false;
            this.ewcheckPoderDefinir.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckPoderDefinir.Location = new Point(8, 37);
            this.ewcheckPoderDefinir.Margin = new Padding(3, 4, 3, 4);
            this.ewcheckPoderDefinir.Name = "ewcheckPoderDefinir";
            this.ewcheckPoderDefinir.Size = new Size(357, 27);
            this.ewcheckPoderDefinir.TabIndex = 5;
            this.ewcheckPoderDefinir.Text = "Enviar imágenes de mantenimientos a la central";
            this.ewcheckPoderDefinir.UseVisualStyleBackColor = true;
            this.ewcheckPoderDefinir.CheckedChanged += new EventHandler(this.ewcheckPoderDefinir_CheckedChanged);
            // 
            // ewPanelTituloCuentas
            // 
            this.ewPanelTituloCuentas._Panel.Location = new Point(0, 0);
            this.ewPanelTituloCuentas._Panel.Name = "_Panel";
            this.ewPanelTituloCuentas._Panel.Size = new Size(909, 157);
            this.ewPanelTituloCuentas._Panel.TabIndex = 1;
            this.ewPanelTituloCuentas._Titulo = "Configuración envío a sucursales";
            this.ewPanelTituloCuentas.AllowDrop = true;
            this.ewPanelTituloCuentas.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelTituloCuentas.BackColor = SystemColors.Control;
            this.ewPanelTituloCuentas.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCuentas.Location = new Point(0, 0);
            this.ewPanelTituloCuentas.Margin = new Padding(6, 0, 6, 0);
            this.ewPanelTituloCuentas.Name = "ewPanelTituloCuentas";
            this.ewPanelTituloCuentas.Size = new Size(801, 39);
            this.ewPanelTituloCuentas.TabIndex = 6;
            // 
            // mantegrid_empresasexcluidas
            // 
            this.mantegrid_empresasexcluidas._Anadir_Location = new Point(0, 0);
            this.mantegrid_empresasexcluidas._Anadir_Text = "Añadir";
            this.mantegrid_empresasexcluidas._Anadir_Tooltip = "";
            this.mantegrid_empresasexcluidas._Borrar_Location = new Point(82, 221);
            this.mantegrid_empresasexcluidas._Borrar_Text = "Borrar";
            this.mantegrid_empresasexcluidas._Borrar_Tooltip = "";
            this.mantegrid_empresasexcluidas._CurrentCel = null;
            this.mantegrid_empresasexcluidas._Insertar_Text = "Insertar";
            this.mantegrid_empresasexcluidas._Insertar_Tooltip = "";
            this.mantegrid_empresasexcluidas._InsertarConIntro = true;
            this.mantegrid_empresasexcluidas._ManteTRel = null;
            this.mantegrid_empresasexcluidas._MostrarBotonesAdicionales = true;
            this.mantegrid_empresasexcluidas._MostrarBrowMante = true;
            this.mantegrid_empresasexcluidas._PrintTitle = null;
            this.mantegrid_empresasexcluidas._ReadOnly = false;
            this.mantegrid_empresasexcluidas._RecuadroVisible = false;
            this.mantegrid_empresasexcluidas._Tactil = false;
            this.mantegrid_empresasexcluidas._Texto_Borrar_Registro = "";
            this.mantegrid_empresasexcluidas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mantegrid_empresasexcluidas.Location = new Point(3, 118);
            this.mantegrid_empresasexcluidas.Margin = new Padding(3, 4, 3, 4);
            this.mantegrid_empresasexcluidas.Name = "mantegrid_empresasexcluidas";
            this.mantegrid_empresasexcluidas.Size = new Size(794, 256);
            this.mantegrid_empresasexcluidas.TabIndex = 8;
            this.mantegrid_empresasexcluidas._CellValidating += new Mantegrid._CellValidating_Handler(this.mantegrid_enviosucursales__CellValidating);
            // 
            // chkEnviarEliminacionDocumentosCentral
            // 
            this.chkEnviarEliminacionDocumentosCentral._DescripcionError = "";
            this.chkEnviarEliminacionDocumentosCentral._DescripcionOpcional = null;
            this.chkEnviarEliminacionDocumentosCentral._EditMode = false;
            this.chkEnviarEliminacionDocumentosCentral._EsOpcionalConfigUser = false;
            this.chkEnviarEliminacionDocumentosCentral._GuardarEnSettings = false;
            this.chkEnviarEliminacionDocumentosCentral._OpcionConfiguracion = "";
            this.chkEnviarEliminacionDocumentosCentral._PermitirConfigUser = true;
            this.chkEnviarEliminacionDocumentosCentral._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.chkEnviarEliminacionDocumentosCentral._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.chkEnviarEliminacionDocumentosCentral._UsuarioPermiteConfigUser = false;
            this.chkEnviarEliminacionDocumentosCentral.AutoSize = true;
            this.chkEnviarEliminacionDocumentosCentral.Font = new Font("Segoe UI", 9.5F);
            this.chkEnviarEliminacionDocumentosCentral.Location = new Point(445, 78);
            this.chkEnviarEliminacionDocumentosCentral.Name = "chkEnviarEliminacionDocumentosCentral";
            this.chkEnviarEliminacionDocumentosCentral.Size = new Size(294, 21);
            this.chkEnviarEliminacionDocumentosCentral.TabIndex = 72;
            this.chkEnviarEliminacionDocumentosCentral.Text = "Enviar eliminación de documentos a la central";
            this.chkEnviarEliminacionDocumentosCentral.UseVisualStyleBackColor = true;
            // 
            // chkEnviarEliminacionDatosCentral
            // 
            this.chkEnviarEliminacionDatosCentral._DescripcionError = "";
            this.chkEnviarEliminacionDatosCentral._DescripcionOpcional = null;
            this.chkEnviarEliminacionDatosCentral._EditMode = false;
            this.chkEnviarEliminacionDatosCentral._EsOpcionalConfigUser = false;
            this.chkEnviarEliminacionDatosCentral._GuardarEnSettings = false;
            this.chkEnviarEliminacionDatosCentral._OpcionConfiguracion = "";
            this.chkEnviarEliminacionDatosCentral._PermitirConfigUser = true;
            this.chkEnviarEliminacionDatosCentral._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.chkEnviarEliminacionDatosCentral._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.chkEnviarEliminacionDatosCentral._UsuarioPermiteConfigUser = false;
            this.chkEnviarEliminacionDatosCentral.AutoSize = true;
            this.chkEnviarEliminacionDatosCentral.Font = new Font("Segoe UI", 9.5F);
            this.chkEnviarEliminacionDatosCentral.Location = new Point(445, 43);
            this.chkEnviarEliminacionDatosCentral.Name = "chkEnviarEliminacionDatosCentral";
            this.chkEnviarEliminacionDatosCentral.Size = new Size(370, 21);
            this.chkEnviarEliminacionDatosCentral.TabIndex = 71;
            this.chkEnviarEliminacionDatosCentral.Text = "Enviar eliminación de datos de mantenimientos a la central";
            this.chkEnviarEliminacionDatosCentral.UseVisualStyleBackColor = true;
            // 
            // btnInfoEnvEliminarMant
            // 
            this.btnInfoEnvEliminarMant._NavegadorExterno = false;
            this.btnInfoEnvEliminarMant._UrlMasInformacion = null;
            this.btnInfoEnvEliminarMant._UrlWeb = null;
            this.btnInfoEnvEliminarMant.Location = new Point(817, 40);
            this.btnInfoEnvEliminarMant.Margin = new Padding(0);
            this.btnInfoEnvEliminarMant.Name = "btnInfoEnvEliminarMant";
            this.btnInfoEnvEliminarMant.Size = new Size(25, 26);
            this.btnInfoEnvEliminarMant.TabIndex = 78;
            // 
            // btnInfoEnvEliminarDoc
            // 
            this.btnInfoEnvEliminarDoc._NavegadorExterno = false;
            this.btnInfoEnvEliminarDoc._UrlMasInformacion = null;
            this.btnInfoEnvEliminarDoc._UrlWeb = null;
            this.btnInfoEnvEliminarDoc.Location = new Point(739, 75);
            this.btnInfoEnvEliminarDoc.Margin = new Padding(0);
            this.btnInfoEnvEliminarDoc.Name = "btnInfoEnvEliminarDoc";
            this.btnInfoEnvEliminarDoc.Size = new Size(27, 27);
            this.btnInfoEnvEliminarDoc.TabIndex = 79;
            // 
            // btnInfoEnvImgMant
            // 
            this.btnInfoEnvImgMant._NavegadorExterno = false;
            this.btnInfoEnvImgMant._UrlMasInformacion = null;
            this.btnInfoEnvImgMant._UrlWeb = null;
            this.btnInfoEnvImgMant.Location = new Point(315, 37);
            this.btnInfoEnvImgMant.Margin = new Padding(0);
            this.btnInfoEnvImgMant.Name = "btnInfoEnvImgMant";
            this.btnInfoEnvImgMant.Size = new Size(27, 27);
            this.btnInfoEnvImgMant.TabIndex = 80;
            // 
            // offlineGECnfEnvio
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnInfoEnvImgMant);
            this.Controls.Add(this.btnInfoEnvEliminarDoc);
            this.Controls.Add(this.btnInfoEnvEliminarMant);
            this.Controls.Add(this.chkEnviarEliminacionDocumentosCentral);
            this.Controls.Add(this.chkEnviarEliminacionDatosCentral);
            this.Controls.Add(this.mantegrid_empresasexcluidas);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewcheckPoderDefinir);
            this.Controls.Add(this.ewPanelTituloCuentas);
            this.Font = new Font("Segoe UI", 9.5F);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "offlineGECnfEnvio";
            this.Size = new Size(800, 400);
            this.Load += new EventHandler(this.offlineGECnfEnvio_Load);
            this.ewPanelTituloCuentas.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
