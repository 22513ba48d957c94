/*
 * Shows and edits a Negocio.Clases.GAPedConfig object in a WinForms control: how sales orders
 * relate to purchase orders, the supplier-selection criterion, a priority grid of relations and
 * several option checkboxes. Each constructor builds the designer controls and then runs
 * _Initialize, which fills the combos from enum descriptions and adds the grid columns. _Binding
 * then binds the controls to the shared config and shows a warning that depends on the company.
 * _BloquearControles sets whether the controls can be edited. The Up/Down buttons and the
 * criterion combo change the config's relation objects directly.
 */
using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Enums;
using brinoria.empresa;
using brinoria.formul.Forms;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ew = brinoria;

namespace gardenix.gaped.Visual.UserControls
{
    public class GAPedConfig : ew.ewbase.UserControlConfig
    {
        #region PROPIEDADES PUBLICAS

        /// <summary>Referencia a la configuración que contiene los datos de este contenedor</summary>
        private Negocio.Clases.GAPedConfig _Config
        {
            get
            {
                if (_oConfig == null) _oConfig = new Negocio.Clases.GAPedConfig();
                return _oConfig;
            }
        }
        private Negocio.Clases.GAPedConfig _oConfig;

        /// <summary>
        /// El mante origen que ha provocado esta configuración
        /// </summary>
        public ew.ewbase.ewMante _Mante
        {
            // Passes straight through to the base class field; this control keeps no copy of its
            // own.
            get => base._ewMante;
            set => base._ewMante = value;
        }

        #endregion PROPIEDADES PUBLICAS

        #region CONSTRUCTORES

        public GAPedConfig()
        {
            // InitializeComponent must run first, because _Initialize configures controls that
            // only exist after the designer code has created them.
            InitializeComponent();
            _Initialize();
        }
        public GAPedConfig(Negocio.Clases.GAPedConfig toConfig)
        {
            InitializeComponent();
            // Assigned before _Initialize so the lazy _Config getter returns this object and never
            // creates a default one.
            _oConfig = toConfig;
            _Initialize();
        }

        #endregion CONSTRUCTORES

        #region METODOS PRIVADOS

        /// <summary>
        /// Inicializa el control.
        /// </summary>
        private void _Initialize()
        {
            #region Tipo de relacion

            // The key is the enum's description shown to the user and the value is the enum stored
            // in the config; Add throws if two members share a description.
            var lCmbitems = new Dictionary<string, FormaRelacion>();
            foreach (var rel in Enum.GetValues(typeof(FormaRelacion)))
            {
                lCmbitems.Add(((Enum)rel).__GetDescription(), (FormaRelacion)rel);
            }
            ewCmbRelacionPedidos.DisplayMember = "Key";
            ewCmbRelacionPedidos.ValueMember = "Value";
            // ToList yields KeyValuePair items, whose Key and Value properties are what
            // DisplayMember and ValueMember name.
            ewCmbRelacionPedidos.DataSource = lCmbitems.ToList();
            // Subscribed after DataSource is set, so filling the combo does not change the label;
            // _Binding sets the label's initial state through EvaluarVisibilidadAvisoAutomatico.
            ewCmbRelacionPedidos.SelectedValueChanged += EwCmbRelacionPedidos_SelectedValueChanged;

            #endregion Tipo de relacion

            #region Almacen por línea

            var lCmbAlmItems = new Dictionary<string, TipoAlmacenLinea>();

            foreach (var rel in Enum.GetValues(typeof(TipoAlmacenLinea)))
            {
                lCmbAlmItems.Add(((Enum)rel).__GetDescription(), (TipoAlmacenLinea)rel);
            }
            ewcCmbAlmacenLinea.DisplayMember = "Key";
            ewcCmbAlmacenLinea.ValueMember = "Value";
            ewcCmbAlmacenLinea.DataSource = lCmbAlmItems.ToList();

            #endregion

            #region Grid prioridades

            // Unbound column with no DataPropertyName; DataGridViewBindingCompleteEventHandler
            // fills in its "1 º", "2 º" text after each binding.
            using (var lColIndex = new ewDataGridViewTextBoxColumn()
            {
                Name = "Orden",
                HeaderText = "Orden",
                ValueType = typeof(string),
                Width = 100,
                ReadOnly = true
            })
            {
                lColIndex.DefaultCellStyle.DataSourceNullValue = string.Empty;
                ewGridPrioridades.Columns.Add(lColIndex);
            }

            // Shows each relation's _Texto and takes the width left over by the other columns.
            using (var lColTexto = new ewDataGridViewTextBoxColumn()
            {
                Name = "Tipo",
                HeaderText = "Tipo de relación",
                DataPropertyName = "_Texto",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                ValueType = typeof(string)
            })
            {
                lColTexto.DefaultCellStyle.DataSourceNullValue = string.Empty;
                lColTexto.ReadOnly = true;
                ewGridPrioridades.Columns.Add(lColTexto);
            }

            // The column list holds every OpcionesBusquedaProveedor value so any stored value can
            // be shown; ewGridPrioridades_CellBeginEdit narrows a row's list when it is edited.
            using (var lColProv = new ewDataGridViewComboBoxColumn()
            {
                Name = "Proveedor",
                HeaderText = "Proveedor",
                DataPropertyName = "_OpcionSeleccionada",
                FlatStyle = FlatStyle.Flat,
                Width = 200,
                ReadOnly = false,
            })
            {
                var lCmbitemsOpcionesProv = new Dictionary<string, OpcionesBusquedaProveedor>();
                foreach (var rel in Enum.GetValues(typeof(OpcionesBusquedaProveedor)))
                {
                    lCmbitemsOpcionesProv.Add(((Enum)rel).__GetDescription(), (OpcionesBusquedaProveedor)rel);
                }
                lColProv.DisplayMember = "Key";
                lColProv.ValueMember = "Value";
                lColProv.DataSource = lCmbitemsOpcionesProv.ToList();
                // While this column is hidden, each row's _OpcionSeleccionada is set by
                // ewCmbCriterio_SelectedValueChanged and not in the grid.
                lColProv.Visible = false;
                ewGridPrioridades.Columns.Add(lColProv);
            }

            //PROPIEDADES GRID
            ewGridPrioridades.AllowUserToAddRows = false;
            ewGridPrioridades.AllowUserToOrderColumns = false;
            // Without this, binding would add one column for every public property of the relation
            // objects, next to the three defined here.
            ewGridPrioridades.AutoGenerateColumns = false;
            // No scrollbars, because the binding handler divides the grid's height among the rows.
            ewGridPrioridades.ScrollBars = ScrollBars.None;
            ewGridPrioridades.DataBindingComplete += DataGridViewBindingCompleteEventHandler;
            ewGridPrioridades._ewGridScrollBars = ewgrid.ewGridScrollBars.Ninguna;
            ewGridPrioridades.AllowUserToResizeRows = false;

            #endregion Grid prioridades

            #region Botonera

            this.btInfo.Image = brinoria.images.Properties.Resources.info_16;
            this.btInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // The reorder buttons are hidden, but _BloquearControles still sets whether they are
            // enabled.
            this.btUp.Visible = this.btDown.Visible = false;

            #endregion Botonera

            #region Error

            this.ewImagenAdvertencia.Image = brinoria.images.Properties.Resources.warning_16;

            #endregion Error

            // These options are hidden in every case. OnCreateControl shows the options panel and
            // its title with the remaining options.
            ewPanelCrearAlbaranesPedidosProduccion.Visible = false;
            ewPanelPermiteModificarManualmente.Visible = false;
            ewPanelTrabajarAlmacenLinea.Visible = false;

            #region Tipo de relacion

            // Unlike the other combos, this list leaves out PreguntarProveedorFijo; that value is
            // only assigned in code, for GenerarPedidos relations.
            var lCmbitemsCriterios = new Dictionary<string, OpcionesBusquedaProveedor>();
            ewCmbCriterio.Items.Clear();
            foreach (var rel in Enum.GetValues(typeof(OpcionesBusquedaProveedor)))
            {
                //#33594  (1) Ponemos aquí la condición, como estaba
                if ((OpcionesBusquedaProveedor)rel != OpcionesBusquedaProveedor.PreguntarProveedorFijo)
                    lCmbitemsCriterios.Add(((Enum)rel).__GetDescription(), (OpcionesBusquedaProveedor)rel);
            }
            ewCmbCriterio.DisplayMember = "Key";
            ewCmbCriterio.ValueMember = "Value";
            ewCmbCriterio.DataSource = lCmbitemsCriterios.ToList();
            // Subscribed after DataSource is set, so loading the list does not overwrite the
            // relations; the SelectedValue assignment at the end of _Binding does raise it.
            ewCmbCriterio.SelectedValueChanged += ewCmbCriterio_SelectedValueChanged;

            #endregion Tipo de relacion

        }

