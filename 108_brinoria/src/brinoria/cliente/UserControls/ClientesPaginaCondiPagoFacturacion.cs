/*
 * Shows and edits a client's billing settings on a maintenance page bound to a Cliente record:
 * invoice type, tariff, offsetting account, billing client, currency and exchange rate, invoice
 * copies, shipping costs, default series, VAT and withholding. The full constructor first attaches
 * the control handlers, then stores the record in _ewMante, then runs constructorVarios, which
 * reads global settings and the _lTorbetro and _lRecc flags to hide, move and fill controls.
 * _Binding then ties each control to a record property, and _BloquearControles switches the
 * controls between read-only and editable. Validation handlers veto a new code through their ref
 * tlOk argument after showing a message box. Click handlers write straight to the record and
 * refresh the controls they affect. The page reacts to country and client-type changes by enabling
 * or disabling the equivalence surcharge, and it passes each applied currency change to its own
 * subscribers as a CambioDivisaCliente.
 */
using brinoria.cliente.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.formul;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace brinoria.cliente.UserControls
{
    public partial class ClientesPaginaCondiPagoFacturacion : PaginaManteBase, ITabMante, IObserver<CambioPaisCliente>, IObserver<CambioTipoCliente>, IObservable<CambioDivisaCliente>
    {

        #region Atributos

        /// <summary>
        /// Subscribers to currency changes, filled by Subscribe and emptied by UnSubscribe;
        /// cmbDivisa1__Codigo_Cambiado walks it in subscription order.
        /// </summary>
        protected List<IObserver<CambioDivisaCliente>> _lisObservadoresCambioDivisaCliente = new List<IObserver<CambioDivisaCliente>>();

        /// <summary>
        /// Shared by both series validators. A rejection sets it, and the next run of either
        /// validator then skips its checks and clears it again.
        /// </summary>
        private bool _lSemaforo;

        #endregion


        #region consturtor

        /// <summary>
        /// Runs only InitializeComponent. No handlers are attached and no record is set, so only
        /// the full constructor below gives a working page.
        /// </summary>
        public ClientesPaginaCondiPagoFacturacion()
        {
            InitializeComponent();
        }

        public ClientesPaginaCondiPagoFacturacion(ewMante toCliente, FormBase loForm = null)
        {
            InitializeComponent();
            // The rest reads globals, the record and the database, so it is kept out of design
            // mode.
            if (!DesignMode)
            {
                // Handlers are attached before _ewMante is set; they only read it when they fire.
                // The designer file also attaches both series handlers, so on this path each of
                // them runs twice per raise of its event.
                eventosControles();
                _ewMante = toCliente;
                _oForm = loForm;
                // Must follow the _ewMante assignment, because constructorVarios reads _Cliente
                // and _oCliente, which both go through _ewMante.
                constructorVarios();

            }
        }

        /// <summary>
        /// One-time setup that depends on globals and flags: currency info panel, IVA labels,
        /// currency symbol layout, Torbetro/RECC visibility, and the data sources of the three combos.
        /// </summary>
        private void constructorVarios()
        {
            //Divisa--------------------
            cmbDivisa1._Codigo = "";
            // The info button's title, paragraphs and tooltip only explain currency handling; they
            // change no data.
            cmbDivisa1._BtInfoTitulo = "Gestión de divisa";
            List<string> loLisParrafosInforDivisa = new List<string>();
            loLisParrafosInforDivisa.Add("Cuando se indica una divisa en clientes, proveedores y bancos/cajas se habilita la gestión de saldos contables en divisa para esas cuentas contables.");
            loLisParrafosInforDivisa.Add("Esto permite realizar asientos de diferencias de cambio, ajustes en cierre y apertura y traspasar los saldos en divisa en la apertura de nuevo ejercicio.");
            loLisParrafosInforDivisa.Add("Para un correcto funcionamiento de la gestión de divisas se recomienda NO usar más de una divisa en una misma cuenta contable. Es decir, si por ejemplo para un mismo proveedor se compra en más de una divisa, para que la gestión de saldos sea correcta, se debería crear un proveedor diferente para cada divisa utilizada.");
            cmbDivisa1._BtInfoParrafos = loLisParrafosInforDivisa;
            cmbDivisa1._TooltipInfo = "Información sobre funcionamiento divisa en clientes";

            // When the wc_iva setting holds a tax name, that name replaces "IVA" in the VAT label
            // and section title. For example, a value "IGIC" gives "Tipo IGIC:". An empty value
            // keeps the designer texts.
            string lcTipoIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
            if (!string.IsNullOrWhiteSpace(lcTipoIva))
            {
                this.ewlblTipoIva.Text = "Tipo " + lcTipoIva + ":";
                this.ewPanelTituloIva._Titulo = lcTipoIva;
            } 

            // Both shipping-amount unit labels show the company currency symbol, or its
            // abbreviation when the symbol is blank.
            ewlDivImpPor.Text = ewlImpVen.Text = !string.IsNullOrWhiteSpace(EW_GLOBAL._Moneda._Simbolo) ? EW_GLOBAL._Moneda._Simbolo : EW_GLOBAL._Moneda._Abrev;

            // Long unit texts would overlap the numeric boxes, so both labels move left and both
            // boxes shrink by 4 pixels per character. For a 5-character text the shift is 20: the
            // labels move from X 207 to 187 and the boxes narrow from 92 to 72. Both boxes take
            // their new width from ewnuPortesImpVenta.
            if (ewlDivImpPor.Text.Length > 4)
            {
                int lnMov = ewlDivImpPor.Text.Length * 4;

                ewlImpVen.Location = ewlDivImpPor.Location = new System.Drawing.Point(ewlDivImpPor.Location.X - lnMov, ewlDivImpPor.Location.Y);
                ewnuPortesImpVenta.Width = ewnuPortesImpPortes.Width = ewnuPortesImpVenta.Width - lnMov;
            }

            // With _lTorbetro the offsetting account, billing client and invoice email are hidden.
            // Those panels are still bound in _Binding.
            ewpanelContrapar.Visible = !_lTorbetro;
            ewpanelCliFinal.Visible = !_lTorbetro;
            ewpanelEmailFactura.Visible = !_lTorbetro;

            // wl_cliport is converted with Convert.ToBoolean, so a stored value that cannot
            // convert throws here while the page is being built.
            bool llCliPort = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cliport"));
            ewpanelPortesImpVenta.Visible = !_lTorbetro;
            // The shipping-cost amount also needs the wl_cliport setting. The sale amount depends
            // only on _lTorbetro.
            ewpanelPortesImpPortes.Visible = !_lTorbetro && llCliPort;

            // The ERP VAT group is shown only with _lTorbetro. That is also the only case in which
            // _Binding binds it.
            ewlblGrupoIVAERP.Visible = _lTorbetro;
            txtGrupoIvaERP.Visible = _lTorbetro;

            ewchRecc.Visible = _lRecc;
            // With RECC hidden, the surcharge and 349 checkboxes slide left by the gap RECC used.
            // With the designer positions that gap is 81 - 13 = 68, so the surcharge box moves to
            // 13 and the 349 box moves from 261 to 193.
            if (!_lRecc)
            {
                int lnDistancia = ewchRecargo.Left - ewchRecc.Left;
                ewchRecargo.Left -= lnDistancia;
                ewchExcluir349.Left -= lnDistancia;
            }
            

            ewcomboRetFiscalBaseFactura.Visible = !_lTorbetro;
            ewpanelRetNofiscal.Visible = !_lTorbetro;


            // A record with a blank code keeps an empty currency; otherwise the combo starts from
            // the client's stored currency.
            if (string.IsNullOrWhiteSpace(_Cliente))
            {
                cmbDivisa1._Codigo = "";
            }
            else
            {

                cmbDivisa1._Codigo = _oCliente._Moneda;
            }

            // Retenciones Fiscal
            DataTable dtRetencionFiscal = new DataTable(); dtRetencionFiscal.Columns.Add("id", typeof(int)); dtRetencionFiscal.Columns.Add("nombre", typeof(string));

            // Each Cliente.TipoRetencion value becomes a row of its integer id and its description
            // text. The integer ids match the _nRetencionBaseFactura property that _Binding binds
            // through SelectedValue.
            foreach (Cliente.TipoRetencion tipoRet in Enum.GetValues(typeof(Cliente.TipoRetencion)))
            {
                dtRetencionFiscal.Rows.Add((int)tipoRet, FUNCTIONS._GetEnumDescription(tipoRet));
            }

            ewcomboRetFiscalBaseFactura.DataSource = dtRetencionFiscal;
            ewcomboRetFiscalBaseFactura.ValueMember = "id";
            ewcomboRetFiscalBaseFactura.DisplayMember = "nombre";

            // Retenciones No Fiscal
            DataTable dtRetencionNoFiscal = new DataTable(); dtRetencionNoFiscal.Columns.Add("id", typeof(int)); dtRetencionNoFiscal.Columns.Add("nombre", typeof(string));

            // A second table is built instead of reusing the first. Two combos sharing one data
            // source in the same binding context would also share the current row, so picking a
            // base in one would change the other.
            foreach (Cliente.TipoRetencion tipoRet in Enum.GetValues(typeof(Cliente.TipoRetencion)))
            {
                dtRetencionNoFiscal.Rows.Add((int)tipoRet, FUNCTIONS._GetEnumDescription(tipoRet));
            }

            ewcomboRetNoFiscalBaseFactura.DataSource = dtRetencionNoFiscal;
            
            ewcomboRetNoFiscalBaseFactura.ValueMember = "id";
            ewcomboRetNoFiscalBaseFactura.DisplayMember = "nombre";

            // Portes
            DataTable dtPortes = new DataTable(); dtPortes.Columns.Add("nombre", typeof(string));
            // The stored values are these literal strings.
            // ewcomboPortesTipo_SelectionChangeCommitted and _BloquearControles compare the text
            // with "PAGADOS", and _Binding defaults new records to "DEBIDOS".
            dtPortes.Rows.Add("DEBIDOS");
            dtPortes.Rows.Add("PAGADOS");

            // ValueMember and DisplayMember are both the name column, so SelectedValue is the
            // string itself and binds directly to _PortesDebPag.
            ewcomboPortesTipo.DataSource = dtPortes;
            ewcomboPortesTipo.ValueMember = "nombre";
            ewcomboPortesTipo.DisplayMember = "nombre";
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Only handlers with logic are attached here; controls without a handler exchange data
        /// only through the bindings made in _Binding.
        /// </summary>
        protected override void eventosControles()
        {
            txtClienteFra._Codigo_Cambiado_Before_Extended += TxtClienteFra__Codigo_Cambiado_Before_Extended;
            txtClienteFra.Enter += new EventHandler(txtClienteFra_Enter);
            cmbDivisa1._Codigo_Cambiado += cmbDivisa1__Codigo_Cambiado;
            cmbDivisa1._Codigo_Cambiado_Before += cmbDivisa1__Codigo_Cambiado_Before;
            cmbDivisa1._Codigo_Cambiado_Before_Extended += cmbDivisa1__Codigo_Cambiado_Before_Extended;

            // The date is handled on Validated, not on every value change, so the record's limit
            // date is refreshed only after the picker is left.
            ewFechaLimiteCambio.Validated += ewFechaLimiteCambio_ValueChanged;
            ewnuCambio.ValueChanged += ewnuCambio_ValueChanged;
            ewchUnafraped.Click += new EventHandler(ewchUnafraped_Click);
            ewchUnafraalb.Click += new EventHandler(ewchUnafraalb_Click);

            ewchRetencionFiscal.Click += new EventHandler(ewchRetencionFiscal_Click);
            ewchRetencionNoFiscal.Click += new EventHandler(ewchRetencionNoFiscal_Click);

            ewchRecc.Click += new EventHandler(ewchRecc_Click);

            ewcomboPortesTipo.SelectionChangeCommitted += new EventHandler(ewcomboPortesTipo_SelectionChangeCommitted);

            // These two were also attached in InitializeComponent, so each handler is attached
            // twice. The _lSemaforo flag lets the second run skip the checks and their message box
            // after the first run has rejected.
            txtSerieDefecto._Codigo_Cambiado_Before_Extended += txtSerieDefecto__Codigo_Cambiado_Before_Extended;
            txtSerieRectificativaDefecto._Codigo_Cambiado_Before_Extended += txtSerieRectificativaDefecto__Codigo_Cambiado_Before_Extended;
        }

        /// <summary>
        /// Si el cliente es nacional se activa el recargo
        /// </summary>
        /// <param name="toCambioPaisCliente"></param>
        public void OnNext(CambioPaisCliente toCambioPaisCliente)
        {
            // For any type other than Nacional, the surcharge checkbox is redrawn from the
            // record's value and locked; for Nacional it is only unlocked and its value is left
            // alone.
            if (toCambioPaisCliente._TipoCliente != Cliente.TipoCliente.Nacional)
            {
                actualizarControlVisualConValorDeNegocio(ewchRecargo);
                ewchRecargo.Enabled = false;
            }
            else
            {
                ewchRecargo.Enabled = true;
            }

            // The currency combo is redrawn from the record after every country change, whatever
            // the client type.
            actualizarControlVisualConValorDeNegocio(cmbDivisa1);
        }

        /// <summary>
        /// No end-of-stream or error handling is done for either notification type this page
        /// observes.
        /// </summary>
        public void OnCompleted()
        {

        }

        public void OnError(Exception error)
        {

        }

        /// <summary>
        /// Si el cliente es nacional se activa el recargo
        /// </summary>
        /// <param name="toCambioTipoCliente"></param>
        public void OnNext(CambioTipoCliente toCambioTipoCliente)
        {
            // Same rule as the country notification, but the currency combo is not refreshed here.
            if (toCambioTipoCliente._TipoCliente != Cliente.TipoCliente.Nacional)
            {
                actualizarControlVisualConValorDeNegocio(ewchRecargo);
                ewchRecargo.Enabled = false;
            }
            else
            {
                ewchRecargo.Enabled = true;
            }
        }

        public IDisposable Subscribe(IObserver<CambioDivisaCliente> toObservador)
        {
            // A repeated subscription does not add a second entry, so each observer is told of
            // each currency change once.
            if (!_lisObservadoresCambioDivisaCliente.Contains(toObservador))
                _lisObservadoresCambioDivisaCliente.Add(toObservador);
            else
                _lisObservadoresCambioDivisaCliente[_lisObservadoresCambioDivisaCliente.IndexOf(toObservador)] = toObservador;
            return (object)_lisObservadoresCambioDivisaCliente as IDisposable;
        }

        /// <summary>
        /// Removing an observer that was never subscribed does nothing.
        /// </summary>
        public void UnSubscribe(IObserver<CambioDivisaCliente> toObservador)
        {
            if (_lisObservadoresCambioDivisaCliente.Contains(toObservador))
                _lisObservadoresCambioDivisaCliente.Remove(toObservador);
        }

        private void txtClienteFra_Enter(object sender, EventArgs arg)
        {
            // The filter is rebuilt on every focus, so the browser always excludes the record's
            // current code, including a code just typed for a new record.
            txtClienteFra._Browser_Condicion = "CODIGO != " + DB.SQLString(_ewMante._Codigo);
        }
        /// <summary>
        /// The checks run in a fixed order and stop at the first failure. Each failure sets tlOk
        /// false after its message; a candidate that passes every check ends with tlOk true.
        /// </summary>
        private void TxtClienteFra__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            string lcValorCandidato = tcValorCandidato;

            // A blank candidate is accepted at once only when the browser also holds no code. A
            // blank candidate with a code in the browser goes through the remaining checks like
            // any other value.
            if (string.IsNullOrWhiteSpace(lcValorCandidato) && string.IsNullOrWhiteSpace(txtClienteFra._btBrowser._Codigo))
            {
                tlOk = true;
                return;
            }

            if (lcValorCandidato == _ewMante._Codigo)
            {          

                FUNCTIONS._MessageBox("No se puede asignar al cliente factura el mismo código de cliente.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None,true,"");
                tlOk = false;
                return;
            }
            // Cash clients cannot take a billing client. This covers clients flagged as cash
            // clients and the code held in _lcCliVarios as a candidate.
            if (_oCliente._ClienteContado || lcValorCandidato == _lcCliVarios)
            {
                FUNCTIONS._MessageBox("Un cliente marcado como cliente al contado o cliente definido como cliente al contado dentro de las cuentas contables estandar no puede tener un cliente final de factura."
                    , MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                tlOk = false;
                return;
            }
            // The candidate is loaded so that chains are refused: a client that already bills
            // through another client cannot act as a billing client.
            Cliente lCliCandidato = new Cliente(lcValorCandidato);
            if (!string.IsNullOrWhiteSpace(lCliCandidato._ClienteFactura))
            {
                FUNCTIONS._MessageBox("El cliente final entrado para este cliente tiene asignado otro cliente para realizar la factura. No se puede asignar este código de cliente."
                + "\n\nSi desea asignar este codigo de cliente como cliente de factura final debe estar vacío el codigo de cliente de factura final del cliente " 
                + lcValorCandidato, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                tlOk = false;
                return;
            }

            // This looks up mandates of the client being edited, not of the candidate.
            if(new Mandatos(_ewMante._Codigo)._Mandatos.Count > 0)
            {
                FUNCTIONS._MessageBox("Este cliente tiene mandatos."
                    + Environment.NewLine + "No se puede asignar un código de cliente factura a un cliente que tiene actualmente mandatos asignados."
                    , MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,DialogResult.None, true,"");
                tlOk = false;
                return;
            }

            // This is the only check that asks rather than refuses. A non-national client may take
            // a national RECC billing client if the user answers Yes, and the checks below still
            // run afterwards.
            if(_lRecc && _oCliente._TipoCliente != Cliente.TipoCliente.Nacional && lCliCandidato._TipoCliente == Cliente.TipoCliente.Nacional && lCliCandidato._RECC)
            {
                if (FUNCTIONS._MessageBox("Ha asignado a un cliente " + Convert.ToString(_oCliente._TipoCliente).ToLower().Trim() + " un cliente factura nacional con la opción de RECC."
                    + Environment.NewLine + Environment.NewLine + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No, true, "") == DialogResult.No)
                { 
                    tlOk = false;
                    return;
                }
                    

            }


            // Only applies with the wl_entfac setting on and a non-blank candidate: any advance
            // delivery on the client blocks the assignment.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfac")) && !string.IsNullOrEmpty(lcValorCandidato.Trim()) && _oCliente._TRelEntregas._Items.Count > 0)
            {
                FUNCTIONS._MessageBox("El cliente tiene entregas a cuenta."
                    + Environment.NewLine + "No se puede asignar cliente factura a un cliente que tenga entregas a cuenta."
                    , MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                tlOk = false;
                return;
            }
            tlOk = true;
        }

        /// <summary>
        /// Checking "one invoice per delivery note" clears "one invoice per order" in the record
        /// and redraws that box, so the two options are never both on. Unchecking either box leaves
        /// the other unchanged.
        /// </summary>
        private void ewchUnafraalb_Click(object sender, EventArgs e)
        {
            ewcheckbox lewchTemp = (ewcheckbox)sender;

            if (lewchTemp.Checked)
            {
                _oCliente._FacturaPorPedido = !lewchTemp.Checked;
                actualizarControlVisualConValorDeNegocio(ewchUnafraped);
            }
        }

        /// <summary>
        /// Mirror of ewchUnafraalb_Click: checking this box clears the delivery-note option.
        /// </summary>
        private void ewchUnafraped_Click(object sender, EventArgs e)
        {
            ewcheckbox lewchTemp = (ewcheckbox)sender;

            if (lewchTemp.Checked)
            {
                _oCliente._ImprimirFacturaAlbaran = !lewchTemp.Checked;
                actualizarControlVisualConValorDeNegocio(ewchUnafraalb);
            }
        }

        /// <summary>
        /// Applies only in edit or new state with a non-null sender. A currency that conflicts with
        /// the client's existing quotas is refused; other candidates leave tlOk as received.
        /// </summary>
        private void cmbDivisa1__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (sender != null && (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo))
            {
                if (Cliente.ExistenCuotasDistintaDivisa(_oCliente, tcValorCandidato))
                {
                    FUNCTIONS._MessageBox("No se puede cambiar la divisa." + Environment.NewLine + Environment.NewLine
                        + "Para poder cambiar la divisa el cliente no puede tener cuotas asignadas.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    tlOk = false;
                    
                    return;
                }
            }
        }

        /// <summary>
        /// Starts by accepting, and outside edit or new state it always accepts. It checks the text
        /// now in the combo's textbox, not a candidate argument, so cmbDivisa1__Codigo_Cambiado can
        /// call it again after the value has changed.
        /// </summary>
        private void cmbDivisa1__Codigo_Cambiado_Before(ref bool tlOk)
        {
            tlOk = true;
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                // Blank text or the company currency always passes. A foreign currency is refused
                // when RECC is on or when the client has SEPA mandates.
                string lcTextoCmbDivisa = cmbDivisa1._GetTextBox().Text;
                if (!string.IsNullOrWhiteSpace(lcTextoCmbDivisa) && lcTextoCmbDivisa != _lcMonedaEmpresa)
                {
                    if (((Cliente)_ewMante)._RECC)
                    {
                        FUNCTIONS._MessageBox("Con la casilla RECC marcada, no se puede informar una divisa diferente de la divisa por defecto de la empresa.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        tlOk = false;
                        return;
                    }
                    if (_oCliente._TRelMandatos._Items.Count > 0)
                    {
                        FUNCTIONS._MessageBox("No está permitido informar una divisa diferente de la divisa de la empresa por que el cliente ya tiene mandatos SEPA declarados.", "Clientes", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, (FormBase)null);
                        tlOk = false;
                    }
                }
            }
        }

        /// <summary>
        /// llOk starts false, so outside edit or new state nothing below runs and no subscriber is
        /// notified.
        /// </summary>
        private void cmbDivisa1__Codigo_Cambiado()
        {
            bool llOk = false;
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                llOk = true;
                // The RECC and mandate rules are checked again after the change. On failure the
                // textbox goes back to the company currency and the rest of the method is skipped.
                cmbDivisa1__Codigo_Cambiado_Before(ref llOk);
                if (!llOk)
                {
                    cmbDivisa1._GetTextBox().Text = _lcMonedaEmpresa;
                }
            }

            if (llOk)
            {
                // A blank or company currency needs no exchange rate. The rate is reset to 0 in
                // the record and locked, and the limit date is disabled; a foreign currency
                // unlocks the rate.
                if (string.IsNullOrWhiteSpace(cmbDivisa1._Codigo) || cmbDivisa1._Codigo == _lcMonedaEmpresa)
                {
                    _oCliente._Cambio = 0;
                    ewnuCambio._ReadOnly = true;
                    ewFechaLimiteCambio.Enabled = false;
                }
                else
                {
                    ewnuCambio._ReadOnly = false;
                }
                actualizarControlVisualConValorDeNegocio(ewnuCambio);

                // The credit-limit currency follows only a change to blank or company currency.
                // Choosing a foreign currency leaves it as it was.
                if (string.IsNullOrWhiteSpace(cmbDivisa1._Codigo) || cmbDivisa1._Codigo == _lcMonedaEmpresa)
                {
                    _oCliente._LimiteCreditoMoneda = _lcMonedaEmpresa;
                }

                // Every subscriber gets the new code, which may be blank, in subscription order.
                _lisObservadoresCambioDivisaCliente.ForEach(loEle => loEle.OnNext(new CambioDivisaCliente(this, cmbDivisa1._Codigo)));
            }
        }

        private void ewFechaLimiteCambio_ValueChanged(object sender, EventArgs e)
        {
            actualizarControlVisualConValorDeNegocio(ewFechaLimiteCambio);
        }

        /// <summary>
        /// The limit date makes sense only with a positive rate. For example, 1.250000 enables it,
        /// while 0 disables it and resets it to MinDate. When the rate box is disabled the date is
        /// likewise reset and disabled.
        /// </summary>
        private void ewnuCambio_ValueChanged(object sender, EventArgs e)
        {
            bool llActivarCalTam = false;
            if (ewnuCambio.Enabled)
            {
                // Zero is written back explicitly so that any non-positive value ends as 0.
                if (ewnuCambio.Value > 0)
                {
                    llActivarCalTam = true;
                }
                else
                {
                    ewFechaLimiteCambio.Enabled = llActivarCalTam;
                    ewnuCambio.Value = 0;
                }
            }
            if (!llActivarCalTam)
            {
                ewFechaLimiteCambio.Value = ewFechaLimiteCambio.MinDate;
            }
            ewFechaLimiteCambio.Enabled = llActivarCalTam;
        }

        /// <summary>
        /// Paid shipping has no sale amount to enter, so that box is disabled for "PAGADOS" and
        /// enabled for any other choice.
        /// </summary>
        private void ewcomboPortesTipo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ewcombobox lewcboComboBox = (ewcombobox)sender;
            ewnuPortesImpVenta.Enabled = !(lewcboComboBox.Text.Trim().ToUpper() == "PAGADOS");
        }

        /// <summary>
        /// Together with the RECC check in cmbDivisa1__Codigo_Cambiado_Before, this keeps RECC and
        /// a foreign currency from being set together. Here the box is unchecked again after the
        /// message.
        /// </summary>
        private void ewchRecc_Click(object sender, EventArgs e)
        {
            ewcheckbox lewchTemp = (ewcheckbox)sender;

            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                if (lewchTemp.Checked && !string.IsNullOrWhiteSpace(cmbDivisa1._Codigo) && cmbDivisa1._Codigo != _lcMonedaEmpresa)
                {
                    FUNCTIONS._MessageBox("No se permite marcar la casilla RECC ya que el cliente tiene informada una divisa diferente a la de la empresa actual.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    lewchTemp.Checked = false;
                }
            }
        }

        /// <summary>
        /// Acts only when the checkbox is enabled, the record is in edit or new state and the
        /// record already has a code. Otherwise the click changes only the bound checkbox value.
        /// </summary>
        private void ewchRetencionFiscal_Click(object sender, EventArgs e)
        {
            ewcheckbox lewchRetF = (ewcheckbox)sender;
            if (lewchRetF.Enabled)
            {
                if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    if (!string.IsNullOrWhiteSpace(_Cliente))
                    {
                        if (lewchRetF.Checked)
                        {
                            brinoria.functions.FUNCTIONS._MessageBox("Recuerde que la retención solo se está aplicando en esta empresa y que en caso que la cuenta lo precise, deberá marcarlo también en las demás empresas.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                            ewcomboRetFiscalBaseFactura.Enabled = true;
                            txtTipoRetFiscal._ReadOnly = false;
                            // The base is defaulted only when none is set: Total with _lTorbetro, Base
                            // otherwise. An existing choice is kept.
                            if (_oCliente._RetencionBaseFactura == Cliente.TipoRetencion.SinRetencion)
                            {
                                _oCliente._RetencionBaseFactura = _lTorbetro ? Cliente.TipoRetencion.SobreFactura : Cliente.TipoRetencion.SobreBase;
                                actualizarControlVisualConValorDeNegocio(ewcomboRetFiscalBaseFactura);
                            }

                            // Fiscal and non-fiscal withholding exclude each other. Turning fiscal
                            // on clears the non-fiscal flag, its base and its percentage in the
                            // record, then redraws and locks those controls.
                            _oCliente._RetencionNoFiscal = !lewchRetF.Checked;
                            actualizarControlVisualConValorDeNegocio(ewchRetencionNoFiscal);
                            _oCliente._RetencionNoFiscalBaseFactura = Cliente.TipoRetencion.SinRetencion;
                            actualizarControlVisualConValorDeNegocio(ewcomboRetNoFiscalBaseFactura);
                            ewcomboRetNoFiscalBaseFactura.Enabled = false;
                            _oCliente._RetencionNoFiscalTPC = 0.0M;
                            actualizarControlVisualConValorDeNegocio(ewnuRetNoFiscalPrc);
                            ewnuRetNoFiscalPrc._ReadOnly = true;
                            ewnuRetNoFiscalPrc.Enabled = false;
                        }
                        else
                        {
                            // Turning fiscal withholding off clears its base and type in the
                            // record, so no stale values remain once the controls are locked.
                            ewcomboRetFiscalBaseFactura.Enabled = false;
                            txtTipoRetFiscal._ReadOnly = true;

                            _oCliente._RetencionBaseFactura = Cliente.TipoRetencion.SinRetencion;
                            actualizarControlVisualConValorDeNegocio(ewcomboRetFiscalBaseFactura);

                            _oCliente._RetencionTipo = "";
                            actualizarControlVisualConValorDeNegocio(txtTipoRetFiscal);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same guards as ewchRetencionFiscal_Click, with the roles reversed.
        /// </summary>
        private void ewchRetencionNoFiscal_Click(object sender, EventArgs e)
        {
            ewcheckbox lewchRetF = (ewcheckbox)sender;
            if (lewchRetF.Enabled)
            {
                if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    if (!string.IsNullOrWhiteSpace(_Cliente))
                    {
                        if (lewchRetF.Checked)
                        {
                            ewcomboRetNoFiscalBaseFactura.Enabled = true;
                            ewnuRetNoFiscalPrc._ReadOnly = false;
                            ewnuRetNoFiscalPrc.Enabled = true;

                            if (_oCliente._RetencionNoFiscalBaseFactura == Cliente.TipoRetencion.SinRetencion)
                            {
                                _oCliente._RetencionNoFiscalBaseFactura = _lTorbetro ? Cliente.TipoRetencion.SobreFactura : Cliente.TipoRetencion.SobreBase;
                                actualizarControlVisualConValorDeNegocio(ewcomboRetNoFiscalBaseFactura);
                            }

                            // Turning non-fiscal withholding on clears the fiscal flag, base and
                            // type, mirroring the fiscal handler.
                            _oCliente._RetencionFiscal = !lewchRetF.Checked;
                            actualizarControlVisualConValorDeNegocio(ewchRetencionFiscal);
                            _oCliente._RetencionBaseFactura = Cliente.TipoRetencion.SinRetencion;
                            actualizarControlVisualConValorDeNegocio(ewcomboRetFiscalBaseFactura);
                            ewcomboRetFiscalBaseFactura.Enabled = false;

                            _oCliente._RetencionTipo = "";
                            actualizarControlVisualConValorDeNegocio(txtTipoRetFiscal);
                            txtTipoRetFiscal._ReadOnly = true;
                        }
                        else
                        {
                            // Turning non-fiscal withholding off resets its base to none and its
                            // percentage to 0 before the controls are locked.
                            ewcomboRetNoFiscalBaseFactura.Enabled = false;
                            ewnuRetNoFiscalPrc._ReadOnly = true;
                            ewnuRetNoFiscalPrc.Enabled = false;
                            _oCliente._RetencionNoFiscalBaseFactura = Cliente.TipoRetencion.SinRetencion;
                            actualizarControlVisualConValorDeNegocio(ewcomboRetNoFiscalBaseFactura);
                            _oCliente._RetencionNoFiscalTPC = 0.0M;
                            actualizarControlVisualConValorDeNegocio(ewnuRetNoFiscalPrc);

                        }
                    }
                }
            }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// A direct cast, so every use throws when _ewMante holds something other than a Cliente.
        /// </summary>
        public Cliente _oCliente
        {
            get
            {
                return (Cliente)_ewMante;
            }
        }

        /// <summary>
        /// The record's code. Several handlers treat a blank code as "no client yet" and skip their
        /// record changes.
        /// </summary>
        public string _Cliente
        {
            get
            {
                return _ewMante._Codigo;
            }
        }

        /// <summary>
        /// A normal default series must not be an auto-invoice series and must not be a rectifying
        /// one. The second check runs only while tlOk is still true, so one rejection shows one
        /// message.
        /// </summary>
        private void txtSerieDefecto__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (!_lSemaforo)
            {
                if (!_ValidaTipoSerieAutoFactura(tcValorCandidato))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Valor no válido. La serie indicada está configurada para las Autofacturas desde facturas de compra.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    tlOk = false;
                    _lSemaforo = true;
                }

                // Validar si la serie indicada está marcada como rectificativa
                if (tlOk && !_ValidaTipoSerie(TipoSerie.Normal, tcValorCandidato))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("La serie indicada está marcada como rectificativa.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    tlOk = false;
                    _lSemaforo = true;
                }
            }
            else
            {
                // This run follows a rejection. It skips both checks, leaves tlOk as received and
                // re-arms the validation.
                _lSemaforo = false;
            }
        }

        /// <summary>
        /// Same flow as the normal series validator, except that the series must be a rectifying
        /// one.
        /// </summary>
        private void txtSerieRectificativaDefecto__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (!_lSemaforo)
            {
                // Validar si la serie indicada está configurada para las AutoFacturas desde facturas de Compra
                if (!_ValidaTipoSerieAutoFactura(tcValorCandidato))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Valor no válido. La serie indicada está configurada para las Autofacturas desde facturas de compra.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    tlOk = false;
                    _lSemaforo = true;
                }

                // Validar si la serie indicada está marcada como rectificativa
                if (tlOk && !_ValidaTipoSerie(TipoSerie.Rectificativa, tcValorCandidato))
                {
                    brinoria.functions.FUNCTIONS._MessageBox("La serie indicada no está marcada como rectificativa.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    tlOk = false;
                    _lSemaforo = true;
                }
            }
            else
            {
                _lSemaforo = false;
            }
        }

        /// <summary>
        /// Numeric values are compared with the FACT_RECT column of the series table: 0 for normal,
        /// 1 for rectifying.
        /// </summary>
        private enum TipoSerie : int
        {
            Normal = 0,
            Rectificativa = 1,
            AutoFactura = 2
        }

        /// <summary>
        /// Valida si la serie indicada está "definida" como normal o rectificativa según lo pasado como parámetro.
        /// </summary>
        /// <param name="toTipoSerie">TipoSerie = rectificativa si se indica TipoSerie.Rectificativa | TipoSerie = normales si se indica TipoSerie.Normal</param>
        /// <param name="tcCodigo">Serie a confirmar.</param>
        /// <returns>TRUE si es del tipo pasado como parámetro.</returns>
        private bool _ValidaTipoSerie(TipoSerie toTipoSerie, string tcCodigo)
        {
            // A blank code passes without a query, so clearing the series is always allowed.
            if (!string.IsNullOrEmpty(tcCodigo.Trim()))
            {
                DataTable ldtTabla = new DataTable();
                // The code is quoted with DB.SQLString before it is added to the statement.
                DB.SQLExec("SELECT FACT_RECT FROM " + DB.SQLDatabase("COMUNES", "LETRAS") + " WHERE CODIGO = " + DB.SQLString(tcCodigo), ref ldtTabla);

                if (ldtTabla.Rows.Count > 0)
                {
                    // A code with no matching row also passes; only a found series whose FACT_RECT
                    // differs is refused. For example, FACT_RECT 0 checked against Rectificativa
                    // (1) returns false.
                    if (Convert.ToInt32(ldtTabla.Rows[0]["FACT_RECT"]) != Convert.ToInt32(toTipoSerie))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Valida que la serie indicada no esté configurada para las Autofacturas desde facturas de Compra.
        /// </summary>
        /// <param name="tcCodigo">Serie a confirmar.</param>
        /// <returns>TRUE si no está marcada</returns>
        private bool _ValidaTipoSerieAutoFactura(string tcCodigo)
        {
            // Blank codes and unknown codes pass; only a found series with a non-zero AUTOFACCOM
            // is refused.
            if (!string.IsNullOrEmpty(tcCodigo.Trim()))
            {
                DataTable ldtTabla = new DataTable();
                DB.SQLExec("SELECT AUTOFACCOM FROM " + DB.SQLDatabase("COMUNES", "LETRAS") + " WHERE CODIGO = " + DB.SQLString(tcCodigo), ref ldtTabla);

                if (ldtTabla.Rows.Count > 0)
                {
                    if (Convert.ToInt32(ldtTabla.Rows[0]["AUTOFACCOM"]) != 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Locks or unlocks every control from one flag. Some controls also obey record state: the
        /// rate, the limit date, the withholding details, the surcharge and the sale amount.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtTipoFacturacion._ReadOnly = llReadOnlyPaginas;
            txtTarifa._ReadOnly = llReadOnlyPaginas;
            txtContrapartida._ReadOnly = llReadOnlyPaginas;
            txtClienteFra._ReadOnly = llReadOnlyPaginas;
            txtEmailF._ReadOnly = llReadOnlyPaginas;
            ewnuCambio._ReadOnly = llReadOnlyPaginas;
            // The date is editable only when the page is unlocked and the rate is positive. With a
            // rate of 0 it stays disabled even during editing.
            ewFechaLimiteCambio.Enabled = !(llReadOnlyPaginas || ewnuCambio.Value <= 0);

            // When unlocked, the rate's read-only state comes from the record's currency and
            // overrides the flag set just above. A blank or company currency keeps the rate
            // locked.
            if (!llReadOnlyPaginas)
            {
                if (string.IsNullOrWhiteSpace(_oCliente._Moneda) || _oCliente._Moneda == _lcMonedaEmpresa)
                {
                    ewnuCambio._ReadOnly = true;
                }
                else
                {
                    ewnuCambio._ReadOnly = false;
                }
            }

            cmbDivisa1._ReadOnly = llReadOnlyPaginas;
            ewchUnafraped.Enabled = !llReadOnlyPaginas;
            ewchValoraralbaran.Enabled = !llReadOnlyPaginas;
            ewchUnafraalb.Enabled = !llReadOnlyPaginas;
            ewnuCopiasfra._ReadOnly = llReadOnlyPaginas;

            txtTipoIva._ReadOnly = llReadOnlyPaginas;
            // The ERP VAT group is never editable on this page, whatever the flag.
            txtGrupoIvaERP._ReadOnly = true;
            txtGrupoIvaERP.Enabled = false;

            ewchRetencionFiscal.Enabled = !llReadOnlyPaginas;
            bool llRetencionFiscal;
            // When unlocked, the base combo and the type field follow the record's withholding
            // flag rather than the page flag.
            if (ewchRetencionFiscal.Enabled)
            {
                llRetencionFiscal = _oCliente._RetencionFiscal;
                ewcomboRetFiscalBaseFactura.Enabled = llRetencionFiscal;
                txtTipoRetFiscal._ReadOnly = !llRetencionFiscal;
            }
            else
            {
                ewcomboRetFiscalBaseFactura.Enabled = false;
                txtTipoRetFiscal._ReadOnly = true;
            }


            ewchRetencionNoFiscal.Enabled = !llReadOnlyPaginas;
            if (ewchRetencionNoFiscal.Enabled)
            {
                // The same local variable is reused here, now holding the non-fiscal flag.
                llRetencionFiscal = _oCliente._RetencionNoFiscal;
                ewcomboRetNoFiscalBaseFactura.Enabled = llRetencionFiscal;
                ewnuRetNoFiscalPrc._ReadOnly = !llRetencionFiscal;

            }
            else
            {
                ewcomboRetNoFiscalBaseFactura.Enabled = false;
                ewnuRetNoFiscalPrc._ReadOnly = true;
            }

            // RECC can only be enabled when _lRecc is set.
            ewchRecc.Enabled = _lRecc && !llReadOnlyPaginas;
            ewchRecargo.Enabled = !llReadOnlyPaginas;
            // While editing, the surcharge stays locked for every client type other than Nacional,
            // matching the OnNext handlers.
            if (!llReadOnlyPaginas && !(_oCliente._TipoCliente == Cliente.TipoCliente.Nacional))
            {
                ewchRecargo.Enabled = false;
            }



            ewchExcluir349.Enabled = !llReadOnlyPaginas;

            ewcomboPortesTipo.Enabled = !llReadOnlyPaginas;
            ewnuPortesImpPortes._ReadOnly = llReadOnlyPaginas;
            ewnuPortesImpVenta._ReadOnly = llReadOnlyPaginas;

            // Reads the combo's current text, so the binding must already have set it; "PAGADOS"
            // locks the sale amount.
            if (!llReadOnlyPaginas)
            {
                if (ewcomboPortesTipo.Text.Trim().ToUpper() == "PAGADOS")
                {
                    ewnuPortesImpVenta._ReadOnly = true;
                }
            }

            txtSerieDefecto._ReadOnly = llReadOnlyPaginas;
            txtSerieRectificativaDefecto._ReadOnly = llReadOnlyPaginas;
        }

        /// <summary>
        /// Each call pairs a control property with a record property by name, so a misspelt name
        /// would only fail where bindearControlPropiedadMante resolves it.
        /// </summary>
        public override void _Binding()
        {
            bindearControlPropiedadMante(txtTipoFacturacion, _ewMante, "_Codigo", "_TipoFacturacion");
            bindearControlPropiedadMante(txtTarifa, _ewMante, "_Codigo", "_TarifaVenta");
            bindearControlPropiedadMante(txtContrapartida, _ewMante, "_Codigo", "_Contrapartida");
            bindearControlPropiedadMante(txtClienteFra, _ewMante, "_Codigo", "_ClienteFactura");
            bindearControlPropiedadMante(txtEmailF, _ewMante, "_Web", "_EmailFacturacion");
            // The email length limit comes from the record's "Email_f" column, not from the
            // designer value.
            txtEmailF._MaxLength = _ewMante._GetMaxLength("Email_f"); 

            bindearControlPropiedadMante(ewnuCambio, _ewMante, "Value", "_Cambio");
            bindearControlPropiedadMante(ewFechaLimiteCambio, _ewMante, "Value", "_FechaLimiteCambio");
            bindearControlPropiedadMante(cmbDivisa1, _ewMante, "_Codigo", "_Moneda");
            bindearControlPropiedadMante(ewchUnafraped, _ewMante, "Checked", "_FacturaPorPedido");
            bindearControlPropiedadMante(ewchValoraralbaran, _ewMante, "Checked", "_ImprimirValorarAlbaran");
            bindearControlPropiedadMante(ewchUnafraalb, _ewMante, "Checked", "_ImprimirFacturaAlbaran");
            bindearControlPropiedadMante(ewnuCopiasfra, _ewMante, "Value", "_ImprimirCopiasFRA");

            bindearControlPropiedadMante(txtTipoIva, _ewMante, "_Codigo", "_TipoIVA");
            if (_lTorbetro)
            {
                bindearControlPropiedadMante(txtGrupoIvaERP, _ewMante, "_Codigo", "_GrupoIVA");
            }

            bindearControlPropiedadMante(ewchRetencionFiscal, _ewMante, "Checked", "_RetencionFiscal");
            bindearControlPropiedadMante(ewchRetencionNoFiscal, _ewMante, "Checked", "_RetencionNoFiscal");
            bindearControlPropiedadMante(txtTipoRetFiscal, _ewMante, "_Codigo", "_RetencionTipo");
            bindearControlPropiedadMante(ewnuRetNoFiscalPrc, _ewMante, "Value", "_RetencionNoFiscalTPC");

            // The combos bind through the integer _n... properties, because their SelectedValue is
            // the int id column built in constructorVarios.
            bindearControlPropiedadMante(ewcomboRetFiscalBaseFactura, _ewMante, "SelectedValue", "_nRetencionBaseFactura");
            bindearControlPropiedadMante(ewcomboRetNoFiscalBaseFactura, _ewMante, "SelectedValue", "_nRetencionNoFiscalBaseFactura");
            // Without _lRecc the RECC box is never bound, so its checked state is not stored on
            // the record.
            if (_lRecc)
            {
                bindearControlPropiedadMante(ewchRecc, _ewMante, "Checked", "_RECC");
            }
            bindearControlPropiedadMante(ewchRecargo, _ewMante, "Checked", "_Recargo");
            bindearControlPropiedadMante(ewchExcluir349, _ewMante, "Checked", "_Excluir349");


            // A new record with no shipping mode is set to "DEBIDOS" before the combo is bound, so
            // the combo first shows that value.
            string lcPortesDebPag = _oCliente._PortesDebPag;
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo && string.IsNullOrWhiteSpace(lcPortesDebPag))
            {
                _oCliente._PortesDebPag = "DEBIDOS";
            }

            bindearControlPropiedadMante(ewcomboPortesTipo, _ewMante, "SelectedValue", "_PortesDebPag");
            bindearControlPropiedadMante(ewnuPortesImpVenta, _ewMante, "Value", "_PortesImporteVenta");
            bindearControlPropiedadMante(ewnuPortesImpPortes, _ewMante, "Value", "_PortesImporte");

            bindearControlPropiedadMante(txtSerieDefecto, _ewMante, "_Codigo", "_SerieDefecto");
            bindearControlPropiedadMante(txtSerieRectificativaDefecto, _ewMante, "_Codigo", "_SerieRectificativaDefecto");
        }

        #endregion

    }
}
