/*
 * Reprocesses sales invoices that already exist: it can repeat their accounting entries, post the
 * ones not yet posted, and print them. _SetDefaultValues prepares the option controls and attaches
 * handlers that enable or disable linked checkboxes and date fields. _Valid and
 * Validacion_Facturacion reject option combinations that cannot work together. _Process then
 * queries the delivery-note rows that carry an invoice, grouped into one row per invoice and a
 * second table per customer. It lets the user deselect rows, loads and invoices each selected
 * document through RepetirFacturas, prints the results and shows a grid of the failures. The
 * operation date travels through the shared ldFechaOperac field, and every loaded invoice is
 * collected in _lisFacturas for printing and unlocking.
 */
using brinoria.db;
using brinoria.docsven;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using static brinoria.listados.Clases.Listados;
using static brinoria.@global.EW_GLOBAL;
using brinoria.interficies.Diccionario;
using brinoria.contabilidad;
using brinoria.listados.Clases;
using brinoria.global.Diccionarios;

namespace brinoria.listados.Procesos
{
    /// <summary>
    /// Specialises FacturacionBase for re-running invoicing on documents that already have an
    /// invoice number, instead of creating new invoices from delivery notes.
    /// </summary>
    public class FacturacionRepeticion : FacturacionBase
    {
        /// <summary>
        /// Reads the integer option behind the cmbAutomaticoInmedia combo, which holds the selected
        /// index 0, 1 or 2. After the loop in RepetirFacturas, a value below 2 together with a
        /// connected, synchronised company is enough to trigger printing.
        /// </summary>
        protected override int _EnviarFacturasSageNetwork { get { return _Opcion_Entero("nAutomaticoInmedia"); } }
        /// <summary>
        /// Holds the invoice passed to the parameterised constructor. It starts as an empty
        /// instance rather than null, so only an empty _Numero stops _SetDefaultValues from
        /// prefilling the number filter.
        /// </summary>
        private obveVanFRA _DocVentaFRA = new obveVanFRA();
        protected string _TituloPantallaFacturasNoContabilizadas { get=> _cTituloPantallaFacturasNoContabilizadas; set=> _cTituloPantallaFacturasNoContabilizadas=value; }
        protected string _TituloPantallaFacturasNoRepetidas { get => _cTituloPantallaFacturasNoRepetidas; set => _cTituloPantallaFacturasNoRepetidas = value; }
        /// <summary>
        /// Collects the full numbers, letter included, of the invoices whose _Facturar call failed
        /// during RepetirFacturas.
        /// </summary>
        List<string> _lisFacNoRep = new List<string>();

        /// <summary>
        /// In Torbetro mode the VAT-settled warning checkbox is never enabled or disabled by the repeat
        /// option.
        /// </summary>
        bool _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        #region Variables Privadas
        /// <summary>
        /// When this flag and _llFactSer are both true, invoice numbers carry a two-character
        /// series prefix. That prefix is filtered with SUBSTRING in SQL and split off before each
        /// invoice is loaded.
        /// </summary>
        private bool _llSerFact;
        private bool _llFactSer;
        /// <summary>
        /// Date control bound to key ewdate1 in _SetDefaultValues. Its Validated handler copies its
        /// value into ldFechaOperac.
        /// </summary>
        private ewdate _oFechaOperac;
        /// <summary>
        /// Operation date applied to unposted invoices. It is written both by the Validated handler
        /// and at the start of RepetirFacturas when the option is on. It stays null until one of
        /// those runs.
        /// </summary>
        private DateTime? ldFechaOperac;
        /// <summary>
        /// Width used to cut customer codes in the error grid, and the Cliente column length when
        /// Torbetro mode is off.
        /// </summary>
        private int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
        private string _cTituloPantallaFacturasNoContabilizadas = "Facturas no contabilizadas";
        private string _cTituloPantallaFacturasNoRepetidas = "Facturas no repetidas";
        /// <summary>
        /// The active and default fiscal years are compared as strings. Any difference changes the
        /// choices and defaults of the collection-automation combo and its handler.
        /// </summary>
        private string _cEjercicioActivo = EW_GLOBAL._GetVariable("wc_any").ToString();
        private string _cEjercicioPredeterminado = string.Empty;
        #endregion

