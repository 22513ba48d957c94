/*
 * Client maintenance page for payment terms: payment method, payment days, no-payment period,
 * expected bank, SEPA, financial surcharge, giro days and holidays. The constructor that takes an
 * ewMante wires the events, stores the client, then sizes the giro and holiday grids, limits the
 * bank lookup and applies the percentage mask. _Binding links each control to a client property.
 * _BloquearControles switches the page between read-only and editable. When the payment method
 * code changes on a record being edited or entered, the page offers to copy that method's giros
 * and surcharge into the client.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using brinoria.cliente.UserControls;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente.UserControls
{
    public partial class ClientesPaginaCondiPagoFormasPago : PaginaManteBase, ITabMante
    {
        /// <summary>
        /// Casts _ewMante on every read, so it fails if the page holds a maintenance object that is
        /// not a Cliente.
        /// </summary>
        public Cliente _oCliente
        {
            get { return (Cliente)_ewMante; }
        }

        public string _Cliente
        {
            get
            {
                return _ewMante._Codigo;
            }
        }

        /// <summary>
        /// When true, _Binding rebinds the checkboxes instead of binding them fresh, and attaches
        /// the holiday grid itself. It must be set before _Binding runs.
        /// </summary>
        public bool _FromCuentasContables;

        /// <summary>
        /// Builds the controls only; no events, client or grid setup happen here.
        /// </summary>
        public ClientesPaginaCondiPagoFormasPago()
        {
            InitializeComponent();
        }

        public ClientesPaginaCondiPagoFormasPago(ewMante toCliente, FormBase loForm = null)
        {
            InitializeComponent();

            if (DesignMode)
            {
                return;
            }

            // Handlers are wired before _ewMante is assigned. The handler only reads _ewMante when
            // the event fires, and its first firing is ignored.
            eventosControles();

            _ewMante = toCliente;
            _oForm = loForm;

            // Must run after _ewMante is set, because it casts _ewMante to Cliente.
            constructorVarios();
        }

        private void constructorVarios()
        {
            // The no-payment period panel and the expected-bank panel are shown as alternatives,
            // depending on _lTorbetro.
            ewpanelNoPago.Visible = _lTorbetro;
            ewpanelBancoPrevisto.Visible = !_lTorbetro;

            String filtromaxechar = Convert.ToString(EW_GLOBAL._GetVariable("wc_banco")).Trim();
            // Keeps only the first character of the trimmed wc_banco value and doubles any quote.
            // For example, "572" gives codigo like '5%'.
            String lsFiltro = string.Format("codigo like '{0}%'", filtromaxechar.Substring(0, Math.Min(1, filtromaxechar.Length)).Replace("'", "''"));
            txtBancoPrevisto._Browser_Condicion = string.Format("({0})", lsFiltro);

            Cliente.Giros oGirosRel = ((Cliente)_ewMante)._TRelGiros;
            // The grid is attached only when the relation has none, so a grid that is already
            // assigned is kept.
            if (oGirosRel._Grid == null)
            {
                oGirosRel._Grid = girosMante._ManteGrid;
            }
            girosMante._ManteGrid._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            mantegridAjustesColumnas(girosMante._ManteGrid);

            // Holidays are shown only in the same case as the expected bank, not with the
            // no-payment period.
            ewPanelTituloVacaciones.Visible = !_lTorbetro;
            ewpanelVacaciones.Visible = !_lTorbetro;
            Cliente.Vacaciones oVacacionesRel = ((Cliente)_ewMante)._TRelVacaciones;
            if (oVacacionesRel._Grid == null)
            {
                oVacacionesRel._Grid = mtgVacaciones;
            }
            mtgVacaciones._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // Starts from a 999.99 mask, then replaces it with the global wc_tpc mask.
            ewMascara loMascara = new ewMascara("999.99");
            loMascara._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));

            // Replaces the designer's 2 decimals and -999.99 to 999.99 range with the values
            // derived from the mask.
            ewnuRecargoFinan.DecimalPlaces = loMascara._Num_Decimales;
            ewnuRecargoFinan.Maximum = loMascara._Rango_Max;
            ewnuRecargoFinan.Minimum = loMascara._Rango_Min;
            ewnuRecargoFinan.ThousandsSeparator = true;
            ewnuRecargoFinan.Increment = 1;
        }

        #region Eventos

        protected override void eventosControles()
        {
            txtFormaPago._Codigo_Cambiado += txtFormaPago__Codigo_Cambiado;
        }

        /// <summary>
        /// True until the first code-change notification, which is swallowed. Every later change
        /// runs the update logic.
        /// </summary>
        private bool _llFlag = true;
        private void txtFormaPago__Codigo_Cambiado()
        {
            if (_llFlag)
            {
                _llFlag = false;
            }
            else
            {
                if (!txtFormaPago.Visible)
                    return;
                // Changes made while browsing or in any other state leave the client untouched.
                if (_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro && _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
                    return;

                string fpago = txtFormaPago._Codigo;
                bool llActualizada = false;

                FormaDePago oFPago = new FormaDePago(fpago);
                decimal ldRecargo;

                // The prompt appears only when the payment method has giros, and its default
                // answer is No.
                if (oFPago._Giros.Count() > 0)
                {
                    if (FUNCTIONS._MessageBox("¿ Desea cambiar los días de giros del cliente ?", System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No, true, "") == DialogResult.Yes)
                    {
                        Cliente.Giros oGirosRel = _oCliente._TRelGiros;
                        // Every existing client giro is removed before the new ones are built, so
                        // the result mirrors the payment method exactly.
                        oGirosRel._DeleteItemAll();

                        int liNumGiro = 0;
                        // If any of the method's own giro percentages is nonzero, each giro takes
                        // its percentage as is. Otherwise 100 is split evenly.
                        bool useGirosFPag = oFPago._GirosFPag._Items.Any(x => x._Porcentaje != 0);
                        decimal ldPorcentajeGiro = 0m;
                        decimal ldTotalGiros = 0m;

                        // We calculate how much should the giros be distributed between girosCount
                        if (!useGirosFPag)
                        {
                            // Example with 3 giros: 100/3 rounds to 33.33. The first two giros get
                            // 33.33 each, for a total of 66.66. The last gets round(100 - 66.66,
                            // 2) = 33.34, so the sum is exactly 100.
                            ldPorcentajeGiro = FUNCTIONS._Round(100 / (decimal)oFPago._Giros.Count(), 2);
                        }

                        foreach (FormaDePago.FPagoGiro oGiro in oFPago._Giros)
                        {
                            liNumGiro++;
                            Cliente.Giros.Giro oGiroNew = oGirosRel._NewItem();
                            // Giros are numbered from 1 in the payment method's order.
                            oGiroNew._NumGiro = liNumGiro;

                            // We calc the distribution of the giro order depending on forma de pago
                            if (useGirosFPag)
                            {
                                oGiroNew._Porcentaje = oGiro._Porcentaje;
                            }
                            // We leave a remainder if dividing in the same way of older versions of Sage 50
                            else if (liNumGiro < oFPago._Giros.Count())
                            {
                                oGiroNew._Porcentaje = ldPorcentajeGiro;
                                ldTotalGiros += ldPorcentajeGiro;
                            }
                            // In the last Giro, we add the remainder, always with a 2 Decimal precision
                            else
                            {
                                oGiroNew._Porcentaje = FUNCTIONS._Round(100 - ldTotalGiros, 2);
                            }

                            oGiroNew._Giro = oGiro._Giro;
                        }

                        // The full-months setting is copied only when the user accepts the new
                        // giros.
                        _oCliente._GirosMesesCompletos = oFPago._GirosMesesCompletos;
                        // A code left in the lookup button is cleared, and the flag is set so
                        // focus moves on at the end.
                        if (!string.IsNullOrWhiteSpace(txtFormaPago._btBrowser._Codigo))
                        {
                            llActualizada = true;
                            txtFormaPago._btBrowser._Codigo = "";
                        }
                    }
                }

                // Checked even when the giros prompt was declined or skipped. The user is asked
                // only when the method's surcharge differs from the client's.
                ldRecargo = oFPago._Recargo;
                if (ldRecargo != _oCliente._RecargoFinanciero)
                {
                    if (FUNCTIONS._MessageBox("Esta forma de pago, actualmente tiene asignado un recargo financiero.\n\n¿ Quiere actualizar el recargo financiero de la ficha de este cliente con el que tiene la forma de pago ?", System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No, true, "") == DialogResult.Yes)
                    {
                        _oCliente._RecargoFinanciero = ldRecargo;
                        // The client property was set directly, so the numeric control is
                        // refreshed from it.
                        actualizarControlVisualConValorDeNegocio(ewnuRecargoFinan);
                    }
                    // The lookup button is cleared whenever the surcharges differ, whatever the
                    // user answered.
                    if (!string.IsNullOrWhiteSpace(txtFormaPago._btBrowser._Codigo))
                    {
                        llActualizada = true;
                        txtFormaPago._btBrowser._Codigo = "";
                    }
                }

                if (llActualizada)
                {
                    // Sends a TAB keystroke so focus leaves the payment method box after the
                    // lookup code was cleared.
                    SendKeys.Send("{TAB}");
                }
            }
        }
        #endregion

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // Text and numeric controls and the grids use their read-only flag, while the
            // checkboxes are disabled instead.
            txtFormaPago._ReadOnly = llReadOnlyPaginas;
            ewnuDiapago1._ReadOnly = llReadOnlyPaginas;
            ewnuDiapago2._ReadOnly = llReadOnlyPaginas;
            ewtxtNopagoinicio.ReadOnly = llReadOnlyPaginas;
            ewtxtNopagofin.ReadOnly = llReadOnlyPaginas;
            ewchRefundido.Enabled = !llReadOnlyPaginas;
            txtBancoPrevisto._ReadOnly = llReadOnlyPaginas;
            ewchCSB.Enabled = !llReadOnlyPaginas;
            ewnuRecargoFinan._ReadOnly = llReadOnlyPaginas;
            girosMante._ReadOnly = llReadOnlyPaginas;
            mtgVacaciones._ReadOnly = llReadOnlyPaginas;
            ewchPrevisionAutomatica.Enabled = !llReadOnlyPaginas;
        }

        /// <summary>
        /// Hace el binding de los controles con las propiedades del mantenimiento
        /// </summary>
        public override void _Binding()
        {
            //********************** Compras/Ventas **********************
            bindearControlPropiedadMante(txtFormaPago, _ewMante, "_Codigo", "_FormaPago");
            // Both payment-day controls accept 0 to 30, as set by the designer.
            bindearControlPropiedadMante(ewnuDiapago1, _ewMante, "Value", "_DiaPago1");
            bindearControlPropiedadMante(ewnuDiapago2, _ewMante, "Value", "_DiaPago2");

            bindearControlPropiedadMante(ewtxtNopagoinicio, _ewMante, "Text", "_NoPago_Inicio");
            // MaxLength is set again to 5 after binding, matching the designer value.
            ewtxtNopagoinicio.MaxLength = 5;
            bindearControlPropiedadMante(ewtxtNopagofin, _ewMante, "Text", "_NoPago_Final");
            ewtxtNopagofin.MaxLength = 5;

            // Fresh binding for the normal page. The rebind path is used when the page is reached
            // from ledger accounts.
            if (_FromCuentasContables == false)
            {
                bindearControlPropiedadMante(ewchCSB, _ewMante, "Checked", "_CSB_Sepa");
                bindearControlPropiedadMante(ewchRefundido, _ewMante, "Checked", "_Refundir");
            }
            else
            {
                ReBindearControlPropiedadMante(ewchCSB, _ewMante, "Checked", "_CSB_Sepa");
                ReBindearControlPropiedadMante(ewchRefundido, _ewMante, "Checked", "_Refundir");
            }

            bindearControlPropiedadMante(txtBancoPrevisto, _ewMante, "_Codigo", "_BancoPrevisto");
            bindearControlPropiedadMante(ewnuRecargoFinan, _ewMante, "Value", "_RecargoFinanciero");

            Cliente.Giros oGirosRel = _oCliente._TRelGiros;
            // The full-months checkbox lives inside the giros control but is bound to the client
            // here.
            bindearControlPropiedadMante(girosMante._CheckMeses, _ewMante, "Checked", "_GirosMesesCompletos");

            Cliente.Vacaciones oVacacionesRel = _oCliente._TRelVacaciones;
            // Attaches the holiday grid only if the relation still has none, the same way the
            // constructor does.
            if (_FromCuentasContables && oVacacionesRel._Grid == null)
            {
                oVacacionesRel._Grid = mtgVacaciones;
            }

            if (_FromCuentasContables == false)
            {
                bindearControlPropiedadMante(ewchPrevisionAutomatica, _ewMante, "Checked", "_PregVac");
            }
            else
            {
                ReBindearControlPropiedadMante(ewchPrevisionAutomatica, _ewMante, "Checked", "_PregVac");
            }
        }
    }
}