        #endregion METODOS PRIVADOS

        #region EVENTOS CONTROLES

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // This runs after the designer and _Initialize. It shows the options section whatever
            // the designer set.
            this.ewPanelOpciones.Visible = true;
            this.ewPanelTituloOpciones.Visible = true;
        }

        /// <summary>Evento al terminar de cargar el grid de prioridades.
        /// Lo usamos para numerar las filas y ajustar su altura.</summary>
        public void DataGridViewBindingCompleteEventHandler(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            var lIndex = 1;
            var lAltoColumna = 25;
            // Integer division of the free height among the rows, which replaces the initial 25;
            // for example, a 100-pixel grid with a 25-pixel header and 4 rows gives (100-25)/4 =
            // 18 pixels per row, leaving 3 pixels unused.
            lAltoColumna = (ewGridPrioridades.Size.Height - ewGridPrioridades.ColumnHeadersHeight) / ewGridPrioridades.Rows.Count;
            foreach (DataGridViewRow lRow in ewGridPrioridades.Rows)
            {
                // Numbers rows by their position in the grid, not by _Orden; it runs again on
                // every rebind, so labels stay in sequence after a reorder.
                lRow.Cells["Orden"].Value = $"{lIndex++} º";
                lRow.Height = lAltoColumna;
            }
            ewGridPrioridades.Columns["Orden"].ReadOnly = true;
        }

        #endregion EVENTOS CONTROLES

        #region METODOS HEREDADOS (OVERRIDES)

        /// <summary>
        /// Metodo que carga la configuración en los controles del layout.
        /// </summary>
        public override void _Binding()
        {
            base._Binding();

            // Requires the config's _ewMante to be an Empresa; the cast throws otherwise.
            var loEmpresa = (Empresa)_Config._ewMante;

            // Reset on every call, because an earlier binding for a consolidated company may have
            // hidden both panels.
            ewPanelTituloRelacion.Visible = true;
            ewPanelRelacion.Visible = true;

            // A consolidated company loses the relation section completely; a company that is not
            // its own stock company keeps the section but sees a warning, and _BloquearControles
            // makes it read-only.
            if (loEmpresa._Tipo == "Consolidada")
            {
                ewPanelError.Visible = true;
                this.ewPanelTituloRelacion.Visible = false;
                this.ewPanelRelacion.Visible = false;
                // The message inserts the _Nombre2 of the object returned by
                // GAPED._Get_Objeto_Modulo().
                ewLabelError.Text = $"La empresa no puede utilizar el addon {GAPED._Get_Objeto_Modulo()._Nombre2} ya que es una empresa consolidada";
            }
            else if (loEmpresa._EmpStock != loEmpresa._Codigo)
            {
                ewPanelError.Visible = true;
                ewLabelError.Text = $"Solo se pueden modificar dichas opciones desde la empresa definida como empresa stock ({loEmpresa._EmpStock})";
            }
            else
            {
                ewPanelError.Visible = false;
            }

            // Cleared first because _Binding can run more than once, and WinForms throws when a
            // second binding targets the same control property.
            ewCmbRelacionPedidos.DataBindings.Clear();
            ewCmbRelacionPedidos.DataBindings.Add("SelectedValue", _Config, "_TipoRelacion");
            // Reads _TipoRelacion from the config and not from the combo, because the
            // SelectedValueChanged handler was not running when the binding first set the value.
            EvaluarVisibilidadAvisoAutomatico();

            txtProveedorFijo.DataBindings.Clear();
            txtProveedorFijo.DataBindings.Add("_Codigo", _Config, "_ProveedorFijo");

            ckCrearAlbaranesPedidosProduccion.DataBindings.Clear();
            ckCrearAlbaranesPedidosProduccion.DataBindings.Add("Checked", _Config, "_CrearAlbaranesPedidosProduccion");

            ckPermiteModificarManualmente.DataBindings.Clear();
            ckPermiteModificarManualmente.DataBindings.Add("Checked", _Config, "_PermiteModificarManualmente");

            ckNoTenerEnCuentaUnidadesCalculo.DataBindings.Clear();
            ckNoTenerEnCuentaUnidadesCalculo.DataBindings.Add("Checked", _Config, "_NoTenerEnCuentaUnidadesCalculo");

            ckTenerEnCuentaUnidadesProducCalc.DataBindings.Clear();
            ckTenerEnCuentaUnidadesProducCalc.DataBindings.Add("Checked", _Config, "_TenerEnCuentaUnidadesProducCalc");

            ewcCmbAlmacenLinea.DataBindings.Clear();
            ewcCmbAlmacenLinea.DataBindings.Add("SelectedValue", _Config, "_TipoAlmacenLinea");

            // Rebinding raises DataBindingComplete, which numbers the rows and resizes them.
            ewGridPrioridades.DataSource = _Config._RelacionPedidosCompra.ToList();
            // Needs at least one relation, because First throws on an empty list. Setting the
            // value raises ewCmbCriterio_SelectedValueChanged, which copies the first relation's
            // option to every relation.
            ewCmbCriterio.SelectedValue = _Config._RelacionPedidosCompra.
                                        ToList().First()._OpcionSeleccionada;
        }

