/*
 * Edits a company's purchase-side document counters on a tab page. The constructor stores the
 * company and form, wires events and hides counter panels according to global settings and
 * _lSoloFactu. _Binding then ties each spinner and the checkbox to the company's counter
 * properties, or zeroes them when the company has no code, and _BloquearControles switches them
 * between editable and read-only. The UE/ISP, payment remittance and payment forecast grouping
 * counters are bound, locked and cleared only while _lSoloFactu is true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul.UserControls;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaContadoresCompras : PaginaManteBase, ITabMante
    {
        #region Constructores
        /// <summary>
        /// Casts the edited object to Empresa on each access, so _ewMante must hold an Empresa
        /// before any handler or binding reads it.
        /// </summary>
        public Empresa _oEmpresa { get { return (Empresa)_ewMante; } }
        public string _Empresa { get { return this._ewMante._Codigo; } }

        /// <summary>
        /// Builds only the layout; no events are wired and no company is attached.
        /// </summary>
        public EmpresaPaginaContadoresCompras()
        {
            InitializeComponent();
        }

        public EmpresaPaginaContadoresCompras(ewMante toEmpresa, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                // Runs before _ewMante is assigned, so it must not read the company; it does read
                // _lSoloFactu, whose value at this moment decides whether the UE/ISP handler is
                // attached.
                this.eventosControles();
                this._ewMante = toEmpresa;
                this._oForm = loForm;
                constructorVarios();
            }
        }
        #endregion

        private bool _lReadOnly;
        private bool _lSoloContabilidad;

        private void constructorVarios()
        {
            // Convert.ToInt32 turns a null variable into 0, which counts here as "not set".
            int _lnFacturaContabilidad = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_AsesorContable"));
            // True for solution 1 or for any positive advisor value, for example 3; either hides
            // the deposit, order and proposal panels below.
            _lSoloContabilidad = brinoria.global.EW_GLOBAL._Solucion == 1 || _lnFacturaContabilidad > 0;
            if (_lSoloContabilidad)
            {
                this.ewPanelContadorDepositos.Visible = false;
                this.ewPanelContadorPedidos.Visible = false;
                this.ewPanelcontadorPropuestas.Visible = false;
            }
            // These three panels match the controls that _Binding and _BloquearControles touch
            // only when _lSoloFactu is true, so they stay hidden while those controls go unbound.
            if (!this._lSoloFactu)
            {
                this.ewpanelRemesaPago.Visible = false;
                this.ewPanelContadorISP.Visible = false;
                this.ewpanelAgrupPrevPago.Visible = false;
            }

        }
        #region Eventos

        protected override void eventosControles()
        {
            this.chPermitirContadorFactura.CheckedChanged += chPermitirContadorFactura_CheckedChanged;
            if (this._lSoloFactu)
            {
                this.spFraCee.Leave += spFraCee_Leave;
            }
        }
        /// <summary>
        /// Checks the UE/ISP counter only when it differs from the stored value, so leaving it
        /// unchanged never raises a warning.
        /// </summary>
        private void spFraCee_Leave(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            if (this.spFraCee.Value != this._oEmpresa._ContadorFracee)
            {
                // With option 9020 off, the value may match neither the quota counter nor the
                // sales invoice counter; with it on, only the quota counter is checked.
                if (!this._oEmpresa._GetOpcEmpMemory(9020))
                {
                    // For example, a stored quota counter of 150 and a typed value of 150 show the
                    // warning and restore the stored UE/ISP value.
                    if (this.spFraCee.Value == this._oEmpresa._ContadorCoutas || this.spFraCee.Value == this._oEmpresa._ContadorFactura)
                    {
                        FUNCTIONS._MessageBox("El contador de facturas CEE no debe contener el mismo valor que los contadores de facturas de venta \n y cuotas ya que se pueden provocar problemas con los IVAS de las facturas.",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true);
                        this.spFraCee.Value = this._oEmpresa._ContadorFracee;
                        // Returns focus so the user edits the restored value instead of moving on.
                        this.spFraCee.Focus();
                    }
                }
                else
                {
                    if (this.spFraCee.Value == this._oEmpresa._ContadorCoutas)
                    {
                        FUNCTIONS._MessageBox("El contador de facturas CEE no debe contener el mismo valor que el contador de cuotas ya que se pueden provocar problemas con los IVAS de las facturas.",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true);
                        this.spFraCee.Value = this._oEmpresa._ContadorFracee;
                        this.spFraCee.Focus();
                    }
                }
            }
        }
        private void chPermitirContadorFactura_CheckedChanged(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            // Shows the purchase invoice counter only while the checkbox is ticked.
            this.ewPanelContadorFacturas.Visible = chPermitirContadorFactura.Checked;
        }

        #endregion
         
        #region Bloquear controles, binding y obtención de datos de la página

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            this._lReadOnly = llReadOnlyPaginas;
            this.spPropuesta.ReadOnly = llReadOnlyPaginas;
            this.spPediCom.ReadOnly = llReadOnlyPaginas;
            this.spDepoCom.ReadOnly = llReadOnlyPaginas;
            // A checkbox has no ReadOnly, so it is disabled instead.
            this.chPermitirContadorFactura.Enabled = !llReadOnlyPaginas;
            this.spFactCom.ReadOnly = llReadOnlyPaginas;
            if (this._lSoloFactu)
            {
                this.spFraCee.ReadOnly = llReadOnlyPaginas;
                this.spRemesaPag.ReadOnly = llReadOnlyPaginas;
                this.spRefundirp.ReadOnly = llReadOnlyPaginas;
            }
        }

        public override void _Binding()
        {
            // Bindings are cleared first because WinForms throws when the same property is bound
            // twice, and _Binding can run again for another company.
            this.spPropuesta.DataBindings.Clear();
            this.spPediCom.DataBindings.Clear();
            this.spDepoCom.DataBindings.Clear();
            this.chPermitirContadorFactura.DataBindings.Clear();
            this.spFactCom.DataBindings.Clear();
            if (this._lSoloFactu)
            {
                this.spFraCee.DataBindings.Clear();
                this.spRemesaPag.DataBindings.Clear();
                this.spRefundirp.DataBindings.Clear();
            }

            // A company with a blank code gets no bindings; its controls are simply reset to zero
            // and unchecked.
            if (!string.IsNullOrWhiteSpace(this._oEmpresa._Codigo))
            {

                this.spPropuesta.DataBindings.Add("Value", this._oEmpresa, "_ContadorPrecom", true);
                this.spPediCom.DataBindings.Add("Value", this._oEmpresa, "_ContadorPedicom", true);
                this.spDepoCom.DataBindings.Add("Value", this._oEmpresa, "_ContadorDepcom", true);
                this.chPermitirContadorFactura.DataBindings.Add("Checked", this._oEmpresa, "_FlagFactuCom", true);
                this.spFactCom.DataBindings.Add("Value", this._oEmpresa, "_ContadorFactucom", true);
                if (this._lSoloFactu)
                {
                    this.spFraCee.DataBindings.Add("Value", this._oEmpresa, "_ContadorFracee", true);
                    this.spRemesaPag.DataBindings.Add("Value", this._oEmpresa, "_ContadorRemesaPago", true);
                    this.spRefundirp.DataBindings.Add("Value", this._oEmpresa, "_ContadorRefundirPago", true);
                }
            }
            else
            {
                this.spPropuesta.Value = 0;
                this.spPediCom.Value = 0;
                this.spDepoCom.Value = 0;
                this.chPermitirContadorFactura.Checked = false;
                this.spFactCom.Value = 0;
                if (this._lSoloFactu)
                {
                    this.spFraCee.Value = 0;
                    this.spRemesaPag.Value = 0;
                    this.spRefundirp.Value = 0;
                }
            }
            // Deposit panel visibility follows option 12245 on every binding, replacing whatever
            // constructorVarios set.
            bool llBloqueo = this._oEmpresa._GetOpcEmpMemory(12245);
            ewPanelContadorDepositos.Visible = llBloqueo;
            // Reads the stored flag rather than the checkbox, so the panel matches the company
            // just bound.
            ewPanelContadorFacturas.Visible = _oEmpresa._FlagFactuCom;
        }

        public override object _ObtenerDato(string tcNombreDato)
        {
            // This page exposes no data by name and returns null for every requested name.
            return null;
        }

        #endregion
    }
}