        #region Funciones Publicas
        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public FacturacionRepeticion()
        {
            // Both series flags are read once, at construction. The filters, the validations and
            // the number splitting all rely on these cached values.
            _llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));
            _llFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
            InformesConfigurables = true;
        }

        /// <summary>
        /// Método para iniciar con los datos de la factura a repetir.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public FacturacionRepeticion(object[] toParam)
        {
            // When a parameter array is given, only its second item is used, as the invoice whose
            // number will prefill the filter. Anything else leaves the empty default document in
            // place.
            if (toParam != null)
            {
                try
                {
                    // The document is accepted only if the second parameter's runtime type is
                    // exactly obveVanFRA. An array with fewer than two items raises an
                    // exception, which the empty catch swallows.
                    if (toParam[1].GetType().ToString() == "brinoria.docsven.obveVanFRA")
                        _DocVentaFRA = (obveVanFRA)toParam[1];
                }
                catch { }
            }
            InformesConfigurables = true;
        }

        /// <summary>
        /// Both dictionaries are dereferenced without null checks despite their defaults. Several
        /// keys, such as chPresentarprevision, chRepetircontabiliza and chAvisarIVAliquidado, are
        /// read without ContainsKey, so they must be present.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null,
            Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsFiltros.ContainsKey("txtSerieDesdeHasta") && toControlsFiltros["txtSerieDesdeHasta"] is txtSerieDesdeHasta)
            {
                txtSerieDesdeHasta oCtrlTxtSerie = (txtSerieDesdeHasta)toControlsFiltros["txtSerieDesdeHasta"];
                // The series range filter is shown only when both series flags are on, the same
                // condition under which GetFiltroFacturasPorSerie builds a WHERE fragment.
                oCtrlTxtSerie.Visible = _llFactSer && _llSerFact;
            }
            // The default fiscal year is fetched before the base call and before the combo setup
            // below, because both the initial combo index and the combo handler compare it with
            // the active year. The data-access object is disposed by the using block.
            using (CallaBex.S50.SageNetwork.DataAccess.SageNetworkEmpresaDA SageNetworkEmpresa = new CallaBex.S50.SageNetwork.DataAccess.SageNetworkEmpresaDA())
            {
                _cEjercicioPredeterminado = SageNetworkEmpresa.GetEjercicioPredeterminado();
            }
            // The base defaults run after this class has set the series filter visibility and
            // before the options below are set, so the values assigned below take precedence over
            // any the base assigns to the same controls.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            // In this flavour the invoicing-type filter, the filter-by label and the
            // customer/invoice-customer combo are hidden. The type filter is cast without a key
            // check.
            if (EW_GLOBAL._SaborCallevan == SaboresCallevan.AsesorContable)
            {
                ((txtTipoFacturacionDesdeHasta)toControlsFiltros["txtTipoFacturacionDesdeHasta"]).Visible = false;
                if (toControlsOpciones.ContainsKey("ewlabelFiltrarpor") && toControlsOpciones["ewlabelFiltrarpor"] is ewlabel)
                    ((ewlabel)toControlsOpciones["ewlabelFiltrarpor"]).Visible = false;
                if (toControlsOpciones.ContainsKey("cmbClienteClientefac") && toControlsOpciones["cmbClienteClientefac"] is ewcombobox)
                    ((ewcombobox)toControlsOpciones["cmbClienteClientefac"]).Visible = false;
            }

            ewcheckbox oCtrlPresPrev = (ewcheckbox)toControlsOpciones["chPresentarprevision"];
            oCtrlPresPrev.Enabled = true;
            // Both the forecast presentation and the operation-date due-date checkboxes start
            // enabled and take their initial state from the invoicing configuration dictionary.
            oCtrlPresPrev.Checked = Convert.ToBoolean(_diccionarioCfgFact.GetValue("presprev2"));

            ewcheckbox oCtrlPresFac = (ewcheckbox)toControlsOpciones["chPresentarfacturasa"];
            // The checkbox for presenting invoices starts unchecked in scheduled-task runs. This
            // matches _Process, which skips _ShowDocumentos in that mode anyway.
            oCtrlPresFac.Checked = !_EjecucionTareaProgramada;

            ewcheckbox oCtrlFechaOper = (ewcheckbox)toControlsOpciones["chVencimientosporfec"];
            oCtrlFechaOper.Enabled = true;
            oCtrlFechaOper.Checked = Convert.ToBoolean(_diccionarioCfgFact.GetValue("fechaoper"));

            // Restricts the number filter to the single invoice received by the constructor by
            // setting from and to to the same letter and number. For example, letter "AB" with
            // number "123" gives _Desde and _Hasta "AB123".
            if (_DocVentaFRA != null && !string.IsNullOrEmpty(_DocVentaFRA._Numero))
            {
                txtNumeroFACDesdeHasta oCtrlTxtNumero = (txtNumeroFACDesdeHasta)toControlsFiltros["txtNumeroFACDesdeHasta"];
                oCtrlTxtNumero._Todos = false;
                oCtrlTxtNumero._oFiltroDesde._Letra = _DocVentaFRA._Letra;
                oCtrlTxtNumero._oFiltroDesde._Numero = _DocVentaFRA._Numero;
                oCtrlTxtNumero._Desde = _DocVentaFRA._Letra + _DocVentaFRA._Numero;
                oCtrlTxtNumero._oFiltroHasta._Letra = _DocVentaFRA._Letra;
                oCtrlTxtNumero._oFiltroHasta._Numero = _DocVentaFRA._Numero;
                oCtrlTxtNumero._Hasta = _DocVentaFRA._Letra + _DocVentaFRA._Numero;
            }
            ((ewcheckbox)toControlsOpciones["chRepetircontabiliza"]).CheckedChanged += (sender, e) => lchRepetirFacturas_CheckedChanged(sender, e, toControlsOpciones);

            // Both collection-automation labels are shown only when the feature flag is on and the
            // company is connected. The second label is also given a fixed caption.
            if (toControlsOpciones.ContainsKey("ewlabelEnvioaAutomat"))
            {
                ewlabel oCtrlEnvioaSageNetwork = (ewlabel)toControlsOpciones["ewlabelEnvioaAutomat"];
                if (!_lSageNetwork)
                    oCtrlEnvioaSageNetwork.Visible = false;
                else
                    oCtrlEnvioaSageNetwork.Visible = _lEmpresaConectadaSageNetwork;
            }

            if (toControlsOpciones.ContainsKey("ewlabelEnvioaSageCon"))
            {
                ewlabel oCtrlEnvioaSageNetwork = (ewlabel)toControlsOpciones["ewlabelEnvioaSageCon"];
                oCtrlEnvioaSageNetwork.Text = "Envío a Automatizar cobros";
                if (!_lSageNetwork)
                    oCtrlEnvioaSageNetwork.Visible = false;
                else
                    oCtrlEnvioaSageNetwork.Visible = _lEmpresaConectadaSageNetwork;
            }

            // The combo's third item is kept and preselected only when the active year is not the
            // default year. Otherwise that item is removed and index 0 is chosen. The handler is
            // attached first, so these assignments already pass through
            // CmbAutomaticoInmedia_SelectedValueChanged.
            if (toControlsOpciones.ContainsKey("cmbAutomaticoInmedia"))
            {
                ewcombobox oCtrlEnvioaSageNetwork = (ewcombobox)toControlsOpciones["cmbAutomaticoInmedia"];
                if (!_lSageNetwork)
                {
                    oCtrlEnvioaSageNetwork.Visible = false;
                }
                else
                {
                    oCtrlEnvioaSageNetwork.SelectedValueChanged += CmbAutomaticoInmedia_SelectedValueChanged;
                    if (_cEjercicioActivo != _cEjercicioPredeterminado)
                    {
                        oCtrlEnvioaSageNetwork.SelectedIndex = 2;
                    }
                    else
                    {
                        oCtrlEnvioaSageNetwork.Items.RemoveAt(2);
                        oCtrlEnvioaSageNetwork.SelectedIndex = 0;
                    }
                    oCtrlEnvioaSageNetwork.Visible = _lEmpresaConectadaSageNetwork;
                }
            }

            ((ewcheckbox)toControlsOpciones["chImprimirfacturas"]).Checked = true;
            ((ewcheckbox)toControlsOpciones["chAvisarIVAliquidado"]).Visible = false;

            if (toControlsOpciones.ContainsKey("cmbdivisa"))
                ((cmbDivisaVenta)toControlsOpciones["cmbdivisa"])._Codigo = "";
            if (toControlsOpciones.ContainsKey("chAsignarnuevafechaa"))
                ((ewcheckbox)toControlsOpciones["chAsignarnuevafechaa"]).CheckedChanged += LoChkFechaFra_CheckedChanged;

            if (toControlsOpciones.ContainsKey("ewdate"))
                ((ewdate)toControlsOpciones["ewdate"]).Enabled = false;

            #region Nueva fecha operación
            // Wires the operation-date checkbox and its date field. The checkbox is then set to
            // true and back to false, so its handler ends up running for the unchecked state. That
            // leaves ewdate1 disabled with an empty format.
            if (toControlsOpciones.ContainsKey("chNuevafechaoperacio"))
            {
                ewcheckbox oChkBox = (ewcheckbox)toControlsOpciones["chNuevafechaoperacio"];
                oChkBox.CheckedChanged -= (sender, e) => LoChkFechaOpe_CheckedChanged(sender, e, toControlsOpciones);
                oChkBox.CheckedChanged += (sender, e) => LoChkFechaOpe_CheckedChanged(sender, e, toControlsOpciones);

                if (toControlsOpciones.ContainsKey("ewdate1"))
                    _oFechaOperac = (ewdate)toControlsOpciones["ewdate1"];

                _oFechaOperac.Validated -= (sender, e) => _oFechaOperac_Validated(sender, e);
                _oFechaOperac.Validated += (sender, e) => _oFechaOperac_Validated(sender, e);

                oChkBox.Checked = true;
                oChkBox.Checked = false;
            }

            if (toControlsOpciones.ContainsKey("ewdate1"))
                ((ewdate)toControlsOpciones["ewdate1"]).Enabled = false;
            #endregion
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Keeps ldFechaOperac in step with the date the user typed, once the control is validated.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void _oFechaOperac_Validated(object sender, EventArgs e)
        {
            if (_oFechaOperac != null)
            {
                ldFechaOperac = _oFechaOperac.Value;
            }
        }

        /// <summary>
        /// Index 0 is refused outside the default year and reset to 2. Index 1 passes through
        /// several checks, and each failure resets to 2 outside the default year or to 0 inside it.
        /// Each reset raises this handler again. For example, a reset to 0 in the default year
        /// re-enters case 0 and does nothing more, and a reset to 2 falls into case 2.
        /// </summary>
        private void CmbAutomaticoInmedia_SelectedValueChanged(object sender, EventArgs e)
        {
            ewcombobox ctrlTemp = (ewcombobox)sender;
            switch (ctrlTemp.SelectedIndex)
            {
                case 0:
                    if (_cEjercicioActivo != _cEjercicioPredeterminado)
                    {
                        FUNCTIONS._MessageBox("No se puede enviar las facturas con el proceso automático de sincronización, solo se realiza sincronización automática de datos desde el ejercicio predeterminado (" + _cEjercicioPredeterminado + ")",
                                    "Automatizar cobros",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                        ctrlTemp.SelectedIndex = 2;
                    }
                    break;
                case 1:
                    if (!_lSageNetwork)
                    {
                        FUNCTIONS._MessageBox("Para marcar la opción 'Enviar facturas a Automatizar cobros' debe trabajar con la característica de Automatizar cobros activada.",
                                    "Automatizar cobros",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);

                        if (_cEjercicioActivo != _cEjercicioPredeterminado)
                        {
                            ctrlTemp.SelectedIndex = 2;
                        }
                        else
                        {
                            ctrlTemp.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        // The connectivity check does not stop the checks that follow. Without
                        // internet and without a connected company, the user sees two messages and
                        // the index is reset twice.
                        if (!FUNCTIONS.InternetOk())
                        {
                            FUNCTIONS._MessageBox("No se puede sincronizar datos con Automatizar cobros en este momento porque no hay conexión a internet o hay alguna incidencia técnica.", "Automatizar cobros",
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Asterisk);
                            if (_cEjercicioActivo != _cEjercicioPredeterminado)
                            {
                                ctrlTemp.SelectedIndex = 2;
                            }
                            else
                            {
                                ctrlTemp.SelectedIndex = 0;
                            }
                        }

                        if (!_lEmpresaConectadaSageNetwork)
                        {
                            FUNCTIONS._MessageBox("No se pueden enviar facturas porque la empresa no está conectada con Automatizar cobros." + Environment.NewLine + Environment.NewLine +
                                                        "Conecte la empresa desde el mantenimiento de empresas o en el menú Automatizar cobros.",
                                                        "Automatizar cobros",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Asterisk);
                            if (_cEjercicioActivo != _cEjercicioPredeterminado)
                            {
                                ctrlTemp.SelectedIndex = 2;
                            }
                            else
                            {
                                ctrlTemp.SelectedIndex = 0;
                            }
                        }
                        else if (!_Opcion_Logico("lContabilizarfactur"))
                        {
                            FUNCTIONS._MessageBox("Para poder enviar factura a Automatizar cobros debe contabilizar la factura.",
                                                        "Automatizar cobros",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Asterisk);
                            if (_cEjercicioActivo != _cEjercicioPredeterminado)
                            {
                                ctrlTemp.SelectedIndex = 2;
                            }
                            else
                            {
                                ctrlTemp.SelectedIndex = 0;
                            }
                        }
                    }
                    // Runs only if index 1 survived the checks above and the year is not the
                    // default year. Answering No falls back to index 2.
                    if (_cEjercicioActivo != _cEjercicioPredeterminado && ctrlTemp.SelectedIndex == 1 &&
                        FUNCTIONS._MessageBox("Va a enviar un facturas de venta a Automatizar cobros de un ejercicio que no es el predeterminado (" + _cEjercicioPredeterminado + "). ¿Está seguro que quiere continuar y enviar las facturas?",
                                        "Automatizar cobros",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.No)
                        ctrlTemp.SelectedIndex = 2;
                    break;
                case 2:
                    break;
            }
        }

        /// <summary>
        /// Hook run by _Process before the per-customer document validation. Here it always allows
        /// the process to continue. Being protected virtual, a derived class can override it to
        /// stop _Process.
        /// </summary>
        protected virtual bool ValidarCambioAutomatico(bool lbOk)
        {
            return true;
        }
        #endregion

        #region Funciones Protegidas
        /// <summary>
        /// Checks run in order: the new invoice date must fall in the fiscal year, the base
        /// validation runs, invoice filters are checked, and then the date and forecast options are
        /// checked against the posting options. The non-short-circuit | and &amp; operators work on
        /// plain booleans here, so they give the same truth values as || and &amp;&amp;.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override bool _Valid()
        {
            bool lRepetircontabiliza = _Opcion_Logico("lRepetircontabiliza");
            bool lContabilizarfactur = _Opcion_Logico("lContabilizarfactur");
            bool lAsignarnuevafechaa = _Opcion_Logico("lAsignarnuevafechaa");
            bool lNuevafechaoperacio = _Opcion_Logico("lNuevafechaoperacio");

            bool lbValid;

            if ((lRepetircontabiliza | lContabilizarfactur) & lAsignarnuevafechaa && !_EjecucionInformeConfigurable)
            {
                // The date check runs only when repeating or posting with a new invoice date, and
                // not during a configurable-report run. The date is read from the dewdate option
                // string.
                if (FUNCTIONS._Fecha_FueraEjercicio(Convert.ToDateTime(_Opcion_String("dewdate", "")).Date, false, false, 1, out string lcError))
                {
                    _Error_Message = lcError;
                    return false;
                }
            }
            // The base result is kept and returned at the end unless one of the checks below
            // returns false first.
            lbValid = base._Valid();
            if (!_llFactSer || !_llSerFact)
            {
                // Without both series flags, a FacturaUnico or FacturaHasta filter whose value,
                // after its first two characters are dropped by NumeroFactura, is blank is
                // rejected. For example "AB" gives an empty string and fails.
                if (_Filtros.ContainsKey("FacturaUnico") && string.IsNullOrWhiteSpace(NumeroFactura(Convert.ToString(_Filtros["FacturaUnico"]))))
                {
                    _Error_Message = "Es necesario indicar las facturas a filtrar.";
                    return false;
                }
                if (_Filtros.ContainsKey("FacturaHasta") && string.IsNullOrWhiteSpace(NumeroFactura(Convert.ToString(_Filtros["FacturaHasta"]))))
                {
                    _Error_Message = "Es necesario indicar las facturas a filtrar.";
                    return false;
                }
            }
            // Assigning a new invoice date or operation date needs the option to post unposted
            // invoices.
            if (lAsignarnuevafechaa | lNuevafechaoperacio)
            {
                if (!lContabilizarfactur)
                {
                    _Error_Message = "Para poder asignar nueva fecha a las facturas, es necesario marcar la opción 'Contabilizar facturas no contabilizadas'.";
                    return false;
                }
                else
                {
                    // When posting and repeating are both on, these branches only set a message
                    // and do not return, because the dates are applied to unposted invoices only.
                    // The method then still returns lbValid.
                    if (lContabilizarfactur & lRepetircontabiliza)
                    {
                        if (lAsignarnuevafechaa && !lNuevafechaoperacio)
                        {
                            _Error_Message = "La fecha indicada en la opción 'Asignar nueva fecha a las facturas', sólo se usará para contabilizar facturas no contabilizadas.";
                        }
                        else if (!lAsignarnuevafechaa & lNuevafechaoperacio)
                        {
                            _Error_Message = "La fecha indicada en la opción 'Nueva fecha operación para facturas', sólo se usará para contabilizar facturas no contabilizadas.";
                        }
                        else if (lAsignarnuevafechaa & lNuevafechaoperacio)
                        {
                            _Info_Message = "La fecha indicada en la opción 'Asignar nueva fecha a las facturas' y 'Nueva fecha operación para facturas', "+
                                            "sólo se usará para contabilizar facturas no contabilizadas.";
                        }
                    }
                }
            }
            bool lPresentarprevision = _Opcion_Logico("lPresentarprevision");
            bool lVencimientosporfec = _Opcion_Logico("lVencimientosporfec");

            // With neither posting nor repeating selected, forecasts and operation-date due dates
            // have no effect, so each combination of them is rejected with its own message.
            if (!lContabilizarfactur && !lRepetircontabiliza)
            {
                if (lPresentarprevision & lVencimientosporfec)
                {
                    _Error_Message = "La opción 'Presentar previsiones' o 'Vencimientos por fecha de operación', sólo se usará para contabilizar facturas no contabilizadas o repetir contabilización de facturas.";
                    return false;
                }
                if (lPresentarprevision && !lVencimientosporfec)
                {
                    _Error_Message = "La opción 'Presentar previsiones', sólo se usará para contabilizar facturas no contabilizadas o repetir contabilización de facturas.";
                    return false;
                }
                if (lVencimientosporfec && !lPresentarprevision)
                {
                    _Error_Message = "La opción 'Vencimientos por fecha de operación', sólo se usará para contabilizar facturas no contabilizadas o repetir contabilización de facturas.";
                    return false;
                }
            }
            return lbValid;
        }

        /// <summary>
        /// Drops the first two characters, which are the series prefix. For example "AB0001"
        /// becomes "0001", and "AB" becomes an empty string. Null or whitespace input is returned
        /// as it came.
        /// </summary>
        private string NumeroFactura(string tcFactura)
        {
            if (!string.IsNullOrWhiteSpace(tcFactura))
            {
                int lnLargoFactura = tcFactura.Length;
                if (lnLargoFactura > 0)
                {
                    tcFactura = lnLargoFactura > 2 ? tcFactura.Substring(2) : string.Empty;
                }
            }
            return tcFactura;
        }

        /// <summary>
        /// Validates the action options, loads both tables and runs several checks that can each
        /// abort. It then opens the invoicing range, lets the user review the rows, processes the
        /// selected invoices and closes the range. With no matching invoices it sets an error
        /// message and returns false.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override bool _Process()
        {
            if (Validacion_Facturacion())
            {
                DataTable ldtAgrupado = new DataTable();
                DataTable ldtDetalle = new DataTable();

                bool lbOk = false;
                if (ObtenerFacturas(ref ldtAgrupado, ref ldtDetalle) && ldtAgrupado.Rows.Count > 0)
                {
                    // Both checks run before any invoice is touched. The per-customer check may
                    // change the detail table it receives by reference.
                    if (!ValidarCambioAutomatico(true))
                        return false;
                    if (!_ValidacionDocumentosClientes(ref ldtDetalle))
                        return false;
                    bool lRepetircontabiliza = _Opcion_Logico("lRepetircontabiliza");
                    bool lContabilizarfactur = _Opcion_Logico("lContabilizarfactur");
                    bool lAsignarnuevafechaa = _Opcion_Logico("lAsignarnuevafechaa");
                    // When posting without a forced invoice date, invoices dated outside the
                    // active period will not be posted. The user is warned with No as the default
                    // answer, and answering No aborts.
                    if ((lRepetircontabiliza || lContabilizarfactur) && !lAsignarnuevafechaa)
                    {
                        DateTime ldPerIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                        DateTime ldPerFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                        // DataTable.Select is given a filter expression built from the period
                        // boundaries. Its Count is the number of out-of-period invoices.
                        int lnFacFueraEj = ldtDetalle.Select("fecha < " + DB.SQLString(ldPerIni) +
                                                                " or fecha > " + DB.SQLString(ldPerFin)).Count();
                        if (lnFacFueraEj > 0 && FUNCTIONS._MessageBox(
                            "Las facturas cuya fecha no corresponde al ejercicio activo no se contabilizarán." + Environment.NewLine +
                            Environment.NewLine +
                            "Fecha inicio ejercicio: " + ldPerIni.ToShortDateString() + ", " +
                            "fecha fin de ejercicio: " + ldPerFin.ToShortDateString() + Environment.NewLine + Environment.NewLine +
                            "¿Desea contabilizar el resto de facturas?",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2,
                            DialogResult.No,
                            true,
                            "Validación fecha")
                            == DialogResult.No)
                        {
                            return false;
                        }
                    }

                    // Bounds over the selected rows only, using the Sel column added by
                    // ObtenerFacturasAgrupado. DataTable column lookups ignore case when the name
                    // is unique, so "sel" finds "Sel".
                    string lcCodiDe = ldtDetalle.Compute("Min(cliente)", "sel").ToString();
                    string lcCodiA = ldtDetalle.Compute("Max(cliente)", "sel").ToString();
                    DateTime ldFechaDe = Convert.ToDateTime(ldtDetalle.Compute("Min(fecha)", "sel"));
                    DateTime ldFechaA = Convert.ToDateTime(ldtDetalle.Compute("Max(fecha)", "sel"));

                    // The customer and date bounds, plus the mode argument, must be the same ones
                    // passed to _Acabar_Factuven below.
                    if (!_Empezar_Factuven(lcCodiDe, lcCodiA, ldFechaDe, ldFechaA, 2))
                        return false;

                    if (_Opcion_Logico("lPresentarfacturasa") && !_EjecucionTareaProgramada)
                    {
                        // The user can review the grouped and detail rows here and clear
                        // selections before anything is processed.
                        _ShowDocumentos(ref ldtAgrupado, ref ldtDetalle);
                    }
                    if (_lSageNetwork)
                    {
                        // Checks connectivity before processing when the collection-automation
                        // feature is on.
                        checkInternetActive();
                    }

                    // Committing the selection edits before the rows are selected again means
                    // RepetirFacturas sees exactly the rows still marked after the review.
                    ldtDetalle.AcceptChanges();
                    if (ldtDetalle.Select("sel").Count() > 0)
                        lbOk = RepetirFacturas(ldtDetalle);

                    // Runs after a started range even when RepetirFacturas returned false or
                    // nothing was selected.
                    _Acabar_Factuven(lcCodiDe, lcCodiA, ldFechaDe, ldFechaA, 2);
                }
                else if (ldtAgrupado.Rows.Count == 0)
                {
                    _Error_Message = "No existen facturas para realizar el proceso según los filtros seleccionados.";
                }
                // Invoices loaded during the run are unlocked whether or not they were invoiced
                // successfully.
                if (_lisFacturas.Count > 0)
                {
                    desbloquearAlbaranes();
                }
                return lbOk;
            }

            // Si no pasa la validación devolvemos falso.
            return false;
        }

        /// <summary>
        /// Re-runs both queries so the tables passed by reference hold fresh data, for example
        /// after a review step. The boolean result is ignored.
        /// </summary>
        public override void _ActualizarDatosAlbaranes(ref DataTable tdtAgrupado, ref DataTable tdtDetalle)
        {
            ObtenerFacturas(ref tdtAgrupado, ref tdtDetalle);
        }

        /// <summary>
        /// The grouped table is built only when the detail query succeeded. The &amp;&amp; operator
        /// skips ObtenerFacturasAgrupado otherwise.
        /// </summary>
        private bool ObtenerFacturas(ref DataTable tdtAgrupado, ref DataTable tdtDetallado)
        {
            bool lbOk;
            lbOk = ObtenerFacturasDetalle(ref tdtDetallado) && ObtenerFacturasAgrupado(ref tdtAgrupado, ref tdtDetallado);
            return lbOk;
        }

        /// <summary>
        /// Builds one SQL statement over the delivery-note headers and lines, the customers,
        /// payment methods, mandates, currencies, cash-sale data and invoice headers. It returns
        /// one row per invoice number with totals and display fields.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected virtual bool ObtenerFacturasDetalle(ref DataTable tdtDetallado)
        {
            string lcSQL = string.Empty;
            string lcWHERE = string.Empty;
            string lcFROM = string.Empty;
            string lcFiltroFacturas = string.Empty;

            int lnClienteClientefac = _Opcion_Entero("nClienteClientefac");

            lcWHERE = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha_fac");
            lcFiltroFacturas = GetFiltroFacturas();
            string lcFiltroFacturasPorSerie = GetFiltroFacturasPorSerie();
            lcWHERE += lcFiltroFacturas;
            lcWHERE += lcFiltroFacturasPorSerie;
            // Option 0 filters the customer range on the document customer. Option 1 filters it on
            // the customer's invoicing customer, and the WHERE clause below also requires an
            // invoicing customer on either side.
            if (lnClienteClientefac == 0)
                lcWHERE += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente");
            else
                lcWHERE += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cli", "clifinal");
            lcWHERE += _Filtro_String(_Filtros, _Tipo_Filtro_String.TipoFacturacion, "cli", "tipofac");

            lcWHERE += _Filtro_Cliente_Delegacion("cli");
            lcWHERE += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

            // Gives 1 for an invoice if any of its rows has a mandate with estpro equal to 1, and
            // 0 otherwise.
            string lcSQLMax = $"MAX({DB.SQLIif("coalesce(Mand.estpro,0) = 1", "1", "0")})";
            // The invoicing customer comes first from the document's clifinal, then from the
            // customer's clifinal, and last from the document customer code. The name and email
            // columns below follow similar fallbacks.
            string lcSQLClifinal = $"MIN({DB.SQLIif("c.clifinal!=''", "c.clifinal", DB.SQLIif("cli.clifinal!=''", "cli.clifinal", _Codigo_Cliente("c", "cliente")))})";
            string lcSQLNomCli = $"MIN({DB.SQLIif("c.clifinal!=''", "clifinalb.nombre", DB.SQLIif("coalesce(cli.clifinal,'') = ''", "cli.nombre", "cliNom.nombre"))})";
            string lcSQLemail_f = $"MIN({DB.SQLIif("c.clifinal!=''", "clifinalb.email_f", DB.SQLIif("coalesce(cli.clifinal,'') = ''", "cli.email_f", "cliNom.email_f"))})";

            bool lcImprimirfacturas = _Opcion_Logico("lImprimirfacturas");
            bool lcRepetircontabiliza = _Opcion_Logico("lRepetircontabiliza");
            bool lcContabilizarfactur = _Opcion_Logico("lContabilizarfactur");
            // Builds the row-state condition. Repeat alone gives invoiced and posted rows, post
            // alone gives invoiced and unposted rows, and both are joined with "or". Print alone,
            // with neither repeat nor post, gives any invoiced row. Validacion_Facturacion
            // guarantees at least one action, so lcWHERE5 is not blank.
            string lcWHERE3 = lcRepetircontabiliza ? " ( c.factura!='' and c.asi !='' ) " :
                                              !lcRepetircontabiliza && lcImprimirfacturas && !lcContabilizarfactur ? " c.factura != '' " : "";
            string lcWHERE4 = lcContabilizarfactur ? " (c.factura!='' and c.asi ='') " : "";

            string lcWHERE5 = string.Concat(lcWHERE3, !string.IsNullOrWhiteSpace(lcWHERE3) && !string.IsNullOrWhiteSpace(lcWHERE4) ? 
                        " or " : " ", lcWHERE4);
            lcSQL = "Select c.factura as numero, max(c.empresa) as empresa, " + lcSQLClifinal + " as cliente, max(c.fecha_fac) as fecha," +
                    " max(c.asi) as asi, " + lcSQLNomCli + " as nomcli, max(c.fpag) as fpag, coalesce(min(fp.nombre),'') as nombre_fpag, " +
                    " max(c.Mandato) as mandato, max(Mand.fecha_fin) as FechaFinMandato, " + lcSQLMax + " as EstProMandato," +
                    lcSQLemail_f + " as email_f, " +
                    " sum(d.importe) as importe, sum(d.importediv) as importediv, sum(d.importe) as c_importe, sum(d.importediv) as c_importediv, " +
                    " max(c.divisa) as divisa," +
                    "max(c.cambio) as cambio, max(c.cambio) as c_cambio, max(" + Divisa._ObtenerSqlDivisa("m", "") + ") as divisaabrev, " +
                    " max(c.calculo) as calculo, max(m.total) as mtotal, max('') as mascara, " +
                    " max(" + DB.SQLIif("coalesce(cli.contado,0) = 1", "coalesce(con.cif,'')", "''") + ") as cifcontado, " +
                    " max(coalesce(cf.created,c.modified)) as fhora ";
            // The TPV header join is limited to the active year, and coalesce(tc.tipo_doc,2) >= 2
            // keeps documents with no TPV row as well as TPV documents of type 2 or higher.
            lcFROM = " From " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                    " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d " +
                    "On c.Empresa=d.Empresa And c.Numero=d.Numero And c.Letra=d.Letra " +
                    " Inner Join " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli " +
                    " On c.cliente = cli.codigo " +
                    " Left Join " + DB.SQLDatabase("GESTION", "CLIENTES") + " cliNom " +
                    " On cli.clifinal = cliNom.codigo " +
                    " Left Join " + DB.SQLDatabase("GESTION", "CLIENTES") + " clifinalb " +
                    " On c.clifinal = clifinalb.codigo " +
                    " Left Join " + DB.SQLDatabase("TPV", "C_ALBVEN") + " tc " +
                    " On c.empresa = tc.empresa And c.numero = tc.numero And c.letra = tc.letra " +
                    " And tc.ejercicio = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) +
                    " Left Join " + DB.SQLDatabase("GESTION", "FPAG") + " fp" +
                    " On c.fpag = fp.codigo" +
                    " Left Join " + DB.SQLDatabase("COMUNES", "MANDATOS") + " Mand" +
                    " On " + DB.SQLIif("cli.clifinal!=''", "cli.clifinal", "c.cliente") + "= Mand.cliente And c.mandato = Mand.mandato " +
                    " Left Join " + DB.SQLDatabase("GESTION", "MONEDA") + " m " +
                    " ON c.divisa = m.codigo " +
                    " Left Join " + DB.SQLDatabase("GESTION", "CONTADO") + " con " +
                    " On con.tipo = 1 and con.Empresa = c.Empresa And con.Numero = c.Numero And con.Letra = c.Letra " +
                    " Left Join " + DB.SQLDatabase("GESTION", "C_FACTUVEN") + " cf " +
                    " On c.Empresa = cf.Empresa And c.factura = cf.Numero " +
                    " Where c.empresa=" + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) + " " + lcWHERE +
                    (lnClienteClientefac == 1 ? " And (cli.clifinal != '' or c.clifinal != '') ": string.Empty) + 
                    " and ( " + lcWHERE5 + " ) " +
                    " And coalesce(tc.tipo_doc,2) >=2 ";

            // Excludes every invoice that has any row whose asi equals one of two fixed,
            // space-padded marker values. The subquery reuses the FROM and WHERE clause built so
            // far.
            lcFROM += " and c.factura not in (Select c.factura " + lcFROM +
                    " And (c.asi='FACTURAPLUS         ' or " +
                    "c.asi='CONTABILIZADA       ')) ";


            // Grouping by c.factura makes each result row one invoice, so despite its name the
            // detail table holds invoices and not delivery-note lines.
            lcSQL += lcFROM + " GROUP BY c.factura " +
                    " ORDER BY c.factura ";
            return DB.SQLExec(lcSQL, ref tdtDetallado);
        }

        /// <summary>
        /// Used only when both series flags are on. Each filter compares the first two characters
        /// of c.factura with the value from the series control.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private string GetFiltroFacturasPorSerie()
        {
            string lcWhere = string.Empty;
            if (_llSerFact && _llFactSer)
            {
                #region Letra único
                if (_Filtros.ContainsKey("LetraUnico"))
                {
                    lcWhere += " AND SUBSTRING(c.factura, 1, 2) = " + DB.SQLString(Convert.ToString(_Filtros["LetraUnico"]));
                }
                #endregion
                #region Letra Desde
                if (_Filtros.ContainsKey("LetraDesde"))
                {
                    lcWhere += " And SUBSTRING(c.factura, 1, 2) >= " + DB.SQLString(Convert.ToString(_Filtros["LetraDesde"]));
                }
                #endregion
                #region Letra Hasta
                if (_Filtros.ContainsKey("LetraHasta"))
                {
                    lcWhere += " And SUBSTRING(c.factura, 1, 2) <= " + DB.SQLString(Convert.ToString(_Filtros["LetraHasta"]));
                }
                #endregion
                #region Letra Lista
                // A list filter becomes one parenthesised OR group. For example ["A1","B2"] gives
                // " And ( SUBSTRING(...) = 'A1' OR  SUBSTRING(...) = 'B2')".
                if (_Filtros.ContainsKey("LetraLista") && ((List<string>)_Filtros["LetraLista"]).Count > 0)
                {
                    int lnLetras = 0;
                    foreach (string lcLetra in (List<string>)_Filtros["LetraLista"])
                    {
                        if (lnLetras == 0)
                        {
                            lcWhere += " And (";
                        }
                        else
                        {
                            lcWhere += " OR ";
                        }
                        lcWhere += " SUBSTRING(c.factura, 1, 2) = " + DB.SQLString(lcLetra);
                        lnLetras++;
                    }
                    lcWhere += ")";
                }
                #endregion
            }
            return lcWhere;
        }

        /// <summary>
        /// With _llSerFact on, the invoice-number filter is added unless FacturaUnico is present
        /// and blank, or is exactly 10 characters with only blanks after its two-character prefix.
        /// For example "AB" followed by eight spaces skips the number filter, leaving only the
        /// letter filters.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private string GetFiltroFacturas()
        {
            string lcWhere = string.Empty;
            if (_llSerFact)
            {
                #region FacturaUnico
                if (!_Filtros.ContainsKey("FacturaUnico") || (_Filtros.ContainsKey("FacturaUnico") && !string.IsNullOrWhiteSpace(Convert.ToString(_Filtros["FacturaUnico"]).Trim())))
                {
                    if (!_Filtros.ContainsKey("FacturaUnico") || (_Filtros.ContainsKey("FacturaUnico") && (Convert.ToString(_Filtros["FacturaUnico"]).Length != 10 || !string.IsNullOrWhiteSpace(Convert.ToString(_Filtros["FacturaUnico"]).Substring(2).Trim()))))
                    {
                        lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Factura, "c", "factura");
                    }
                }
                #endregion
                #region Letra único
                if (_Filtros.ContainsKey("LetraUnico"))
                {
                    lcWhere += " AND SUBSTRING(c.factura, 1, 2) = " + DB.SQLString(Convert.ToString(_Filtros["LetraUnico"]));
                }
                #endregion
                #region Letra Desde
                if (_Filtros.ContainsKey("LetraDesde"))
                {
                    lcWhere += " And SUBSTRING(c.factura, 1, 2) >= " + DB.SQLString(Convert.ToString(_Filtros["LetraDesde"]));
                }
                #endregion
                #region Letra Hasta
                if (_Filtros.ContainsKey("LetraHasta"))
                {
                    lcWhere += " And SUBSTRING(c.factura, 1, 2) <= " + DB.SQLString(Convert.ToString(_Filtros["LetraHasta"]));
                }
                #endregion
                #region Letra Lista
                if (_Filtros.ContainsKey("LetraLista") && ((List<string>)_Filtros["LetraLista"]).Count > 0)
                {
                    int lnLetras = 0;
                    foreach (string lcLetra in (List<string>)_Filtros["LetraLista"])
                    {
                        if (lnLetras == 0)
                        {
                            lcWhere += " And (";
                        }
                        else
                        {
                            lcWhere += " OR ";
                        }
                        lcWhere += " SUBSTRING(c.factura, 1, 2) = " + DB.SQLString(lcLetra);
                        lnLetras++;
                    }
                    lcWhere += ")";
                }
                #endregion
            }
            else
            {
                // Without series invoicing the invoice number filter is applied as given.
                lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Factura, "c", "factura");
            }
            return lcWhere;
        }

        /// <summary>
        /// Returns false for a missing or empty detail table, which makes _Process report that no
        /// invoices match. Otherwise it adds the selection column and rebuilds the grouped table
        /// from scratch.
        /// </summary>
        private bool ObtenerFacturasAgrupado(ref DataTable tdtAgrupado, ref DataTable tdtDetallado)
        {
            if (tdtDetallado == null || tdtDetallado.Rows.Count == 0)
                return false;

            // Every invoice starts selected, because existing rows take the column's default value
            // when the column is added.
            DataColumn loDataCol = new DataColumn("Sel", typeof(bool));
            loDataCol.DefaultValue = true;
            tdtDetallado.Columns.Add(loDataCol);

            // Groups invoices by invoicing customer and trimmed cash-sale tax id, so cash sales to
            // different tax ids stay apart. Each group gets the summed amount, a name suffixed
            // with the tax id in parentheses, and Sel true if any of its invoices is selected.
            // Groups are ordered by that name.
            tdtAgrupado = tdtDetallado.AsEnumerable().GroupBy(detalle => new { cliente = detalle.Field<string>("cliente"), cifcontado = detalle.Field<string>("cifcontado").Trim() }).Select(Agrup => new
            {
                Agrup.Key.cliente,
                cifcontado = Agrup.Key.cifcontado.Trim(),
                nomcli = Agrup.Max(max => max.Field<string>("nomcli").Trim() + (!string.IsNullOrWhiteSpace(Agrup.Key.cifcontado) ? " (" + Agrup.Key.cifcontado.Trim() + ")" : "")),
                importe = Agrup.Sum(max => max.Field<decimal>("importe")),
                sel = Agrup.Max(max => max.Field<bool>("sel"))
            }).OrderBy(c => c.nomcli).__CopyToDataTable();

            return true;
        }

        #region Función que dependiendo de las opciones que se hayan marcado repite, contabiliza o presenta las facturas.
        /// <summary>
        /// Función que dependiendo de las opciones que se hayan marcado repite, contabiliza o presenta las facturas.
        /// </summary>
        /// <param name="ldtResultado"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        protected virtual bool RepetirFacturas(DataTable ldtResultado)
        {
            bool lbOk = true;
            bool lImprimirfacturas = _Opcion_Logico("lImprimirfacturas");
            bool lRepetircontabiliza = _Opcion_Logico("lRepetircontabiliza");
            bool lPresentarprevision = _Opcion_Logico("lPresentarprevision");
            bool lVencimientosporfec = _Opcion_Logico("lVencimientosporfec");
            bool lContabilizarfactur = _Opcion_Logico("lContabilizarfactur");
            bool lAsignarnuevafechaa = _Opcion_Logico("lAsignarnuevafechaa");
            bool lNuevafechaoperacio = _Opcion_Logico("lNuevafechaoperacio");
            string lcGetValueCHAsignarnuevafechaa = _Opcion_String("dewdate");
            string lcGetValueFechaoperac = _Opcion_String("dewdate1");
            // Defaults to now, but it is only used once the option has replaced it with the
            // dewdate value.
            DateTime lcFecha = DateTime.Now;

            if (lAsignarnuevafechaa && !_EjecucionInformeConfigurable)
            {
                lcFecha = Convert.ToDateTime(lcGetValueCHAsignarnuevafechaa).Date;
            }

            if (lNuevafechaoperacio)
            {
                // An operation date entered in the option overrides the value left by the
                // Validated handler.
                ldFechaOperac = Convert.ToDateTime(lcGetValueFechaoperac).Date;
            }

            DataTable ldtFacNoRep = _CrearTablaPresentacionMensajes();
            DataTable ldtFacNoCont = _CrearTablaPresentacionMensajes();
            #region Repetir contabilización de facturas
            string lcLetra = string.Empty;
            string lcNumero = string.Empty;
            int lnProgres = 0;
            int lnCountSel = 0;
            decimal progress;
            // Each selected row advances progress by 99 divided by the selected count. For
            // example, 4 rows give 24.75 each, so the third row reports Convert.ToInt32(74.25),
            // which is 74.
            progress = ldtResultado.Select("sel").Count() > 0 ? 99.0M / ldtResultado.Select("sel").Count() : 0;

            _lisObservadores.ForEach(loEle => { loEle.OnStart(); });
            foreach (DataRow ldr in ldtResultado.Select("sel"))
            {
                lnCountSel++;
                lnProgres = Convert.ToInt32(lnCountSel * progress);
                _lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "", lnProgres, "")); });

                // With series invoicing the stored number is split into a two-character letter and
                // the rest. Otherwise the letter stays empty and the whole value is the number.
                if (_llFactSer && _llSerFact)
                {
                    lcLetra = ldr["numero"].ToString().Substring(0, 2);
                    lcNumero = ldr["numero"].ToString().Substring(2);
                }
                else
                {
                    lcNumero = ldr["numero"].ToString();
                }
                obveVanFRA lofratemp = new obveVanFRA();
                if (!_EjecucionInformeConfigurable)
                {
                    lofratemp._PresentarPrevisiones = lPresentarprevision;
                }

                // The invoice is loaded with VAT-settled checks on and general validations off
                // before _Facturar runs.
                lofratemp._ValidacionesIvaLiquidado = true;
                lofratemp._Validaciones = false;

                // Rows whose invoice fails to load are skipped silently. They are not invoiced,
                // not recorded as errors and not added to _lisFacturas.
                if (lofratemp._Load(ldr["empresa"].ToString(), lcNumero, lcLetra, "GESTION"))
                {

                    if (lRepetircontabiliza || lContabilizarfactur)
                    {

                        // The new invoice date and operation date are applied only when _Asi is
                        // blank, so invoices that are already posted keep their dates when their
                        // entries are repeated.
                        if (lAsignarnuevafechaa && string.IsNullOrWhiteSpace(lofratemp._Asi))//Es nueva, no está contabilizada.
                            lofratemp._Cabecera._FechaFac = lcFecha;

                        if (lNuevafechaoperacio && string.IsNullOrWhiteSpace(lofratemp._Asi))
                        {
                            ldFechaOperac = ldFechaOperac != null ? ldFechaOperac.Value.Date : null;
                            if (ldFechaOperac != null)
                                lofratemp._DatosAdicionalesFactura._DatosGenerales._FechaOperacion = ldFechaOperac.Value;
                        }

                        lofratemp._EjecucionInformeConfigurable = _EjecucionInformeConfigurable;
                        // The due-date flag is passed on to _Facturar. A false result records the
                        // invoice number and a row in the error table.
                        if (!lofratemp._Facturar(lVencimientosporfec))
                        {
                            _lisFacNoRep.Add(ldr["numero"].ToString());
                            GuardarErrorFactura(lofratemp, ref ldtFacNoRep);
                        }
                    }
                    _lisFacturas.Add(lofratemp);
                }
                lofratemp = null;
            }
            // After observers are told the run is complete, invoices are printed if printing was
            // requested, if the company issues e-invoices, or if the collection-automation option
            // is below 2 and the company is connected and synchronised.
            _lisObservadores.ForEach(loEle => { loEle.OnCompleted(); });
            #endregion
            // Imprimir Facturas
            if (lImprimirfacturas || (!lImprimirfacturas && EW_GLOBAL._Empresa._EFactura) ||
                (_EnviarFacturasSageNetwork < 2 && empresaConectadaSincronizadaSageNetwork()))
                _Imprimir_Facturas();
            // Both error grids are shown only in interactive runs. PresentacionFacturas also skips
            // empty tables and scheduled tasks.
            if (!_EjecucionInformeConfigurable)
            {
                this.PresentacionFacturas(ldtFacNoRep, _TituloPantallaFacturasNoRepetidas);
                this.PresentacionFacturas(ldtFacNoCont, _TituloPantallaFacturasNoContabilizadas);
            }
            return lbOk;
        }

        /// <summary>
        /// Método para crear la tabla necesaria para presentar los mensajes de errores de repetción de facturas.
        /// </summary>
        protected DataTable _CrearTablaPresentacionMensajes()
        {
            // Each row holds name, type, length and a fourth flag for DBfunctions._Crear_DtTable.
            // The customer length follows Torbetro mode. The Factura and Mensaje lengths of 10 and
            // 400 match the 400-character cut in GuardarErrorFactura.
            object[,] laValores =
            {
                {"Cliente","string", _Torbetro ? _lnTorbetroLong : _lnDigitos, "Y"},
                {"Nombre","string",80,"Y"},
                {"Factura","string",10,"Y"},
                {"Mensaje","string",400,"Y"}
            };
            return DBfunctions._Crear_DtTable(laValores);
        }

        /// <summary>
        /// Función para guardar el error en la factura en caso de que haya.
        /// </summary>
        /// <param name="lofratemp">Datos internos de la factura en la que ha habido error.</param>
        /// <param name="tdtFacNoRep">Tabla en la que se guardará el error de la factura para presentarlo por pantalla.</param>
        protected void GuardarErrorFactura(obveVanFRA lofratemp, ref DataTable tdtFacNoRep)
        {
            // Empty documents are not recorded. The message is cut to 400 characters and then has
            // its line breaks removed, so a stored message can end up shorter than 400.
            if (lofratemp != null && !lofratemp._Documento_Vacio())
            {
                DataRow ldrFila = tdtFacNoRep.NewRow();
                // The customer code is cut to the configured length. In Torbetro mode the ERP code and
                // its length are used instead. Substring throws if the code is shorter than that
                // length.
                ldrFila["Cliente"] = _Torbetro ? lofratemp._Cabecera._ClienteERP.Substring(0, _lnTorbetroLong) : lofratemp._Cabecera._Cliente.Substring(0, _lnDigitos);
                ldrFila["Nombre"] = lofratemp._Cabecera._oCliente._Campo("nombre").ToString();
                ldrFila["Factura"] = lofratemp._Letra + lofratemp._Numero;
                ldrFila["Mensaje"] = lofratemp._Mensaje_Error.Length > 400 ? lofratemp._Mensaje_Error.Substring(0, 400) : lofratemp._Mensaje_Error;
                ldrFila["Mensaje"] = ldrFila["Mensaje"].ToString().Replace(Environment.NewLine, "");
                tdtFacNoRep.Rows.Add(ldrFila);
            }
        }

        /// <summary>
        /// Función que muestra por pantalla los errores al repetir facturas.
        /// </summary>
        /// <param name="tdtFacNoRep">Tabla con los errores guardados al repetir.</param>
        protected virtual void PresentacionFacturas(DataTable tdtFacNoRep, string tcTitulo)
        {
            // Opens a read-only, resizable grid with only a Close button, and only when there are
            // rows and the run is interactive.
            if (tdtFacNoRep.Rows.Count > 0 && !_EjecucionTareaProgramada && !_EjecucionInformeConfigurable)
            {
                Seleccionar MostrarPantalla = new Seleccionar();
                MostrarPantalla._Titulo = tcTitulo;
                MostrarPantalla._Boto_Aceptar = false;
                MostrarPantalla._Width = 945;
                MostrarPantalla._Height = 400;
                MostrarPantalla._Texto_Cancelar = "Cerrar";
                MostrarPantalla._ReadOnly = MostrarPantalla._Solo_lectura = true;
                MostrarPantalla._Redimensionable = true;
                MostrarPantalla._DataTable = tdtFacNoRep;
                MostrarPantalla._MultipleSeleccion = true;
                MostrarPantalla.ShowDialog();
            }
        }
        #endregion
        #endregion

        #region Funciones Privadas
        #region Funciones al cambiar los valores de los checkbox
        /// <summary>
        /// Checking the repeat option enables the forecast and operation-date due-date options and,
        /// outside Torbetro mode, enables and checks the VAT warning. Unchecking only disables and
        /// clears that warning and leaves the forecast options enabled.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void lchRepetirFacturas_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            if (((ewcheckbox)sender).Checked)
            {
                if (!_llTorbetro)
                {
                    ewcheckbox lochkAvisarIVAnoLiquidado = (ewcheckbox)toControlsOpciones["chAvisarIVAliquidado"];
                    lochkAvisarIVAnoLiquidado.Enabled = true;
                    lochkAvisarIVAnoLiquidado.Checked = true;
                }

                ((ewcheckbox)toControlsOpciones["chPresentarprevision"]).Enabled = true;
                ((ewcheckbox)toControlsOpciones["chVencimientosporfec"]).Enabled = true;
            }
            else
            {
                if (!_llTorbetro)
                {
                    ewcheckbox lochkAvisarIVAnoLiquidado = (ewcheckbox)toControlsOpciones["chAvisarIVAliquidado"];
                    lochkAvisarIVAnoLiquidado.Enabled = false;
                    lochkAvisarIVAnoLiquidado.Checked = false;
                }
            }
        }

        /// <summary>
        /// Refuses to keep the checkbox checked unless the feature is on, the company is connected,
        /// and posting or repeat posting is also checked. The first failing check shows its message
        /// and unchecks the box.
        /// </summary>
        private void lchEnviarSageNetwork_Click(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            ewcheckbox loSender = (ewcheckbox)sender;
            ewcheckbox ctrlDuplxPapCabecArt = (ewcheckbox)toControlsOpciones["chContabilizarfactur"];
            ewcheckbox ctrlRepetircontabiliza = (ewcheckbox)toControlsOpciones["chRepetircontabiliza"];
            if (loSender.Checked)
            {
                if (!_lSageNetwork)
                {
                    FUNCTIONS._MessageBox("Para marcar la opción 'Enviar facturas a Automatizar cobros' debe trabajar con la característica de Automatizar cobros activada.",
                                "Automatizar cobros",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);

                    loSender.Checked = false;
                    return;
                }
                if (!_lEmpresaConectadaSageNetwork)
                {
                    FUNCTIONS._MessageBox("No se pueden enviar facturas porque la empresa no está conectada con Automatizar cobros." + Environment.NewLine + Environment.NewLine +
                                                "Conecte la empresa desde el mantenimiento de empresas o en el menú Automatizar cobros.",
                                                "Automatizar cobros",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Asterisk);

                    loSender.Checked = false;
                    return;
                }
                if (!ctrlDuplxPapCabecArt.Checked && !ctrlRepetircontabiliza.Checked)
                {
                    FUNCTIONS._MessageBox("Para poder enviar facturas a Automatizar cobros se deben contabilizar " +
                                    "o repetir la contabilización de las facturas.",
                                    "Automatizar cobros",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    loSender.Checked = false;
                }
            }
        }
        #endregion
        /// <summary>
        /// Requires at least one of print, repeat or post. With filtering by invoicing customer, a
        /// to-customer without a from-customer is rejected. Without both series flags, a blank
        /// FacturaUnico value is rejected.
        /// </summary>
        private bool Validacion_Facturacion()
        {
            bool f_valido = true;
            bool lImprimirfacturas = _Opcion_Logico("lImprimirfacturas");
            bool lRepetircontabiliza = _Opcion_Logico("lRepetircontabiliza");
            bool lContabilizarfactur = _Opcion_Logico("lContabilizarfactur");
            if (!lImprimirfacturas && !lRepetircontabiliza && !lContabilizarfactur)
            {
                _Error_Message = "Debe indicar la acción que desea realizar (impresión, repetición o contabilización de facturas).";
                return false;
            }

            if (_Opcion_Entero("nClienteClientefac") == 1)
            {
                object lcFacturaDesde = null;
                _Filtros.TryGetValue("ClienteDesde", out lcFacturaDesde);
                object lcFacturaHasta = null;
                _Filtros.TryGetValue("ClienteHasta", out lcFacturaHasta);
                // A missing or blank from-customer is an error only when a to-customer was given.
                // Leaving both blank filters nothing.
                if (lcFacturaDesde == null || (lcFacturaDesde != null && string.IsNullOrWhiteSpace(Convert.ToString(lcFacturaDesde))))
                {
                    if (lcFacturaHasta != null && !string.IsNullOrWhiteSpace(Convert.ToString(lcFacturaHasta)))
                    {
                        this._Error_Message = "Ha seleccionado filtrar por cliente factura, es necesario indicar un cliente inicial.";
                        return false;
                    }
                }
            }

            if (!_llFactSer || !_llSerFact)
            {
                object lcFacturaUnico = null;
                _Filtros.TryGetValue("FacturaUnico", out lcFacturaUnico);
                if (lcFacturaUnico != null && string.IsNullOrWhiteSpace(Convert.ToString(lcFacturaUnico)))
                {
                    _Error_Message = "Es necesario indicar las facturas a filtrar.";
                    return false;
                }
            }
            return f_valido;
        }

        /// <summary>
        /// Reads the current option controls through _ObtenerControlesOpciones instead of a
        /// captured dictionary, and enables the invoice date field to match the checkbox.
        /// </summary>
        private void LoChkFechaFra_CheckedChanged(object sender, EventArgs e)
        {
            ewcheckbox chkFecha = (ewcheckbox)sender;
            Dictionary<string, object> _controlsOpciones = _ObtenerControlesOpciones();
            if (_controlsOpciones.ContainsKey("ewdate"))
                ((ewdate)_controlsOpciones["ewdate"]).Enabled = chkFecha.Checked;
        }

        /// <summary>
        /// Does nothing until _oFechaOperac has been set in _SetDefaultValues. After that it
        /// enables or disables ewdate1 to follow the checkbox.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void LoChkFechaOpe_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            if (_oFechaOperac != null)
            {
                if (sender is ewcheckbox chkFechaOpe)
                {
                    if (chkFechaOpe.Checked)
                    {
                        CheckFechaDocumento(toControlsOpciones["ewdate1"] as ewdate, true);
                    }
                    else
                    {
                        CheckFechaDocumento(toControlsOpciones["ewdate1"] as ewdate, false);
                    }
                }
            }
        }

        /// <summary>
        /// Enabling applies the date format. Disabling sets an empty format, so a disabled
        /// operation-date field shows no date. A null control is ignored.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void CheckFechaDocumento(ewdate toControl, bool tbEnabled)
        {
            if (toControl != null)
            {
                if (tbEnabled)
                {
                    toControl.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                }
                else
                {
                    toControl.SetCustomFormatEmpty();
                }
                toControl.Enabled = tbEnabled;
            }
        }
        #endregion
    }
}