        /// <summary>
        /// Bloquea los controles pasados por parámetro, el layout o los que siguen estando activos al resto del layout.
        /// </summary>
        /// <param name="tlReadOnly"></param>
        public override void _BloquearControles(bool tlReadOnly)
        {
            // A company that is not its own stock company always ends up read-only, even when the
            // caller asks for editing.
            if (!tlReadOnly && (((Empresa)_Config._ewMante)._EmpStock != _Config._ewMante._Codigo))
            {
                tlReadOnly = true;
            }
            base._BloquearControles(tlReadOnly);
            ewCmbCriterio.Enabled = !tlReadOnly;
            ewCmbRelacionPedidos.Enabled = !tlReadOnly;
            ckCrearAlbaranesPedidosProduccion.Enabled = !tlReadOnly;
            ckCrearAlbaranesPedidosProduccion.Enabled = !tlReadOnly;
            ckPermiteModificarManualmente.Enabled = !tlReadOnly;
            ckNoTenerEnCuentaUnidadesCalculo.Enabled = !tlReadOnly;
            ckTenerEnCuentaUnidadesProducCalc.Enabled = !tlReadOnly;
            ewcCmbAlmacenLinea.Enabled = !tlReadOnly;
            btUp.Enabled = !tlReadOnly;
            btDown.Enabled = !tlReadOnly;
            // Makes the whole grid read-only or editable; the Orden and Tipo columns stay
            // read-only either way because they set that flag themselves.
            ewGridPrioridades.ReadOnly = tlReadOnly;
            txtProveedorFijo._ReadOnly = tlReadOnly;
        }

        #endregion METODOS HEREDADOS (OVERRIDES)

        #region Botoneras
        private void btUp_Click(object sender, EventArgs e)
        {
            if (ewGridPrioridades.SelectedRows.Count > 0)
            {
                var foundRow = ewGridPrioridades.SelectedRows[0];
                var loRel = (Negocio.Clases.GAPedConfig.ConfigRelaciones.ConfigRelacion)foundRow.DataBoundItem;
                // A relation at _Orden 1 is already first and cannot move up.
                if (loRel._Orden > 1)
                {
                    var loRelSiguiente = _Config._RelacionPedidosCompra.ToList().Where(loRelTmp => loRelTmp._Orden == loRel._Orden - 1).First();
                    if (loRelSiguiente != null)
                    {
                        // Swaps the two _Orden values: if the selected row has 3, the row that had
                        // 2 gets 3 and the selected one gets 2.
                        loRelSiguiente._Orden = loRel._Orden;
                        loRel._Orden -= 1;

                        ewGridPrioridades.DataSource = _Config._RelacionPedidosCompra.ToList();
                        // Reselects the moved row by treating row index as _Orden - 1, which
                        // relies on the relations being listed in _Orden order.
                        ewGridPrioridades.Rows[loRel._Orden - 1].Selected = true;
                    }
                }
            }
        }
        private void btDown_Click(object sender, EventArgs e)
        {
            if (ewGridPrioridades.SelectedRows.Count > 0)
            {
                var foundRow = ewGridPrioridades.SelectedRows[0];
                var loRel = (Negocio.Clases.GAPedConfig.ConfigRelaciones.ConfigRelacion)foundRow.DataBoundItem;
                // Compares with the row count, so the last row (for example _Orden 3 of 3 rows)
                // cannot move down.
                if (loRel._Orden < ewGridPrioridades.Rows.Count)
                {
                    var loRelSiguiente = _Config._RelacionPedidosCompra.ToList().Where(loRelTmp => loRelTmp._Orden == loRel._Orden + 1).First();
                    if (loRelSiguiente != null)
                    {
                        loRelSiguiente._Orden = loRel._Orden;
                        loRel._Orden += 1;
                        ewGridPrioridades.DataSource = _Config._RelacionPedidosCompra.ToList();
                        ewGridPrioridades.Rows[loRel._Orden - 1].Selected = true;
                    }
                }
            }
        }
        private void btInfo_Click(object sender, EventArgs e)
        {
            // The help page address is a global variable read through EW_GLOBAL._GetVariable,
            // followed by a fixed relative path.
            var lFrm = new frmInformativo(true)
            {
                _Web = $"{ew.@global.EW_GLOBAL._GetVariable("wc_DescargasSage50")}help/gestion_pedidos_configuracion.html"
            };
            lFrm.ShowDialog(); ;
        }
        #endregion

