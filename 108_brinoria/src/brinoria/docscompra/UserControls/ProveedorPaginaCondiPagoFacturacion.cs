/*
 * Edits a supplier's payment and invoicing conditions on one page of a maintenance form: delivery
 * days, accounting counterpart, purchase currency with a fixed exchange rate and its deadline, VAT
 * type, fiscal withholding, the RECC, surcharge and 349 flags, and self-invoicing. The full
 * constructor wires the control events, stores the maintained record and owning form, then shows
 * or hides sections from global variables and fills the two enum-backed combos. _Binding ties the
 * controls to properties of the maintained record, and _BloquearControles switches them between
 * read-only and editable. The event handlers act mostly while the record is being edited or
 * created, and keep currency, RECC, exchange rate and withholding consistent with each other.
 * Observer callbacks react to supplier type or country changes and to focus or error requests
 * aimed at the VAT type field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.@global;
using brinoria.docscompra.Forms;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.functions;
using brinoria.txtbox.UserControls;

namespace brinoria.docscompra.UserControls
{
    /// <summary>
    /// Page control that is both a maintenance tab and an observer of three notification types;
    /// each OnNext overload below handles one of them.
    /// </summary>
    public class ProveedorPaginaCondiPagoFacturacion
    : PaginaManteBase, ITabMante, IObserver<RealizarAccionEnPagina>, IObserver<CambioTipoProveedor>, IObserver<CambioPaisProveedor>
    {
        #region Propiedades Publicas
        /// <summary>
        /// Typed view of the shared maintained record; the cast throws InvalidCastException if
        /// _ewMante holds something other than a Proveedor.
        /// </summary>
        public Proveedor _oProveedor
        {
            get { return (Proveedor)_ewMante; }
        }

        /// <summary>
        /// Código del proveedor.
        /// </summary>
        public string _Proveedor
        {
            // Code of the record currently loaded in the maintenance form.
            get { return _ewMante._Codigo; }
        }
        #endregion

        #region Propiedades Privadas

        /// <summary>
        /// Read once when the instance is created; when false, the currency and exchange-rate
        /// panels are hidden and their three bindings are never created in _Binding.
        /// </summary>
        private bool _lDivisaCompras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
        /// <summary>
        /// Tax name shown in labels and messages, taken from the "wc_iva" global in
        /// constructorVarios; it stays empty when that global is blank.
        /// </summary>
        private string _lc_iva = "";
        #endregion

        #region Constructores
        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public ProveedorPaginaCondiPagoFacturacion()
        {
            // Designer-only path: builds the controls but wires no events and assigns no record.
            InitializeComponent();
        }

        /// <summary>
        /// Crea el objeto UserControl del formulario genérico con los datos ya pasados por parámetros.
        /// </summary>
        /// <param name="toProveedor"></param>
        /// <param name="loForm"></param>
        public ProveedorPaginaCondiPagoFacturacion(ewMante toProveedor, FormBase loForm = null)
        {
            InitializeComponent();
            // Nothing beyond the control tree runs in the designer. _ewMante is assigned before
            // constructorVarios because that method changes the currency code, and the handlers
            // wired just above read _ewMante._Estado.
            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toProveedor;
                _oForm = loForm;
                constructorVarios();
            }
        }
        #endregion

        #region Métodos Privados

        /// <summary>
        /// Asignacion a propiedades de la clase, ocultacion de controles no utilizados, consulta combos, ...
        /// </summary>
        private void constructorVarios()
        {
            // When _lTorbetro is set, the counterpart panel and the withholding-type combo are
            // hidden; _BloquearControles still toggles them.
            ewpanelContrapar.Visible = !_lTorbetro;          // Contrapartida contable

            ewcomboRetFiscalBaseFactura.Visible = !_lTorbetro; //Tipo de retencion

            // Convert.ToString gives an empty string for a null global, so an unset "wc_iva"
            // leaves the designer texts "Tipo IVA:" and "Iva" in place.
            string lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
            if (!string.IsNullOrWhiteSpace(lcIva))
            {
                _lc_iva = lcIva;
                ewlblTipoIva.Text = $"Tipo {lcIva}:";
                ewPanelTituloIva._Titulo = lcIva;
            }

            // Divisa
            // Por alguna casuistica para que actualice el Binding tengo que forzar esa operacion manualmente
            cmbDivisa1._Codigo = string.Empty;
            // Re-reads the record's _Moneda into the combo after it is cleared above. Before
            // _Binding has run there is no binding yet, so the count check skips this step.
            if (cmbDivisa1.DataBindings.Count > 0)
                cmbDivisa1.DataBindings[0].ReadValue();
            cmbDivisa1._BtInfoTitulo = "Gestión de divisa";
            // These three paragraphs and the title fill the information popup attached to the
            // currency selector.
            List<string> LlistaDeInfo = new List<string>();
            LlistaDeInfo.Add("Cuando se indica una divisa en clientes, proveedores y bancos/cajas se habilita la gestión de saldos contables en divisa para esas cuentas contables.");
            LlistaDeInfo.Add("Esto permite realizar asientos de diferencias de cambio, ajustes en cierre y apertura y traspasar los saldos en divisa en la apertura de nuevo ejercicio.");
            LlistaDeInfo.Add("Para un correcto funcionamiento de la gestión de divisas se recomienda NO usar más de una divisa en una misma cuenta contable. Es decir, si por ejemplo para un mismo proveedor se compra en más de una divisa, para que la gestión de saldos sea correcta, se debería crear un proveedor diferente para cada divisa utilizada.");
            cmbDivisa1._BtInfoParrafos = LlistaDeInfo;
            cmbDivisa1._TooltipInfo = "Información sobre funcionamiento divisa en proveedores";
            // Hides only the panels. The currency and exchange-rate code further down still runs,
            // but it has no bindings to work with in that case.
            if (!_lDivisaCompras)
            {
                ewpanelMoneda.Visible = false;
                ewpanelCambio.Visible = false;
            }

            // Tipo Retencion
            var loSource = new DataTable();
            // Builds an id/name table with one row per TipoRetencion value. Enum.GetValues returns
            // the values sorted by magnitude, so row 0 is the member with the lowest value, which
            // is the row the SelectedIndexChanged handler checks for.
            loSource.Columns.Add("id", typeof(int));
            loSource.Columns.Add("nombre", typeof(string));

            foreach (Proveedor.TipoRetencion TipoRetencion in Enum.GetValues(typeof(Proveedor.TipoRetencion)))
            {
                loSource.Rows.Add(new object[] { (int)TipoRetencion, FUNCTIONS._GetEnumDescription(TipoRetencion) });
            }
            ewcomboRetFiscalBaseFactura.DataSource = loSource;
            ewcomboRetFiscalBaseFactura.ValueMember = "id";
            ewcomboRetFiscalBaseFactura.DisplayMember = "nombre";

            // Emisión autofactura
            var loSource2 = new DataTable();
            // Same id/name construction for the self-invoicing certification system, using each
            // member's description as the display text.
            loSource2.Columns.Add("id", typeof(int));
            loSource2.Columns.Add("nombre", typeof(string));

            foreach (Proveedor.AutoFacturaComprasSistemaCert TipoSisCert in Enum.GetValues(typeof(Proveedor.AutoFacturaComprasSistemaCert)))
            {
                loSource2.Rows.Add(new object[] { (int)TipoSisCert, FUNCTIONS._GetEnumDescription(TipoSisCert) });
            }
            ewcomboSistemaCert.DataSource = loSource2;
            ewcomboSistemaCert.ValueMember = "id";
            ewcomboSistemaCert.DisplayMember = "nombre";

            // The whole self-invoicing section appears only when the "wl_autofacturacompras"
            // global converts to true.
            ewFlowPanelCondPagAutoFactur.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_autofacturacompras"));
        }

        /// <summary>
        /// Método que sobre escribira las propiedades de eventos que comparten con ewMante
        /// </summary>
        protected override void eventosControles()
        {
            // Called once from the constructor. A second call would subscribe every handler again,
            // and each event would then run its handler twice.
            cmbDivisa1._Codigo_Cambiado_Before += cmbDivisa1__Codigo_Cambiado_Before;
            cmbDivisa1._Codigo_Cambiado += cmbDivisa1__Codigo_Cambiado;
            // Wired to Validated, so the handler runs only after the date control loses focus and
            // validation succeeds.
            ewFechaLimiteCambio.Validated += ewFechaLimiteCambio_ValueChanged;
            ewnuCambio.ValueChanged += ewnuCambio_ValueChanged;
            txtTipoIva._Codigo_Cambiado += txtTipoIva__Codigo_Cambiado;
            ewchRecc.CheckedChanged += ewchRecc_CheckedChanged;
            ewchRetencionFiscal.Click += ewchRetencionFiscal_Click;
            ewcomboRetFiscalBaseFactura.SelectedIndexChanged += ewcomboRetFiscalBaseFactura_SelectedIndexChanged;
            ewchCrearAutofactura.Click += ewchCrearAutofactura_Click;
        }

        private void ewcomboRetFiscalBaseFactura_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing the first row clears the withholding checkbox. This handler changes only
            // the control and does not touch _RetencionTipo or _TipoRetencion on the record.
            if (ewcomboRetFiscalBaseFactura.SelectedIndex == 0)
            {
                ewchRetencionFiscal.Checked = false;
            }
        }

        private void ewFechaLimiteCambio_ValueChanged(object sender, EventArgs e)
        {
            // Pulls the bound _FechaLimiteCambio back into the picker, so after validation the
            // control shows what the record actually holds.
            if (ewFechaLimiteCambio.DataBindings.Count > 0)
                ewFechaLimiteCambio.DataBindings[0].ReadValue();
        }

        private void txtTipoIva__Codigo_Cambiado()
        {
            // Only asks while editing or creating a record. When the record is just being
            // displayed, loading a VAT code raises no question.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro ||
                    _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                Proveedor loProveedor = (Proveedor)_ewMante;

                // Asks only when a non-blank VAT type is set on an intra-community supplier.
                if (!string.IsNullOrWhiteSpace(txtTipoIva._Codigo) && loProveedor._TipoProveedor == Proveedor.TipoProveedor.Comunitario)
                {
                    if (FUNCTIONS._MessageBox(
                                    $"Los proveedores comunitarios no deberían tener asignado tipo de {_lc_iva}, ya que se aplicará el {_lc_iva} " +
                                    $"equivalente comunitario asociado a cada tipo de {_lc_iva} de los artículos en el momento de su compra. " +
                                    $"¿ Está seguro de asignar al proveedor comunitario este tipo de {_lc_iva} ?",
                                    "Proveedores", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        // Clearing the code can raise this event again, but on re-entry the empty
                        // code fails the IsNullOrWhiteSpace check, so the question is not
                        // repeated.
                        txtTipoIva._Codigo = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Evento del ChecKBox ewchRetencionFiscal.
        /// </summary>
        /// <param name="sender">ewcheckbox</param>
        /// <param name="e">Null</param>
        private void ewchRetencionFiscal_Click(object sender, EventArgs e)
        {
            // Changes the record directly and only in edit or new state; outside those states a
            // click changes the checkbox alone.
            Proveedor loProveedor = (Proveedor)_ewMante;

            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro ||
                    _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)     // Está editando
            {
                if (((ewcheckbox)sender).Checked)    // Si está checked.
                {
                    // The warning appears only when withholding switches from off to on on the
                    // record, not when the box is re-checked while the record flag is already
                    // true.
                    if (!loProveedor._RetencionFiscal)
                    {
                        FUNCTIONS._MessageBox("Recuerde que la retención solo se está aplicando a esta empresa. " +
                            "Si precisa aplicar retención en otras empresas del grupo, " +
                            "active la configuración en cada una de las empresas del grupo.",
                             "Proveedores", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }

                    txtTipoRetFiscal._ReadOnly = false;
                    ewcomboRetFiscalBaseFactura.Enabled = true;
                    loProveedor._RetencionFiscal = true;

                    // The assignment expression produces the value written to _TipoRetencion, so
                    // the record and the combo both get 2.
                    ewcomboRetFiscalBaseFactura.SelectedValue = loProveedor._TipoRetencion = 2;
                }
                else // Si está desactivado el ewchRetencionFiscal.
                {
                    // Turning withholding off resets the record fields first. _Binding then
                    // rebinds and re-reads, so the locked controls show the cleared values.
                    loProveedor._RetencionFiscal = false;
                    loProveedor._RetencionTipo = "";
                    loProveedor._TipoRetencion = 0;
                    txtTipoRetFiscal._ReadOnly = true;
                    ewcomboRetFiscalBaseFactura.Enabled = false;
                    _Binding();
                }
            }
        }

        /// <summary>
        /// Not limited to edit state. It writes _AutoFacCom itself instead of waiting for the
        /// Checked binding, which is added without an update mode.
        /// </summary>
        private void ewchCrearAutofactura_Click(object sender, EventArgs e)
        {
            ewcomboSistemaCert.Enabled = ewchCrearAutofactura.Checked;

            ((Proveedor)_ewMante)._AutoFacturaCompras._AutoFacCom = ewchCrearAutofactura.Checked;
            if (!ewchCrearAutofactura.Checked)
            {
                // Resets the certification combo to the row with id 0. Its binding uses
                // OnPropertyChanged, so the record's _SistemaCer follows at once.
                ewcomboSistemaCert.SelectedValue = 0;
            }
        }

        /// <summary>
        /// Metodo que controla previo a cambiar el valor del control. Su objetivo es impedir dicha acción en caso de que la moneda
        /// introducida sea diferente a la de la empresa y el proveedor tiene la casilla de RECC marcada.
        /// </summary>
        /// <param name="tlOk"></param>
        private void cmbDivisa1__Codigo_Cambiado_Before(ref bool tlOk)
        {
            // Starts as true, so any change is allowed outside edit or new state. It reads the raw
            // text box because the new code is not yet committed to _Codigo.
            tlOk = true;
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro ||
                _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)     // Está editando
            {
                string lcCodigoTextBox = cmbDivisa1._GetTextBox().Text;
                // For example, with company currency "EUR", RECC checked and "USD" typed, the
                // message is shown and tlOk becomes false. A blank entry or "EUR" passes.
                if (_oProveedor._RECC && !string.IsNullOrWhiteSpace(lcCodigoTextBox) && lcCodigoTextBox != _lcMonedaEmpresa)
                {
                    FUNCTIONS._MessageBox(
                        "Con la casilla RECC marcada, no se puede informar una divisa diferente de la divisa por defecto de la empresa.",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    tlOk = false;
                }
            }
        }

        /// <summary>
        /// Evento que controla cuando se cambia la moneda
        /// </summary>
        private void cmbDivisa1__Codigo_Cambiado()
        {
            // canChange stays false outside edit or new state, so the whole rate logic below is
            // skipped while the record is only displayed.
            bool canChange = false;
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro ||
                _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)     // Está editando
            {
                canChange = true;

                //Si lo que se intenta introducir es incorrecto volvemos al valor por defecto
                cmbDivisa1__Codigo_Cambiado_Before(ref canChange);
                if (!canChange)
                {
                    cmbDivisa1._GetTextBox().Text = _lcMonedaEmpresa;
                }
            }
            if (canChange)
            {
                // No currency or the company currency means there is no fixed rate. The record's
                // _Cambio is set to 0, the rate is locked and the deadline is disabled. Any other
                // currency unlocks the rate.
                if (string.IsNullOrWhiteSpace(cmbDivisa1._Codigo) ||
                    cmbDivisa1._Codigo == _lcMonedaEmpresa)
                {
                    _oProveedor._Cambio = 0;
                    ewnuCambio._ReadOnly = true;
                    ewFechaLimiteCambio.Enabled = false;
                }
                else
                {
                    ewnuCambio._ReadOnly = false;
                }
                // Shows the zeroed or current _Cambio in the spin box, since the record was
                // written directly rather than through the control.
                if (ewnuCambio.DataBindings.Count > 0)
                    ewnuCambio.DataBindings[0].ReadValue();
            }
        }

        private void ewnuCambio_ValueChanged(object sender, EventArgs e)
        {
            // The deadline picker is enabled only when the rate control is enabled and its value
            // is positive. Otherwise the picker is disabled and its value is reset to MinDate.
            bool isEnabled = false;
            if (ewnuCambio.Enabled)
            {
                // For example, rate 1.25 leaves the deadline editable, while rate 0 disables it
                // and sets the date to MinDate.
                if (ewnuCambio.Value > 0)
                {
                    isEnabled = true;
                }
                else
                {
                    ewnuCambio.Value = 0;
                    ewFechaLimiteCambio.Enabled = isEnabled;
                }
            }
            if (!isEnabled)
            {
                ewFechaLimiteCambio.Value = ewFechaLimiteCambio.MinDate;
            }
            ewFechaLimiteCambio.Enabled = isEnabled;
        }

        /// <summary>
        /// Evento que controla si se cambia el .Checked del ewchRecc.
        /// </summary>
        /// <param name="sender">.ewcheckbox</param>
        /// <param name="e">Null</param>
        private void ewchRecc_CheckedChanged(object sender, EventArgs e)
        {

            // Mirrors the currency check from the other side: RECC cannot be ticked while a
            // currency other than the company's is set.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro ||
                _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)     // Está editando
            {
                if (ewchRecc.Checked && !string.IsNullOrWhiteSpace(cmbDivisa1._Codigo) &&
                    cmbDivisa1._Codigo != _lcMonedaEmpresa)
                {
                    FUNCTIONS._MessageBox(
                        "No se permite marcar la casilla RECC ya que el proveedor tiene informada una divisa diferente a la de la empresa actual.",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    // Unchecking raises CheckedChanged again with Checked false, and that second
                    // pass does nothing.
                    ewchRecc.Checked = false;
                }
            }
        }
        #endregion

        #region Métodos protegidos

        /// <summary>
        /// Se bloquean los conrtoles de la página.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // llReadOnlyPaginas true locks the page and false unlocks it. The steps after the
            // plain toggles apply the business rules on top of that state.
            ewnuDiasEntrega._ReadOnly = llReadOnlyPaginas;      // Se activa o desactiva el control ewnuDiasEntrega.
            ewnuDiasEntrega.Enabled = !llReadOnlyPaginas;

            txtFactContrapartida._ReadOnly = llReadOnlyPaginas;     // Se activa o desactiva el control txtFactContrapartida.

            if (_lDivisaCompras)
            {
                ewnuCambio._ReadOnly = llReadOnlyPaginas;
                // The deadline follows the same rule as ewnuCambio_ValueChanged: it is editable
                // only when unlocked and the rate is greater than zero.
                ewFechaLimiteCambio.Enabled = !llReadOnlyPaginas && ewnuCambio.Value > 0;
                if (!llReadOnlyPaginas)
                {
                    // When unlocked, the rate stays read-only unless the record has a currency
                    // other than the company's, matching the handling in
                    // cmbDivisa1__Codigo_Cambiado.
                    if (string.IsNullOrWhiteSpace(_oProveedor._Moneda) || ((Proveedor)_ewMante)._Moneda == _lcMonedaEmpresa)
                    {
                        ewnuCambio._ReadOnly = true;
                    }
                    else
                    {
                        ewnuCambio._ReadOnly = false;
                    }
                }
                cmbDivisa1._ReadOnly = llReadOnlyPaginas;
            }

            txtTipoIva._ReadOnly = llReadOnlyPaginas;           // Se activa o desactiva el control txtTipoIva.

            ewchRetencionFiscal.Enabled = !llReadOnlyPaginas;   // Checked retencion fiscal
            ewcomboRetFiscalBaseFactura.Enabled = !llReadOnlyPaginas;   // Combo de Tipo retencion

            // Overrides the plain toggle above: the withholding combo and type field are editable
            // only when the record already has _RetencionFiscal set.
            if (ewchRetencionFiscal.Enabled)
            {
                bool lbRetencionFiscalActivado = _oProveedor._RetencionFiscal;

                // En calidad de los bloqueos es necesario volver a comprobar el ewchRetencionFiscal, 
                ewcomboRetFiscalBaseFactura.Enabled = lbRetencionFiscalActivado;
                txtTipoRetFiscal._ReadOnly = !lbRetencionFiscalActivado;
            }
            else
            {
                ewcomboRetFiscalBaseFactura.Enabled = false;
                txtTipoRetFiscal._ReadOnly = true;
            }

            ewchRecargo.Enabled = !llReadOnlyPaginas;           // Se activa o desactiva el control ewch.

            ewchRecc.Enabled = !llReadOnlyPaginas;              // Se activa o desactiva el control ewch.
            ewchIncluir349.Enabled = !llReadOnlyPaginas;

            //autofactura
            ewchCrearAutofactura.Enabled = !llReadOnlyPaginas;
            // The certification combo is editable only when unlocked and self-invoicing is
            // checked, the same rule ewchCrearAutofactura_Click applies.
            ewcomboSistemaCert.Enabled = !llReadOnlyPaginas && ewchCrearAutofactura.Checked;
        }

        /// <summary>
        /// Se "enganchan" a mano los controles que no tienen Binding en el diseñador.
        /// </summary>
        public override void _Binding()
        {
            // Binds each control property to the named property of the maintained record through
            // the base helper. It runs again whenever withholding is switched off.
            bindearControlPropiedadMante(ewnuDiasEntrega, _ewMante, "Value", "_DiasEntrega");
            bindearControlPropiedadMante(txtFactContrapartida, _ewMante, "_Codigo", "_Contrapartida");

            // The three currency bindings exist only when purchase currency handling is on, which
            // is why other methods check DataBindings.Count before ReadValue.
            if (_lDivisaCompras)
            {
                bindearControlPropiedadMante(ewnuCambio, _ewMante, "Value", "_Cambio");
                bindearControlPropiedadMante(ewFechaLimiteCambio, _ewMante, "Value", "_FechaLimiteCambio");
                bindearControlPropiedadMante(cmbDivisa1, _ewMante, "_Codigo", "_Moneda");
            }

            bindearControlPropiedadMante(txtTipoIva, _ewMante, "_Codigo", "_TipoIVA");
            bindearControlPropiedadMante(ewchRetencionFiscal, _ewMante, "Checked", "_RetencionFiscal");
            bindearControlPropiedadMante(txtTipoRetFiscal, _ewMante, "_Codigo", "_RetencionTipo");
            bindearControlPropiedadMante(ewcomboRetFiscalBaseFactura, _ewMante, "SelectedValue", "_TipoRetencion");

            bindearControlPropiedadMante(ewchRecc, _ewMante, "Checked", "_RECC");
            bindearControlPropiedadMante(ewchRecargo, _ewMante, "Checked", "_Recargo");
            bindearControlPropiedadMante(ewchIncluir349, _ewMante, "Checked", "_Excluir349");

            #region Bindeo fields Autofactura

            // The self-invoicing fields live on the nested _AutoFacturaCompras object, so they are
            // bound here by hand. The first call adds the binding and later calls only refresh the
            // control from its source.
            if (ewchCrearAutofactura.DataBindings["Checked"] != null)
            {
                ewchCrearAutofactura.DataBindings[0].ReadValue();
            }
            else
            {
                ewchCrearAutofactura.DataBindings.Add("Checked", ((Proveedor)_ewMante)._AutoFacturaCompras, "_AutoFacCom", true);
            }

            if (ewcomboSistemaCert.DataBindings["SelectedValue"] != null)
            {
                ewcomboSistemaCert.DataBindings[0].ReadValue();
            }
            else
            {
                // OnPropertyChanged pushes every selection to _SistemaCer immediately, which the
                // click handler relies on when it resets the combo to 0.
                ewcomboSistemaCert.DataBindings.Add("SelectedValue", ((Proveedor)_ewMante)._AutoFacturaCompras, "_SistemaCer", true, DataSourceUpdateMode.OnPropertyChanged);
            }

            #endregion
        }

        /// <summary>
        /// No necesitan ser traspasados desde los datos
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            // This page hands no data to other pages; every name returns null.
            return null;
        }

        /// <summary>
        /// <see cref="ewUserControl.Dispose(bool)"/>
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer-owned components before the base class disposes the control
            // itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code Generated by the Windows Forms Designer
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ewFlowLayoutPanel ewFlowPanelCondPagFacturacion;

        private ewFlowLayoutPanel ewFlowPanelCondPagFacturSuperior;

        private ewFlowLayoutPanel ewFlowPanelCondPagoFactuCarac;

        private ewPanelTitulo ewPanelTituloCarac;

        private ewpanel ewpanelContrapar;

        /// <summary>
        /// Bound to _Contrapartida; its panel is hidden when _lTorbetro is set.
        /// </summary>
        private txtCuenta txtFactContrapartida;

        private ewlabel ewlblContrapartida;

        private ewpanel ewpanelDiasEntrega;

        private ewnumericupdown ewnuDiasEntrega;

        private ewlabel ewlabel1;

        private ewpanel ewpanelMoneda;

        private ewlabel ewlblMoneda;

        /// <summary>
        /// Bound to _Moneda when purchase currency handling is on; its changes go through the RECC
        /// check.
        /// </summary>
        private cmbDivisa cmbDivisa1;

        private ewpanel ewpanelCambio;

        /// <summary>
        /// Enabled only while a positive fixed rate exists; otherwise it holds MinDate.
        /// </summary>
        private ewdate ewFechaLimiteCambio;

        private ewlabel ewlabel6;

        /// <summary>
        /// Fixed exchange rate with six decimals, bound to _Cambio. It is editable only for a
        /// currency other than the company's.
        /// </summary>
        private ewnumericupdown ewnuCambio;

        private ewFlowLayoutPanel ewFlowPanelCondPagFacturInferior;

        private ewFlowLayoutPanel ewFlowPanelIva;

        private ewPanelTitulo ewPanelTituloIva;

        private ewpanel ewpanelTipoIva;

        private ewpanel ewpanelRecc;

        private ewpanel ewpanelRetFiscal;

        private ewcheckbox ewchRetencionFiscal;

        /// <summary>
        /// Filled from Proveedor.TipoRetencion and bound to _TipoRetencion through SelectedValue.
        /// </summary>
        private ewcombobox ewcomboRetFiscalBaseFactura;

        private ewlabel ewlblTipoRetFiscal;

        private txtTipoRet txtTipoRetFiscal;

        private ewlabel ewlabel2;

        private ewlabel ewlblTipoIva;

        /// <summary>
        /// Bound to _TipoIVA; it is also the target of the focus and error actions in the
        /// RealizarAccionEnPagina observer.
        /// </summary>
        private txtTipoIva txtTipoIva;

        private ewcheckbox ewchRecc;

        private ewcheckbox ewchRecargo;

        private ewcheckbox ewchIncluir349;

        private ewFlowLayoutPanel ewFlowPanelCondPagAutoFactur;

        private ewFlowLayoutPanel ewFlowPanelAutoFactur;

        private ewPanelTitulo ewPanelTituloAutoFactur;

        private ewpanel ewpanelAutoFactur;

        private ewpanel ewpanelAutoFacturSistema;

        /// <summary>
        /// Filled from AutoFacturaComprasSistemaCert and bound to the nested _SistemaCer.
        /// </summary>
        private ewcombobox ewcomboSistemaCert;

        private ewlabel ewlabel4;

        private ewcheckbox ewchCrearAutofactura;

        #endregion

        /// <summary>
        /// Designer layout with three stacked sections: characteristics and currency, tax, and
        /// self-invoicing. Layout is suspended while properties are set and resumed at the end, and
        /// the tax label texts are later replaced from "wc_iva".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProveedorPaginaCondiPagoFacturacion));
            this.ewFlowPanelCondPagFacturacion = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelCondPagFacturSuperior = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelCondPagoFactuCarac = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloCarac = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDiasEntrega = new brinoria.objetos.ewpanel();
            this.ewnuDiasEntrega = new brinoria.objetos.ewnumericupdown();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanelContrapar = new brinoria.objetos.ewpanel();
            this.ewlblContrapartida = new brinoria.objetos.ewlabel();
            this.txtFactContrapartida = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewpanelMoneda = new brinoria.objetos.ewpanel();
            this.ewlblMoneda = new brinoria.objetos.ewlabel();
            this.cmbDivisa1 = new brinoria.txtbox.UserControls.cmbDivisa();
            this.ewpanelCambio = new brinoria.objetos.ewpanel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewnuCambio = new brinoria.objetos.ewnumericupdown();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewFechaLimiteCambio = new brinoria.objetos.ewdate();
            this.ewFlowPanelCondPagFacturInferior = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelIva = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloIva = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelTipoIva = new brinoria.objetos.ewpanel();
            this.ewlblTipoIva = new brinoria.objetos.ewlabel();
            this.txtTipoIva = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewpanelRetFiscal = new brinoria.objetos.ewpanel();
            this.ewchRetencionFiscal = new brinoria.objetos.ewcheckbox();
            this.ewcomboRetFiscalBaseFactura = new brinoria.objetos.ewcombobox();
            this.ewlblTipoRetFiscal = new brinoria.objetos.ewlabel();
            this.txtTipoRetFiscal = new brinoria.txtbox.UserControls.txtTipoRet();
            this.ewpanelRecc = new brinoria.objetos.ewpanel();
            this.ewchRecc = new brinoria.objetos.ewcheckbox();
            this.ewchRecargo = new brinoria.objetos.ewcheckbox();
            this.ewchIncluir349 = new brinoria.objetos.ewcheckbox();
            this.ewFlowPanelCondPagAutoFactur = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelAutoFactur = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloAutoFactur = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelAutoFactur = new brinoria.objetos.ewpanel();
            this.ewchCrearAutofactura = new brinoria.objetos.ewcheckbox();
            this.ewpanelAutoFacturSistema = new brinoria.objetos.ewpanel();
            this.ewcomboSistemaCert = new brinoria.objetos.ewcombobox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewFlowPanelCondPagFacturacion.SuspendLayout();
            this.ewFlowPanelCondPagFacturSuperior.SuspendLayout();
            this.ewFlowPanelCondPagoFactuCarac.SuspendLayout();
            this.ewPanelTituloCarac.SuspendLayout();
            this.ewpanelDiasEntrega.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDiasEntrega)).BeginInit();
            this.ewpanelContrapar.SuspendLayout();
            this.ewpanelMoneda.SuspendLayout();
            this.ewpanelCambio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuCambio)).BeginInit();
            this.ewFlowPanelCondPagFacturInferior.SuspendLayout();
            this.ewFlowPanelIva.SuspendLayout();
            this.ewPanelTituloIva.SuspendLayout();
            this.ewpanelTipoIva.SuspendLayout();
            this.ewpanelRetFiscal.SuspendLayout();
            this.ewpanelRecc.SuspendLayout();
            this.ewFlowPanelCondPagAutoFactur.SuspendLayout();
            this.ewFlowPanelAutoFactur.SuspendLayout();
            this.ewPanelTituloAutoFactur.SuspendLayout();
            this.ewpanelAutoFactur.SuspendLayout();
            this.ewpanelAutoFacturSistema.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelCondPagFacturacion
            // 
            this.ewFlowPanelCondPagFacturacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelCondPagFacturacion.Controls.Add(this.ewFlowPanelCondPagFacturSuperior);
            this.ewFlowPanelCondPagFacturacion.Controls.Add(this.ewFlowPanelCondPagFacturInferior);
            this.ewFlowPanelCondPagFacturacion.Controls.Add(this.ewFlowPanelCondPagAutoFactur);
            this.ewFlowPanelCondPagFacturacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelCondPagFacturacion.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelCondPagFacturacion.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelCondPagFacturacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelCondPagFacturacion.Name = "ewFlowPanelCondPagFacturacion";
            this.ewFlowPanelCondPagFacturacion.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowPanelCondPagFacturacion.Size = new System.Drawing.Size(973, 449);
            this.ewFlowPanelCondPagFacturacion.TabIndex = 4;
            // 
            // ewFlowPanelCondPagFacturSuperior
            // 
            this.ewFlowPanelCondPagFacturSuperior.AutoSize = true;
            this.ewFlowPanelCondPagFacturSuperior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelCondPagFacturSuperior.Controls.Add(this.ewFlowPanelCondPagoFactuCarac);
            this.ewFlowPanelCondPagFacturSuperior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelCondPagFacturSuperior.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelCondPagFacturSuperior.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelCondPagFacturSuperior.Name = "ewFlowPanelCondPagFacturSuperior";
            this.ewFlowPanelCondPagFacturSuperior.Size = new System.Drawing.Size(963, 176);
            this.ewFlowPanelCondPagFacturSuperior.TabIndex = 0;
            // 
            // ewFlowPanelCondPagoFactuCarac
            // 
            this.ewFlowPanelCondPagoFactuCarac.AutoSize = true;
            this.ewFlowPanelCondPagoFactuCarac.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelCondPagoFactuCarac.Controls.Add(this.ewPanelTituloCarac);
            this.ewFlowPanelCondPagoFactuCarac.Controls.Add(this.ewpanelDiasEntrega);
            this.ewFlowPanelCondPagoFactuCarac.Controls.Add(this.ewpanelContrapar);
            this.ewFlowPanelCondPagoFactuCarac.Controls.Add(this.ewpanelMoneda);
            this.ewFlowPanelCondPagoFactuCarac.Controls.Add(this.ewpanelCambio);
            this.ewFlowPanelCondPagoFactuCarac.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelCondPagoFactuCarac.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelCondPagoFactuCarac.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelCondPagoFactuCarac.Name = "ewFlowPanelCondPagoFactuCarac";
            this.ewFlowPanelCondPagoFactuCarac.Size = new System.Drawing.Size(957, 170);
            this.ewFlowPanelCondPagoFactuCarac.TabIndex = 0;
            // 
            // ewPanelTituloCarac
            // 
            this.ewPanelTituloCarac._Panel.AllowDrop = true;
            this.ewPanelTituloCarac._Panel.AutoSize = true;
            this.ewPanelTituloCarac._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloCarac._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCarac._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloCarac._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCarac._Panel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ewPanelTituloCarac._Panel.Name = "_Panel";
            this.ewPanelTituloCarac._Panel.Padding = new System.Windows.Forms.Padding(0, 6952641, 0, 0);
            this.ewPanelTituloCarac._Panel.Size = new System.Drawing.Size(957, 25);
            this.ewPanelTituloCarac._Panel.TabIndex = 1;
            this.ewPanelTituloCarac._Titulo = "Características";
            this.ewPanelTituloCarac.AllowDrop = true;
            this.ewPanelTituloCarac.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCarac.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCarac.Location = new System.Drawing.Point(0, 3);
            this.ewPanelTituloCarac.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewPanelTituloCarac.Name = "ewPanelTituloCarac";
            this.ewPanelTituloCarac.Size = new System.Drawing.Size(957, 25);
            this.ewPanelTituloCarac.TabIndex = 18;
            this.ewPanelTituloCarac.TabStop = false;
            // 
            // ewpanelDiasEntrega
            // 
            this.ewpanelDiasEntrega.AutoSize = true;
            this.ewpanelDiasEntrega.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDiasEntrega.Controls.Add(this.ewnuDiasEntrega);
            this.ewpanelDiasEntrega.Controls.Add(this.ewlabel1);
            this.ewpanelDiasEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDiasEntrega.Location = new System.Drawing.Point(3, 34);
            this.ewpanelDiasEntrega.Name = "ewpanelDiasEntrega";
            this.ewpanelDiasEntrega.Size = new System.Drawing.Size(218, 28);
            this.ewpanelDiasEntrega.TabIndex = 0;
            this.ewpanelDiasEntrega.TabStop = true;
            // 
            // ewnuDiasEntrega
            // 
            this.ewnuDiasEntrega._DescripcionError = "";
            this.ewnuDiasEntrega._DescripcionOpcional = null;
            this.ewnuDiasEntrega._EditMode = false;
            this.ewnuDiasEntrega._ErrorValidation = false;
            this.ewnuDiasEntrega._EsOpcionalConfigUser = false;
            this.ewnuDiasEntrega._PermitirConfigUser = true;
            this.ewnuDiasEntrega._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnuDiasEntrega._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnuDiasEntrega._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnuDiasEntrega._ReadOnly = false;
            this.ewnuDiasEntrega._SelectOnEntry = true;
            this.ewnuDiasEntrega._Tooltip = "";
            this.ewnuDiasEntrega._UsuarioPermiteConfigUser = false;
            this.ewnuDiasEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuDiasEntrega.Location = new System.Drawing.Point(116, 1);
            this.ewnuDiasEntrega.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.ewnuDiasEntrega.Name = "ewnuDiasEntrega";
            this.ewnuDiasEntrega.Size = new System.Drawing.Size(99, 24);
            this.ewnuDiasEntrega.TabIndex = 19;
            this.ewnuDiasEntrega.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuDiasEntrega.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(9, 5);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(104, 17);
            this.ewlabel1.TabIndex = 18;
            this.ewlabel1.Text = "Días de entrega:";
            // 
            // ewpanelContrapar
            // 
            this.ewpanelContrapar.AutoSize = true;
            this.ewpanelContrapar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelContrapar.Controls.Add(this.ewlblContrapartida);
            this.ewpanelContrapar.Controls.Add(this.txtFactContrapartida);
            this.ewpanelContrapar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelContrapar.Location = new System.Drawing.Point(3, 68);
            this.ewpanelContrapar.Name = "ewpanelContrapar";
            this.ewpanelContrapar.Size = new System.Drawing.Size(871, 29);
            this.ewpanelContrapar.TabIndex = 1;
            this.ewpanelContrapar.TabStop = true;
            // 
            // ewlblContrapartida
            // 
            this.ewlblContrapartida._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblContrapartida.AutoSize = true;
            this.ewlblContrapartida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblContrapartida.Location = new System.Drawing.Point(9, 6);
            this.ewlblContrapartida.Name = "ewlblContrapartida";
            this.ewlblContrapartida.Size = new System.Drawing.Size(92, 17);
            this.ewlblContrapartida.TabIndex = 2;
            this.ewlblContrapartida.Text = "Contrapartida:";
            // 
            // txtFactContrapartida
            // 
            this.txtFactContrapartida._Alto_Despleg_Combo = 106;
            this.txtFactContrapartida._Ancho_Despleg_Combo = 197;
            this.txtFactContrapartida._AnchoCombo = 0;
            this.txtFactContrapartida._Autoload_Mante_FirstValue = false;
            this.txtFactContrapartida._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtFactContrapartida._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtFactContrapartida._CaracterAncho = ' ';
            this.txtFactContrapartida._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtFactContrapartida._ColumnasMultiLine")));
            this.txtFactContrapartida._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFactContrapartida._CrearManteSiCodigoNoExiste = true;
            this.txtFactContrapartida._DesactivarRespuestasAutomaticas = false;
            this.txtFactContrapartida._DescripcionError = "";
            this.txtFactContrapartida._DescripcionOpcional = null;
            this.txtFactContrapartida._EditMode = false;
            this.txtFactContrapartida._EsOpcionalConfigUser = false;
            this.txtFactContrapartida._Expandir = true;
            this.txtFactContrapartida._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFactContrapartida._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFactContrapartida._ListaTodosCodigos")));
            this.txtFactContrapartida._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFactContrapartida._Mostrar_Mensaje = true;
            this.txtFactContrapartida._MostrarCif = false;
            this.txtFactContrapartida._PermitirConfigUser = true;
            this.txtFactContrapartida._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFactContrapartida._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFactContrapartida._UsuarioPermiteConfigUser = false;
            this.txtFactContrapartida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFactContrapartida.Location = new System.Drawing.Point(116, 2);
            this.txtFactContrapartida.Margin = new System.Windows.Forms.Padding(2);
            this.txtFactContrapartida.Name = "txtFactContrapartida";
            this.txtFactContrapartida.Size = new System.Drawing.Size(753, 25);
            this.txtFactContrapartida.TabIndex = 3;
            // 
            // ewpanelMoneda
            // 
            this.ewpanelMoneda.AutoSize = true;
            this.ewpanelMoneda.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelMoneda.Controls.Add(this.ewlblMoneda);
            this.ewpanelMoneda.Controls.Add(this.cmbDivisa1);
            this.ewpanelMoneda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelMoneda.Location = new System.Drawing.Point(3, 103);
            this.ewpanelMoneda.Name = "ewpanelMoneda";
            this.ewpanelMoneda.Size = new System.Drawing.Size(871, 30);
            this.ewpanelMoneda.TabIndex = 2;
            this.ewpanelMoneda.TabStop = true;
            // 
            // ewlblMoneda
            // 
            this.ewlblMoneda._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblMoneda.AutoSize = true;
            this.ewlblMoneda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMoneda.Location = new System.Drawing.Point(9, 6);
            this.ewlblMoneda.Name = "ewlblMoneda";
            this.ewlblMoneda.Size = new System.Drawing.Size(45, 17);
            this.ewlblMoneda.TabIndex = 3;
            this.ewlblMoneda.Text = "Divisa:";
            // 
            // cmbDivisa1
            // 
            this.cmbDivisa1._Alto_Despleg_Combo = 106;
            this.cmbDivisa1._Ancho_Despleg_Combo = 302;
            this.cmbDivisa1._AnchoCombo = 0;
            this.cmbDivisa1._Autoload_Mante_FirstValue = false;
            this.cmbDivisa1._CaracterAncho = ' ';
            this.cmbDivisa1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("cmbDivisa1._ColumnasMultiLine")));
            this.cmbDivisa1._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisa1._CrearManteSiCodigoNoExiste = true;
            this.cmbDivisa1._DesactivarRespuestasAutomaticas = false;
            this.cmbDivisa1._DescripcionError = "";
            this.cmbDivisa1._DescripcionOpcional = null;
            this.cmbDivisa1._EditMode = false;
            this.cmbDivisa1._EsOpcionalConfigUser = false;
            this.cmbDivisa1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa1._ListaTodosCodigos")));
            this.cmbDivisa1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbDivisa1._Mostrar_Info = true;
            this.cmbDivisa1._Mostrar_Mensaje = true;
            this.cmbDivisa1._PermitirConfigUser = true;
            this.cmbDivisa1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbDivisa1._Relleno = '0';
            this.cmbDivisa1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.cmbDivisa1._UsuarioPermiteConfigUser = false;
            this.cmbDivisa1._Valor_Vacio = true;
            this.cmbDivisa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa1.Location = new System.Drawing.Point(117, 3);
            this.cmbDivisa1.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisa1.Name = "cmbDivisa1";
            this.cmbDivisa1.Size = new System.Drawing.Size(752, 25);
            this.cmbDivisa1.TabIndex = 0;
            // 
            // ewpanelCambio
            // 
            this.ewpanelCambio.AutoSize = true;
            this.ewpanelCambio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCambio.Controls.Add(this.ewlabel6);
            this.ewpanelCambio.Controls.Add(this.ewnuCambio);
            this.ewpanelCambio.Controls.Add(this.ewlabel2);
            this.ewpanelCambio.Controls.Add(this.ewFechaLimiteCambio);
            this.ewpanelCambio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCambio.Location = new System.Drawing.Point(3, 139);
            this.ewpanelCambio.Name = "ewpanelCambio";
            this.ewpanelCambio.Size = new System.Drawing.Size(613, 28);
            this.ewpanelCambio.TabIndex = 3;
            this.ewpanelCambio.TabStop = true;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(9, 5);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(78, 17);
            this.ewlabel6.TabIndex = 28;
            this.ewlabel6.Text = "Cambio fijo:";
            // 
            // ewnuCambio
            // 
            this.ewnuCambio._DescripcionError = "";
            this.ewnuCambio._DescripcionOpcional = null;
            this.ewnuCambio._EditMode = false;
            this.ewnuCambio._ErrorValidation = false;
            this.ewnuCambio._EsOpcionalConfigUser = false;
            this.ewnuCambio._PermitirConfigUser = true;
            this.ewnuCambio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnuCambio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnuCambio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnuCambio._ReadOnly = false;
            this.ewnuCambio._SelectOnEntry = true;
            this.ewnuCambio._Tooltip = "";
            this.ewnuCambio._UsuarioPermiteConfigUser = false;
            this.ewnuCambio.DecimalPlaces = 6;
            this.ewnuCambio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuCambio.Location = new System.Drawing.Point(117, 1);
            this.ewnuCambio.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.ewnuCambio.Name = "ewnuCambio";
            this.ewnuCambio.Size = new System.Drawing.Size(130, 24);
            this.ewnuCambio.TabIndex = 1;
            this.ewnuCambio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuCambio.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(344, 5);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(126, 17);
            this.ewlabel2.TabIndex = 32;
            this.ewlabel2.Text = "Fecha límite cambio:";
            // 
            // ewFechaLimiteCambio
            // 
            this.ewFechaLimiteCambio._ErrorValidation = false;
            this.ewFechaLimiteCambio._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaLimiteCambio._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaLimiteCambio._Intervalo_Ejercicio = false;
            this.ewFechaLimiteCambio.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaLimiteCambio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaLimiteCambio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaLimiteCambio.Location = new System.Drawing.Point(499, 1);
            this.ewFechaLimiteCambio.Name = "ewFechaLimiteCambio";
            this.ewFechaLimiteCambio.Size = new System.Drawing.Size(111, 24);
            this.ewFechaLimiteCambio.TabIndex = 2;
            // 
            // ewFlowPanelCondPagFacturInferior
            // 
            this.ewFlowPanelCondPagFacturInferior.AutoSize = true;
            this.ewFlowPanelCondPagFacturInferior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelCondPagFacturInferior.Controls.Add(this.ewFlowPanelIva);
            this.ewFlowPanelCondPagFacturInferior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelCondPagFacturInferior.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelCondPagFacturInferior.Location = new System.Drawing.Point(3, 179);
            this.ewFlowPanelCondPagFacturInferior.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelCondPagFacturInferior.Name = "ewFlowPanelCondPagFacturInferior";
            this.ewFlowPanelCondPagFacturInferior.Size = new System.Drawing.Size(963, 140);
            this.ewFlowPanelCondPagFacturInferior.TabIndex = 1;
            // 
            // ewFlowPanelIva
            // 
            this.ewFlowPanelIva.AutoSize = true;
            this.ewFlowPanelIva.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelIva.Controls.Add(this.ewPanelTituloIva);
            this.ewFlowPanelIva.Controls.Add(this.ewpanelTipoIva);
            this.ewFlowPanelIva.Controls.Add(this.ewpanelRetFiscal);
            this.ewFlowPanelIva.Controls.Add(this.ewpanelRecc);
            this.ewFlowPanelIva.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelIva.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelIva.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelIva.Name = "ewFlowPanelIva";
            this.ewFlowPanelIva.Size = new System.Drawing.Size(957, 134);
            this.ewFlowPanelIva.TabIndex = 20;
            // 
            // ewPanelTituloIva
            // 
            this.ewPanelTituloIva._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIva._Panel.Name = "_Panel";
            this.ewPanelTituloIva._Panel.Size = new System.Drawing.Size(200, 65535);
            this.ewPanelTituloIva._Panel.TabIndex = 1;
            this.ewPanelTituloIva._Titulo = "Iva";
            this.ewPanelTituloIva.AllowDrop = true;
            this.ewPanelTituloIva.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloIva.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloIva.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIva.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloIva.Name = "ewPanelTituloIva";
            this.ewPanelTituloIva.Size = new System.Drawing.Size(957, 25);
            this.ewPanelTituloIva.TabIndex = 0;
            this.ewPanelTituloIva.TabStop = false;
            // 
            // ewpanelTipoIva
            // 
            this.ewpanelTipoIva.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTipoIva.Controls.Add(this.ewlblTipoIva);
            this.ewpanelTipoIva.Controls.Add(this.txtTipoIva);
            this.ewpanelTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTipoIva.Location = new System.Drawing.Point(0, 25);
            this.ewpanelTipoIva.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTipoIva.Name = "ewpanelTipoIva";
            this.ewpanelTipoIva.Size = new System.Drawing.Size(872, 37);
            this.ewpanelTipoIva.TabIndex = 0;
            this.ewpanelTipoIva.TabStop = true;
            // 
            // ewlblTipoIva
            // 
            this.ewlblTipoIva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoIva.AutoSize = true;
            this.ewlblTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoIva.Location = new System.Drawing.Point(12, 10);
            this.ewlblTipoIva.Margin = new System.Windows.Forms.Padding(9, 7, 3, 3);
            this.ewlblTipoIva.Name = "ewlblTipoIva";
            this.ewlblTipoIva.Size = new System.Drawing.Size(59, 17);
            this.ewlblTipoIva.TabIndex = 28;
            this.ewlblTipoIva.Text = "Tipo IVA:";
            // 
            // txtTipoIva
            // 
            this.txtTipoIva._Alto_Despleg_Combo = 106;
            this.txtTipoIva._Ancho_Despleg_Combo = 197;
            this.txtTipoIva._AnchoCombo = 0;
            this.txtTipoIva._Autoload_Mante_FirstValue = false;
            this.txtTipoIva._CaracterAncho = ' ';
            this.txtTipoIva._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTipoIva._ColumnasMultiLine")));
            this.txtTipoIva._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoIva._CrearManteSiCodigoNoExiste = true;
            this.txtTipoIva._DesactivarRespuestasAutomaticas = false;
            this.txtTipoIva._DescripcionError = "";
            this.txtTipoIva._DescripcionOpcional = null;
            this.txtTipoIva._EditMode = false;
            this.txtTipoIva._EsOpcionalConfigUser = false;
            this.txtTipoIva._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIva._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoIva._ListaTodosCodigos")));
            this.txtTipoIva._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoIva._Mostrar_Mensaje = true;
            this.txtTipoIva._MostrarBotonesAdicionales = true;
            this.txtTipoIva._PermitirConfigUser = true;
            this.txtTipoIva._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoIva._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoIva._TooltipParaTextBox = null;
            this.txtTipoIva._UsuarioPermiteConfigUser = false;
            this.txtTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIva.Location = new System.Drawing.Point(119, 7);
            this.txtTipoIva.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoIva.Name = "txtTipoIva";
            this.txtTipoIva.Size = new System.Drawing.Size(675, 25);
            this.txtTipoIva.TabIndex = 29;
            // 
            // ewpanelRetFiscal
            // 
            this.ewpanelRetFiscal.AutoSize = true;
            this.ewpanelRetFiscal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelRetFiscal.Controls.Add(this.ewchRetencionFiscal);
            this.ewpanelRetFiscal.Controls.Add(this.ewcomboRetFiscalBaseFactura);
            this.ewpanelRetFiscal.Controls.Add(this.ewlblTipoRetFiscal);
            this.ewpanelRetFiscal.Controls.Add(this.txtTipoRetFiscal);
            this.ewpanelRetFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRetFiscal.Location = new System.Drawing.Point(3, 65);
            this.ewpanelRetFiscal.Name = "ewpanelRetFiscal";
            this.ewpanelRetFiscal.Size = new System.Drawing.Size(793, 29);
            this.ewpanelRetFiscal.TabIndex = 1;
            this.ewpanelRetFiscal.TabStop = true;
            // 
            // ewchRetencionFiscal
            // 
            this.ewchRetencionFiscal._DescripcionError = "";
            this.ewchRetencionFiscal._DescripcionOpcional = null;
            this.ewchRetencionFiscal._EditMode = false;
            this.ewchRetencionFiscal._EsOpcionalConfigUser = false;
            this.ewchRetencionFiscal._GuardarEnSettings = false;
            this.ewchRetencionFiscal._OpcionConfiguracion = "";
            this.ewchRetencionFiscal._PermitirConfigUser = true;
            this.ewchRetencionFiscal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchRetencionFiscal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchRetencionFiscal._UsuarioPermiteConfigUser = false;
            this.ewchRetencionFiscal.AutoSize = true;
            this.ewchRetencionFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchRetencionFiscal.Location = new System.Drawing.Point(12, 4);
            this.ewchRetencionFiscal.Name = "ewchRetencionFiscal";
            this.ewchRetencionFiscal.Size = new System.Drawing.Size(87, 21);
            this.ewchRetencionFiscal.TabIndex = 0;
            this.ewchRetencionFiscal.Text = "Retención:";
            this.ewchRetencionFiscal.UseVisualStyleBackColor = true;
            // 
            // ewcomboRetFiscalBaseFactura
            // 
            this.ewcomboRetFiscalBaseFactura._DescripcionError = "";
            this.ewcomboRetFiscalBaseFactura._DescripcionOpcional = null;
            this.ewcomboRetFiscalBaseFactura._EditMode = false;
            this.ewcomboRetFiscalBaseFactura._ErrorValidation = false;
            this.ewcomboRetFiscalBaseFactura._EsOpcionalConfigUser = false;
            this.ewcomboRetFiscalBaseFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboRetFiscalBaseFactura._PermitirConfigUser = true;
            this.ewcomboRetFiscalBaseFactura._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboRetFiscalBaseFactura._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboRetFiscalBaseFactura._UsuarioPermiteConfigUser = false;
            this.ewcomboRetFiscalBaseFactura.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboRetFiscalBaseFactura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboRetFiscalBaseFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboRetFiscalBaseFactura.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboRetFiscalBaseFactura.FormattingEnabled = true;
            this.ewcomboRetFiscalBaseFactura.Location = new System.Drawing.Point(116, 2);
            this.ewcomboRetFiscalBaseFactura.Name = "ewcomboRetFiscalBaseFactura";
            this.ewcomboRetFiscalBaseFactura.Size = new System.Drawing.Size(226, 24);
            this.ewcomboRetFiscalBaseFactura.TabIndex = 0;
            // 
            // ewlblTipoRetFiscal
            // 
            this.ewlblTipoRetFiscal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoRetFiscal.AutoSize = true;
            this.ewlblTipoRetFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoRetFiscal.Location = new System.Drawing.Point(366, 7);
            this.ewlblTipoRetFiscal.Name = "ewlblTipoRetFiscal";
            this.ewlblTipoRetFiscal.Size = new System.Drawing.Size(95, 17);
            this.ewlblTipoRetFiscal.TabIndex = 2;
            this.ewlblTipoRetFiscal.Text = "Tipo retención:";
            // 
            // txtTipoRetFiscal
            // 
            this.txtTipoRetFiscal._Alto_Despleg_Combo = 106;
            this.txtTipoRetFiscal._Ancho_Despleg_Combo = 197;
            this.txtTipoRetFiscal._AnchoCombo = 0;
            this.txtTipoRetFiscal._Autoload_Mante_FirstValue = false;
            this.txtTipoRetFiscal._CaracterAncho = ' ';
            this.txtTipoRetFiscal._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTipoRetFiscal._ColumnasMultiLine")));
            this.txtTipoRetFiscal._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoRetFiscal._CrearManteSiCodigoNoExiste = true;
            this.txtTipoRetFiscal._DesactivarRespuestasAutomaticas = false;
            this.txtTipoRetFiscal._DescripcionError = "";
            this.txtTipoRetFiscal._DescripcionOpcional = null;
            this.txtTipoRetFiscal._EditMode = false;
            this.txtTipoRetFiscal._EsOpcionalConfigUser = false;
            this.txtTipoRetFiscal._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoRetFiscal._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoRetFiscal._ListaTodosCodigos")));
            this.txtTipoRetFiscal._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoRetFiscal._Mostrar_Mensaje = true;
            this.txtTipoRetFiscal._PermitirConfigUser = true;
            this.txtTipoRetFiscal._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoRetFiscal._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoRetFiscal._UsuarioPermiteConfigUser = false;
            this.txtTipoRetFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoRetFiscal.Location = new System.Drawing.Point(466, 2);
            this.txtTipoRetFiscal.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoRetFiscal.Name = "txtTipoRetFiscal";
            this.txtTipoRetFiscal.Size = new System.Drawing.Size(325, 25);
            this.txtTipoRetFiscal.TabIndex = 1;
            // 
            // ewpanelRecc
            // 
            this.ewpanelRecc.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelRecc.Controls.Add(this.ewchRecc);
            this.ewpanelRecc.Controls.Add(this.ewchRecargo);
            this.ewpanelRecc.Controls.Add(this.ewchIncluir349);
            this.ewpanelRecc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRecc.Location = new System.Drawing.Point(0, 97);
            this.ewpanelRecc.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRecc.Name = "ewpanelRecc";
            this.ewpanelRecc.Size = new System.Drawing.Size(872, 37);
            this.ewpanelRecc.TabIndex = 3;
            this.ewpanelRecc.TabStop = true;
            // 
            // ewchRecc
            // 
            this.ewchRecc._DescripcionError = "";
            this.ewchRecc._DescripcionOpcional = null;
            this.ewchRecc._EditMode = false;
            this.ewchRecc._EsOpcionalConfigUser = false;
            this.ewchRecc._GuardarEnSettings = false;
            this.ewchRecc._OpcionConfiguracion = "";
            this.ewchRecc._PermitirConfigUser = true;
            this.ewchRecc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchRecc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchRecc._UsuarioPermiteConfigUser = false;
            this.ewchRecc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchRecc.Location = new System.Drawing.Point(15, 8);
            this.ewchRecc.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.ewchRecc.Name = "ewchRecc";
            this.ewchRecc.Size = new System.Drawing.Size(58, 21);
            this.ewchRecc.TabIndex = 0;
            this.ewchRecc.Text = "RECC";
            this.ewchRecc.UseVisualStyleBackColor = true;
            // 
            // ewchRecargo
            // 
            this.ewchRecargo._DescripcionError = "";
            this.ewchRecargo._DescripcionOpcional = null;
            this.ewchRecargo._EditMode = false;
            this.ewchRecargo._EsOpcionalConfigUser = false;
            this.ewchRecargo._GuardarEnSettings = false;
            this.ewchRecargo._OpcionConfiguracion = "";
            this.ewchRecargo._PermitirConfigUser = true;
            this.ewchRecargo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchRecargo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchRecargo._UsuarioPermiteConfigUser = false;
            this.ewchRecargo.AutoSize = true;
            this.ewchRecargo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchRecargo.Location = new System.Drawing.Point(120, 8);
            this.ewchRecargo.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.ewchRecargo.Name = "ewchRecargo";
            this.ewchRecargo.Size = new System.Drawing.Size(170, 21);
            this.ewchRecargo.TabIndex = 1;
            this.ewchRecargo.Text = "Recargo de equivalencia";
            this.ewchRecargo.UseVisualStyleBackColor = true;
            // 
            // ewchIncluir349
            // 
            this.ewchIncluir349._DescripcionError = "";
            this.ewchIncluir349._DescripcionOpcional = null;
            this.ewchIncluir349._EditMode = false;
            this.ewchIncluir349._EsOpcionalConfigUser = false;
            this.ewchIncluir349._GuardarEnSettings = false;
            this.ewchIncluir349._OpcionConfiguracion = "";
            this.ewchIncluir349._PermitirConfigUser = true;
            this.ewchIncluir349._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchIncluir349._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchIncluir349._UsuarioPermiteConfigUser = false;
            this.ewchIncluir349.AutoSize = true;
            this.ewchIncluir349.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchIncluir349.Location = new System.Drawing.Point(373, 8);
            this.ewchIncluir349.Name = "ewchIncluir349";
            this.ewchIncluir349.Size = new System.Drawing.Size(138, 21);
            this.ewchIncluir349.TabIndex = 2;
            this.ewchIncluir349.Text = "Excluir modelo 349";
            this.ewchIncluir349.UseVisualStyleBackColor = true;
            // 
            // ewFlowPanelCondPagAutoFactur
            // 
            this.ewFlowPanelCondPagAutoFactur.AutoSize = true;
            this.ewFlowPanelCondPagAutoFactur.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelCondPagAutoFactur.Controls.Add(this.ewFlowPanelAutoFactur);
            this.ewFlowPanelCondPagAutoFactur.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelCondPagAutoFactur.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelCondPagAutoFactur.Location = new System.Drawing.Point(3, 319);
            this.ewFlowPanelCondPagAutoFactur.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelCondPagAutoFactur.Name = "ewFlowPanelCondPagAutoFactur";
            this.ewFlowPanelCondPagAutoFactur.Size = new System.Drawing.Size(963, 103);
            this.ewFlowPanelCondPagAutoFactur.TabIndex = 2;
            // 
            // ewFlowPanelAutoFactur
            // 
            this.ewFlowPanelAutoFactur.AutoSize = true;
            this.ewFlowPanelAutoFactur.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelAutoFactur.Controls.Add(this.ewPanelTituloAutoFactur);
            this.ewFlowPanelAutoFactur.Controls.Add(this.ewpanelAutoFactur);
            this.ewFlowPanelAutoFactur.Controls.Add(this.ewpanelAutoFacturSistema);
            this.ewFlowPanelAutoFactur.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelAutoFactur.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelAutoFactur.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelAutoFactur.Name = "ewFlowPanelAutoFactur";
            this.ewFlowPanelAutoFactur.Size = new System.Drawing.Size(957, 97);
            this.ewFlowPanelAutoFactur.TabIndex = 20;
            // 
            // ewPanelTituloAutoFactur
            // 
            this.ewPanelTituloAutoFactur._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAutoFactur._Panel.Name = "_Panel";
            this.ewPanelTituloAutoFactur._Panel.Size = new System.Drawing.Size(200, 136);
            this.ewPanelTituloAutoFactur._Panel.TabIndex = 1;
            this.ewPanelTituloAutoFactur._Titulo = "Emisión autofacturas";
            this.ewPanelTituloAutoFactur.AllowDrop = true;
            this.ewPanelTituloAutoFactur.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAutoFactur.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAutoFactur.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAutoFactur.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAutoFactur.Name = "ewPanelTituloAutoFactur";
            this.ewPanelTituloAutoFactur.Size = new System.Drawing.Size(957, 25);
            this.ewPanelTituloAutoFactur.TabIndex = 0;
            this.ewPanelTituloAutoFactur.TabStop = false;
            // 
            // ewpanelAutoFactur
            // 
            this.ewpanelAutoFactur.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelAutoFactur.Controls.Add(this.ewchCrearAutofactura);
            this.ewpanelAutoFactur.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAutoFactur.Location = new System.Drawing.Point(0, 25);
            this.ewpanelAutoFactur.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelAutoFactur.Name = "ewpanelAutoFactur";
            this.ewpanelAutoFactur.Size = new System.Drawing.Size(872, 37);
            this.ewpanelAutoFactur.TabIndex = 0;
            this.ewpanelAutoFactur.TabStop = true;
            // 
            // ewchCrearAutofactura
            // 
            this.ewchCrearAutofactura._DescripcionError = "";
            this.ewchCrearAutofactura._DescripcionOpcional = null;
            this.ewchCrearAutofactura._EditMode = false;
            this.ewchCrearAutofactura._EsOpcionalConfigUser = false;
            this.ewchCrearAutofactura._GuardarEnSettings = false;
            this.ewchCrearAutofactura._OpcionConfiguracion = "";
            this.ewchCrearAutofactura._PermitirConfigUser = true;
            this.ewchCrearAutofactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchCrearAutofactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchCrearAutofactura._UsuarioPermiteConfigUser = false;
            this.ewchCrearAutofactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchCrearAutofactura.Location = new System.Drawing.Point(15, 7);
            this.ewchCrearAutofactura.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.ewchCrearAutofactura.Name = "ewchCrearAutofactura";
            this.ewchCrearAutofactura.Size = new System.Drawing.Size(150, 21);
            this.ewchCrearAutofactura.TabIndex = 2;
            this.ewchCrearAutofactura.Text = "Crear autofactura";
            this.ewchCrearAutofactura.UseVisualStyleBackColor = true;
            // 
            // ewpanelAutoFacturSistema
            // 
            this.ewpanelAutoFacturSistema.AutoSize = true;
            this.ewpanelAutoFacturSistema.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelAutoFacturSistema.Controls.Add(this.ewcomboSistemaCert);
            this.ewpanelAutoFacturSistema.Controls.Add(this.ewlabel4);
            this.ewpanelAutoFacturSistema.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAutoFacturSistema.Location = new System.Drawing.Point(3, 65);
            this.ewpanelAutoFacturSistema.Name = "ewpanelAutoFacturSistema";
            this.ewpanelAutoFacturSistema.Size = new System.Drawing.Size(613, 29);
            this.ewpanelAutoFacturSistema.TabIndex = 1;
            this.ewpanelAutoFacturSistema.TabStop = true;
            // 
            // ewcomboSistemaCert
            // 
            this.ewcomboSistemaCert._DescripcionError = "";
            this.ewcomboSistemaCert._DescripcionOpcional = null;
            this.ewcomboSistemaCert._EditMode = false;
            this.ewcomboSistemaCert._ErrorValidation = false;
            this.ewcomboSistemaCert._EsOpcionalConfigUser = false;
            this.ewcomboSistemaCert._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboSistemaCert._PermitirConfigUser = true;
            this.ewcomboSistemaCert._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboSistemaCert._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboSistemaCert._UsuarioPermiteConfigUser = false;
            this.ewcomboSistemaCert.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboSistemaCert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboSistemaCert.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboSistemaCert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboSistemaCert.FormattingEnabled = true;
            this.ewcomboSistemaCert.Location = new System.Drawing.Point(256, 2);
            this.ewcomboSistemaCert.Name = "ewcomboSistemaCert";
            this.ewcomboSistemaCert.Size = new System.Drawing.Size(354, 24);
            this.ewcomboSistemaCert.TabIndex = 0;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(9, 6);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(236, 17);
            this.ewlabel4.TabIndex = 2;
            this.ewlabel4.Text = "Sistema de certificación del proveedor:";
            // 
            // ProveedorPaginaCondiPagoFacturacion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelCondPagFacturacion);
            this.Name = "ProveedorPaginaCondiPagoFacturacion";
            this.Size = new System.Drawing.Size(973, 449);
            this.ewFlowPanelCondPagFacturacion.ResumeLayout(false);
            this.ewFlowPanelCondPagFacturacion.PerformLayout();
            this.ewFlowPanelCondPagFacturSuperior.ResumeLayout(false);
            this.ewFlowPanelCondPagFacturSuperior.PerformLayout();
            this.ewFlowPanelCondPagoFactuCarac.ResumeLayout(false);
            this.ewFlowPanelCondPagoFactuCarac.PerformLayout();
            this.ewPanelTituloCarac.ResumeLayout(false);
            this.ewPanelTituloCarac.PerformLayout();
            this.ewpanelDiasEntrega.ResumeLayout(false);
            this.ewpanelDiasEntrega.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDiasEntrega)).EndInit();
            this.ewpanelContrapar.ResumeLayout(false);
            this.ewpanelContrapar.PerformLayout();
            this.ewpanelMoneda.ResumeLayout(false);
            this.ewpanelMoneda.PerformLayout();
            this.ewpanelCambio.ResumeLayout(false);
            this.ewpanelCambio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuCambio)).EndInit();
            this.ewFlowPanelCondPagFacturInferior.ResumeLayout(false);
            this.ewFlowPanelCondPagFacturInferior.PerformLayout();
            this.ewFlowPanelIva.ResumeLayout(false);
            this.ewFlowPanelIva.PerformLayout();
            this.ewPanelTituloIva.ResumeLayout(false);
            this.ewpanelTipoIva.ResumeLayout(false);
            this.ewpanelTipoIva.PerformLayout();
            this.ewpanelRetFiscal.ResumeLayout(false);
            this.ewpanelRetFiscal.PerformLayout();
            this.ewpanelRecc.ResumeLayout(false);
            this.ewpanelRecc.PerformLayout();
            this.ewFlowPanelCondPagAutoFactur.ResumeLayout(false);
            this.ewFlowPanelCondPagAutoFactur.PerformLayout();
            this.ewFlowPanelAutoFactur.ResumeLayout(false);
            this.ewFlowPanelAutoFactur.PerformLayout();
            this.ewPanelTituloAutoFactur.ResumeLayout(false);
            this.ewpanelAutoFactur.ResumeLayout(false);
            this.ewpanelAutoFacturSistema.ResumeLayout(false);
            this.ewpanelAutoFacturSistema.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region IObservers
        #region IObserver<CambioTipoProveedor>
        /// <summary>
        /// Accion que tomara cuando se cambie el tipo del proveedor
        /// En el caso de las páginas del proveedor, si es un comunitario debe desactivar recargo de equivalencia.
        /// </summary>
        /// <param name="toCambioTipoProveedor">DataTransferObject que almacena la información del Tipo del Proveedor que se va a cambiar</param>
        public void OnNext(CambioTipoProveedor toCambioTipoProveedor)
        {
            // An intra-community supplier gets the surcharge checkbox refreshed from the business
            // value and then disabled. Any other type re-enables it.
            if (toCambioTipoProveedor._TipoProveedor == Proveedor.TipoProveedor.Comunitario)
            {
                actualizarControlVisualConValorDeNegocio(ewchRecargo);
                ewchRecargo.Enabled = false;
            }
            else
            {
                ewchRecargo.Enabled = true;
            }
        }

        /// <summary>
        /// No hace nada
        /// </summary>
        public void OnCompleted()
        {
        }

        /// <summary>
        /// No hace nada
        /// </summary>
        /// <param name="error">Manejador de error</param>
        public void OnError(Exception error)
        {
        }
        #endregion

        #region IObserver<CambioPaisProveedor>
        /// <summary>
        /// Accion que tomara cuando se cambie el pais del proveedor
        /// En el caso de las páginas del proveedor, si es un comunitario debe desactivar recargo de equivalencia.
        /// </summary>
        /// <param name="toCambioPaisProveedor">DataTransferObject que almacena la información del Pais del Proveedor que se va a cambiar</param>
        public void OnNext(CambioPaisProveedor toCambioPaisProveedor)
        {
            // Same rule as the type change, applied to the supplier type carried by the country
            // change.
            if (toCambioPaisProveedor._TipoProveedor == Proveedor.TipoProveedor.Comunitario)
            {
                actualizarControlVisualConValorDeNegocio(ewchRecargo);
                ewchRecargo.Enabled = false;
            }
            else
            {
                ewchRecargo.Enabled = true;
            }
        }
        #endregion

        #region IObserver<RealizarAccionEnPagina>
        /// <summary>
        /// Wrapper que realizara una accion de todas las siguientes en base al Tipo de Accion mediada por el argumento que le ha llegado:
        /// - PonerFocoEnControl
        /// - MostrarIconoError
        /// </summary>
        /// <param name="toRealizarAccionEnPagina">Argumento del que sacara el Codigo del Control sobre el que realizar una accion o que Tipo de Accion realizar</param>
        public void OnNext(RealizarAccionEnPagina toRealizarAccionEnPagina)
        {
            // Dispatches on the action name string; names other than the two handled cases fall
            // through to default and are ignored.
            string lcTipoAccion = toRealizarAccionEnPagina._TipoAccion;

            switch (lcTipoAccion)
            {
                case "PonerFocoEnControl":
                    // The direct cast throws InvalidCastException if _Valores holds a non-string
                    // object; a null value simply fails the comparison.
                    if ((string)toRealizarAccionEnPagina._Valores == "txtTipoIva")
                    {
                        txtTipoIva.Focus();
                    }
                    break;
                case "MostrarIconoError":
                    // The error is shown only when the page was built with an owning form, because
                    // the error provider belongs to that form.
                    if ((string)toRealizarAccionEnPagina._Valores == "txtTipoIva" && _oForm != null)
                    {
                        _oForm._oErrorProvider.SetIconAlignment(txtTipoIva, ErrorIconAlignment.MiddleLeft);
                        // The message uses the tax name from _lc_iva, so it reads correctly under
                        // whatever name the "wc_iva" global supplies.
                        _oForm._oErrorProvider.SetError(txtTipoIva, $"Debe informar el tipo de {_lc_iva} en caso de proveedores extracomunitarios.");
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion
        #endregion
    }
}
