/*
 * This Windows Forms maintenance form edits a pricing-formula record and keeps the record object
 * in step with its controls. The constructor builds the controls, fills the margin combo once and
 * subscribes the radio-button handlers, while `_Binding` ties each option group, numeric box and
 * check box to a named property of `_ewMante`. `_BloquearControles` sets a base read-only state
 * from the maintenance state, and `BloquearControlesDinamicos` then narrows it from whichever
 * options are checked. Each handler pushes its group's value to the object right away and re-runs
 * that narrowing, so dependent controls follow each click. An extra context-menu entry runs the
 * article update on the same `FormulasTCP` object, unless the record is read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.ewbase;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.@global;
using static brinoria.ewbase.ewMante;

namespace brinoria.articulo.Forms
{
    public class frmFormulasTCP : FormMante
    {
        #region [ Constructores ]

        /// <summary>
        /// Backing list for ewcomboboxMargen. The binding below uses SelectedIndex rather than
        /// SelectedValue, so the number stored is the entry's position in the list. That position
        /// matches the Key only while the entries are added in this 0, 1 order.
        /// </summary>
        private Dictionary<int, string> _dicMargenes = new Dictionary<int, string>();

        /// <summary>
        /// Constructor del formulario de fórmulas de tarifa.
        /// </summary>
        public frmFormulasTCP() :
            base()
        {
            // Must run before ConstructorPrivado, which sets the combo's data source and attaches
            // handlers to controls created here.
            InitializeComponent();

            ConstructorPrivado();
        }

        #endregion

        #region [ Bindings ]

        /// <summary>
        /// The base bindings are set up first. Each added binding pairs a control property with a
        /// record property named by a string, which the compiler does not check, so renaming either
        /// side means editing these strings.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();

            BindearControlPropiedadMante(ewradiobuttonGroupMargen, "_SelectedItemIndex", "_TipoMargen");
            BindearControlPropiedadMante(ewradiobuttonGroupRedondearPrecios, "_SelectedItemIndex", "_TipoRedondeo");
            BindearControlPropiedadMante(ewnudPosicionDecimal, "Value", "_Red_1");
            BindearControlPropiedadMante(ewnudRed21, "Value", "_Red_21");
            BindearControlPropiedadMante(ewnudRed22, "Value", "_Red_22");
            // The combo is bound by position, so `_Ap_redon` receives 0 or 1 from the order of
            // `_dicMargenes`.
            BindearControlPropiedadMante(ewcomboboxMargen, "SelectedIndex", "_Ap_redon");
            BindearControlPropiedadMante(ewradiobuttonGroupAPartirDe, "_SelectedItemIndex", "_Tipo_coste");
            BindearControlPropiedadMante(ewcheckboxAplicarDtosPVP, "Checked", "_Ap_desc");
            BindearControlPropiedadMante(ewcheckboxAplicarGastosPVP, "Checked", "_Ap_gasto");
            BindearControlPropiedadMante(ewcheckboxAplicarPrecioMinimo, "Checked", "_AplicarPrecioMinimoTarifa");
        }

        #endregion

        #region [ Sobreescritura Base ]

        /// <summary>
        /// The base locking runs first. This override then applies its own read-only flag to the
        /// formula-specific controls.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            bool tlReadOnly = false;

            // Only a new or edited record is editable. Every other state, including any not
            // listed, falls to read-only.
            switch (_ewMante._Estado)
            {
                case _EstadosMantenimiento.EntrandoNuevo:
                case _EstadosMantenimiento.EditandoRegistro:
                    tlReadOnly = false;
                    break;
                case _EstadosMantenimiento.EsperandoCodigo:
                case _EstadosMantenimiento.MostrandoRegistro:
                case _EstadosMantenimiento.SinRegistro:
                    tlReadOnly = true;
                    break;
                default:
                    tlReadOnly = true;
                    break;
            }

            // Also re-runs the dynamic rules, so a record shown read-only ends with every
            // dependent control locked as well.
            BloquearControles(tlReadOnly);
        }

        /// <summary>
        /// Sobreescribimos el metodo para añadir la opción de actualizar los artículos
        /// </summary>
        /// <param name="toMenuStrip"></param>
        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            // Keeps the base entries and appends one. Count - 1 is the new item's index because
            // nothing is added between the Add and these lookups.
            base._PrepararMenu(toMenuStrip);

            toMenuStrip.Items.Add("Asignar tarifas automáticas y margen en articulos");
            int ilAsignarTarifasArticulo = toMenuStrip.Items.Count - 1;
            toMenuStrip.Items[ilAsignarTarifasArticulo].Name = "Actualizararticulos";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(Evento_ActualizarArticulos);
        }
        #endregion

        #region [ Métodos Privados ]

        /// <summary>
        /// Creamos los datasource de los combos seleccionables una sola vez.
        /// </summary>
        private void ConstructorPrivado()
        {
            _Relleno = '0';//modificamos el caracter de relleno (por defecto en blanco)            

            //se ejecuta solo una vez
            _Preparar_DataSources_Combos();

            //Suscribir eventos
            SubscripcioEventos();
        }

        /// <summary>
        /// CheckedChanged fires both on the button being checked and on the one being unchecked. A
        /// handler on TarifaProveedorPredeterminado0 or RedondearPrecio1 therefore also runs when
        /// the user leaves that option, and controls depending on it get re-evaluated either way.
        /// </summary>
        private void SubscripcioEventos()
        {
            //eventos necesarios para asignar los valores a las varaibles
            ewradiobuttonNoRedondearPrecios0.CheckedChanged += new EventHandler(EwradiobuttonRedondearPreciosWriteValue_CheckedChanged);
            ewradiobuttonTerminacionTarifa2.CheckedChanged += new EventHandler(EwradiobuttonRedondearPreciosWriteValue_CheckedChanged);
            ewradiobuttonRedondearPrecio1.CheckedChanged += new EventHandler(EwradiobuttonRedondearPreciosWriteValueBloquear_CheckedChanged);
            ewradiobuttonTarifaProveedorPredeterminado0.CheckedChanged += new EventHandler(EwradiobuttonWriteValueBloquearControles_CheckedChanged);
            ewradiobuttonPrecioMedioCompra1.CheckedChanged += new EventHandler(EwradiobuttonTAPartirdDeWriteValue_CheckedChanged);
            ewradiobuttonUltimoCoste2.CheckedChanged += new EventHandler(EwradiobuttonTAPartirdDeWriteValue_CheckedChanged);
            ewradiobuttonAplicarMargenBeneficio0.CheckedChanged += new EventHandler(EwradiobuttonGroupMargenWriteValueBloquear_CheckedChanged);
            ewradiobuttonCambioManual1.CheckedChanged += new EventHandler(EwradiobuttonGroupMargenWriteValueBloquear_CheckedChanged);
            ewradiobuttonNoCalcularNada2.CheckedChanged += new EventHandler(EwradiobuttonGroupMargenWriteValueBloquear_CheckedChanged);
            ewradiobuttonPrecioMargen3.CheckedChanged += new EventHandler(EwradiobuttonGroupMargenWriteValueBloquear_CheckedChanged);

            ewnudRed21.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectNumericUpdown_MouseDown);
            ewnudRed22.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectNumericUpdown_MouseDown);
            ewnudPosicionDecimal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectNumericUpdown_MouseDown);
        }

        /// <summary>
        /// Selecting the whole text on click lets the user type over the current number instead of
        /// inserting digits into it.
        /// </summary>
        private void SelectNumericUpdown_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (sender is ewnumericupdown)
            {
                ewnumericupdown _egbucController = (ewnumericupdown)sender;
                _egbucController.Select(0, _egbucController.Text.Length);
            }
        }

        /// <summary>
        /// Este evento se llama al cambiar el tipo de margen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwradiobuttonGroupMargenWriteValueBloquear_CheckedChanged(object sender, EventArgs e)
        {
            // The name box's ReadOnly flag serves as the "record not editable" signal. Without
            // this guard, a locked form would still write values and re-run the enabling rules.
            if (ewtextboxNombre.ReadOnly)
            {
                //la tarifa es de solo lectura , no gestionamos
                return;
            }

            //volcamos el valor sobre el objeto 
            DataBindingsWriteValue(ewradiobuttonGroupMargen);

            //alteramos el estado del resto de controles
            BloquearControlesDinamicos(false);
        }

        /// <summary>
        /// Enviamos el valor del control si no se trata de solo lectura
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwradiobuttonRedondearPreciosWriteValue_CheckedChanged(object sender, EventArgs e)
        {
            if (ewtextboxNombre.ReadOnly)
            {
                //la tarifa es de solo lectura , no gestionamos
                return;
            }

            // The value is written at once rather than waiting for the control's validation, so
            // the record holds the new option even if focus never leaves the group.
            DataBindingsWriteValue(ewradiobuttonGroupRedondearPrecios);
        }

        /// <summary>
        /// Este evento se llama tanto por P.M. compra como por último coste
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwradiobuttonTAPartirdDeWriteValue_CheckedChanged(object sender, EventArgs e)
        {
            if (ewtextboxNombre.ReadOnly)
            {
                //la tarifa es de solo lectura , no gestionamos
                return;
            }

            //volcamos el valor sobre el objeto 
            DataBindingsWriteValue(ewradiobuttonGroupAPartirDe);

        }

        /// <summary>
        /// Enviamos el valor del control si no se trata de solo lectura
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwradiobuttonRedondearPreciosWriteValueBloquear_CheckedChanged(object sender, EventArgs e)
        {
            if (ewtextboxNombre.ReadOnly)
            {
                //la tarifa es de solo lectura , no gestionamos
                return;
            }

            //volcamos el valor sobre el objeto 
            DataBindingsWriteValue(ewradiobuttonGroupRedondearPrecios);

            //alteramos el estado del resto de controles
            BloquearControlesDinamicos(false);
        }

        /// <summary>
        /// Enviamos el valor del control si no se trata de solo lectura
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwradiobuttonWriteValueBloquearControles_CheckedChanged(object sender, EventArgs e)
        {
            if (ewtextboxNombre.ReadOnly)
            {
                //la tarifa es de solo lectura , no gestionamos
                return;
            }

            //volcamos el valor sobre el objeto 
            DataBindingsWriteValue(ewradiobuttonGroupAPartirDe);

            //alteramos el estado del resto de controles
            BloquearControlesDinamicos(false);
        }

        private void Evento_ActualizarArticulos(object sender, EventArgs e)
        {
            // A direct cast, so `_ewMante` must be a `FormulasTCP` or an InvalidCastException is
            // thrown.
            FormulasTCP _ewTarifa = (FormulasTCP)_ewMante;

            // Both the record flag and `_Validar_Solo_Lectura` are checked, and either one blocks
            // the update with a warning.
            if (_ewTarifa._ReadOnly || _ewTarifa._Validar_Solo_Lectura())
            {
                _MessageBox("La tarifa es de solo lectura, imposible realizar acción.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            _ewTarifa._Actualizar_Articulos();
            // Brings the form back to the front after the update finishes.
            this.BringToFront();
        }

        /// <summary>
        /// Sets the static enabled or read-only state of each option. BloquearControlesDinamicos
        /// must run last, because it overrides several of these same controls with narrower rules.
        /// </summary>
        private void BloquearControles(bool tlReadOnly)
        {            
            //Tipo de margen            
            ewradiobuttonAplicarMargenBeneficio0.Enabled = ewradiobuttonCambioManual1.Enabled = ewradiobuttonNoCalcularNada2.Enabled =
            ewradiobuttonPrecioMargen3.Enabled = ewradiobuttonRedondearPrecio1.Enabled =
            ewradiobuttonTerminacionTarifa2.Enabled = ewcomboboxMargen.Enabled = ewradiobuttonGroupAPartirDe.Enabled = !tlReadOnly;

            //Redondeo
            ewnudPosicionDecimal._ReadOnly = ewnudRed21._ReadOnly = ewnudRed22._ReadOnly = tlReadOnly;
            ewradiobuttonNoRedondearPrecios0.Enabled = !tlReadOnly;

            //precio minimo
            ewcheckboxAplicarPrecioMinimo.Enabled = !tlReadOnly;

            //bloqueamos los controles dinámicos
            BloquearControlesDinamicos(tlReadOnly);
        }

        /// <summary>
        /// Derives enabling from the checked options, not from the record. Example while editable:
        /// with CambioManual1 checked, tlBool is false, so NoRedondearPrecios0 is forced on and all
        /// three rounding options are disabled. The margin combo stays disabled, and the two check
        /// boxes are disabled and cleared unless TarifaProveedorPredeterminado0 is checked.
        /// </summary>
        private void BloquearControlesDinamicos(bool tlReadOnly)
        {
            //Tarifa proveedor: dtos y gastos
            bool tlBool = !tlReadOnly && ewradiobuttonTarifaProveedorPredeterminado0.Checked;

            //Aplicar margen. Precio según margen
            tlBool = !tlReadOnly && (ewradiobuttonAplicarMargenBeneficio0.Checked || ewradiobuttonPrecioMargen3.Checked);

            // While editable with rounding unavailable, the record must not keep a rounding mode.
            // Rounding falls back to "no rounding" unless the group already reports index 0.
            if (!tlReadOnly && !tlBool)
            {
                // Setting Checked raises the same handlers as a click, so the group value is
                // written back. If RedondearPrecio1 is the one being unchecked, this method runs
                // again, nested.
                if ((ewradiobuttonGroupRedondearPrecios._SelectedItemIndex != 0) && !ewradiobuttonNoRedondearPrecios0.Checked)
                {
                    //seleccionamos no redondear como minimo, si todas las opciones estan deshabilitadas.
                    ewradiobuttonNoRedondearPrecios0.Checked = true;
                }
            }

            ewradiobuttonNoRedondearPrecios0.Enabled = ewradiobuttonRedondearPrecio1.Enabled = ewradiobuttonTerminacionTarifa2.Enabled = tlBool;

            // The margin-type combo is used only by "apply margin".
            tlBool = !tlReadOnly && ewradiobuttonAplicarMargenBeneficio0.Checked;

            ewcomboboxMargen.Enabled = tlBool;

            // Discounts and expenses apply only when starting from the default supplier tariff.
            tlBool = !tlReadOnly && ewradiobuttonTarifaProveedorPredeterminado0.Checked;

            //aplicar descuentos y aplicar gastos
            ewcheckboxAplicarDtosPVP.Enabled = ewcheckboxAplicarGastosPVP.Enabled = tlBool;

            // When they no longer apply, they are unchecked and written back so the record drops
            // them too.
            if (!tlBool && !tlReadOnly)
            {
                //limpiamos el botón si se desmarca
                if (ewcheckboxAplicarDtosPVP.Checked)
                {
                    //desmarcamos el checkbox y asignamos el valor 
                    CheckedCheckbox(ewcheckboxAplicarDtosPVP, false);
                }

                if (ewcheckboxAplicarGastosPVP.Checked)
                {
                    //desmarcamos el checkbox y asignamos el valor 
                    CheckedCheckbox(ewcheckboxAplicarGastosPVP, false);
                }
            }

            // The three rounding numbers are editable only while "round decimals" is selected.
            ewnudRed21.ReadOnly = ewnudRed22.ReadOnly = ewnudPosicionDecimal.ReadOnly = tlReadOnly || !ewradiobuttonRedondearPrecio1.Checked;
        }

        /// <summary>
        /// Mètode per crear les datasource del dropdonw, només es crean un cop.
        /// </summary>
        private void _Preparar_DataSources_Combos()
        {
            Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));

            _dicMargenes.Add(0, "% Sobre venta");
            _dicMargenes.Add(1, "% Sobre compra");
            // Binds through a BindingSource over the dictionary's key/value pairs. Value supplies
            // the text shown and Key the item value.
            ewcomboboxMargen.DataSource = new BindingSource(_dicMargenes, null);
            ewcomboboxMargen.DisplayMember = "Value";
            ewcomboboxMargen.ValueMember = "Key";
        }

        /// <summary>
        /// Indicar el check y hacer la llamada al botones writevalue
        /// </summary>
        /// <param name="toEwcheckbox"></param>
        private void CheckedCheckbox(ewcheckbox toEwcheckbox, bool tlChecked = true)
        {
            //marcamos el checkbox y asignamos el valor 
            toEwcheckbox.Checked = tlChecked;
            // No handler is attached to these check boxes, so a programmatic change reaches the
            // record only through this explicit write.
            DataBindingsWriteValue(toEwcheckbox);
        }

        /// <summary>
        /// Pushes only the first binding. A control without bindings is silently left as it is.
        /// </summary>
        private void DataBindingsWriteValue(Control toControlBinding)
        {
            if (toControlBinding.DataBindings.Count > 0)
            {
                toControlBinding.DataBindings[0].WriteValue();
            }
        }

        #endregion
        #region Dispose y InitializeComponent

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. Each option group starts with _SelectedItemIndex -1, meaning no
        /// option is selected, until `_Binding` loads the record's values.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewcheckboxAplicarDtosPVP = new brinoria.objetos.ewcheckbox();
            this.ewcheckboxAplicarGastosPVP = new brinoria.objetos.ewcheckbox();
            this.ewnudPosicionDecimal = new brinoria.objetos.ewnumericupdown();
            this.ewnudRed22 = new brinoria.objetos.ewnumericupdown();
            this.ewnudRed21 = new brinoria.objetos.ewnumericupdown();
            this.ewcomboboxMargen = new brinoria.objetos.ewcombobox();
            this.ewradiobuttonProveedor = new brinoria.objetos.ewradiobutton();
            this.ewradiobuttonPMSeries = new brinoria.objetos.ewradiobutton();
            this.ewradiobuttonUltimoCoste = new brinoria.objetos.ewradiobutton();
            this.ewnudredA = new brinoria.objetos.ewnumericupdown();
            this.ewnumericupdown2 = new brinoria.objetos.ewnumericupdown();
            this.ewpanelQueCalcular = new brinoria.objetos.ewpanel();
            this.ewradiobuttonGroupMargen = new brinoria.objetos.ewradiobuttonGroup();
            this.ewradiobuttonPrecioMargen3 = new brinoria.objetos.ewradiobutton();
            this.ewradiobuttonNoCalcularNada2 = new brinoria.objetos.ewradiobutton();
            this.ewradiobuttonGroupRedondearPrecios = new brinoria.objetos.ewradiobuttonGroup();
            this.ewradiobuttonNoRedondearPrecios0 = new brinoria.objetos.ewradiobutton();
            this.ewradiobuttonTerminacionTarifa2 = new brinoria.objetos.ewradiobutton();
            this.ewradiobuttonRedondearPrecio1 = new brinoria.objetos.ewradiobutton();
            this.ewradiobuttonAplicarMargenBeneficio0 = new brinoria.objetos.ewradiobutton();
            this.ewradiobuttonCambioManual1 = new brinoria.objetos.ewradiobutton();
            this.ewpanelRedondear = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelOpciones = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelTitAPartirDe = new brinoria.objetos.ewpanel();
            this.ewpanelTitAPartir = new brinoria.objetos.ewpanel();
            this.ewPanelTituloAPartirDe = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelTitPrecioMinimo = new brinoria.objetos.ewpanel();
            this.ewpanelTitPrecioMin = new brinoria.objetos.ewpanel();
            this.ewPanelTituloPrecioMinimo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelAPartirDe = new brinoria.objetos.ewpanel();
            this.ewradiobuttonGroupAPartirDe = new brinoria.objetos.ewradiobuttonGroup();
            this.ewradiobuttonUltimoCoste2 = new brinoria.objetos.ewradiobutton();
            this.ewradiobuttonPrecioMedioCompra1 = new brinoria.objetos.ewradiobutton();
            this.ewradiobuttonTarifaProveedorPredeterminado0 = new brinoria.objetos.ewradiobutton();
            this.ewpanelPrecioMinimo = new brinoria.objetos.ewpanel();
            this.ewcheckboxAplicarPrecioMinimo = new brinoria.objetos.ewcheckbox();
            this.ewpanelOpciones = new brinoria.objetos.ewpanel();
            brinoria.objetos.ewlabel ewlabelTerminacionTarifa = new brinoria.objetos.ewlabel();
            brinoria.objetos.ewlabel ewlabelY = new brinoria.objetos.ewlabel();
            brinoria.objetos.ewlabel ewlabelTerminacionTarifaDecimal = new brinoria.objetos.ewlabel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudPosicionDecimal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudRed22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudRed21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudredA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdown2)).BeginInit();
            this.ewpanelQueCalcular.SuspendLayout();
            this.ewradiobuttonGroupMargen.SuspendLayout();
            this.ewradiobuttonGroupRedondearPrecios.SuspendLayout();
            this.ewtablelayoutpanelOpciones.SuspendLayout();
            this.ewpanelTitAPartirDe.SuspendLayout();
            this.ewpanelTitAPartir.SuspendLayout();
            this.ewPanelTituloAPartirDe.SuspendLayout();
            this.ewpanelTitPrecioMinimo.SuspendLayout();
            this.ewpanelTitPrecioMin.SuspendLayout();
            this.ewPanelTituloPrecioMinimo.SuspendLayout();
            this.ewpanelAPartirDe.SuspendLayout();
            this.ewradiobuttonGroupAPartirDe.SuspendLayout();
            this.ewpanelPrecioMinimo.SuspendLayout();
            this.ewpanelOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.TabIndex = 1;
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxCodigo.TabIndex = 0;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(745, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(737, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(745, 463);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewpanelOpciones);
            this.tpGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(0);
            this.tpGeneral.Size = new System.Drawing.Size(737, 431);
            // 
            // _oToolStripContainer
            // 
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(745, 635);
            this._oToolStripContainer.Size = new System.Drawing.Size(745, 635);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(11486, 23);
            this.ewPanelTituloLineaDetalles._Titulo = "Qué calcular";
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(11486, 23);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(11500, 1);
            // 
            // ewlabelTerminacionTarifa
            // 
            ewlabelTerminacionTarifa.AutoSize = true;
            ewlabelTerminacionTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelTerminacionTarifa.Location = new System.Drawing.Point(484, 32);
            ewlabelTerminacionTarifa.Name = "ewlabelTerminacionTarifa";
            ewlabelTerminacionTarifa.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            ewlabelTerminacionTarifa.Size = new System.Drawing.Size(77, 19);
            ewlabelTerminacionTarifa.TabIndex = 4;
            ewlabelTerminacionTarifa.Text = "a partir del ";
            // 
            // ewlabelY
            // 
            ewlabelY.AutoSize = true;
            ewlabelY.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelY.Location = new System.Drawing.Point(375, 30);
            ewlabelY.Name = "ewlabelY";
            ewlabelY.Size = new System.Drawing.Size(14, 17);
            ewlabelY.TabIndex = 3;
            ewlabelY.Text = "y";
            // 
            // ewlabelTerminacionTarifaDecimal
            // 
            ewlabelTerminacionTarifaDecimal.AutoSize = true;
            ewlabelTerminacionTarifaDecimal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelTerminacionTarifaDecimal.Location = new System.Drawing.Point(623, 33);
            ewlabelTerminacionTarifaDecimal.Name = "ewlabelTerminacionTarifaDecimal";
            ewlabelTerminacionTarifaDecimal.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            ewlabelTerminacionTarifaDecimal.Size = new System.Drawing.Size(53, 19);
            ewlabelTerminacionTarifaDecimal.TabIndex = 6;
            ewlabelTerminacionTarifaDecimal.Text = "decimal";
            // 
            // ewcheckboxAplicarDtosPVP
            // 
            this.ewcheckboxAplicarDtosPVP._GuardarEnSettings = false;
            this.ewcheckboxAplicarDtosPVP._OpcionConfiguracion = "";
            this.ewcheckboxAplicarDtosPVP._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxAplicarDtosPVP._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxAplicarDtosPVP.AutoSize = true;
            this.ewcheckboxAplicarDtosPVP.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcheckboxAplicarDtosPVP.Location = new System.Drawing.Point(45, 38);
            this.ewcheckboxAplicarDtosPVP.Name = "ewcheckboxAplicarDtosPVP";
            this.ewcheckboxAplicarDtosPVP.Size = new System.Drawing.Size(190, 20);
            this.ewcheckboxAplicarDtosPVP.TabIndex = 12;
            this.ewcheckboxAplicarDtosPVP.Text = "Tener en cuenta descuentos";
            this.ewcheckboxAplicarDtosPVP.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxAplicarGastosPVP
            // 
            this.ewcheckboxAplicarGastosPVP._GuardarEnSettings = false;
            this.ewcheckboxAplicarGastosPVP._OpcionConfiguracion = "";
            this.ewcheckboxAplicarGastosPVP._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxAplicarGastosPVP._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxAplicarGastosPVP.AutoSize = true;
            this.ewcheckboxAplicarGastosPVP.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcheckboxAplicarGastosPVP.Location = new System.Drawing.Point(45, 62);
            this.ewcheckboxAplicarGastosPVP.Name = "ewcheckboxAplicarGastosPVP";
            this.ewcheckboxAplicarGastosPVP.Size = new System.Drawing.Size(231, 20);
            this.ewcheckboxAplicarGastosPVP.TabIndex = 13;
            this.ewcheckboxAplicarGastosPVP.Text = "Tener en cuenta gastos adicionales";
            this.ewcheckboxAplicarGastosPVP.UseVisualStyleBackColor = true;
            // 
            // ewnudPosicionDecimal
            // 
            this.ewnudPosicionDecimal._ErrorValidation = false;
            this.ewnudPosicionDecimal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudPosicionDecimal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnudPosicionDecimal._ReadOnly = false;
            this.ewnudPosicionDecimal._SelectOnEntry = true;
            this.ewnudPosicionDecimal._Tooltip = "";
            this.ewnudPosicionDecimal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnudPosicionDecimal.Location = new System.Drawing.Point(565, 30);
            this.ewnudPosicionDecimal.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.ewnudPosicionDecimal.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.ewnudPosicionDecimal.Name = "ewnudPosicionDecimal";
            this.ewnudPosicionDecimal.Size = new System.Drawing.Size(50, 22);
            this.ewnudPosicionDecimal.TabIndex = 7;
            this.ewnudPosicionDecimal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudPosicionDecimal.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewnudRed22
            // 
            this.ewnudRed22._ErrorValidation = false;
            this.ewnudRed22._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudRed22._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnudRed22._ReadOnly = false;
            this.ewnudRed22._SelectOnEntry = true;
            this.ewnudRed22._Tooltip = "";
            this.ewnudRed22.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnudRed22.Location = new System.Drawing.Point(396, 29);
            this.ewnudRed22.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.ewnudRed22.Name = "ewnudRed22";
            this.ewnudRed22.Size = new System.Drawing.Size(80, 22);
            this.ewnudRed22.TabIndex = 6;
            this.ewnudRed22.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudRed22.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewnudRed21
            // 
            this.ewnudRed21._ErrorValidation = false;
            this.ewnudRed21._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudRed21._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnudRed21._ReadOnly = false;
            this.ewnudRed21._SelectOnEntry = true;
            this.ewnudRed21._Tooltip = "";
            this.ewnudRed21.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnudRed21.Location = new System.Drawing.Point(286, 29);
            this.ewnudRed21.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.ewnudRed21.Name = "ewnudRed21";
            this.ewnudRed21.Size = new System.Drawing.Size(80, 22);
            this.ewnudRed21.TabIndex = 5;
            this.ewnudRed21.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudRed21.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewcomboboxMargen
            // 
            this.ewcomboboxMargen._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxMargen._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxMargen.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxMargen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxMargen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcomboboxMargen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxMargen.FormattingEnabled = true;
            this.ewcomboboxMargen.Location = new System.Drawing.Point(189, 12);
            this.ewcomboboxMargen.Name = "ewcomboboxMargen";
            this.ewcomboboxMargen.Size = new System.Drawing.Size(142, 24);
            this.ewcomboboxMargen.TabIndex = 1;
            // 
            // ewradiobuttonProveedor
            // 
            this.ewradiobuttonProveedor._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonProveedor._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonProveedor.AutoSize = true;
            this.ewradiobuttonProveedor.Checked = true;
            this.ewradiobuttonProveedor.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobuttonProveedor.Location = new System.Drawing.Point(28, 4);
            this.ewradiobuttonProveedor.Name = "ewradiobuttonProveedor";
            this.ewradiobuttonProveedor.Size = new System.Drawing.Size(115, 20);
            this.ewradiobuttonProveedor.TabIndex = 0;
            this.ewradiobuttonProveedor.TabStop = true;
            this.ewradiobuttonProveedor.Text = "Tarifa proveedor";
            this.ewradiobuttonProveedor.UseVisualStyleBackColor = true;
            // 
            // ewradiobuttonPMSeries
            // 
            this.ewradiobuttonPMSeries._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonPMSeries._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonPMSeries.AutoSize = true;
            this.ewradiobuttonPMSeries.Checked = true;
            this.ewradiobuttonPMSeries.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobuttonPMSeries.Location = new System.Drawing.Point(164, 5);
            this.ewradiobuttonPMSeries.Name = "ewradiobuttonPMSeries";
            this.ewradiobuttonPMSeries.Size = new System.Drawing.Size(141, 20);
            this.ewradiobuttonPMSeries.TabIndex = 1;
            this.ewradiobuttonPMSeries.TabStop = true;
            this.ewradiobuttonPMSeries.Text = "P.M. series";
            this.ewradiobuttonPMSeries.UseVisualStyleBackColor = true;
            // 
            // ewradiobuttonUltimoCoste
            // 
            this.ewradiobuttonUltimoCoste._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonUltimoCoste._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonUltimoCoste.AutoSize = true;
            this.ewradiobuttonUltimoCoste.Checked = true;
            this.ewradiobuttonUltimoCoste.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobuttonUltimoCoste.Location = new System.Drawing.Point(326, 4);
            this.ewradiobuttonUltimoCoste.Name = "ewradiobuttonUltimoCoste";
            this.ewradiobuttonUltimoCoste.Size = new System.Drawing.Size(99, 20);
            this.ewradiobuttonUltimoCoste.TabIndex = 2;
            this.ewradiobuttonUltimoCoste.TabStop = true;
            this.ewradiobuttonUltimoCoste.Text = "Último coste";
            this.ewradiobuttonUltimoCoste.UseVisualStyleBackColor = true;
            // 
            // ewnudredA
            // 
            this.ewnudredA._ErrorValidation = false;
            this.ewnudredA._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnudredA._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnudredA._ReadOnly = false;
            this.ewnudredA._SelectOnEntry = false;
            this.ewnudredA._Tooltip = "";
            this.ewnudredA.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnudredA.Location = new System.Drawing.Point(142, 2);
            this.ewnudredA.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ewnudredA.Name = "ewnudredA";
            this.ewnudredA.Size = new System.Drawing.Size(80, 22);
            this.ewnudredA.TabIndex = 3;
            this.ewnudredA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnudredA.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewnumericupdown2
            // 
            this.ewnumericupdown2._ErrorValidation = false;
            this.ewnumericupdown2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdown2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupdown2._ReadOnly = false;
            this.ewnumericupdown2._SelectOnEntry = false;
            this.ewnumericupdown2._Tooltip = "";
            this.ewnumericupdown2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnumericupdown2.Location = new System.Drawing.Point(252, 2);
            this.ewnumericupdown2.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ewnumericupdown2.Name = "ewnumericupdown2";
            this.ewnumericupdown2.Size = new System.Drawing.Size(80, 22);
            this.ewnumericupdown2.TabIndex = 4;
            this.ewnumericupdown2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdown2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanelQueCalcular
            // 
            this.ewpanelQueCalcular.Controls.Add(this.ewradiobuttonGroupMargen);
            this.ewpanelQueCalcular.Controls.Add(this.ewpanelRedondear);
            this.ewpanelQueCalcular.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelQueCalcular.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelQueCalcular.Location = new System.Drawing.Point(0, 0);
            this.ewpanelQueCalcular.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelQueCalcular.Name = "ewpanelQueCalcular";
            this.ewpanelQueCalcular.Size = new System.Drawing.Size(745, 185);
            this.ewpanelQueCalcular.TabIndex = 1;
            // 
            // ewradiobuttonGroupMargen
            // 
            this.ewradiobuttonGroupMargen._SelectedItemIndex = -1;
            this.ewradiobuttonGroupMargen._Tooltip = "";
            this.ewradiobuttonGroupMargen.Controls.Add(this.ewradiobuttonPrecioMargen3);
            this.ewradiobuttonGroupMargen.Controls.Add(this.ewradiobuttonNoCalcularNada2);
            this.ewradiobuttonGroupMargen.Controls.Add(this.ewradiobuttonGroupRedondearPrecios);
            this.ewradiobuttonGroupMargen.Controls.Add(this.ewradiobuttonAplicarMargenBeneficio0);
            this.ewradiobuttonGroupMargen.Controls.Add(this.ewradiobuttonCambioManual1);
            this.ewradiobuttonGroupMargen.Controls.Add(this.ewcomboboxMargen);
            this.ewradiobuttonGroupMargen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewradiobuttonGroupMargen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonGroupMargen.Location = new System.Drawing.Point(0, 0);
            this.ewradiobuttonGroupMargen.Margin = new System.Windows.Forms.Padding(0);
            this.ewradiobuttonGroupMargen.Name = "ewradiobuttonGroupMargen";
            this.ewradiobuttonGroupMargen.Size = new System.Drawing.Size(745, 185);
            this.ewradiobuttonGroupMargen.TabIndex = 0;
            // 
            // ewradiobuttonPrecioMargen3
            // 
            this.ewradiobuttonPrecioMargen3._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonPrecioMargen3._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonPrecioMargen3.AutoSize = true;
            this.ewradiobuttonPrecioMargen3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonPrecioMargen3.Location = new System.Drawing.Point(355, 13);
            this.ewradiobuttonPrecioMargen3.Name = "ewradiobuttonPrecioMargen3";
            this.ewradiobuttonPrecioMargen3.Size = new System.Drawing.Size(371, 21);
            this.ewradiobuttonPrecioMargen3.TabIndex = 2;
            this.ewradiobuttonPrecioMargen3.TabStop = true;
            this.ewradiobuttonPrecioMargen3.Text = "Precio y margen según descuentos y gastos del proveedor";
            this.ewradiobuttonPrecioMargen3.UseVisualStyleBackColor = true;
            // 
            // ewradiobuttonNoCalcularNada2
            // 
            this.ewradiobuttonNoCalcularNada2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonNoCalcularNada2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonNoCalcularNada2.AutoSize = true;
            this.ewradiobuttonNoCalcularNada2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonNoCalcularNada2.Location = new System.Drawing.Point(15, 157);
            this.ewradiobuttonNoCalcularNada2.Name = "ewradiobuttonNoCalcularNada2";
            this.ewradiobuttonNoCalcularNada2.Size = new System.Drawing.Size(361, 21);
            this.ewradiobuttonNoCalcularNada2.TabIndex = 10;
            this.ewradiobuttonNoCalcularNada2.TabStop = true;
            this.ewradiobuttonNoCalcularNada2.Text = "No realizar cálculo y permitir indicar precio manualmente";
            this.ewradiobuttonNoCalcularNada2.UseVisualStyleBackColor = true;
            // 
            // ewradiobuttonGroupRedondearPrecios
            // 
            this.ewradiobuttonGroupRedondearPrecios._SelectedItemIndex = -1;
            this.ewradiobuttonGroupRedondearPrecios._Tooltip = "";
            this.ewradiobuttonGroupRedondearPrecios.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewradiobuttonGroupRedondearPrecios.Controls.Add(this.ewradiobuttonNoRedondearPrecios0);
            this.ewradiobuttonGroupRedondearPrecios.Controls.Add(ewlabelTerminacionTarifaDecimal);
            this.ewradiobuttonGroupRedondearPrecios.Controls.Add(this.ewradiobuttonTerminacionTarifa2);
            this.ewradiobuttonGroupRedondearPrecios.Controls.Add(ewlabelTerminacionTarifa);
            this.ewradiobuttonGroupRedondearPrecios.Controls.Add(this.ewradiobuttonRedondearPrecio1);
            this.ewradiobuttonGroupRedondearPrecios.Controls.Add(ewlabelY);
            this.ewradiobuttonGroupRedondearPrecios.Controls.Add(this.ewnudRed21);
            this.ewradiobuttonGroupRedondearPrecios.Controls.Add(this.ewnudPosicionDecimal);
            this.ewradiobuttonGroupRedondearPrecios.Controls.Add(this.ewnudRed22);
            this.ewradiobuttonGroupRedondearPrecios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonGroupRedondearPrecios.Location = new System.Drawing.Point(0, 41);
            this.ewradiobuttonGroupRedondearPrecios.Margin = new System.Windows.Forms.Padding(0);
            this.ewradiobuttonGroupRedondearPrecios.Name = "ewradiobuttonGroupRedondearPrecios";
            this.ewradiobuttonGroupRedondearPrecios.Size = new System.Drawing.Size(737, 84);
            this.ewradiobuttonGroupRedondearPrecios.TabIndex = 3;
            // 
            // ewradiobuttonNoRedondearPrecios0
            // 
            this.ewradiobuttonNoRedondearPrecios0._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonNoRedondearPrecios0._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonNoRedondearPrecios0.AutoSize = true;
            this.ewradiobuttonNoRedondearPrecios0.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonNoRedondearPrecios0.Location = new System.Drawing.Point(45, 4);
            this.ewradiobuttonNoRedondearPrecios0.Name = "ewradiobuttonNoRedondearPrecios0";
            this.ewradiobuttonNoRedondearPrecios0.Size = new System.Drawing.Size(157, 21);
            this.ewradiobuttonNoRedondearPrecios0.TabIndex = 3;
            this.ewradiobuttonNoRedondearPrecios0.TabStop = true;
            this.ewradiobuttonNoRedondearPrecios0.Text = "No redondear precios";
            this.ewradiobuttonNoRedondearPrecios0.UseVisualStyleBackColor = true;
            // 
            // ewradiobuttonTerminacionTarifa2
            // 
            this.ewradiobuttonTerminacionTarifa2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonTerminacionTarifa2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonTerminacionTarifa2.AutoSize = true;
            this.ewradiobuttonTerminacionTarifa2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonTerminacionTarifa2.Location = new System.Drawing.Point(45, 56);
            this.ewradiobuttonTerminacionTarifa2.Name = "ewradiobuttonTerminacionTarifa2";
            this.ewradiobuttonTerminacionTarifa2.Size = new System.Drawing.Size(286, 21);
            this.ewradiobuttonTerminacionTarifa2.TabIndex = 8;
            this.ewradiobuttonTerminacionTarifa2.TabStop = true;
            this.ewradiobuttonTerminacionTarifa2.Text = "Aplicar redondeo definido en tarifa de venta";
            this.ewradiobuttonTerminacionTarifa2.UseVisualStyleBackColor = true;
            // 
            // ewradiobuttonRedondearPrecio1
            // 
            this.ewradiobuttonRedondearPrecio1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonRedondearPrecio1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonRedondearPrecio1.AutoSize = true;
            this.ewradiobuttonRedondearPrecio1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonRedondearPrecio1.Location = new System.Drawing.Point(45, 30);
            this.ewradiobuttonRedondearPrecio1.Name = "ewradiobuttonRedondearPrecio1";
            this.ewradiobuttonRedondearPrecio1.Size = new System.Drawing.Size(231, 21);
            this.ewradiobuttonRedondearPrecio1.TabIndex = 4;
            this.ewradiobuttonRedondearPrecio1.TabStop = true;
            this.ewradiobuttonRedondearPrecio1.Text = "Redondear decimales de la tarifa a";
            this.ewradiobuttonRedondearPrecio1.UseVisualStyleBackColor = true;
            // 
            // ewradiobuttonAplicarMargenBeneficio0
            // 
            this.ewradiobuttonAplicarMargenBeneficio0._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonAplicarMargenBeneficio0._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonAplicarMargenBeneficio0.AutoSize = true;
            this.ewradiobuttonAplicarMargenBeneficio0.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonAplicarMargenBeneficio0.Location = new System.Drawing.Point(15, 13);
            this.ewradiobuttonAplicarMargenBeneficio0.Name = "ewradiobuttonAplicarMargenBeneficio0";
            this.ewradiobuttonAplicarMargenBeneficio0.Size = new System.Drawing.Size(172, 21);
            this.ewradiobuttonAplicarMargenBeneficio0.TabIndex = 0;
            this.ewradiobuttonAplicarMargenBeneficio0.TabStop = true;
            this.ewradiobuttonAplicarMargenBeneficio0.Text = "Precio aplicando margen";
            this.ewradiobuttonAplicarMargenBeneficio0.UseVisualStyleBackColor = true;
            // 
            // ewradiobuttonCambioManual1
            // 
            this.ewradiobuttonCambioManual1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonCambioManual1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonCambioManual1.AutoSize = true;
            this.ewradiobuttonCambioManual1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonCambioManual1.Location = new System.Drawing.Point(15, 129);
            this.ewradiobuttonCambioManual1.Name = "ewradiobuttonCambioManual1";
            this.ewradiobuttonCambioManual1.Size = new System.Drawing.Size(449, 21);
            this.ewradiobuttonCambioManual1.TabIndex = 9;
            this.ewradiobuttonCambioManual1.TabStop = true;
            this.ewradiobuttonCambioManual1.Text = "Margen del precio introducido manualmente sobre el precio de compra";
            this.ewradiobuttonCambioManual1.UseVisualStyleBackColor = true;
            // 
            // ewpanelRedondear
            // 
            this.ewpanelRedondear.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelRedondear.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRedondear.Location = new System.Drawing.Point(50, 43);
            this.ewpanelRedondear.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRedondear.Name = "ewpanelRedondear";
            this.ewpanelRedondear.Size = new System.Drawing.Size(629, 109);
            this.ewpanelRedondear.TabIndex = 5;
            // 
            // ewtablelayoutpanelOpciones
            // 
            this.ewtablelayoutpanelOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtablelayoutpanelOpciones.ColumnCount = 1;
            this.ewtablelayoutpanelOpciones.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelOpciones.Controls.Add(this.ewpanelQueCalcular, 0, 0);
            this.ewtablelayoutpanelOpciones.Controls.Add(this.ewpanelTitAPartirDe, 0, 1);
            this.ewtablelayoutpanelOpciones.Controls.Add(this.ewpanelTitPrecioMinimo, 0, 3);
            this.ewtablelayoutpanelOpciones.Controls.Add(this.ewpanelAPartirDe, 0, 2);
            this.ewtablelayoutpanelOpciones.Controls.Add(this.ewpanelPrecioMinimo, 0, 4);
            this.ewtablelayoutpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelOpciones.Location = new System.Drawing.Point(1, 1);
            this.ewtablelayoutpanelOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelOpciones.Name = "ewtablelayoutpanelOpciones";
            this.ewtablelayoutpanelOpciones.RowCount = 5;
            this.ewtablelayoutpanelOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 185F));
            this.ewtablelayoutpanelOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanelOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.ewtablelayoutpanelOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanelOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.ewtablelayoutpanelOpciones.Size = new System.Drawing.Size(745, 676);
            this.ewtablelayoutpanelOpciones.TabIndex = 2;
            // 
            // ewpanelTitAPartirDe
            // 
            this.ewpanelTitAPartirDe.Controls.Add(this.ewpanelTitAPartir);
            this.ewpanelTitAPartirDe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTitAPartirDe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTitAPartirDe.Location = new System.Drawing.Point(0, 185);
            this.ewpanelTitAPartirDe.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTitAPartirDe.Name = "ewpanelTitAPartirDe";
            this.ewpanelTitAPartirDe.Size = new System.Drawing.Size(745, 28);
            this.ewpanelTitAPartirDe.TabIndex = 3;
            // 
            // ewpanelTitAPartir
            // 
            this.ewpanelTitAPartir.Controls.Add(this.ewPanelTituloAPartirDe);
            this.ewpanelTitAPartir.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTitAPartir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTitAPartir.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTitAPartir.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTitAPartir.Name = "ewpanelTitAPartir";
            this.ewpanelTitAPartir.Size = new System.Drawing.Size(745, 28);
            this.ewpanelTitAPartir.TabIndex = 0;
            // 
            // ewPanelTituloAPartirDe
            // 
            // 
            // ewPanelTituloAPartirDe._Panel
            // 
            this.ewPanelTituloAPartirDe._Panel.AllowDrop = true;
            this.ewPanelTituloAPartirDe._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloAPartirDe._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAPartirDe._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAPartirDe._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloAPartirDe._Panel.Name = "_Panel";
            this.ewPanelTituloAPartirDe._Panel.Size = new System.Drawing.Size(745, 28);
            this.ewPanelTituloAPartirDe._Panel.TabIndex = 1;
            this.ewPanelTituloAPartirDe._Titulo = "A partir de";
            this.ewPanelTituloAPartirDe.AllowDrop = true;
            this.ewPanelTituloAPartirDe.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAPartirDe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloAPartirDe.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAPartirDe.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAPartirDe.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAPartirDe.Name = "ewPanelTituloAPartirDe";
            this.ewPanelTituloAPartirDe.Size = new System.Drawing.Size(745, 28);
            this.ewPanelTituloAPartirDe.TabIndex = 1;
            // 
            // ewpanelTitPrecioMinimo
            // 
            this.ewpanelTitPrecioMinimo.Controls.Add(this.ewpanelTitPrecioMin);
            this.ewpanelTitPrecioMinimo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTitPrecioMinimo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTitPrecioMinimo.Location = new System.Drawing.Point(0, 353);
            this.ewpanelTitPrecioMinimo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTitPrecioMinimo.Name = "ewpanelTitPrecioMinimo";
            this.ewpanelTitPrecioMinimo.Size = new System.Drawing.Size(745, 28);
            this.ewpanelTitPrecioMinimo.TabIndex = 4;
            // 
            // ewpanelTitPrecioMin
            // 
            this.ewpanelTitPrecioMin.Controls.Add(this.ewPanelTituloPrecioMinimo);
            this.ewpanelTitPrecioMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTitPrecioMin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTitPrecioMin.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTitPrecioMin.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTitPrecioMin.Name = "ewpanelTitPrecioMin";
            this.ewpanelTitPrecioMin.Size = new System.Drawing.Size(745, 28);
            this.ewpanelTitPrecioMin.TabIndex = 0;
            // 
            // ewPanelTituloPrecioMinimo
            // 
            // 
            // ewPanelTituloPrecioMinimo._Panel
            // 
            this.ewPanelTituloPrecioMinimo._Panel.AllowDrop = true;
            this.ewPanelTituloPrecioMinimo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPrecioMinimo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPrecioMinimo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPrecioMinimo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloPrecioMinimo._Panel.Name = "_Panel";
            this.ewPanelTituloPrecioMinimo._Panel.Size = new System.Drawing.Size(745, 28);
            this.ewPanelTituloPrecioMinimo._Panel.TabIndex = 1;
            this.ewPanelTituloPrecioMinimo._Titulo = "Precio mínimo";
            this.ewPanelTituloPrecioMinimo.AllowDrop = true;
            this.ewPanelTituloPrecioMinimo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPrecioMinimo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPrecioMinimo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPrecioMinimo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPrecioMinimo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloPrecioMinimo.Name = "ewPanelTituloPrecioMinimo";
            this.ewPanelTituloPrecioMinimo.Size = new System.Drawing.Size(745, 28);
            this.ewPanelTituloPrecioMinimo.TabIndex = 2;
            // 
            // ewpanelAPartirDe
            // 
            this.ewpanelAPartirDe.Controls.Add(this.ewradiobuttonGroupAPartirDe);
            this.ewpanelAPartirDe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelAPartirDe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAPartirDe.Location = new System.Drawing.Point(0, 213);
            this.ewpanelAPartirDe.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelAPartirDe.Name = "ewpanelAPartirDe";
            this.ewpanelAPartirDe.Size = new System.Drawing.Size(745, 140);
            this.ewpanelAPartirDe.TabIndex = 6;
            // 
            // ewradiobuttonGroupAPartirDe
            // 
            this.ewradiobuttonGroupAPartirDe._SelectedItemIndex = -1;
            this.ewradiobuttonGroupAPartirDe._Tooltip = "";
            this.ewradiobuttonGroupAPartirDe.Controls.Add(this.ewcheckboxAplicarDtosPVP);
            this.ewradiobuttonGroupAPartirDe.Controls.Add(this.ewcheckboxAplicarGastosPVP);
            this.ewradiobuttonGroupAPartirDe.Controls.Add(this.ewradiobuttonUltimoCoste2);
            this.ewradiobuttonGroupAPartirDe.Controls.Add(this.ewradiobuttonPrecioMedioCompra1);
            this.ewradiobuttonGroupAPartirDe.Controls.Add(this.ewradiobuttonTarifaProveedorPredeterminado0);
            this.ewradiobuttonGroupAPartirDe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewradiobuttonGroupAPartirDe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonGroupAPartirDe.Location = new System.Drawing.Point(0, 0);
            this.ewradiobuttonGroupAPartirDe.Margin = new System.Windows.Forms.Padding(0);
            this.ewradiobuttonGroupAPartirDe.Name = "ewradiobuttonGroupAPartirDe";
            this.ewradiobuttonGroupAPartirDe.Size = new System.Drawing.Size(745, 140);
            this.ewradiobuttonGroupAPartirDe.TabIndex = 0;
            // 
            // ewradiobuttonUltimoCoste2
            // 
            this.ewradiobuttonUltimoCoste2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonUltimoCoste2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonUltimoCoste2.AutoSize = true;
            this.ewradiobuttonUltimoCoste2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonUltimoCoste2.Location = new System.Drawing.Point(15, 113);
            this.ewradiobuttonUltimoCoste2.Name = "ewradiobuttonUltimoCoste2";
            this.ewradiobuttonUltimoCoste2.Size = new System.Drawing.Size(99, 21);
            this.ewradiobuttonUltimoCoste2.TabIndex = 15;
            this.ewradiobuttonUltimoCoste2.TabStop = true;
            this.ewradiobuttonUltimoCoste2.Text = "Último coste";
            this.ewradiobuttonUltimoCoste2.UseVisualStyleBackColor = true;
            // 
            // ewradiobuttonPrecioMedioCompra1
            // 
            this.ewradiobuttonPrecioMedioCompra1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonPrecioMedioCompra1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonPrecioMedioCompra1.AutoSize = true;
            this.ewradiobuttonPrecioMedioCompra1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonPrecioMedioCompra1.Location = new System.Drawing.Point(15, 86);
            this.ewradiobuttonPrecioMedioCompra1.Name = "ewradiobuttonPrecioMedioCompra1";
            this.ewradiobuttonPrecioMedioCompra1.Size = new System.Drawing.Size(171, 21);
            this.ewradiobuttonPrecioMedioCompra1.TabIndex = 14;
            this.ewradiobuttonPrecioMedioCompra1.TabStop = true;
            this.ewradiobuttonPrecioMedioCompra1.Text = "P.M. Compra";
            this.ewradiobuttonPrecioMedioCompra1.UseVisualStyleBackColor = true;
            // 
            // ewradiobuttonTarifaProveedorPredeterminado0
            // 
            this.ewradiobuttonTarifaProveedorPredeterminado0._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewradiobuttonTarifaProveedorPredeterminado0._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewradiobuttonTarifaProveedorPredeterminado0.AutoSize = true;
            this.ewradiobuttonTarifaProveedorPredeterminado0.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewradiobuttonTarifaProveedorPredeterminado0.Location = new System.Drawing.Point(15, 9);
            this.ewradiobuttonTarifaProveedorPredeterminado0.Name = "ewradiobuttonTarifaProveedorPredeterminado0";
            this.ewradiobuttonTarifaProveedorPredeterminado0.Size = new System.Drawing.Size(243, 21);
            this.ewradiobuttonTarifaProveedorPredeterminado0.TabIndex = 11;
            this.ewradiobuttonTarifaProveedorPredeterminado0.TabStop = true;
            this.ewradiobuttonTarifaProveedorPredeterminado0.Text = "Tarifa de proveedor predeterminado";
            this.ewradiobuttonTarifaProveedorPredeterminado0.UseVisualStyleBackColor = true;
            // 
            // ewpanelPrecioMinimo
            // 
            this.ewpanelPrecioMinimo.Controls.Add(this.ewcheckboxAplicarPrecioMinimo);
            this.ewpanelPrecioMinimo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelPrecioMinimo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPrecioMinimo.Location = new System.Drawing.Point(0, 381);
            this.ewpanelPrecioMinimo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelPrecioMinimo.Name = "ewpanelPrecioMinimo";
            this.ewpanelPrecioMinimo.Size = new System.Drawing.Size(745, 295);
            this.ewpanelPrecioMinimo.TabIndex = 0;
            // 
            // ewcheckboxAplicarPrecioMinimo
            // 
            this.ewcheckboxAplicarPrecioMinimo._GuardarEnSettings = false;
            this.ewcheckboxAplicarPrecioMinimo._OpcionConfiguracion = "";
            this.ewcheckboxAplicarPrecioMinimo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxAplicarPrecioMinimo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxAplicarPrecioMinimo.AutoSize = true;
            this.ewcheckboxAplicarPrecioMinimo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcheckboxAplicarPrecioMinimo.Location = new System.Drawing.Point(15, 19);
            this.ewcheckboxAplicarPrecioMinimo.Name = "ewcheckboxAplicarPrecioMinimo";
            this.ewcheckboxAplicarPrecioMinimo.Size = new System.Drawing.Size(302, 20);
            this.ewcheckboxAplicarPrecioMinimo.TabIndex = 16;
            this.ewcheckboxAplicarPrecioMinimo.Text = "Aplicar precio mínimo definido en tarifa de venta";
            this.ewcheckboxAplicarPrecioMinimo.UseVisualStyleBackColor = true;
            // 
            // ewpanelOpciones
            // 
            this.ewpanelOpciones.Controls.Add(this.ewtablelayoutpanelOpciones);
            this.ewpanelOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOpciones.Location = new System.Drawing.Point(0, 0);
            this.ewpanelOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelOpciones.Name = "ewpanelOpciones";
            this.ewpanelOpciones.Size = new System.Drawing.Size(737, 431);
            this.ewpanelOpciones.TabIndex = 3;
            // 
            // frmFormulasTCP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(745, 668);
            this.Name = "frmFormulasTCP";
            this.Text = " ";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudPosicionDecimal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudRed22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudRed21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnudredA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdown2)).EndInit();
            this.ewpanelQueCalcular.ResumeLayout(false);
            this.ewradiobuttonGroupMargen.ResumeLayout(false);
            this.ewradiobuttonGroupMargen.PerformLayout();
            this.ewradiobuttonGroupRedondearPrecios.ResumeLayout(false);
            this.ewradiobuttonGroupRedondearPrecios.PerformLayout();
            this.ewtablelayoutpanelOpciones.ResumeLayout(false);
            this.ewpanelTitAPartirDe.ResumeLayout(false);
            this.ewpanelTitAPartir.ResumeLayout(false);
            this.ewPanelTituloAPartirDe.ResumeLayout(false);
            this.ewpanelTitPrecioMinimo.ResumeLayout(false);
            this.ewpanelTitPrecioMin.ResumeLayout(false);
            this.ewPanelTituloPrecioMinimo.ResumeLayout(false);
            this.ewpanelAPartirDe.ResumeLayout(false);
            this.ewradiobuttonGroupAPartirDe.ResumeLayout(false);
            this.ewradiobuttonGroupAPartirDe.PerformLayout();
            this.ewpanelPrecioMinimo.ResumeLayout(false);
            this.ewpanelPrecioMinimo.PerformLayout();
            this.ewpanelOpciones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewcheckbox ewcheckboxAplicarDtosPVP;
        private brinoria.objetos.ewradiobutton ewradiobuttonUltimoCoste;
        private brinoria.objetos.ewradiobutton ewradiobuttonPMSeries;
        private brinoria.objetos.ewradiobutton ewradiobuttonProveedor;
        private brinoria.objetos.ewcheckbox ewcheckboxAplicarGastosPVP;
        /// <summary>
        /// Position-decimal box with a maximum of 6.
        /// </summary>
        private brinoria.objetos.ewnumericupdown ewnudPosicionDecimal;
        /// <summary>
        /// Upper rounding bound, maximum 99, editable only with RedondearPrecio1 checked.
        /// </summary>
        private brinoria.objetos.ewnumericupdown ewnudRed22;
        /// <summary>
        /// Lower rounding bound, also limited to 99 and locked under the same rule.
        /// </summary>
        private brinoria.objetos.ewnumericupdown ewnudRed21;
        private brinoria.objetos.ewnumericupdown ewnudredA;
        private brinoria.objetos.ewnumericupdown ewnumericupdown2;
        /// <summary>
        /// A DropDownList, so only the two entries in `_dicMargenes` can be chosen.
        /// </summary>
        private brinoria.objetos.ewcombobox ewcomboboxMargen;
        private brinoria.objetos.ewpanel ewpanelQueCalcular;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelOpciones;
        private brinoria.objetos.ewpanel ewpanelRedondear;
        private brinoria.objetos.ewradiobutton ewradiobuttonTerminacionTarifa2;
        private brinoria.objetos.ewradiobutton ewradiobuttonRedondearPrecio1;
        private brinoria.objetos.ewradiobutton ewradiobuttonNoRedondearPrecios0;
        private brinoria.objetos.ewpanel ewpanelTitAPartirDe;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloAPartirDe;
        private brinoria.objetos.ewpanel ewpanelTitPrecioMinimo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPrecioMinimo;
        private brinoria.objetos.ewpanel ewpanelTitAPartir;
        private brinoria.objetos.ewpanel ewpanelTitPrecioMin;
        private brinoria.objetos.ewpanel ewpanelPrecioMinimo;
        private brinoria.objetos.ewcheckbox ewcheckboxAplicarPrecioMinimo;
        private brinoria.objetos.ewpanel ewpanelAPartirDe;
        /// <summary>
        /// Holds the three starting-cost options plus the discount and expense check boxes.
        /// Disabling this group in BloquearControles therefore disables those check boxes as well.
        /// </summary>
        private brinoria.objetos.ewradiobuttonGroup ewradiobuttonGroupAPartirDe;
        private brinoria.objetos.ewradiobutton ewradiobuttonUltimoCoste2;
        private brinoria.objetos.ewradiobutton ewradiobuttonPrecioMedioCompra1;
        private brinoria.objetos.ewradiobutton ewradiobuttonTarifaProveedorPredeterminado0;
        private brinoria.objetos.ewradiobutton ewradiobuttonCambioManual1;
        private brinoria.objetos.ewradiobutton ewradiobuttonAplicarMargenBeneficio0;
        private brinoria.objetos.ewpanel ewpanelOpciones;
        /// <summary>
        /// Nested inside ewradiobuttonGroupMargen as a separate container, so its rounding options
        /// are exclusive among themselves, not with the margin options.
        /// </summary>
        private brinoria.objetos.ewradiobuttonGroup ewradiobuttonGroupRedondearPrecios;
        /// <summary>
        /// Holds the four margin options and the margin combo. Every option calls the same handler,
        /// which writes `_TipoMargen` and re-runs the dynamic enabling.
        /// </summary>
        private brinoria.objetos.ewradiobuttonGroup ewradiobuttonGroupMargen;
        private brinoria.objetos.ewradiobutton ewradiobuttonNoCalcularNada2;
        private brinoria.objetos.ewradiobutton ewradiobuttonPrecioMargen3;
        #endregion
    }
}