        #region CELLS
        private void ewGridPrioridades_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            //Si se quiere editar una celda las opciones segun tipo, añadimos las opciones posibles
            var loRow = ewGridPrioridades.Rows[e.RowIndex];
            var loRel = (Negocio.Clases.GAPedConfig.ConfigRelaciones.ConfigRelacion)loRow.DataBoundItem;
            // Only the Proveedor column gets a per-row list; the other columns are read-only.
            if (e.ColumnIndex == ewGridPrioridades.Columns["Proveedor"].Index)
            {
                var loComboBoxCell = (DataGridViewComboBoxCell)loRow.Cells["Proveedor"];
                var lCmbitemsOpcionesProv = new Dictionary<string, OpcionesBusquedaProveedor>();
                // Replaces this cell's list with only the options that _OpcionesPermitias returns
                // for the row's relation, so the user cannot pick one outside it.
                foreach (var rel in loRel._OpcionesPermitias())
                {
                    lCmbitemsOpcionesProv.Add(((Enum)(object)rel).__GetDescription(), rel);
                }
                loComboBoxCell.DataSource = lCmbitemsOpcionesProv.ToList();
            }
        }

        #endregion CELLS

        #region #33594  Añadimos porque cuando salimos del CMB tambien tenemos que actualizar la BD
        private void ewCmbCriterio_SelectedValueChanged(object sender, EventArgs e)
        {
            // The type check skips the update when nothing is selected and SelectedValue is null.
            if (ewCmbCriterio.SelectedValue is OpcionesBusquedaProveedor)
            {
                // One criterion applies to every relation. For example, choosing Preguntar stores
                // PreguntarProveedorFijo on GenerarPedidos relations and Preguntar on all the
                // others.
                foreach (var lRel in _Config._RelacionPedidosCompra.ToList())
                {
                    //#51604 => En el tipo GenerarPedidos no se permite "Primero lo que tenga predefinido el Artículo o preguntar el proveedor"
                    // porque no está claro si tendría que preguntar
                    if (lRel._Tipo == TipoRelacion.GenerarPedidos &&
                        (OpcionesBusquedaProveedor)ewCmbCriterio.SelectedValue == OpcionesBusquedaProveedor.Preguntar)
                    {
                        lRel._OpcionSeleccionada = OpcionesBusquedaProveedor.PreguntarProveedorFijo;
                    }
                    else
                    {
                        lRel._OpcionSeleccionada = (OpcionesBusquedaProveedor)ewCmbCriterio.SelectedValue;
                    }
                }
            }
        }
        #endregion

        private void EwCmbRelacionPedidos_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectedValue is an object, so Equals compares it with the boxed enum; a null
            // selection hides the label.
            lblAutomaticoEscandallos.Visible = FormaRelacion.Automatica.Equals(((ewcombobox)sender).SelectedValue);
        }

        private void EvaluarVisibilidadAvisoAutomatico()
        {
            // Always shown in the designer so the label can be seen while editing the layout.
            lblAutomaticoEscandallos.Visible = DesignMode || _Config._TipoRelacion == FormaRelacion.Automatica;
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Designer container for components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // Only on an explicit Dispose call; base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GAPedConfig));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtabcontrolConfig = new brinoria.objetos.ewtabcontrol();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.ewTableLayoutConfig = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelOpciones = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelCrearAlbaranesPedidosProduccion = new brinoria.objetos.ewpanel();
            this.ckCrearAlbaranesPedidosProduccion = new brinoria.objetos.ewcheckbox();
            this.ewPanelPermiteModificarManualmente = new brinoria.objetos.ewpanel();
            this.ckPermiteModificarManualmente = new brinoria.objetos.ewcheckbox();
            this.ewPanelNoTenerEnCuentaUnidadesCalculo = new brinoria.objetos.ewpanel();
            this.ckNoTenerEnCuentaUnidadesCalculo = new brinoria.objetos.ewcheckbox();
            this.ewPanelTenerEnCuentaUnidadesProducCalc = new brinoria.objetos.ewpanel();
            this.ckTenerEnCuentaUnidadesProducCalc = new brinoria.objetos.ewcheckbox();
            this.ewPanelTrabajarAlmacenLinea = new brinoria.objetos.ewpanel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewcCmbAlmacenLinea = new brinoria.objetos.ewcombobox();
            this.ewPanelTituloRelacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelRelacion = new brinoria.objetos.ewpanel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewCmbCriterio = new brinoria.objetos.ewcombobox();
            this.txtProveedorFijo = new brinoria.txtbox.UserControls.txtProveed();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.btInfo = new brinoria.objetos.ewbutton();
            this.btDown = new brinoria.objetos.ewbutton();
            this.btUp = new brinoria.objetos.ewbutton();
            this.ewCmbRelacionPedidos = new brinoria.objetos.ewcombobox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewGridPrioridades = new brinoria.objetos.ewgrid();
            this.ewPanelError = new brinoria.objetos.ewpanel();
            this.ewImagenAdvertencia = new brinoria.objetos.ewImagen();
            this.ewLabelError = new brinoria.objetos.ewlabel();
            this.lblAutomaticoEscandallos = new brinoria.objetos.ewlabel();
            this.ewtabcontrolConfig.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.ewTableLayoutConfig.SuspendLayout();
            this.ewPanelOpciones.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelCrearAlbaranesPedidosProduccion.SuspendLayout();
            this.ewPanelPermiteModificarManualmente.SuspendLayout();
            this.ewPanelNoTenerEnCuentaUnidadesCalculo.SuspendLayout();
            this.ewPanelTenerEnCuentaUnidadesProducCalc.SuspendLayout();
            this.ewPanelTrabajarAlmacenLinea.SuspendLayout();
            this.ewPanelTituloRelacion.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewPanelRelacion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridPrioridades)).BeginInit();
            this.ewPanelError.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenAdvertencia)).BeginInit();
            this.SuspendLayout();
            // 
            // ewtabcontrolConfig
            // 
            this.ewtabcontrolConfig._NavegacionTeclasEspeciales = false;
            this.ewtabcontrolConfig._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabcontrolConfig._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabcontrolConfig.Controls.Add(this.tabPageGeneral);
            this.ewtabcontrolConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrolConfig.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabcontrolConfig.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrolConfig.Name = "ewtabcontrolConfig";
            this.ewtabcontrolConfig.SelectedIndex = 0;
            this.ewtabcontrolConfig.Size = new System.Drawing.Size(976, 473);
            this.ewtabcontrolConfig.TabIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageGeneral.Controls.Add(this.ewTableLayoutConfig);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 25);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(968, 444);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            // 
            // ewTableLayoutConfig
            // 
            this.ewTableLayoutConfig.ColumnCount = 1;
            this.ewTableLayoutConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableLayoutConfig.Controls.Add(this.ewPanelOpciones, 0, 4);
            this.ewTableLayoutConfig.Controls.Add(this.ewPanelTituloRelacion, 0, 1);
            this.ewTableLayoutConfig.Controls.Add(this.ewPanelTituloOpciones, 0, 3);
            this.ewTableLayoutConfig.Controls.Add(this.ewPanelRelacion, 0, 2);
            this.ewTableLayoutConfig.Controls.Add(this.ewPanelError, 0, 0);
            this.ewTableLayoutConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTableLayoutConfig.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTableLayoutConfig.Location = new System.Drawing.Point(3, 3);
            this.ewTableLayoutConfig.Margin = new System.Windows.Forms.Padding(0);
            this.ewTableLayoutConfig.Name = "ewTableLayoutConfig";
            this.ewTableLayoutConfig.RowCount = 5;
            this.ewTableLayoutConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewTableLayoutConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewTableLayoutConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutConfig.Size = new System.Drawing.Size(962, 438);
            this.ewTableLayoutConfig.TabIndex = 0;
            // 
            // ewPanelOpciones
            // 
            this.ewPanelOpciones.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewPanelOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelOpciones.Location = new System.Drawing.Point(0, 301);
            this.ewPanelOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelOpciones.Name = "ewPanelOpciones";
            this.ewPanelOpciones.Size = new System.Drawing.Size(962, 197);
            this.ewPanelOpciones.TabIndex = 3;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelCrearAlbaranesPedidosProduccion);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelPermiteModificarManualmente);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelNoTenerEnCuentaUnidadesCalculo);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTenerEnCuentaUnidadesProducCalc);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTrabajarAlmacenLinea);
            this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(962, 197);
            this.ewFlowLayoutPanel1.TabIndex = 5;
            // 
            // ewPanelCrearAlbaranesPedidosProduccion
            // 
            this.ewPanelCrearAlbaranesPedidosProduccion.AutoSize = true;
            this.ewPanelCrearAlbaranesPedidosProduccion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelCrearAlbaranesPedidosProduccion.Controls.Add(this.ckCrearAlbaranesPedidosProduccion);
            this.ewPanelCrearAlbaranesPedidosProduccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelCrearAlbaranesPedidosProduccion.Location = new System.Drawing.Point(0, 0);
            this.ewPanelCrearAlbaranesPedidosProduccion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelCrearAlbaranesPedidosProduccion.Name = "ewPanelCrearAlbaranesPedidosProduccion";
            this.ewPanelCrearAlbaranesPedidosProduccion.Size = new System.Drawing.Size(561, 27);
            this.ewPanelCrearAlbaranesPedidosProduccion.TabIndex = 7;
            // 
            // ckCrearAlbaranesPedidosProduccion
            // 
            this.ckCrearAlbaranesPedidosProduccion._GuardarEnSettings = false;
            this.ckCrearAlbaranesPedidosProduccion._OpcionConfiguracion = "";
            this.ckCrearAlbaranesPedidosProduccion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckCrearAlbaranesPedidosProduccion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckCrearAlbaranesPedidosProduccion.AutoSize = true;
            this.ckCrearAlbaranesPedidosProduccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckCrearAlbaranesPedidosProduccion.Location = new System.Drawing.Point(10, 4);
            this.ckCrearAlbaranesPedidosProduccion.Margin = new System.Windows.Forms.Padding(2);
            this.ckCrearAlbaranesPedidosProduccion.Name = "ckCrearAlbaranesPedidosProduccion";
            this.ckCrearAlbaranesPedidosProduccion.Size = new System.Drawing.Size(549, 21);
            this.ckCrearAlbaranesPedidosProduccion.TabIndex = 6;
            this.ckCrearAlbaranesPedidosProduccion.Text = "Generar albaranes de producción para artículos con escandallo o fórmula de producción";
            this.ckCrearAlbaranesPedidosProduccion.UseVisualStyleBackColor = true;
            // 
            // ewPanelPermiteModificarManualmente
            // 
            this.ewPanelPermiteModificarManualmente.AutoSize = true;
            this.ewPanelPermiteModificarManualmente.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelPermiteModificarManualmente.Controls.Add(this.ckPermiteModificarManualmente);
            this.ewPanelPermiteModificarManualmente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPermiteModificarManualmente.Location = new System.Drawing.Point(0, 27);
            this.ewPanelPermiteModificarManualmente.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPermiteModificarManualmente.Name = "ewPanelPermiteModificarManualmente";
            this.ewPanelPermiteModificarManualmente.Size = new System.Drawing.Size(707, 27);
            this.ewPanelPermiteModificarManualmente.TabIndex = 8;
            // 
            // ckPermiteModificarManualmente
            // 
            this.ckPermiteModificarManualmente._GuardarEnSettings = false;
            this.ckPermiteModificarManualmente._OpcionConfiguracion = "";
            this.ckPermiteModificarManualmente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckPermiteModificarManualmente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckPermiteModificarManualmente.AutoSize = true;
            this.ckPermiteModificarManualmente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckPermiteModificarManualmente.Location = new System.Drawing.Point(10, 4);
            this.ckPermiteModificarManualmente.Margin = new System.Windows.Forms.Padding(2);
            this.ckPermiteModificarManualmente.Name = "ckPermiteModificarManualmente";
            this.ckPermiteModificarManualmente.Size = new System.Drawing.Size(695, 21);
            this.ckPermiteModificarManualmente.TabIndex = 7;
            this.ckPermiteModificarManualmente.Text = "Permitir modificar manualmente relación entre pedidos de venta y pedidos de compra o albaranes de producción";
            this.ckPermiteModificarManualmente.UseVisualStyleBackColor = true;
            // 
            // ewPanelNoTenerEnCuentaUnidadesCalculo
            // 
            this.ewPanelNoTenerEnCuentaUnidadesCalculo.AutoSize = true;
            this.ewPanelNoTenerEnCuentaUnidadesCalculo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelNoTenerEnCuentaUnidadesCalculo.Controls.Add(this.ckNoTenerEnCuentaUnidadesCalculo);
            this.ewPanelNoTenerEnCuentaUnidadesCalculo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelNoTenerEnCuentaUnidadesCalculo.Location = new System.Drawing.Point(0, 54);
            this.ewPanelNoTenerEnCuentaUnidadesCalculo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelNoTenerEnCuentaUnidadesCalculo.Name = "ewPanelNoTenerEnCuentaUnidadesCalculo";
            this.ewPanelNoTenerEnCuentaUnidadesCalculo.Size = new System.Drawing.Size(665, 27);
            this.ewPanelNoTenerEnCuentaUnidadesCalculo.TabIndex = 8;
            // 
            // ckNoTenerEnCuentaUnidadesCalculo
            // 
            this.ckNoTenerEnCuentaUnidadesCalculo._GuardarEnSettings = false;
            this.ckNoTenerEnCuentaUnidadesCalculo._OpcionConfiguracion = "";
            this.ckNoTenerEnCuentaUnidadesCalculo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckNoTenerEnCuentaUnidadesCalculo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckNoTenerEnCuentaUnidadesCalculo.AutoSize = true;
            this.ckNoTenerEnCuentaUnidadesCalculo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckNoTenerEnCuentaUnidadesCalculo.Location = new System.Drawing.Point(10, 4);
            this.ckNoTenerEnCuentaUnidadesCalculo.Margin = new System.Windows.Forms.Padding(2);
            this.ckNoTenerEnCuentaUnidadesCalculo.Name = "ckNoTenerEnCuentaUnidadesCalculo";
            this.ckNoTenerEnCuentaUnidadesCalculo.Size = new System.Drawing.Size(653, 21);
            this.ckNoTenerEnCuentaUnidadesCalculo.TabIndex = 8;
            this.ckNoTenerEnCuentaUnidadesCalculo.Text = "Excluir unidades de líneas de pedido de venta con estado DI (Disponible) en unidades pendientes de servir";
            this.ckNoTenerEnCuentaUnidadesCalculo.UseVisualStyleBackColor = true;
            // 
            // ewPanelTenerEnCuentaUnidadesProducCalc
            // 
            this.ewPanelTenerEnCuentaUnidadesProducCalc.AutoSize = true;
            this.ewPanelTenerEnCuentaUnidadesProducCalc.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTenerEnCuentaUnidadesProducCalc.Controls.Add(this.ckTenerEnCuentaUnidadesProducCalc);
            this.ewPanelTenerEnCuentaUnidadesProducCalc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTenerEnCuentaUnidadesProducCalc.Location = new System.Drawing.Point(0, 81);
            this.ewPanelTenerEnCuentaUnidadesProducCalc.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTenerEnCuentaUnidadesProducCalc.Name = "ewPanelTenerEnCuentaUnidadesProducCalc";
            this.ewPanelTenerEnCuentaUnidadesProducCalc.Size = new System.Drawing.Size(814, 27);
            this.ewPanelTenerEnCuentaUnidadesProducCalc.TabIndex = 8;
            // 
            // ckTenerEnCuentaUnidadesProducCalc
            // 
            this.ckTenerEnCuentaUnidadesProducCalc._GuardarEnSettings = false;
            this.ckTenerEnCuentaUnidadesProducCalc._OpcionConfiguracion = "";
            this.ckTenerEnCuentaUnidadesProducCalc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckTenerEnCuentaUnidadesProducCalc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckTenerEnCuentaUnidadesProducCalc.AutoSize = true;
            this.ckTenerEnCuentaUnidadesProducCalc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckTenerEnCuentaUnidadesProducCalc.Location = new System.Drawing.Point(10, 4);
            this.ckTenerEnCuentaUnidadesProducCalc.Margin = new System.Windows.Forms.Padding(2);
            this.ckTenerEnCuentaUnidadesProducCalc.Name = "ckTenerEnCuentaUnidadesProducCalc";
            this.ckTenerEnCuentaUnidadesProducCalc.Size = new System.Drawing.Size(802, 21);
            this.ckTenerEnCuentaUnidadesProducCalc.TabIndex = 9;
            this.ckTenerEnCuentaUnidadesProducCalc.Text = "Excluir unidades de líneas relacionadas con pedidos de compra o albaranes de producción en unidades pendientes de servir/recibir";
            this.ckTenerEnCuentaUnidadesProducCalc.UseVisualStyleBackColor = true;
            // 
            // ewPanelTrabajarAlmacenLinea
            // 
            this.ewPanelTrabajarAlmacenLinea.AutoSize = true;
            this.ewPanelTrabajarAlmacenLinea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTrabajarAlmacenLinea.Controls.Add(this.ewlabel4);
            this.ewPanelTrabajarAlmacenLinea.Controls.Add(this.ewcCmbAlmacenLinea);
            this.ewPanelTrabajarAlmacenLinea.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTrabajarAlmacenLinea.Location = new System.Drawing.Point(0, 108);
            this.ewPanelTrabajarAlmacenLinea.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTrabajarAlmacenLinea.Name = "ewPanelTrabajarAlmacenLinea";
            this.ewPanelTrabajarAlmacenLinea.Size = new System.Drawing.Size(420, 32);
            this.ewPanelTrabajarAlmacenLinea.TabIndex = 6;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(9, 9);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(211, 17);
            this.ewlabel4.TabIndex = 3;
            this.ewlabel4.Text = "Trabajar con almacén por línea en:";
            // 
            // ewcCmbAlmacenLinea
            // 
            this.ewcCmbAlmacenLinea._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcCmbAlmacenLinea._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcCmbAlmacenLinea.BackColor = System.Drawing.SystemColors.Window;
            this.ewcCmbAlmacenLinea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcCmbAlmacenLinea.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcCmbAlmacenLinea.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcCmbAlmacenLinea.FormattingEnabled = true;
            this.ewcCmbAlmacenLinea.Location = new System.Drawing.Point(226, 5);
            this.ewcCmbAlmacenLinea.Name = "ewcCmbAlmacenLinea";
            this.ewcCmbAlmacenLinea.Size = new System.Drawing.Size(191, 24);
            this.ewcCmbAlmacenLinea.TabIndex = 10;
            // 
            // ewPanelTituloRelacion
            // 
            this.ewPanelTituloRelacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRelacion._Panel.Name = "_Panel";
            this.ewPanelTituloRelacion._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloRelacion._Panel.TabIndex = 1;
            this.ewPanelTituloRelacion._Titulo = "Relación pedidos venta/compra";
            this.ewPanelTituloRelacion.AllowDrop = true;
            this.ewPanelTituloRelacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRelacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloRelacion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRelacion.Location = new System.Drawing.Point(0, 43);
            this.ewPanelTituloRelacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRelacion.Name = "ewPanelTituloRelacion";
            this.ewPanelTituloRelacion.Size = new System.Drawing.Size(962, 28);
            this.ewPanelTituloRelacion.TabIndex = 1;
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.AllowDrop = true;
            this.ewPanelTituloOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(962, 28);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Otras opciones de configuración";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(0, 273);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(962, 28);
            this.ewPanelTituloOpciones.TabIndex = 1;
            // 
            // ewPanelRelacion
            // 
            this.ewPanelRelacion.AutoSize = true;
            this.ewPanelRelacion.Controls.Add(this.lblAutomaticoEscandallos);
            this.ewPanelRelacion.Controls.Add(this.ewlabel5);
            this.ewPanelRelacion.Controls.Add(this.ewCmbCriterio);
            this.ewPanelRelacion.Controls.Add(this.txtProveedorFijo);
            this.ewPanelRelacion.Controls.Add(this.ewlabel3);
            this.ewPanelRelacion.Controls.Add(this.btInfo);
            this.ewPanelRelacion.Controls.Add(this.btDown);
            this.ewPanelRelacion.Controls.Add(this.btUp);
            this.ewPanelRelacion.Controls.Add(this.ewCmbRelacionPedidos);
            this.ewPanelRelacion.Controls.Add(this.ewlabel2);
            this.ewPanelRelacion.Controls.Add(this.ewlabel1);
            this.ewPanelRelacion.Controls.Add(this.ewGridPrioridades);
            this.ewPanelRelacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelRelacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelRelacion.Location = new System.Drawing.Point(0, 71);
            this.ewPanelRelacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelRelacion.Name = "ewPanelRelacion";
            this.ewPanelRelacion.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewPanelRelacion.Size = new System.Drawing.Size(962, 202);
            this.ewPanelRelacion.TabIndex = 2;
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(12, 39);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(218, 17);
            this.ewlabel5.TabIndex = 10;
            this.ewlabel5.Text = "Criterio de selección del proveedor:";
            // 
            // ewCmbCriterio
            // 
            this.ewCmbCriterio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewCmbCriterio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewCmbCriterio.BackColor = System.Drawing.SystemColors.Window;
            this.ewCmbCriterio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewCmbCriterio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCmbCriterio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCmbCriterio.FormattingEnabled = true;
            this.ewCmbCriterio.Location = new System.Drawing.Point(356, 36);
            this.ewCmbCriterio.Name = "ewCmbCriterio";
            this.ewCmbCriterio.Size = new System.Drawing.Size(191, 24);
            this.ewCmbCriterio.TabIndex = 2;
            // 
            // txtProveedorFijo
            // 
            this.txtProveedorFijo._Alto_Despleg_Combo = 106;
            this.txtProveedorFijo._Ancho_Despleg_Combo = 197;
            this.txtProveedorFijo._AnchoCombo = 0;
            this.txtProveedorFijo._Autoload_Mante_FirstValue = false;
            this.txtProveedorFijo._CaracterAncho = ' ';
            this.txtProveedorFijo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtProveedorFijo._CrearManteSiCodigoNoExiste = true;
            this.txtProveedorFijo._Documento = null;
            this.txtProveedorFijo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedorFijo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProveedorFijo._ListaTodosCodigos")));
            this.txtProveedorFijo._Mostrar_Mensaje = true;
            this.txtProveedorFijo._Tipo_Visual = default(brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales);
            this.txtProveedorFijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedorFijo.Location = new System.Drawing.Point(356, 170);
            this.txtProveedorFijo.Margin = new System.Windows.Forms.Padding(2);
            this.txtProveedorFijo.Name = "txtProveedorFijo";
            this.txtProveedorFijo.Size = new System.Drawing.Size(330, 25);
            this.txtProveedorFijo.TabIndex = 5;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(10, 174);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(290, 17);
            this.ewlabel3.TabIndex = 7;
            this.ewlabel3.Text = "Proveedor fijo para pedidos de compra nuevos:";
            // 
            // btInfo
            // 
            this.btInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btInfo._Tooltip = "";
            this.btInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btInfo.Location = new System.Drawing.Point(553, 35);
            this.btInfo.Name = "btInfo";
            this.btInfo.Size = new System.Drawing.Size(25, 25);
            this.btInfo.TabIndex = 3;
            this.btInfo.UseVisualStyleBackColor = true;
            this.btInfo.Click += new System.EventHandler(this.btInfo_Click);
            // 
            // btDown
            // 
            this.btDown._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDown._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDown._Tooltip = "";
            this.btDown.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDown.Location = new System.Drawing.Point(437, 35);
            this.btDown.Name = "btDown";
            this.btDown.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btDown.Size = new System.Drawing.Size(79, 25);
            this.btDown.TabIndex = 4;
            this.btDown.Text = "Bajar";
            this.btDown.UseVisualStyleBackColor = true;
            this.btDown.Click += new System.EventHandler(this.btDown_Click);
            // 
            // btUp
            // 
            this.btUp._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btUp._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btUp._Tooltip = "";
            this.btUp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btUp.Location = new System.Drawing.Point(356, 35);
            this.btUp.Name = "btUp";
            this.btUp.Size = new System.Drawing.Size(79, 25);
            this.btUp.TabIndex = 3;
            this.btUp.Text = "Subir";
            this.btUp.UseVisualStyleBackColor = true;
            this.btUp.Click += new System.EventHandler(this.btUp_Click);
            // 
            // ewCmbRelacionPedidos
            // 
            this.ewCmbRelacionPedidos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewCmbRelacionPedidos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewCmbRelacionPedidos.BackColor = System.Drawing.SystemColors.Window;
            this.ewCmbRelacionPedidos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewCmbRelacionPedidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCmbRelacionPedidos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCmbRelacionPedidos.FormattingEnabled = true;
            this.ewCmbRelacionPedidos.Location = new System.Drawing.Point(356, 8);
            this.ewCmbRelacionPedidos.Name = "ewCmbRelacionPedidos";
            this.ewCmbRelacionPedidos.Size = new System.Drawing.Size(191, 24);
            this.ewCmbRelacionPedidos.TabIndex = 1;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(10, 39);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(324, 17);
            this.ewlabel2.TabIndex = 1;
            this.ewlabel2.Text = "Prioridad en tipo de relación con pedidos de compra:";
            this.ewlabel2.Visible = false;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 8);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(323, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Relacionar pedidos de venta con pedidos de compra:";
            // 
            // ewGridPrioridades
            // 
            this.ewGridPrioridades._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridPrioridades._FiltrarPorColumna = false;
            this.ewGridPrioridades.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridPrioridades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridPrioridades.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridPrioridades.EnableHeadersVisualStyles = false;
            this.ewGridPrioridades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridPrioridades.Location = new System.Drawing.Point(356, 65);
            this.ewGridPrioridades.MultiSelect = false;
            this.ewGridPrioridades.Name = "ewGridPrioridades";
            this.ewGridPrioridades.RowHeadersVisible = false;
            this.ewGridPrioridades.RowHeadersWidth = 40;
            this.ewGridPrioridades.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewGridPrioridades.Size = new System.Drawing.Size(570, 100);
            this.ewGridPrioridades.TabIndex = 4;
            this.ewGridPrioridades.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.ewGridPrioridades_CellBeginEdit);
            // 
            // ewPanelError
            // 
            this.ewPanelError.AutoSize = true;
            this.ewPanelError.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelError.Controls.Add(this.ewImagenAdvertencia);
            this.ewPanelError.Controls.Add(this.ewLabelError);
            this.ewPanelError.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelError.Location = new System.Drawing.Point(0, 0);
            this.ewPanelError.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelError.Name = "ewPanelError";
            this.ewPanelError.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelError.Size = new System.Drawing.Size(114, 43);
            this.ewPanelError.TabIndex = 0;
            // 
            // ewImagenAdvertencia
            // 
            this.ewImagenAdvertencia.Image = ((System.Drawing.Image)(resources.GetObject("ewImagenAdvertencia.Image")));
            this.ewImagenAdvertencia.Location = new System.Drawing.Point(10, 10);
            this.ewImagenAdvertencia.Name = "ewImagenAdvertencia";
            this.ewImagenAdvertencia.Size = new System.Drawing.Size(25, 25);
            this.ewImagenAdvertencia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.ewImagenAdvertencia.TabIndex = 7;
            this.ewImagenAdvertencia.TabStop = false;
            // 
            // ewLabelError
            // 
            this.ewLabelError._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Red;
            this.ewLabelError.AutoSize = true;
            this.ewLabelError.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelError.Location = new System.Drawing.Point(37, 14);
            this.ewLabelError.Name = "ewLabelError";
            this.ewLabelError.Size = new System.Drawing.Size(74, 17);
            this.ewLabelError.TabIndex = 0;
            this.ewLabelError.Text = "Texto error";
            // 
            // lblAutomaticoEscandallos
            // 
            this.lblAutomaticoEscandallos.AutoSize = true;
            this.lblAutomaticoEscandallos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAutomaticoEscandallos.Location = new System.Drawing.Point(564, 8);
            this.lblAutomaticoEscandallos.Name = "lblAutomaticoEscandallos";
            this.lblAutomaticoEscandallos.Size = new System.Drawing.Size(350, 17);
            this.lblAutomaticoEscandallos.TabIndex = 11;
            this.lblAutomaticoEscandallos.Text = "La relación automática no se aplica en artículos escandallo";
            // 
            // GAPedConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.ewtabcontrolConfig);
            this.Name = "GAPedConfig";
            this.Size = new System.Drawing.Size(976, 473);
            this.ewtabcontrolConfig.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.ewTableLayoutConfig.ResumeLayout(false);
            this.ewTableLayoutConfig.PerformLayout();
            this.ewPanelOpciones.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ewPanelCrearAlbaranesPedidosProduccion.ResumeLayout(false);
            this.ewPanelCrearAlbaranesPedidosProduccion.PerformLayout();
            this.ewPanelPermiteModificarManualmente.ResumeLayout(false);
            this.ewPanelPermiteModificarManualmente.PerformLayout();
            this.ewPanelNoTenerEnCuentaUnidadesCalculo.ResumeLayout(false);
            this.ewPanelNoTenerEnCuentaUnidadesCalculo.PerformLayout();
            this.ewPanelTenerEnCuentaUnidadesProducCalc.ResumeLayout(false);
            this.ewPanelTenerEnCuentaUnidadesProducCalc.PerformLayout();
            this.ewPanelTrabajarAlmacenLinea.ResumeLayout(false);
            this.ewPanelTrabajarAlmacenLinea.PerformLayout();
            this.ewPanelTituloRelacion.ResumeLayout(false);
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewPanelRelacion.ResumeLayout(false);
            this.ewPanelRelacion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridPrioridades)).EndInit();
            this.ewPanelError.ResumeLayout(false);
            this.ewPanelError.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenAdvertencia)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabPage tabPageGeneral;
        private brinoria.objetos.ewtablelayoutpanel ewTableLayoutConfig;
        private brinoria.objetos.ewpanel ewPanelOpciones;
        private brinoria.objetos.ewpanel ewPanelTenerEnCuentaUnidadesProducCalc;
        private brinoria.objetos.ewcheckbox ckTenerEnCuentaUnidadesProducCalc;
        private brinoria.objetos.ewpanel ewPanelNoTenerEnCuentaUnidadesCalculo;
        private brinoria.objetos.ewcheckbox ckNoTenerEnCuentaUnidadesCalculo;
        private brinoria.objetos.ewpanel ewPanelTrabajarAlmacenLinea;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewcombobox ewcCmbAlmacenLinea;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelCrearAlbaranesPedidosProduccion;
        private brinoria.objetos.ewcheckbox ckCrearAlbaranesPedidosProduccion;
        private brinoria.objetos.ewpanel ewPanelPermiteModificarManualmente;
        private brinoria.objetos.ewcheckbox ckPermiteModificarManualmente;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloRelacion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
        private brinoria.objetos.ewpanel ewPanelRelacion;
        private brinoria.txtbox.UserControls.txtProveed txtProveedorFijo;
        private brinoria.objetos.ewlabel ewlabel3;
        /// <summary>
        /// Its columns are added in _Initialize, not here, and code looks them up by the names
        /// "Orden" and "Proveedor".
        /// </summary>
        private brinoria.objetos.ewgrid ewGridPrioridades;
        private brinoria.objetos.ewbutton btInfo;
        private brinoria.objetos.ewbutton btDown;
        private brinoria.objetos.ewbutton btUp;
        private brinoria.objetos.ewcombobox ewCmbRelacionPedidos;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtabcontrol ewtabcontrolConfig;
        private brinoria.objetos.ewpanel ewPanelError;
        private brinoria.objetos.ewlabel ewLabelError;
        private brinoria.objetos.ewImagen ewImagenAdvertencia;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewcombobox ewCmbCriterio;
        /// <summary>
        /// Set from the relation type: by EvaluarVisibilidadAvisoAutomatico during binding and by
        /// EwCmbRelacionPedidos_SelectedValueChanged when the user changes it.
        /// </summary>
        private brinoria.objetos.ewlabel lblAutomaticoEscandallos;

        #endregion
    }
}
