/*
 * Copies the company's TPV configuration into the page's controls and decides which of those
 * controls can be edited. _Binding clears every binding first. When the company has a code and a
 * _ConfigTPV object, it binds each control two-way to a property of that object; otherwise it
 * fills the controls with fixed values that are linked to nothing. It ends by calling
 * BindingPayTef, which does the same for the PayTef fields, but only when _TrabajarPayTef is set.
 * _BloquearControles sets read-only and enabled states, and its PayTef part reads the current
 * state of chkPaylink, rbTipoHttpv and rbEmv, so its result depends on what the binding step left
 * in them. Both methods test _lTorbetro, which decides whether the entry-posting boxes take part.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.empresa.Forms;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaAddonsTpv : PaginaManteBase, ITabMante, IObserver<CambiosPgOpciones>, IObservable<CambiosPgAddonTpv>
    {
        /// <summary>
        /// Bloqueamos los controles de la página.
        /// </summary>
        /// <param name="llReadOnlyPaginas"></param>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // The access level for "OPC_TPV" comes from the current user. BajaSuscripcion
            // overrides the caller's argument, so the page goes read-only even when the caller
            // passed false.
            _TiposAccesosPantalla accesoPantalla = Usuario._This._Acceso("OPC_TPV", false);
            if (accesoPantalla == _TiposAccesosPantalla.BajaSuscripcion)
            {
                llReadOnlyPaginas = true;
            }

            // _lReadOnly stores the value after that override, so it matches what the controls
            // show rather than what was requested.
            _lReadOnly = llReadOnlyPaginas;
            this.spArqueo._ReadOnly = llReadOnlyPaginas;
            this.spPedInt._ReadOnly = llReadOnlyPaginas;
            this.spFactick._ReadOnly = llReadOnlyPaginas;
            this.ewgridSeriesTPV.ReadOnly = llReadOnlyPaginas;
            this.chCredito.Enabled = !llReadOnlyPaginas;
            this.chCtaContable.Enabled = !llReadOnlyPaginas;
            this.chPreguntarEntrar.Enabled = !llReadOnlyPaginas;
            this.chTrasAuto.Enabled = !llReadOnlyPaginas;
            this.chTickCaja.Enabled = !llReadOnlyPaginas;
            this.chDescuen.Enabled = !llReadOnlyPaginas;
            this.chFactTick.Enabled = !llReadOnlyPaginas;
            this.chImpFCobros.Enabled = !llReadOnlyPaginas;
            this.chImpEntregas.Enabled = !llReadOnlyPaginas;
            this.chImpEnvio.Enabled = !llReadOnlyPaginas;
            this.chAgrupArt.Enabled = !llReadOnlyPaginas;
            this.spCopiasTic._ReadOnly = llReadOnlyPaginas;
            this.spCopiasEnt._ReadOnly = llReadOnlyPaginas;
            this.spCopiasVal._ReadOnly = llReadOnlyPaginas;
            this.spCopiasVar._ReadOnly = llReadOnlyPaginas;
            this.spCopiasComprobante._ReadOnly = llReadOnlyPaginas;
            this.chAbrir.Enabled = !llReadOnlyPaginas;
            this.chAbrirCaja.Enabled = !llReadOnlyPaginas;
            this.chCliVarios.Enabled = !llReadOnlyPaginas;
            this.chDesgFam.Enabled = !llReadOnlyPaginas;
            this.chSolicitarOperario.Enabled = !llReadOnlyPaginas;
            this.chImpTicEnt.Enabled = !llReadOnlyPaginas;
            this.chImpTicVal.Enabled = !llReadOnlyPaginas;
            this.chLisIvaInc.Enabled = !llReadOnlyPaginas;
            this.chImpAbo.Enabled = !llReadOnlyPaginas;
            this.chNoImprimirTicketDefecto.Enabled = !llReadOnlyPaginas;
            this.rbSi.Enabled = !llReadOnlyPaginas;
            this.rbNo.Enabled = !llReadOnlyPaginas;
            this.rbPreguntar.Enabled = !llReadOnlyPaginas;
            this.rbEntrar.Enabled = !llReadOnlyPaginas;
            this.rbSalir.Enabled = !llReadOnlyPaginas;
            txtDefinicion.ReadOnly = llReadOnlyPaginas;
            horaIni.Enabled = !llReadOnlyPaginas;
            horaFin.Enabled = !llReadOnlyPaginas;

            chCobroDefecto0Entregas.Enabled = !llReadOnlyPaginas;
            // The two entry-posting checkboxes are handled only when not _lTorbetro. The binding code
            // skips them in the same case, so the two methods must keep this condition the same.
            if (!_lTorbetro)
            {
                this.chNoGenerarAsientosCuentasPuente.Enabled = !llReadOnlyPaginas;
                this.chNoGenerarAsientosEntregas.Enabled = !llReadOnlyPaginas;
            }

            chEfectivo.Enabled = !llReadOnlyPaginas;
            spCaduca._ReadOnly = llReadOnlyPaginas;
            txtVale._ReadOnly = llReadOnlyPaginas;
            txtFCobro._ReadOnly = llReadOnlyPaginas;
            this.txtNuevoCliente.ReadOnly = llReadOnlyPaginas;
            this.txtTotalizacion.ReadOnly = llReadOnlyPaginas;
            this.txtCambio.ReadOnly = llReadOnlyPaginas;
            this.txtEntrega.ReadOnly = llReadOnlyPaginas;
            this.txtImporte.ReadOnly = llReadOnlyPaginas;
            this.chAvisoNoExista.Enabled = !llReadOnlyPaginas;
            // In the read-only case both sound-file controls are locked. When the page is
            // editable, they follow the stored _AvisoArticuloNoExiste value on the config, not the
            // live state of chAvisoNoExista. For example, an editable page with that flag false
            // leaves txtFicheroSonido read-only and btSelectFichero disabled. With no config, both
            // stay locked.
            if (llReadOnlyPaginas)
            {
                txtFicheroSonido.ReadOnly = llReadOnlyPaginas;
                btSelectFichero.Enabled = !llReadOnlyPaginas;
            }
            else if (_oEmpresa._ConfigTPV != null)
            {
                txtFicheroSonido.ReadOnly = !_oEmpresa._ConfigTPV._AvisoArticuloNoExiste;
                btSelectFichero.Enabled = _oEmpresa._ConfigTPV._AvisoArticuloNoExiste;
            }
            else
            {
                txtFicheroSonido.ReadOnly = true;
                btSelectFichero.Enabled = false;
            }

            // The Sage Reports box can only be edited when _lTorbetro is set.
            this.ewcheckboxSageReports.Enabled = _lTorbetro && !llReadOnlyPaginas;
            // The PayTef controls are set in their own method because their state also depends on
            // chkPaylink and on the interface radio buttons, not only on the read-only flag.
            BloquearControlesPayTef(llReadOnlyPaginas);
            this.txtSerieFact.Enabled = !llReadOnlyPaginas;
        }

        /// <summary>
        /// Each PayTef field is editable only when the page is not read-only and chkPaylink is
        /// checked. rbEmv additionally locks txtCarDel, cntLector and spNTempsTar, and cmbTipoLec
        /// also needs rbTipoHttpv checked. For example, on an editable page with Paylink checked
        /// and rbEmv selected, txtTCOD is editable, txtCarDel is locked and cmbTipoLec is disabled.
        /// The result is a snapshot of the checkbox and radio states at the moment of the call.
        /// </summary>
        private void BloquearControlesPayTef(bool tlSoloLectura)
        {
            chkPaylink.Enabled = !tlSoloLectura;
            // txtEquipoLocal is forced read-only whatever the argument, so the next line always
            // leaves it disabled.
            this.txtEquipoLocal.ReadOnly = true;
            this.txtEquipoLocal.Enabled = !txtEquipoLocal.ReadOnly;
            this.txtLectorPinPad.ReadOnly = tlSoloLectura || !chkPaylink.Checked;
            this.txtLectorPinPad.Enabled = !txtLectorPinPad.ReadOnly;
            this.txtTCOD.ReadOnly = tlSoloLectura || !chkPaylink.Checked;
            this.txtTCOD.Enabled = !txtTCOD.ReadOnly;
            this.txtEquipoServer.ReadOnly = tlSoloLectura || !chkPaylink.Checked;
            this.txtEquipoServer.Enabled = !tlSoloLectura;
            this.spPortServer.ReadOnly = tlSoloLectura || !chkPaylink.Checked;
            this.spPortServer.Enabled = !txtEquipoServer.ReadOnly;
            this.spNTemps.ReadOnly = tlSoloLectura || !chkPaylink.Checked;
            this.spNTemps.Enabled = !spNTemps.ReadOnly;
            this.cmbTipoLec.Enabled = !tlSoloLectura && rbTipoHttpv.Checked && chkPaylink.Checked;
            this.txtCarDel.ReadOnly = tlSoloLectura || rbEmv.Checked || !chkPaylink.Checked;
            this.txtCarDel.Enabled = !txtCarDel.ReadOnly;
            this.cntLector.ReadOnly = tlSoloLectura || rbEmv.Checked || !chkPaylink.Checked;
            this.cntLector.Enabled = !cntLector.ReadOnly;
            this.spNTempsTar.ReadOnly = tlSoloLectura || rbEmv.Checked || !chkPaylink.Checked;
            this.spNTempsTar.Enabled = !spNTempsTar.ReadOnly;
            this.spnOper.ReadOnly = tlSoloLectura || !chkPaylink.Checked;
            this.spnOper.Enabled = !spnOper.ReadOnly;

            // Both interface radios are enabled or disabled together, and only while the page is
            // editable and Paylink is checked.
            rbTipoHttpv.Enabled = !tlSoloLectura && chkPaylink.Checked;
            rbEmv.Enabled = !tlSoloLectura && chkPaylink.Checked;
        }

        /// <summary>
        /// Fills the PayTef fields from _ConfigTPV, or resets them to fixed values when PayTef is
        /// not in use or there is no config.
        /// </summary>
        private void BindingPayTef()
        {
            // WinForms rejects a second binding to the same property of a control, and this method
            // runs on every rebind, so the old bindings are removed first.
            txtEquipoLocal.DataBindings.Clear();
            txtLectorPinPad.DataBindings.Clear();
            txtTCOD.DataBindings.Clear();
            txtEquipoServer.DataBindings.Clear();
            spPortServer.DataBindings.Clear();
            spNTemps.DataBindings.Clear();
            cmbTipoLec.DataBindings.Clear();
            txtCarDel.DataBindings.Clear();
            cntLector.DataBindings.Clear();
            spNTempsTar.DataBindings.Clear();
            spnOper.DataBindings.Clear();

            // Bindings are only created when a config exists and _TrabajarPayTef is true. In every
            // other case the fields get unbound defaults, so anything typed into them reaches no
            // object.
            if (_oEmpresa._ConfigTPV != null && this._oEmpresa._ConfigTPV._TrabajarPayTef)
            {
                // The radios are set by hand, not bound. An interface value of 0 or 1 selects
                // rbTipoHttpv; any other value, for example 2, selects rbEmv.
                this.rbTipoHttpv.Checked = this._oEmpresa._ConfigTPV._PayTefInterface == 0 || this._oEmpresa._ConfigTPV._PayTefInterface == 1;
                this.rbEmv.Checked = !rbTipoHttpv.Checked;

                // The Minimum is set from _MaximOperacio() before _PayTefContador is bound, so the
                // counter spinner cannot be taken below that value.
                this.spnOper.Minimum = this._oEmpresa._ConfigTPV._MaximOperacio();

                txtEquipoLocal.DataBindings.Add("Text", _oEmpresa._ConfigTPV, "_PayTefLocalEquipo", true);
                txtLectorPinPad.DataBindings.Add("Text", _oEmpresa._ConfigTPV, "_PayTefLocalLector", true);
                txtTCOD.DataBindings.Add("Text", _oEmpresa._ConfigTPV, "_PayTefLocalTCOD", true);
                txtEquipoServer.DataBindings.Add("Text", _oEmpresa._ConfigTPV, "_PayTefServEquipo", true);
                spPortServer.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_PayTefServPuerto", true);
                spNTemps.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_PayTefServTiempoEspera", true);
                cmbTipoLec.DataBindings.Add("SelectedValue", _oEmpresa._ConfigTPV, "_PayTefLectorTipo", true);
                txtCarDel.DataBindings.Add("Text", _oEmpresa._ConfigTPV, "_PayTefLectorSeparador", true);
                cntLector.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_PayTefLectorPuerto", true);
                spNTempsTar.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_PayTefLectorTiempo", true);
                spnOper.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_PayTefContador", true);
            }
            else
            {
                // Fallback state: HTTP type selected and every field emptied or zeroed.
                this.rbTipoHttpv.Checked = true;
                this.rbEmv.Checked = !rbTipoHttpv.Checked;
                // The Minimum goes back to 0 before Value is set to 0, so that 0 lies inside the
                // range even if an earlier config had raised it.
                this.spnOper.Minimum = 0;
                txtEquipoLocal.Text = "";
                txtLectorPinPad.Text = "";
                txtTCOD.Text = "";
                txtEquipoServer.Text = "";
                spPortServer.Value = 0;
                spNTemps.Value = 0;
                // With no bound source here, the combo gets the literal text "Teclado" rather than
                // a SelectedValue.
                cmbTipoLec.Text = "Teclado";
                txtCarDel.Text = "";
                cntLector.Value = 0;
                spNTempsTar.Value = 0;
                spnOper.Value = 0;
            }
        }

        /// <summary>
        /// Rebinds the whole page to the current _oEmpresa. The company-dependent grid, filter and
        /// labels are set first, then the _ConfigTPV bindings or their defaults, and the PayTef
        /// fields last.
        /// </summary>
        public override void _Binding()
        {
            // Every binding is removed before any is added, so repeated calls do not stack
            // duplicate bindings. The entry-posting boxes are cleared under the same _lTorbetro
            // test that adds them below.
            spArqueo.DataBindings.Clear();
            spPedInt.DataBindings.Clear();
            spFactick.DataBindings.Clear();
            chCredito.DataBindings.Clear();
            chkPaylink.DataBindings.Clear();
            chCtaContable.DataBindings.Clear();
            chPreguntarEntrar.DataBindings.Clear();
            chTickCaja.DataBindings.Clear();
            chTrasAuto.DataBindings.Clear();
            chDescuen.DataBindings.Clear();
            chFactTick.DataBindings.Clear();
            chImpFCobros.DataBindings.Clear();
            chImpEntregas.DataBindings.Clear();
            chImpEnvio.DataBindings.Clear();
            chAgrupArt.DataBindings.Clear();
            this.spCopiasTic.DataBindings.Clear();
            this.spCopiasEnt.DataBindings.Clear();
            this.spCopiasVal.DataBindings.Clear();
            this.spCopiasVar.DataBindings.Clear();
            this.spCopiasComprobante.DataBindings.Clear();
            this.chAbrir.DataBindings.Clear();
            this.chAbrirCaja.DataBindings.Clear();
            this.chCliVarios.DataBindings.Clear();
            this.chDesgFam.DataBindings.Clear();
            this.chSolicitarOperario.DataBindings.Clear();
            this.chImpTicEnt.DataBindings.Clear();
            this.chImpTicVal.DataBindings.Clear();
            this.chLisIvaInc.DataBindings.Clear();
            this.chImpAbo.DataBindings.Clear();
            txtDefinicion.DataBindings.Clear();
            horaIni.DataBindings.Clear();
            horaFin.DataBindings.Clear();

            this.chCobroDefecto0Entregas.DataBindings.Clear();
            if (!_lTorbetro)
            {
                this.chNoGenerarAsientosCuentasPuente.DataBindings.Clear();
                this.chNoGenerarAsientosEntregas.DataBindings.Clear();
            }

            chEfectivo.DataBindings.Clear();
            spCaduca.DataBindings.Clear();
            txtVale.DataBindings.Clear();
            txtFCobro.DataBindings.Clear();
            this.txtNuevoCliente.DataBindings.Clear();
            this.txtTotalizacion.DataBindings.Clear();
            this.txtCambio.DataBindings.Clear();
            this.txtEntrega.DataBindings.Clear();
            this.txtImporte.DataBindings.Clear();
            this.chAvisoNoExista.DataBindings.Clear();
            this.txtFicheroSonido.DataBindings.Clear();
            this.txtSerieFact.DataBindings.Clear();

            // The series panel is visible when there is no company code; otherwise it follows
            // option 9020 through TrabajarConSeriesDeFacturas.
            ewpanelSerieFact.Visible = TrabajarConSeriesDeFacturas();


            // Option lookups and counters are only read when the company has a non-blank code.
            if (!String.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                var lbUsaNumDocSuperiorTpv = _oEmpresa._GetOpcEmpMemory(9020);
                var lbTicketsNumSerieTpv = _oEmpresa._GetOpcEmpMemory(9003);
                // The chained assignment hides the label and the invoice-ticket counter together
                // whenever option 9020 is on. With 9020 on, the series panel is shown and this
                // counter hidden; with it off, the reverse.
                this.lblFrasTickets.Visible = this.spFactick.Visible = !lbUsaNumDocSuperiorTpv;

                // The grid is wired only the first time for a given _ContadoresTPV. Once _Grid
                // holds it, later calls leave the DataSource and column visibility as they were.
                // Columns[2] assumes the source has at least three columns.
                if (_oEmpresa._ContadoresTPV._Grid == null)
                {
                    ewgridSeriesTPV.DataSource = _oEmpresa._SerieContadorTPV;    
                    // The third column is shown only when options 9020 and 9003 are both true. The
                    // non-short-circuit & gives the same result as && on two bools.
                    ewgridSeriesTPV.Columns[2].Visible = lbUsaNumDocSuperiorTpv & lbTicketsNumSerieTpv;
                    _oEmpresa._ContadoresTPV._Grid = ewgridSeriesTPV;
                }
                // These two grid settings sit outside the guard, so they are reapplied on every
                // call.
                this.ewgridSeriesTPV.AllowUserToOrderColumns = true;
                this.ewgridSeriesTPV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;

                // This box is not bound. A row with tipo_opc 32004 in _OpcionesGenerales decides
                // it, using the first row if there are several. Without such a row, the global
                // "wl_notdef" variable is used.
                bool lbNoImprimirTicketDefecto = false;
                DataRow[] dr = _oEmpresa._OpcionesGenerales.Select("tipo_opc=32004");
                if (dr.Count() >= 1)
                {
                    lbNoImprimirTicketDefecto = Convert.ToBoolean(dr[0]["estado"]);
                }
                else
                {
                    lbNoImprimirTicketDefecto = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_notdef"));
                }
                this.chNoImprimirTicketDefecto.Checked = lbNoImprimirTicketDefecto;


                if (_lTorbetro)
                {
                    // Set by hand and inverted: the box is checked when _ImprimirSageReports is
                    // false.
                    this.ewcheckboxSageReports.Checked = !_oEmpresa._ImprimirSageReports;
                }

                // The browser filter wraps the currency in quotes and doubles any quote inside it,
                // so a currency "A'B" gives moneda = 'A''B'. _PrimeraVez and Refresh make the
                // control use the new filter.
                txtFCobro._Browser_Condicion = String.Format("moneda = '{0}'", Convert.ToString(_oEmpresa._Moneda)?.Replace("'", "''"));
                txtFCobro._PrimeraVez = true;
                txtFCobro.Refresh();

                // The tax labels read "IGIC" when option 30005 is true and "IVA" otherwise.
                // Without a company code they are always "IVA".
                string lcNombreImpuesto = this._oEmpresa._GetOpcEmpMemory(30005) ? "IGIC" : "IVA";
                ActualizarLabelsIva(lcNombreImpuesto);
            }
            else
            {
                // With no company code, the counter is shown and the grid gets an empty DataTable,
                // so no rows from a previous company remain. The currency filter then uses
                // _lcMonedaEmpresa.
                this.lblFrasTickets.Visible = this.spFactick.Visible = true;
                this.ewgridSeriesTPV.DataSource = new DataTable();
                this.chNoImprimirTicketDefecto.Checked = false;
                if (_lTorbetro)
                {
                    this.ewcheckboxSageReports.Checked = false;
                }

                txtFCobro._Browser_Condicion = String.Format("moneda = '{0}'", Convert.ToString(_lcMonedaEmpresa)?.Replace("'", "''"));
                txtFCobro._PrimeraVez = true;
                txtFCobro.Refresh();

                ActualizarLabelsIva("IVA");
            }

            // Binding needs both a code and a config. A company with a code but no config gets the
            // defaults below, yet keeps the grid and currency filter already set above.
            if (!String.IsNullOrWhiteSpace(_oEmpresa._Codigo) && _oEmpresa._ConfigTPV != null)
            {
                // Each binding is two-way with formatting enabled and names its property by
                // string, so a property rename must be matched here.
                spArqueo.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_ContadorArqueo", true);
                spPedInt.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_ContadorPedInt", true);
                spFactick.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_ContadorFRATickets", true);
                chCredito.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_VentaEnCredito", true);
                chCtaContable.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_CtaContableEnPantallaCobros", true);
                chkPaylink.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_TrabajarPayTef", true);
                chPreguntarEntrar.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_PreguntarCajaEntrar", true);
                chTrasAuto.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_TraspasoAutomaticoStock", true);
                chTickCaja.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_SoloVerTicketsCaja", true);
                chDescuen.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_PresentarColumnaDescuento", true);
                chFactTick.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_FacturasImpresionTickets", true);
                chImpFCobros.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_ImprimirFormaCobroTickets", true);
                chImpEntregas.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_ImprimirEntregaCuentaTickets", true);
                chImpEnvio.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_ImprimirDireccionEnvioTickets", true);
                chAgrupArt.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_ImprimirAgruparLineasMismoArticuloTickets", true);
                this.spCopiasTic.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_NumCopiasTickets", true);
                this.spCopiasEnt.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_NumImpresionEntregasCta", true);
                this.spCopiasVal.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_NumImpresionVales", true);
                this.spCopiasVar.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_NumImpresionCobrosVarios", true);
                this.spCopiasComprobante.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_NumImpresionComprobantes", true);
                this.chAbrir.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_AbrirCajaEnCobrosPagos", true);
                this.chAbrirCaja.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_AbrirCajaEnImpresion", true);
                this.chCliVarios.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_PresentarFichaClientesVarios", true);
                this.chDesgFam.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_DesglosarFamiliasEnArqueos", true);
                this.chSolicitarOperario.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_OperTpv", true);
                this.chImpTicEnt.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_ImprimirTicketsEnEntregasACta", true);
                this.chImpTicVal.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_ImprimirTicketsEnVales", true);
                this.chLisIvaInc.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_ListadosConIvaIncluido", true);
                this.chImpAbo.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_DtoAparecerEnTickets", true);
                txtDefinicion.DataBindings.Add("Text", _oEmpresa._ConfigTPV, "_DefinicionTraspasoTicketAlb", true);
                // Blank hours are written back to the config as "00:00" before binding. The config
                // object itself changes even if the user edits nothing, and the time pickers
                // receive a time text.
                if (String.IsNullOrWhiteSpace(_oEmpresa._ConfigTPV._HoraInicial))
                {
                    _oEmpresa._ConfigTPV._HoraInicial = "00:00";
                }
                if (String.IsNullOrWhiteSpace(_oEmpresa._ConfigTPV._HoraFinal))
                {
                    _oEmpresa._ConfigTPV._HoraFinal = "00:00";
                }
                horaIni.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_HoraInicial", true);
                horaFin.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_HoraFinal", true);
                chCobroDefecto0Entregas.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_CobroPorDefecto", true);

                // The IVA radios are set by hand: 1 selects rbSi, 2 selects rbNo, and any other
                // value, including 0, selects rbPreguntar.
                switch (_oEmpresa._ConfigTPV._IVAEnTickets)
                {
                    case 1: //Sí
                        rbSi.Checked = true;
                        rbNo.Checked = false;
                        rbPreguntar.Checked = false;
                        break;
                    case 2: //No
                        rbSi.Checked = false;
                        rbNo.Checked = true;
                        rbPreguntar.Checked = false;
                        break;
                    default: //Preguntar
                        rbSi.Checked = false;
                        rbNo.Checked = false;
                        rbPreguntar.Checked = true;
                        break;
                }

                // Only the value 1 selects rbEntrar; every other value selects rbSalir.
                if (_oEmpresa._ConfigTPV._AbriCajon == 1)
                {
                    rbEntrar.Checked = true;
                    rbSalir.Checked = false;
                }
                else
                {
                    rbEntrar.Checked = false;
                    rbSalir.Checked = true;
                }

                if (!_lTorbetro)
                {
                    this.chNoGenerarAsientosCuentasPuente.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_NoGenerarAsientosCuentasPuente", true);
                    this.chNoGenerarAsientosEntregas.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_NoGenerarAsientosEntregas", true);
                }

                chEfectivo.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_ValesPermitirDevolucionEnEfectivo", true);
                spCaduca.DataBindings.Add("Value", _oEmpresa._ConfigTPV, "_ValesCaducidad", true);
                // txtVale, txtFCobro and txtSerieFact are bound through their _Codigo property,
                // not Text, so the stored value is the code.
                txtVale.DataBindings.Add("_Codigo", _oEmpresa._ConfigTPV, "_ValesMensajeDefecto", true);
                txtFCobro.DataBindings.Add("_Codigo", _oEmpresa._ConfigTPV, "_ValesCodigo", true);
                txtNuevoCliente.DataBindings.Add("Text", _oEmpresa._ConfigTPV, "_DisplayNuevoCliente", true);
                txtTotalizacion.DataBindings.Add("Text", _oEmpresa._ConfigTPV, "_DisplayTotal", true);
                txtCambio.DataBindings.Add("Text", _oEmpresa._ConfigTPV, "_DisplayCambio", true);
                txtEntrega.DataBindings.Add("Text", _oEmpresa._ConfigTPV, "_DisplayEntrega", true);
                txtImporte.DataBindings.Add("Text", _oEmpresa._ConfigTPV, "_DisplayImporte", true);
                this.chAvisoNoExista.DataBindings.Add("Checked", _oEmpresa._ConfigTPV, "_AvisoArticuloNoExiste", true);
                this.txtFicheroSonido.DataBindings.Add("Text", _oEmpresa._ConfigTPV, "_FicheroAviso", true);
                this.txtSerieFact.DataBindings.Add("_Codigo", _oEmpresa._ConfigTPV, "_SerieFactura", true);
            }
            else
            {
                // Defaults used when nothing can be bound; none of these controls is linked, so
                // edits are not kept. rbSalir and rbNo are chosen here, while a bound config with
                // an unrecognised IVA value gets rbPreguntar instead.
                rbEntrar.Checked = false;
                rbSalir.Checked = true;
                rbSi.Checked = false;
                rbNo.Checked = true;
                rbPreguntar.Checked = false;
                spArqueo.Value = 0;
                spPedInt.Value = 0;
                spFactick.Value = 0;
                chCredito.Checked = false;
                chCtaContable.Checked = false;
                chkPaylink.Checked = false;
                chPreguntarEntrar.Checked = false;
                chTrasAuto.Checked = false;
                chTickCaja.Checked = false;
                chDescuen.Checked = false;
                chFactTick.Checked = false;
                chImpFCobros.Checked = false;
                chImpEntregas.Checked = false;
                chImpEnvio.Checked = false;
                chAgrupArt.Checked = false;
                this.spCopiasTic.Value = 0;
                this.spCopiasEnt.Value = 0;
                this.spCopiasVal.Value = 0;
                this.spCopiasVar.Value = 0;
                this.spCopiasComprobante.Value = 0;
                this.chAbrir.Checked = false;
                this.chAbrirCaja.Checked = false;
                this.chCliVarios.Checked = false;
                this.chDesgFam.Checked = false;
                this.chSolicitarOperario.Checked = false;
                this.chImpTicEnt.Checked = false;
                this.chImpTicVal.Checked = false;
                this.chLisIvaInc.Checked = false;
                this.chImpAbo.Checked = false;
                txtDefinicion.Text = "";
                // With no config, the hours are set to the pickers' limits rather than "00:00".
                horaIni.Value = horaIni.MinDate;
                horaFin.Value = horaIni.MaxDate;
                chCobroDefecto0Entregas.Checked = false;
                if (!_lTorbetro)
                {
                    this.chNoGenerarAsientosCuentasPuente.Checked = false;
                    this.chNoGenerarAsientosEntregas.Checked = false;
                }

                chEfectivo.Checked = false;
                spCaduca.Value = 0;
                txtVale._Codigo = "";
                txtFCobro._Codigo = "";
                txtNuevoCliente.Text = "";
                txtTotalizacion.Text = "";
                txtCambio.Text = "";
                txtEntrega.Text = "";
                txtImporte.Text = "";
                this.chAvisoNoExista.Checked = false;
                this.txtFicheroSonido.Text = "";
                txtSerieFact._Codigo = "";
            }

            // The PayTef part runs last, after chkPaylink has been bound or cleared above. It
            // decides from _TrabajarPayTef on the config, not from the checkbox.
            BindingPayTef();
        }

        /// <summary>
        /// Returns true when there is no company or its code is blank; otherwise it returns option
        /// 9020.
        /// </summary>
        private bool TrabajarConSeriesDeFacturas()
        {
            var lbSeriesFact = true;
            if (_oEmpresa != null && !String.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                lbSeriesFact = _oEmpresa._GetOpcEmpMemory(9020);
            }
            return lbSeriesFact;
        }

        public override object _ObtenerDato(string tcNombreDato)
        {
            if (tcNombreDato == "NmbreDatoConsultar")
            {
            }
            return null;
        }

        /// <summary>
        /// The designer's components container is released only on explicit disposal, and
        /// base.Dispose runs in both the disposing and the finalizer paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
