/*
 * Records the collection of one or more receivable forecasts (PrevisionCobro) as a till movement,
 * posts their accounting entries, and supplies the data for printing and reports. The
 * payment-method lines in _lisDetalleMov are shared by all the forecasts. _Save walks the
 * forecasts in list order and, for each one, takes from every line the part that settles it,
 * leaving the remainder on the line for the next forecast. It groups the amounts and commissions
 * by ledger account before asking the forecast to post them. When _Show finds no till, it bypasses
 * the lines and posts every forecast to a chosen bank account in one journal entry.
 * _ImporteOriginal, accumulated on the lines during _Save, is what the report data provider later
 * lists.
 */
using brinoria.@global;
using brinoria.cliente;
using brinoria.cliente.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace brinoria.tpv.Clases
{
    public class CobrosPrevision : CobrosCaja, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        //PROPIEDADES
        private int _nOrden;
        /// <summary>
        /// Order number of the instalment within the invoice, taken from the second field of the
        /// key in the string constructor.
        /// </summary>
        public int _Orden
        {
            get { return _nOrden; }
            set { _nOrden = value; }
        }

        private int _nPendiente;
        /// <summary>
        /// Pending number within the order, taken from the third field of the key.
        /// </summary>
        public int _Pendiente
        {
            get { return _nPendiente; }
            set { _nPendiente = value; }
        }

        private bool _lForzarDiferenciasCobro;
        /// <summary>
        /// Passed to each forecast in _Save; when true the forecast's own messages are also turned
        /// off, so differences are generated without prompts.
        /// </summary>
        public bool _GenerarDiferenciasCobro
        {
            get { return _lForzarDiferenciasCobro; }
            set { _lForzarDiferenciasCobro = value; }
        }

        /// <summary>
        /// Forecasts collected in this movement; _Save processes them in list order and gives the
        /// last one everything still left on each payment line.
        /// </summary>
        public List<PrevisionCobro> _lisPrevis = new List<PrevisionCobro>();

        // Constructores 
        public CobrosPrevision()
        {
            // Sets the movement type that _Save checks before it auto-fills the cash line.
            _Tipo = MovCaja.TipoCobro.CobrosPrevision;
            _ManteAdic = "COBROSPREVISION";
        }

        /// <summary>
        /// Builds a movement for one forecast from a key of the form number/order/pending/yy, the
        /// same layout _Save writes into _Numero. For example "FA00000123/1/2/24" with wl_serfact
        /// on gives _Letra "FA", _Numero "00000123", _Orden 1, _Pendiente 2 and fiscal year 2024.
        /// </summary>
        public CobrosPrevision(string tcFactura)
        {
            _Tipo = MovCaja.TipoCobro.CobrosPrevision;

            int lnInicio, lnFin, lnLongi;
            string lcPari;
            _Factura = tcFactura;

            lnInicio = 0;
            lnFin = tcFactura.IndexOf("/");
            lnLongi = 10;

            // The number part is left-padded to 10 characters, so with wl_serfact on the first 2
            // are the letters and the other 8 the number; a shorter number such as "A1" therefore
            // yields blank letters.
            lcPari = tcFactura.Substring(lnInicio, lnFin).Trim().PadLeft(lnLongi, ' ');

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact")))
            { _Letra = lcPari.Substring(0, 2); _Numero = lcPari.Substring(2); }
            else
            { _Letra = ""; _Numero = lcPari; }

            lnInicio = tcFactura.IndexOf("/") + 1;
            // The search starts one character past the field start, so each numeric field must be
            // at least one character long and must be followed by a slash.
            lnFin = tcFactura.IndexOf("/", (lnInicio + 1));
            lnLongi = (lnFin - lnInicio);

            lcPari = tcFactura.Substring(lnInicio, lnLongi);
            _Orden = Convert.ToInt32(lcPari);

            lnInicio = tcFactura.IndexOf("/", lnFin) + 1;
            lnFin = tcFactura.IndexOf("/", (lnInicio + 1));
            lnLongi = (lnFin - lnInicio);

            lcPari = tcFactura.Substring(lnInicio, lnLongi);
            _Pendiente = Convert.ToInt32(lcPari);

            // Only the last two characters give the year, always prefixed with "20".
            lcPari = tcFactura.Trim().Substring(tcFactura.Trim().Length - 2);
            string lcEjerci = "20" + lcPari;


            PrevisionCobro loPrevisCobro = new PrevisionCobro(_Empresa, Convert.ToInt32(lcEjerci), _Letra + _Numero, _Orden, 0, _Pendiente);

            _lisPrevis.Add(loPrevisCobro);
        }

        /// <summary>
        /// Always opens the till payment-method screen, whatever the till and bank settings that
        /// _Show checks.
        /// </summary>
        public bool _ShowListado()
        {
            return _Show_CobrosCaja();
        }

        /// <summary>
        /// A till code in wc_CajaTPV selects the till screen, and when wl_sage50 is on the TPV
        /// module must also be active; otherwise _Show_CuenBan posts straight to a bank account.
        /// </summary>
        public override bool _Show()
        {
            bool llOk = false;
            string lcCajaTpv = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV"));
            bool lbSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
            bool lbMostrarCuentas = false;

            if (lbSage50)
            {
                lbMostrarCuentas = !String.IsNullOrWhiteSpace(lcCajaTpv) && EW_GLOBAL._ModuloActivo("TPV");
            }
            else
            {
                lbMostrarCuentas = !String.IsNullOrWhiteSpace(lcCajaTpv);
            }


            if (lbMostrarCuentas)
                llOk = _Show_CobrosCaja();
            else
                llOk = _Show_CuenBan();

            return llOk;
        }

        /// <summary>
        /// Asks for a date and a bank account and posts the full _Importe of every forecast into
        /// one shared journal entry on that date. Returns false on cancel, on a missing date or
        /// bank, or when the user declines an out-of-year date.
        /// </summary>
        private bool _Show_CuenBan()
        {

            bool llOK = false;

            frmFechaBanco Form = new frmFechaBanco();
            Form.Text = "Contabilizar cobro";

            Form._ShowDialog();

            if (Form.DialogResult == DialogResult.OK)
            {
                if (Form._Fecha.HasValue && !String.IsNullOrWhiteSpace(Form._Banco))
                {
                    DateTime ldtFechaVto = Form._Fecha.Value;
                    string lcCuenBan = Form._Banco;

                    // A date outside the current fiscal year goes ahead only if the user answers
                    // Yes.
                    if (!FUNCTIONS._Fecha_Ejercicio(ldtFechaVto, true) && FUNCTIONS._MessageBox($"Fecha de cobro de la previsión (asiento de cobro) no está dentro del margen de fechas del ejercicio vigente.{Environment.NewLine}{Environment.NewLine}¿ Desea continuar con el cobro ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No, true) != DialogResult.Yes) return false;

                    var loAsientoCaja = new Asientos(_Empresa, ldtFechaVto);
                    decimal lnImporte = 0.0m;

                    bool llContab = true;
                    foreach (PrevisionCobro item in _lisPrevis)
                    {
                        // Per-forecast dialogs are turned off here; any error text is shown once
                        // that forecast has been posted.
                        item._Mostrar_Mensajes = false;
                        lnImporte = item._Importe;
                        // The non-short-circuit & means every forecast is still posted into the
                        // shared entry after an earlier one fails, while the entry is saved only
                        // if all of them succeeded.
                        llContab = llContab & item._Contabilizar(lcCuenBan, ldtFechaVto, lnImporte, loAsientoCaja);

                        if (!string.IsNullOrWhiteSpace(item._Error_Message))
                            FUNCTIONS._MessageBox(item._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                    }

                    if (llContab)
                    {
                        llOK = loAsientoCaja._Save();
                    }

                }
            }


            return llOK;
        }

        /// <summary>
        /// Totals the forecasts in the movement's currency before the base load. Each forecast adds
        /// its delivered amount when nonzero, otherwise its full amount: forecasts of 100 (nothing
        /// delivered) and 50 (30 delivered) give _Importe 130 and _Entrega 30.
        /// </summary>
        public override bool _Load()
        {
            if (_Divisa == EW_GLOBAL._Empresa._Moneda)
            {
                _Importe = _lisPrevis.Sum(x => x._Entrega != 0 ? x._Entrega : x._Importe);
                _Entrega = _lisPrevis.Sum(x => x._Entrega);
            }
            else
            {
                _Importe = _lisPrevis.Sum(x => x._EntregaDiv != 0 ? x._EntregaDiv : x._ImporteDiv);
                _Entrega = _lisPrevis.Sum(x => x._EntregaDiv);
            }

            return base._Load();
        }

        /// <summary>
        /// Shares the payment lines out among the forecasts, saves each line, and has each forecast
        /// post its share grouped by account. Once Validar_Banco passes it returns true; the line
        /// save results only decide whether a forecast is posted.
        /// </summary>
        public override bool _Save()
        {
            bool llOk = true;
            string lcFactura = string.Empty;
            decimal lnEntrega = 0.0m;
            decimal lnEntregaRestar = 0.0m;
            decimal lnCambio = 0.0m;
            decimal lnCambioRestar = 0.0m;
            var lnCantPrevis = _lisPrevis.Count();
            var lnPrevi = 0;

            // The Before hook runs ahead of validation, so it still runs when Validar_Banco stops
            // the save, and in that case the After hook does not.
            _Addons_Save(TipoExecute.Before);

            // Validar que se ha seleccionado la cuenta en la FP
            if (!Validar_Banco())
                return false;

            //Guardamos los importes en funcion de la cuenta (pues el importe del detalle puede no coincidir con las líneas de diferencia que luego creamos)
            Dictionary<string, Tuple<decimal, List<Tuple<decimal, string, string>>>> ldicCuentSub = new Dictionary<string, Tuple<decimal, List<Tuple<decimal, string, string>>>>();

            // Decimal places used to round commission amounts.
            var lnDecimalesCuotaFactura = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_decimales"));

            foreach (PrevisionCobro item in _lisPrevis)
            {
                lnPrevi++;
                // The movement takes the company of the forecast being processed.
                _Empresa = item._Empresa;

                decimal lnImporte;
                // lnImporte is what this forecast still needs and it shrinks as lines are
                // assigned; the currency test uses the forecast's own currency.
                lnImporte = item._Divisa == EW_GLOBAL._Empresa._Moneda ? item._Entrega : item._EntregaDiv;


                bool llCalcularDiferencia = false;

                // When no amount was typed on any line, the whole forecast amount is placed on the
                // last cash line (index 0 if none is cash). The loop below then handles only cash
                // lines and stops after the first one.
                if (_Tipo == MovCaja.TipoCobro.CobrosPrevision)
                {
                    int lnRowCount = 0;
                    int lnRowEfectivo = 0;
                    decimal lnImporteDetalle = 0m;

                    foreach (MovCajaLinea item3 in _lisDetalleMov)
                    {
                        lnImporteDetalle += item3._Entrega;

                        if (item3._Foma_Cob_Efectivo)
                        {
                            lnRowEfectivo = lnRowCount;
                        }
                        lnRowCount++;
                    }

                    if (lnImporteDetalle == 0)
                    {
                        _lisDetalleMov[lnRowEfectivo]._Entrega = lnImporte;
                        llCalcularDiferencia = true;
                    }
                }

                // With two forecasts of 60 and 40, no change, and one cash line of 100: the first
                // forecast takes 60 (line net 60, 40 left on the line), the last takes the
                // remaining 40, and _ImporteOriginal ends at 100.
                foreach (MovCajaLinea item2 in _lisDetalleMov)
                {
                    if (!llCalcularDiferencia || item2._Foma_Cob_Efectivo)
                    {
                        // HACK Seteamos lc_fact para actualizar el talonario de cobros
                        lcFactura = item._Factura + "/" + Convert.ToString(item._Orden) + "/" + Convert.ToString(item._Pendiente) + "/" + Convert.ToString(item._Ejercicio).Substring(2);
                        // _Numero receives the number/order/pending/yy key padded to 20
                        // characters, the layout the string constructor parses.
                        _Numero = lcFactura.PadLeft(20);

                        // The line's amount and non-negative change before this forecast takes its
                        // share; they are used at the end to work out what the line keeps.
                        lnEntregaRestar = item2._Entrega;
                        lnCambioRestar = Math.Max(item2._Cambio, 0.0m);


                        // The last forecast takes everything still on the line, change included.
                        if (lnPrevi == lnCantPrevis)
                        {
                            lnEntrega = item2._Entrega;
                            lnCambio = Math.Max(item2._Cambio, 0.0m);

                            if (_Multiple)
                            {
                                item2._Cambio = lnCambio;
                            }

                        }
                        else
                        {
                            // Earlier forecasts take at most what they still need, capped by their
                            // delivery plus change; negative lines apply the same cap to absolute
                            // values and keep the sign.
                            lnCambio = Math.Max(item2._Cambio, 0.0m);

                            if (item2._Entrega != 0)
                            {
                                if (item2._Entrega < 0)
                                {
                                    lnEntrega = Math.Min(Math.Abs(lnImporte), Math.Abs(item._Entrega) + lnCambio);
                                    lnEntrega = -lnEntrega;
                                }
                                else lnEntrega = Math.Min(lnImporte, item._Entrega + lnCambio);


                                // Change stays with this forecast only when it takes exactly its
                                // delivery plus change; otherwise it is zeroed here, and the
                                // restore at the end of the iteration hands it on to the next
                                // forecast.
                                if (lnEntrega == item._Entrega + item._Cambio)
                                {
                                    lnCambio = Math.Max(item2._Cambio, 0.0m);
                                }
                                else
                                {
                                    item2._Cambio = 0.0m;
                                    lnCambio = 0;
                                }

                            }
                        }

                        if (item2._Entrega != 0)
                        {
                            if (lnImporte != 0)
                            {
                                // The remaining need drops by the net amount taken (delivery minus
                                // change), and the line's net _Importe is set to that same value.
                                lnImporte = lnImporte - lnEntrega + lnCambio;
                                // HACK Actualizar detalle del movimiento de caja en función de corresponda o no con el importe de la Previsión
                                item2._Importe = lnEntrega - lnCambio;
                                item2._Entrega = lnEntrega;
                            }

                            // _ImporteOriginal adds up the net amounts every forecast took from
                            // this line; the report rows are built from it.
                            item2._ImporteOriginal += item2._Importe;
                        }

                        // The line is saved even after an earlier save failed, because _Save() is
                        // evaluated before llOk.
                        llOk = item2._Save() && llOk;

                        // Entries are keyed by the line's ledger account and hold the amount to
                        // post plus the commissions to charge. Each commission is rate × amount /
                        // 100 rounded to wn_decimales places, so 1.5 on 200 gives 3.
                        if (lnEntrega != 0)
                        {
                            if (!ldicCuentSub.ContainsKey(item2._Cuenta))
                            {
                                if (item2._Forma_Cob_Comision > 0 && !String.IsNullOrWhiteSpace(item2._Forma_Cob_CtaComis))
                                {
                                    var ltComision = new Tuple<decimal, string, string>(Math.Round((item2._Forma_Cob_Comision) * item2._Importe / 100, lnDecimalesCuotaFactura), item2._Forma_Cob_Nombre, item2._Forma_Cob_CtaComis);
                                    var ltListaComisiones = new List<Tuple<decimal, string, string>>();
                                    ltListaComisiones.Add(ltComision);
                                    var ltBanco = new Tuple<decimal, List<Tuple<decimal, string, string>>>(item2._Importe, ltListaComisiones);
                                    ldicCuentSub.Add(item2._Cuenta, ltBanco);
                                }
                                else
                                {
                                    var ltListaComisiones = new List<Tuple<decimal, string, string>>();
                                    var ltBanco = new Tuple<decimal, List<Tuple<decimal, string, string>>>(item2._Importe, ltListaComisiones);
                                    ldicCuentSub.Add(item2._Cuenta, ltBanco);
                                }

                            }
                            else
                            {
                                Tuple<decimal, List<Tuple<decimal, string, string>>> ltBancoActual;
                                ldicCuentSub.TryGetValue(item2._Cuenta, out ltBancoActual);
                                if (item2._Forma_Cob_Comision > 0 && !String.IsNullOrWhiteSpace(item2._Forma_Cob_CtaComis))
                                {
                                    var ltComision = new Tuple<decimal, string, string>(Math.Round((item2._Forma_Cob_Comision) * item2._Importe / 100, lnDecimalesCuotaFactura), item2._Forma_Cob_Nombre, item2._Forma_Cob_CtaComis);
                                    ltBancoActual.Item2.Add(ltComision);
                                }

                                // For a repeated account the amount is summed only when _Multiple
                                // is set; otherwise the latest line's amount replaces it.
                                // Commissions are appended in both cases.
                                var ltBancoNuevo = new Tuple<decimal, List<Tuple<decimal, string, string>>>(_Multiple ? ltBancoActual.Item1 + item2._Importe : item2._Importe, ltBancoActual.Item2);
                                ldicCuentSub[item2._Cuenta] = ltBancoNuevo;
                            }
                        }

                        // The line keeps what this forecast did not take, for example 100 tendered
                        // and 60 taken leaves 40, and unused change is carried over the same way.
                        item2._Entrega = Math.Max(lnEntregaRestar - lnEntrega, 0.0m);
                        item2._Cambio = lnCambioRestar - lnCambio;
                        lnEntrega = 0.0m;
                        lnCambio = 0.0m;

                        // In the auto-filled case only one cash line is used per forecast.
                        if (llCalcularDiferencia && item2._Foma_Cob_Efectivo) break;

                    } // Fin if EFECTIVO
                } // Fín Recorrido de items

                if (llOk)
                {
                    if (ldicCuentSub.Count > 0)
                    {
                        // The original pending number is kept because posting with differences can
                        // give the forecast a new one.
                        int lnPendienOriginal = item._Pendiente;

                        item._Mostrar_Mensajes = !_GenerarDiferenciasCobro;
                        item._GenerarDiferenciasCobro = _GenerarDiferenciasCobro;
                        item._Asi = "";
                        // Posts the grouped amounts on the movement date at the latest exchange
                        // rate of the forecast's currency; clearing the dictionary afterwards lets
                        // the next forecast start empty.
                        item._Contabilizar(ldicCuentSub, _Fecha, Divisa._Ultima_Cotizacion(item._Divisa));
                        ldicCuentSub.Clear();

                        // Actualizamos el talonario con el nuevo pendiente, si hemos podido generar diferencias
                        string lcFacturaAnterior = "";
                        // The old key uses the same number/order/pending/yy layout padded to 20 as
                        // _Numero; when the pending number is unchanged an empty string is passed
                        // instead.
                        if (lnPendienOriginal != item._Pendiente)
                        {
                            lcFacturaAnterior = item._Factura + "/" + Convert.ToString(item._Orden) + "/" + Convert.ToString(lnPendienOriginal) + "/" + Convert.ToString(item._Ejercicio).Substring(2);
                            lcFacturaAnterior = lcFacturaAnterior.PadLeft(20);
                        }
                        item._Actualizar_Asi_Ticket(lcFacturaAnterior);

                        item._Revisar_Exportar();
                    }
                }

            } // Fín Recorrido de previsiones

            _Addons_Save(TipoExecute.After);

            return true;
        }

        /// <summary>
        /// Joins the trimmed invoice numbers of all forecasts with ", "; an empty list gives an
        /// empty string. Used for the receipt concept and the report.
        /// </summary>
        public override string _Devolver_Concepto()
        {
            string lcConcepto = "";

            foreach (PrevisionCobro item in _lisPrevis)
            {
                if (!string.IsNullOrWhiteSpace(lcConcepto))
                    lcConcepto += ", ";

                lcConcepto += item._Factura.Trim();
            }

            return lcConcepto;
        }

        /// <summary>
        /// Comprueba si falta la selección de la cuenta en la FP
        /// </summary>
        private bool Validar_Banco()
        {
            bool llOk = true;
            // Fails only when a forecast has no bank of its own and some line with a nonzero
            // amount has no account; forecasts that have a bank skip the check.
            foreach (PrevisionCobro itemRecibo in _lisPrevis)
            {
                if (String.IsNullOrWhiteSpace(itemRecibo._Banco))
                {
                    foreach (MovCajaLinea item in _lisDetalleMov)
                    {
                        if (item._Entrega != 0 && String.IsNullOrWhiteSpace(item._Cuenta))
                        {
                            llOk = false;
                            break;
                        }
                    }
                }
            }

            if (!llOk)
            {
                _Error_Message = $"No hay indicada cuenta contable en la forma de cobro.";
                return false;
            }

            return llOk;
        }


        /// <summary>
        /// Blocks partial collection of a single forecast that matches a customer deposit on
        /// account. Partial means the delivery falls short in the amount's direction: 40 of 100, or
        /// -40 of -100.
        /// </summary>
        protected internal bool _Validar_EntregaCuentaCliente()
        {
            bool llOk = true;

            if (_lisPrevis.Count == 1 && _Importe != _Entrega)
            {
                if ((_Importe > 0 && _Entrega < _Importe) || (_Importe < 0 && _Entrega > _Importe))
                {
                    PrevisionCobro loPrevi = _lisPrevis.First();
                    StringBuilder lcSql = new StringBuilder();
                    DataTable ldtReg = new DataTable();
                    // A deposit matches on company, invoice and customer, with an empty n_factura
                    // and a date in or after the forecast's year; a failed query also makes the
                    // result false.
                    lcSql.Append($@"
                    SELECT factura
                    FROM {DB.SQLDatabase("GESTION", "ENTRE_CL")}  
                    WHERE empresa = {DB.SQLString(loPrevi._Empresa)} AND factura = {DB.SQLString(loPrevi._Factura)} AND cliente = {DB.SQLString(loPrevi._Cliente)} AND n_factura = ''
                    AND YEAR(fecha) >= {DB.SQLString(loPrevi._Fecha.Year)} 
                    ");

                    if (lcSql.Length > 0)
                        llOk = DB.SQLExec(lcSql.ToString(), ref ldtReg);

                    if (llOk && ldtReg != null && ldtReg.Rows.Count > 0)
                    {
                        _Error_Message = "No se puede realizar un cobro parcial de la entrega a cuenta de cliente.";
                        llOk = false;
                    }
                    FUNCTIONS._DisposeDatatable(ref ldtReg);
                }
            }

            return llOk;
        }

        /// <summary>
        /// When _Torbetro is set and the company prints through reports, or when wl_sage50 is on,
        /// the user chooses ticket (Yes) or special receipt (No), and any other answer prints
        /// nothing. Otherwise the standard collection document prints.
        /// </summary>
        public override void _Print()
        {
            _Addons_Print(TipoExecute.Before);

            if ((_Torbetro && EW_GLOBAL._Empresa._ImprimirSageReports) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
            {
                frmSeleccionarImpresora Form = new frmSeleccionarImpresora { _Label = "¿ Desea imprimir por impresora o ticket ?", _Caption = "Previsiones de cobro" };
                Form.ShowDialog();

                switch (Form.DialogResult)
                {
                    case DialogResult.Yes:
                        // Ticket copies come from the receipts setting, not the deposit setting
                        // used when _DocPrint is created.
                        _DocPrint._Numero_Copias = EW_GLOBAL._Empresa._ConfigTPV._NumImpresionComprobantes;
                        ((DocPrintTPVCobrosPrevision)_DocPrint)._Print(DocPrintTPV.TipoImpresion.Ticket);
                        break;
                    case DialogResult.No:

                        PrevisionCobro loPrevisCobro = _lisPrevis.First();
                        // HACK Imprimir recibo de entrega especial, en lugar de albaran de entega a cuenta
                        ReciboEspecial loReciboEspecial = new ReciboEspecial();
                        loReciboEspecial._Cliente = loPrevisCobro._Cliente;
                        loReciboEspecial._Concepto = string.Format("Cobros de facturas nº  {0} ", _Devolver_Concepto());
                        // The receipt carries the first forecast's customer and currency with the
                        // movement's total _Importe.
                        loReciboEspecial._Importe = _Importe;
                        loReciboEspecial._Fecha_Expedicion = _Fecha;
                        loReciboEspecial._Divisa = loPrevisCobro._Divisa;

                        // The receipt number is set to the first forecast's invoice only when
                        // there is a single forecast or some invoice and customer pair appears
                        // more than once; otherwise it stays unset.
                        var duplicates = _lisPrevis.GroupBy(p => new { p._Factura, p._Cliente }).Where(g => g.Count() > 1).ToList();

                        if (_lisPrevis.Count == 1 || duplicates.Any())

                            loReciboEspecial._Recibo = loPrevisCobro._Factura;

                        ((DocPrintTPV)_DocPrint)._TipoImpresion = DocPrintTPV.TipoImpresion.Normal;
                        loReciboEspecial._Printer = ((DocPrintTPV)_DocPrint)._Printer;

                        var loForm = new frmReciboEspecial(loReciboEspecial);
                        loForm._ShowDialog();
                        break;
                }
            }
            else
            {
                ((DocPrintTPVCobrosPrevision)_DocPrint)._Print();
            }


            _Addons_Print(TipoExecute.After);
        }


        #region Metodos Interfaces

        /// <summary>
        /// Created on first use with the deposit copy count; the setter ignores any object that is
        /// not a DocPrintTPVCobrosPrevision.
        /// </summary>
        public override IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrintTPV == null)
                {
                    _oDocPrintTPV = new DocPrintTPVCobrosPrevision(this);
                    _oDocPrintTPV._Numero_Copias = EW_GLOBAL._Empresa._ConfigTPV._NumImpresionEntregasCta;
                }

                return _oDocPrintTPV;
            }

            set
            {
                if (value is DocPrintTPVCobrosPrevision)
                    _oDocPrintTPV = (DocPrintTPVCobrosPrevision)value;
            }
        }

        string IDocumentoImprimible._Nombre
        {
            get { return "COBROFACTU"; }
        }

        /// <summary>
        /// The report base is fixed at the same name and the setter discards any value.
        /// </summary>
        string IDocumentoImprimible._ReportBase
        {
            get { return "COBROFACTU"; }
            set { }
        }

        /// <summary>
        /// Builds one row per payment line with a nonzero _ImporteOriginal, so the rows show what
        /// _Save distributed, and each row repeats the movement header, total and concept. At least
        /// one forecast is needed because First() is called.
        /// </summary>
        DataTable ISageReportsDataProvider._Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros)
        {
            DataTable ldtResultado = new DataTable();

            // inicializar el dataset con las tablas del resultado
            // todas las columnas de las tablas deberian ser tipo STRING (el tipado se hace en el .repx del Studio)
            ldtResultado.Columns.Add("FECHA");
            ldtResultado.Columns.Add("OPERARIO");
            ldtResultado.Columns.Add("NOMBRE_OPERARIO");
            ldtResultado.Columns.Add("CAJA");
            ldtResultado.Columns.Add("NOMBRE_CAJA");
            ldtResultado.Columns.Add("FORMACOBRO");
            ldtResultado.Columns.Add("NOMBRE_FORMACOBRO");
            ldtResultado.Columns.Add("TOTAL");
            ldtResultado.Columns.Add("IMPORTE");
            ldtResultado.Columns.Add("CONCEPTO");
            ldtResultado.Columns.Add("CLIENTE");
            ldtResultado.Columns.Add("TOTAL_SIMBOLO");
            ldtResultado.Columns.Add("CODIGO_DIVISA");
            ldtResultado.Columns.Add("SIMBOLO");

            decimal lnTotal;
            string lcCajaDesc;
            string lcTotalFormateado;
            string lcSimbolo;
            string lcMascara;

            // The till name is looked up once and reused for every row.
            lcCajaDesc = DB.SQLValor("CAJAS", "CODIGO", _Caja.Trim(), "NOMBRE", "TPV").ToString();

            Divisa loDivisa = new Divisa(_Divisa);

            lcMascara = loDivisa._MascaraImporte._Mascara_Net;
            // The currency mask is attached as a column property so the report can format TOTAL
            // and IMPORTE, whose columns are untyped.
            ldtResultado.Columns["TOTAL"].ExtendedProperties.Add("Mascara", lcMascara);
            ldtResultado.Columns["IMPORTE"].ExtendedProperties.Add("Mascara", lcMascara);

            List<MovCajaLinea> lMovCajaDetalle = _lisDetalleMov.Where(loMov => loMov._ImporteOriginal != 0m).ToList(); ;


            // The total is the signed sum of the listed lines, while each row's IMPORTE is shown
            // as an absolute value.
            lnTotal = lMovCajaDetalle.Select(loMov => loMov._ImporteOriginal).Sum();
            lcSimbolo = loDivisa._ObtenerSimboloDivisa();
            lcTotalFormateado = loDivisa._FormatImporte(lnTotal);

            string lcConcepto = _Devolver_Concepto();
            // "Facturas" is used when the concept lists more than one invoice, which is detected
            // by a comma.
            lcConcepto = String.Format("Factura{0} {1}", lcConcepto.Contains(",") ? "s" : String.Empty, lcConcepto);
            PrevisionCobro loPrevisCobro = _lisPrevis.First();
            foreach (var loMov in lMovCajaDetalle)
            {
                DataRow ldrFila = ldtResultado.NewRow();
                ldrFila["TOTAL"] = lnTotal;
                ldrFila["FECHA"] = _Fecha.ToString(EW_GLOBAL._CustomFormatDate);
                ldrFila["OPERARIO"] = _Operario;
                // The operator is loaded once and then reused for the remaining rows.
                if (_oOperario == null) _oOperario = new Operario(_Operario);
                ldrFila["NOMBRE_OPERARIO"] = _oOperario._Nombre;
                ldrFila["CAJA"] = _Caja;
                ldrFila["NOMBRE_CAJA"] = lcCajaDesc;
                ldrFila["IMPORTE"] = loMov._ImporteOriginal < 0m ? loMov._ImporteOriginal * -1m : loMov._ImporteOriginal;
                ldrFila["CONCEPTO"] = lcConcepto;
                ldrFila["CLIENTE"] = loPrevisCobro._Cliente;
                ldrFila["FORMACOBRO"] = loMov._Forma_Cob;
                String lcNumTarjeta, lcNumAutorizacion, lcFormaCobroNombre;
                lcNumTarjeta = lcNumAutorizacion = "";
                lcFormaCobroNombre = loMov._Forma_Cob_Nombre;
                // Card payment data may replace the payment-method name shown on the row.
                _DatosOperacionTarjeta(loMov, ref lcFormaCobroNombre, ref lcNumTarjeta, ref lcNumAutorizacion);
                ldrFila["NOMBRE_FORMACOBRO"] = lcFormaCobroNombre;
                ldrFila["TOTAL_SIMBOLO"] = lcTotalFormateado;
                ldrFila["CODIGO_DIVISA"] = _Divisa;
                ldrFila["SIMBOLO"] = lcSimbolo;
                ldtResultado.Rows.Add(ldrFila);
            }

            return ldtResultado;
        }

        #endregion Metodos Interfaces

    }
}
