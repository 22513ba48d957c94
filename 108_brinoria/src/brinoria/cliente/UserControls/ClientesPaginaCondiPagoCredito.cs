/*
 * Edits a customer's credit and unpaid-debt settings: it binds the credit company, credit type,
 * operation number, credit limit, limit currency and five blocking checkboxes to the Cliente held
 * in _ewMante, and shows the unpaid count and last unpaid date locked. It also receives
 * CambioDivisaCliente notifications and restricts the currency picker to the global currency plus
 * the customer's currency. The currency picker is editable only while the record is being edited
 * or entered and the limit is above zero, and every pass through the limit handler clears the
 * picker's code. The checkbox handlers require a nonzero limit before the general sales block can
 * be checked, and require the general block before any of the four per-document blocks can be
 * checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;
using brinoria.txtbox;
using brinoria.cliente.Forms;

namespace brinoria.cliente.UserControls
{
    public partial class ClientesPaginaCondiPagoCredito : formul.UserControls.PaginaManteBase, ITabMante, IObserver<CambioDivisaCliente>
    {
        /// <summary>
        /// Builds a quoted, comma-separated list that always holds the global currency and adds the
        /// notified currency when it is non-blank and different. For example, global "EUR" and
        /// notified "USD" give " CODIGO IN ( 'EUR', 'USD' ) ", while a blank notified currency
        /// gives " CODIGO IN ( 'EUR' ) ".
        /// </summary>
        public void OnNext(CambioDivisaCliente toCambioDivisaCliente)
        {
            string ldiv = "";
            string lcomaDiv = "";
            List<string> lDivisas = new List<string>();
            lDivisas.Add(EW_GLOBAL._Moneda._Codigo);

            if (!string.IsNullOrWhiteSpace(toCambioDivisaCliente._Divisa) && toCambioDivisaCliente._Divisa != EW_GLOBAL._Moneda._Codigo)
            {
                lDivisas.Add(toCambioDivisaCliente._Divisa);
            }

            foreach (string ldivisa in lDivisas)
            {
                // Doubling embedded single quotes keeps each code inside its own quoted literal;
                // the separator is empty before the first code and ", " after it.
                ldiv = ldiv + lcomaDiv + "'" + (ldivisa ?? "").Replace("'", "''") + "'";
                lcomaDiv = ", ";
            }
            cmbDivisa2._Browser_Condicion = " CODIGO IN ( " + ldiv + " ) ";

            // Reapplies the read-only rule and clears the picker code so that it matches the new
            // filter, then redraws the picker.
            ewnuLimCred_ValueChanged(null, null);
            actualizarControlVisualConValorDeNegocio(cmbDivisa2);
        }

        public void OnCompleted()
        { }

        public void OnError(Exception error)
        { }

        /// <summary>
        /// The explicit cast throws InvalidCastException if _ewMante holds a non-null record of
        /// another ewMante type.
        /// </summary>
        public Cliente _oCliente
        {
             get { return (Cliente)_ewMante; }
        }

        public String _Cliente
        {
            get { return _ewMante._Codigo; }
        }

        /// <summary>
        /// This constructor only builds the controls; it wires no events and does not assign
        /// _ewMante.
        /// </summary>
        public ClientesPaginaCondiPagoCredito()
        {
            InitializeComponent();
        }

        public ClientesPaginaCondiPagoCredito(brinoria.ewbase.ewMante toCliente, formul.FormBase loForm = null)
        {
            InitializeComponent();
            
            if (!DesignMode)
            {
                // definir eventos
                eventosControles();

                // _ewMante must be set before constructorVarios, because the limit handler it
                // calls reads _ewMante._Estado.
                _ewMante = toCliente;
                _oForm = loForm;

                constructorVarios();
            }
        }

        #region Métodos

        private void constructorVarios()
        {
            // These three panels are hidden when _lTorbetro is set.
            ewpanelCompania.Visible = !_lTorbetro;
            ewpanelTipoCredito.Visible = !_lTorbetro;
            ewpanelNumoperacion.Visible = !_lTorbetro;

            // Applies the initial read-only state to the currency picker and clears its code.
            ewnuLimCred_ValueChanged(null, null);

            cmbDivisa2._Codigo = "";
            actualizarControlVisualConValorDeNegocio(cmbDivisa2);
        }

        #region Eventos controles

        //definir todos los eventos
        override protected void eventosControles()
        {
            // Every handler wired here dereferences _ewMante or _oCliente, so they assume a record
            // is assigned by the time they fire.
            ewnuLimCred.ValueChanged += new EventHandler(ewnuLimCred_ValueChanged);
            ewchBloquearVentasLimCred.CheckedChanged += new EventHandler(ewchBloquearVentasLimCred_CheckedChanged);
            ewchBloquearAlbaranes.CheckedChanged += new EventHandler(ewchBloquearAlbaranes_CheckedChanged);
            ewchBloquearPresupuestos.CheckedChanged += new EventHandler(ewchBloquearPresupuestos_CheckedChanged);
            ewchBloquearPedidos.CheckedChanged += new EventHandler(ewchBloquearPedidos_CheckedChanged);
            ewchBloquearDepositos.CheckedChanged += new EventHandler(ewchBloquearDepositos_CheckedChanged);
        }

        /// <summary>
        /// Acts only when the customer has a code and the record is being edited or entered.
        /// Checking it with a zero stored limit shows an error and unchecks it. Setting Checked to
        /// false raises this handler again, and that pass takes the unchecked branch. The unchecked
        /// branch clears all four per-document flags on the customer and redraws each checkbox.
        /// </summary>
        private void ewchBloquearVentasLimCred_CheckedChanged(object sender, EventArgs e)
        {
            ewcheckbox lCheck = (ewcheckbox)sender;
            if (!String.IsNullOrWhiteSpace(_oCliente._Codigo))
            {
                if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    if (lCheck.Checked)
                    {
                        if (_oCliente._Credito == 0)
                        {
                            FUNCTIONS._MessageBox("Debe indicar un valor para el límite de crédito.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            lCheck.Checked = false;
                            return;
                        }
                    }
                    else
                    {
                        _oCliente._Credito_Bloq_AlbVta = false;
                        actualizarControlVisualConValorDeNegocio(ewchBloquearAlbaranes);
                        _oCliente._Credito_Bloq_DepVta = false;
                        actualizarControlVisualConValorDeNegocio(ewchBloquearDepositos);
                        _oCliente._Credito_Bloq_PedVta = false;
                        actualizarControlVisualConValorDeNegocio(ewchBloquearPedidos);
                        _oCliente._Credito_Bloq_PreVta = false;
                        actualizarControlVisualConValorDeNegocio(ewchBloquearPresupuestos);
                    }
                }
            }
        }

        private void ewchBloquearAlbaranes_CheckedChanged(object sender, EventArgs e)
        {
            Control_CheckBloqVentLimCred_Marcado(sender);
        }

        private void ewchBloquearPresupuestos_CheckedChanged(object sender, EventArgs e)
        {
            Control_CheckBloqVentLimCred_Marcado(sender);
        }

        private void ewchBloquearPedidos_CheckedChanged(object sender, EventArgs e)
        {
            Control_CheckBloqVentLimCred_Marcado(sender);
        }

        private void ewchBloquearDepositos_CheckedChanged(object sender, EventArgs e)
        {
            Control_CheckBloqVentLimCred_Marcado(sender);
        }

        /// <summary>
        /// Shared rule for the four per-document checkboxes: one of them cannot stay checked while
        /// the general block is unchecked. Unchecking it after the warning raises CheckedChanged
        /// again, and that second pass does nothing because Checked is then false.
        /// </summary>
        private void Control_CheckBloqVentLimCred_Marcado(object sender)
        {
            ewcheckbox lCheck = (ewcheckbox)sender;
            if (!String.IsNullOrWhiteSpace(_oCliente._Codigo))
            {
                if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    if (lCheck.Checked && !ewchBloquearVentasLimCred.Checked)
                    {
                        FUNCTIONS._MessageBox("Para marcar esta opción debe marcar primero la opción de 'Bloquear ventas si supera el límite de crédito.'", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        lCheck.Checked = false;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Several methods call this with null arguments, so it must not use sender or e. Outside
        /// the edit and new states it leaves _ReadOnly unchanged. While editing, a limit of 0 makes
        /// the picker read-only and a limit of 1500.00 makes it editable; in both cases the code is
        /// then cleared.
        /// </summary>
        private void ewnuLimCred_ValueChanged(object sender, EventArgs e)
        {
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                if (ewnuLimCred.Value > 0)
                {
                    cmbDivisa2._ReadOnly = false;
                }
                else
                {
                    cmbDivisa2._ReadOnly = true;
                }
            }
            cmbDivisa2._Codigo = "";
            actualizarControlVisualConValorDeNegocio(cmbDivisa2);
        }

        /// <summary>
        /// Builds the same filter as OnNext but takes the currency from the customer's _Moneda.
        /// Unlike OnNext, it does not redraw the picker afterwards.
        /// </summary>
        private void loadDivisaLimiteCredito()
        {
            string ldiv = "";
            string lcomaDiv = "";
            List<string> lDivisas = new List<string>();
            lDivisas.Add(EW_GLOBAL._Moneda._Codigo);

            if (!string.IsNullOrWhiteSpace(_oCliente._Moneda) && _oCliente._Moneda != EW_GLOBAL._Moneda._Codigo)
            {
                lDivisas.Add(_oCliente._Moneda);
            }

            foreach (string ldivisa in lDivisas)
            {
                ldiv = ldiv + lcomaDiv + "'" + (ldivisa ?? "").Replace("'", "''") + "'";
                lcomaDiv = ", ";
            }
            cmbDivisa2._Browser_Condicion = " CODIGO IN ( " + ldiv + " ) ";

            ewnuLimCred_ValueChanged(null, null);
        }

        #endregion

        #region Métodos generales

        /// <summary>
        /// The unpaid count and date stay locked whatever the flag is. cmbDivisa2 first receives
        /// the page flag, and the limit handler then overrides it in the edit and new states, so
        /// these two steps must stay in this order.
        /// </summary>
        override public void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtCompaniaCredito._ReadOnly = llReadOnlyPaginas;
            txtTipoCreditoCaucion._ReadOnly = llReadOnlyPaginas;
            ewtxtCreditoNumOper.ReadOnly = llReadOnlyPaginas;
            ewnuLimCred._ReadOnly = llReadOnlyPaginas;
            ewtxtCreditoNumOper.ReadOnly = llReadOnlyPaginas;
            ewnuLimCred._ReadOnly = llReadOnlyPaginas;

            ewchBloquearVentasLimCred.Enabled = !llReadOnlyPaginas;
            ewchBloquearAlbaranes.Enabled = !llReadOnlyPaginas;
            ewchBloquearPedidos.Enabled = !llReadOnlyPaginas;
            ewchBloquearPresupuestos.Enabled = !llReadOnlyPaginas;
            ewchBloquearDepositos.Enabled = !llReadOnlyPaginas;

            ewnuNumImpagos.ReadOnly = true;
            txtFechaUltImpago.Enabled = false;

            cmbDivisa2._ReadOnly = llReadOnlyPaginas;
            ewnuLimCred_ValueChanged(null, null);
        }

        override public void _Binding()
        {
            bindearControlPropiedadMante(txtCompaniaCredito, _ewMante, "_Codigo", "_Credito_Cia");
            bindearControlPropiedadMante(txtTipoCreditoCaucion, _ewMante, "_Codigo", "_Credito_Tipo");
            bindearControlPropiedadMante(ewtxtCreditoNumOper, _ewMante, "Text", "_Credito_Operacion");
            // The maximum length comes from the record's "Operacio" field rather than from a fixed
            // number.
            ewtxtCreditoNumOper.MaxLength = _ewMante._GetMaxLength("Operacio");
            bindearControlPropiedadMante(ewnuLimCred, _ewMante, "Value", "_Credito");
            bindearControlPropiedadMante(ewchBloquearVentasLimCred, _ewMante, "Checked", "_Bloq_Ven");

            bindearControlPropiedadMante(ewchBloquearAlbaranes, _ewMante, "Checked", "_Credito_Bloq_AlbVta");
            bindearControlPropiedadMante(ewchBloquearPedidos, _ewMante, "Checked", "_Credito_Bloq_PedVta");
            bindearControlPropiedadMante(ewchBloquearPresupuestos, _ewMante, "Checked", "_Credito_Bloq_PreVta");
            bindearControlPropiedadMante(ewchBloquearDepositos, _ewMante, "Checked", "_Credito_Bloq_DepVta");

            bindearControlPropiedadMante(ewnuNumImpagos, _ewMante, "Value", "_ImpagosNumero");
            bindearControlPropiedadMante(txtFechaUltImpago, _ewMante, "Text", "_ImpagosFecha");

            // cargar divisa limite crédito
            loadDivisaLimiteCredito();
            // Binding the picker last means its browse filter is already set and the limit handler
            // has already cleared its code.
            bindearControlPropiedadMante(cmbDivisa2, _ewMante, "_Codigo", "_LimiteCreditoMoneda");
        }

        #endregion

        #region Inicialización componentes

        // Control override is required to override the Dispose method.
        protected override void Dispose(bool disposing)
        {
            // The designer's container is disposed only during explicit disposal, and only if one
            // was created; the base then releases the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
