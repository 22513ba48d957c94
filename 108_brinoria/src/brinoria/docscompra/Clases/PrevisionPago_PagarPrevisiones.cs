using brinoria.tpv.Clases;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docscompra.Clases
{
    public sealed class PrevisionPago_PagarPrevisiones
    {
        #region Variable de Empresa

        private readonly string _Divisa = "";
        private readonly string _MonedaEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim();
        private readonly string _Empresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        private readonly string _CajaTPV = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_cajatpv")).Trim();
        private readonly string _Ejercicio = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any")).Trim();
        private bool _llNumasiref = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_numasiref"));

        #endregion

        #region Propiedades

        /// <summary>
        /// Previsión con la que se van a efectuar las gestiones de pago.
        /// </summary>
        public PrevisionPago _Prevision { get; private set; }

        /// <summary>
        /// Cotización con la que se desea contabilizar el pago (Asiento de pago) del importe de las previsiones.
        /// </summary>
        public decimal _Cambio { get; set; }

        public List<PrevisionPago> _PrevisionesSeleccionadas { get; private set; } = new List<PrevisionPago>();

        /// <summary>
        /// Indica si se generan las diferencias de cambio que surgen en el pago de 
        /// la previsión.
        /// </summary>
        public bool _ContabilizarDiferenciasCambio { get; set; }

        /// <summary>
        /// Contiene el error producido.
        /// </summary>
        public string _ErrorMessage { get; set; } = "";

        /// <summary>
        /// Fecha del asiento de pago de previsión.
        /// </summary>
        public System.DateTime _FechaAsiento { get; set; } = System.DateTime.Today;

        /// <summary>
        /// Banco con el que se desea efectuar el pago, servirá como referencia para la contra partida del asiento de pago previsión.
        /// Código de cuenta asociada / código del banco.
        /// </summary>
        public string _Banco { get; set; } = "";

        /// <summary>
        /// Código del usuario que lleva a cabo la operación.
        /// </summary>
        public string _Operario { get; set; } = "";

        /// <summary>
        /// Forma de pago con la que se genera el apunte en la tabla de tikets
        /// debido a la configuración de integración con la caja Sage TPV.
        /// </summary>
        public string _Fpago { get; set; } = "";

        /// <summary>
        /// Proveedor al que pertenecen las previsiones seleccionadas.
        /// En caso de ser más de un proveedor se informará como vacío.
        /// </summary>
        private string _Proveedor = "";

        #endregion

        #region Constructores

        private PrevisionPago_PagarPrevisiones()
        {
        }

        /// <summary>
        /// The currency is fixed at construction. It decides whether the foreign-currency or the
        /// company-currency amounts are validated and whether exchange differences apply.
        /// </summary>
        public PrevisionPago_PagarPrevisiones(string divisa) : this()
        {
            _Divisa = divisa;
        }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Establece la configuración inicial del pago de forma automática.
        /// </summary>
        /// <param name="lisPrevPagSel"></param>
        /// <returns></returns>
        public bool EstablecerElementos(List<PrevisionPago> lisPrevPagSel)
        {
            _PrevisionesSeleccionadas = lisPrevPagSel;

            // Validation runs before `_Prevision` is created. On failure `_Prevision` keeps its
            // previous value and `_ErrorMessage` explains why.
            if (!ComprobacionesPrevias())
            {
                return false;
            }

            _Prevision = new PrevisionPago()
            {
                _Divisa = _Divisa
            };

            // With one forecast, its supplier, rate and bank are copied straight across.
            if (lisPrevPagSel.Count == 1)
            {
                _Proveedor = lisPrevPagSel[0]._Proveedor;
                _Prevision._Cambio = lisPrevPagSel[0]._Cambio;
                _Prevision._Banco = lisPrevPagSel[0]._Banco;
            }
            else
            {
                // With several forecasts, `_Proveedor` is cleared as soon as any supplier differs
                // from the first. Rate and bank end up with the values of the last forecast in the
                // list.
                for (int i = 0; i < lisPrevPagSel.Count; i++)
                {
                    if (i == 0)
                    {
                        _Proveedor = lisPrevPagSel[i]._Proveedor;
                    }
                    else
                    {
                        if (_Proveedor != lisPrevPagSel[i]._Proveedor)
                        {
                            _Proveedor = "";
                        }
                    }

                    _Prevision._Cambio = lisPrevPagSel[i]._Cambio;
                    _Prevision._Banco = lisPrevPagSel[i]._Banco;
                }
            }

            _Prevision._Proveedor = _Proveedor;

            return true;
        }

        /// <summary>
        /// Contabiliza el pago de las previsiones seleccionadas con la
        /// previsión de pago establecida y las características indicadas.
        /// </summary>
        /// <returns></returns>
        public bool PagarPrevisiones()
        {
            // Validation is repeated here because the selection may have changed since
            // `EstablecerElementos`.
            if (!ComprobacionesPrevias())
            {
                return false;
            }

            // A date in a closed month is rejected before anything is booked, so no forecast is
            // touched.
            if (FechaEnMesCerrado())
            {
                _ErrorMessage = $"La fecha de pago de la previsión (asiento de pago) pertenece a un mes cerrado.{Environment.NewLine}" +
                    $"La fecha no es válida.";
                return false;
            }

            bool asientoCorrecto = true;
            decimal entrega = default(decimal);
            string cReferenciasTpv = "";
            decimal totalImportePago = 0;
            string cAsi = "";

            // Grouping puts the payment rate `_Cambio` into the key, but it is the same for every
            // row. So forecasts are grouped only by their own `_Cambio`, and each distinct
            // forecast rate gets its own payment entry.
            var grupoPrevisiones = _PrevisionesSeleccionadas.AsEnumerable()
                .GroupBy(loRow => new { Cambio = _Cambio, CambioPrevision = loRow._Cambio })
                .Select(g => new { Key = g.Key, Value = g });

            foreach (var r in grupoPrevisiones)
            {
                brinoria.contabilidad.Asientos oAsiento = new brinoria.contabilidad.Asientos(_Empresa, _FechaAsiento, brinoria.contabilidad.eTipoOrigenAsiento.Defecto)
                {
                    _Divisa = _Divisa
                };

                bool llPagoMultiProv = false;
                bool llPagoMixto = false;
                bool llGrupoCorrecto = true;

                List<PrevisionPago> lisPrevisionesAgrupadas = r.Value.ToList();

                int index = 0;
                int cuenta = lisPrevisionesAgrupadas.Count;

                bool esUltimaPrevision = false;

                // A group with more than one forecast is booked as a mixed payment into the same
                // entry.
                llPagoMixto = !(cuenta == 1);

                if (cuenta > 1)
                {
                    // Only evaluated for groups of two or more. It is true when every forecast in
                    // the group has the same supplier.
                    llPagoMultiProv = (lisPrevisionesAgrupadas.Select(c => c._Proveedor).Distinct().Count()) == 1;
                }

                List<brinoria.interficies.IAsientosPrevisionesGeneradorLinea> lisLineasDifCambio = new List<brinoria.interficies.IAsientosPrevisionesGeneradorLinea>();
                Dictionary<string, string> dictReferencias = new Dictionary<string, string>();

                foreach (PrevisionPago lPrevPagCont in lisPrevisionesAgrupadas)
                {
                    string Banco = lPrevPagCont._Banco;
                    index++;
                    lPrevPagCont._Mostrar_Mensajes = false;

                    // Forecasts whose supplier account does not exist are not booked. Their error
                    // message, if any, is still shown below, and their own amount is counted.
                    entrega = lPrevPagCont._EntregaDiv;
                    if (lPrevPagCont._ExisteCuenta(lPrevPagCont._Proveedor))
                    {
                        entrega = lPrevPagCont._Entrega;

                        if (_Divisa == _MonedaEmpresa)
                        {
                            entrega = lPrevPagCont._Entrega;
                        }

                        entrega = lPrevPagCont._EntregaDiv;

                        // TPV references build up as "supplier/invoice/receipt," across all
                        // groups. The trailing comma is removed before the till movement is
                        // recorded.
                        if (!string.IsNullOrWhiteSpace(_CajaTPV))
                        {
                            cReferenciasTpv += $"{lPrevPagCont._Proveedor}/{lPrevPagCont._Factura.Trim()}/{lPrevPagCont._Numereb.ToString().Trim()},";
                        }

                        // The `&=` keeps `llGrupoCorrecto` false once any forecast of this group
                        // fails, so the group's entry is not saved; `asientoCorrecto`, the method's
                        // result, takes each group's outcome after its last forecast.
                        llGrupoCorrecto &= lPrevPagCont._Contabilizar(_Banco, _FechaAsiento, entrega, _Cambio, oAsiento, llPagoMixto, llPagoMultiProv);

                        // `cAsi` keeps the asi of the first forecast booked while everything is
                        // still correct. The till movement is linked to it.
                        if (asientoCorrecto && llGrupoCorrecto &&  String.IsNullOrWhiteSpace(cAsi))
                        {
                            cAsi = lPrevPagCont._Asi;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(lPrevPagCont._Error_Message))
                    {
                        brinoria.functions.FUNCTIONS._MessageBox(lPrevPagCont._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }

                    totalImportePago += entrega;
                    esUltimaPrevision = (index == cuenta);

                    //  Retomamos referencias de los pagos para trasladarlas al asiento de previsión.
                    var banco = oAsiento._Lineas.Where(la => la._Cuenta.Equals(_Banco)).FirstOrDefault();
                    var lisLinParte1 = oAsiento._Lineas;
                    List<brinoria.interficies.IAsientosLinea> lisLinParte2 = new List<brinoria.interficies.IAsientosLinea>();

                    lisLinParte2.Add(banco);

                    List<brinoria.interficies.IAsientosLinea> lisLineasNoBancos = lisLinParte1.Except(lisLinParte2).ToList();

                    foreach (brinoria.interficies.IAsientosLinea lineaNoBanco in lisLineasNoBancos)
                    {
                        if (!dictReferencias.Keys.Contains(lineaNoBanco._Asi))
                        {
                            dictReferencias.Add(lineaNoBanco._Asi, lPrevPagCont._Referencia);
                        }
                    }
                  
                    // The entry is only saved after the last forecast of the group has added its
                    // lines.
                    if (esUltimaPrevision)
                    {
                        asientoCorrecto &= llGrupoCorrecto;
                        if (llGrupoCorrecto)
                        {
                            // In a foreign-currency entry with a rate other than 1 and more than
                            // two lines, the first line's credit is forced to equal the total
                            // debit when they differ. Conversion is switched off only while that
                            // value is assigned and then switched back on.
                            if ((oAsiento._Lineas.Count > 2) && _Cambio != 1 && oAsiento._Divisa != brinoria.global.EW_GLOBAL._Empresa._Moneda
                                && oAsiento._TotalDebe != 0 && oAsiento._Lineas[0]._Haber != oAsiento._TotalDebe)
                            {
                                oAsiento._Conversion = false;
                                //  Regularizamos el haber del primer apunte con el total del debe.
                                oAsiento._Lineas[0]._Haber = oAsiento._TotalDebe;
                                oAsiento._Conversion = true;
                            }

                            if (!oAsiento._Save())
                            {
                                // A full stop is appended only when the save error does not
                                // already end with one.
                                string cPunto = oAsiento._Mensaje_Error.Trim().EndsWith(".") ? "" : ".";
                                cPunto = oAsiento._Mensaje_Error + cPunto;

                                brinoria.functions.FUNCTIONS._MessageBox("No se ha contabilizado la previsión. " + Environment.NewLine +
                                   cPunto, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

                                asientoCorrecto = false;

                                //  Restablecemos valores contables en las previsiones afectadas.
                                foreach (PrevisionPago lisPrev in lisPrevisionesAgrupadas)
                                {
                                    lisPrev._Asiento = false;
                                    lisPrev._Fecha_Pago = null;
                                    lisPrev._Asi = "";
                                    lisPrev._Pagada = "N";
                                    lisPrev._Banco = Banco;
                                    lisPrev._Save();
                                    lisPrev._Refresh();
                                }
                            }
                            else
                            {
                                oAsiento._Save();
                                int numReferencias = 0;
                                foreach (KeyValuePair<string, string> item in dictReferencias)
                                {
                                    //  Actualizamos referencia en asiento de pagos.
                                    var lisPagas = oAsiento._Lineas.Where(la => la._Asi.Equals(item.Key)).FirstOrDefault();
                                    lisPagas._Referencia = item.Value;

                                    // With `wl_numasiref` active, a line left without a reference
                                    // takes the entry number instead.
                                    if (_llNumasiref && string.IsNullOrWhiteSpace(lisPagas._Referencia))
                                    {
                                        lisPagas._Referencia = oAsiento._Numero.ToString();
                                    }
                                    
                                    lisPagas._Save();
                                    numReferencias++;
                                }

                                //  Actualizamos referencia en asiento de previsión.
                                if (banco != null)
                                {
                                    // The bank line's reference is replaced only when more than
                                    // one payment reference was written. It then gets the entry
                                    // number, or is blanked when `wl_numasiref` is off.
                                    if (!string.IsNullOrWhiteSpace(banco._Referencia) && numReferencias > 1)
                                    {
                                        banco._Referencia =  _llNumasiref ? oAsiento._Numero.ToString() : string.Empty;
                                        banco._Save();
                                    }
                                }

                            }
                        }
                    }

                    // Exchange differences are only considered for a foreign currency where the
                    // payment rate differs from the forecast's rate, and only when the caller
                    // asked for them.
                    if (_Divisa != _MonedaEmpresa)
                    {
                        if (_Cambio != lPrevPagCont._Cambio)
                        {
                            if (_ContabilizarDiferenciasCambio)
                            {
                                brinoria.contabilidad.AsientosPagosGeneradorLinea oPagosLineaDifCambio = new brinoria.contabilidad.AsientosPagosGeneradorLinea(new brinoria.contabilidad.AsientosPagosGenerador() { _Fecha = _FechaAsiento });

                                lPrevPagCont._GeneraDiferenciasCambio(_FechaAsiento, entrega, _Cambio, true);
                            }
                        }
                    }

                    if (esUltimaPrevision)
                    {
                        if (lisLineasDifCambio.Count > 0)
                        {
                            // Exchange differences get a separate entry dated like the payment,
                            // created once per group after its last forecast.
                            brinoria.contabilidad.Asientos oAsientoDifCambio = brinoria.contabilidad.CONTABILIDAD._AsientoDiferenciasCambio(lisLineasDifCambio);
                            oAsientoDifCambio._Fecha = _FechaAsiento;
                            oAsientoDifCambio._Save();
                        }
                    }
                }
            }

            // The till movement is recorded only when a TPV till is configured. It covers all
            // groups together.
            if (!String.IsNullOrEmpty(_CajaTPV))
            {
                var cProveedor = "";
                // Suppliers are listed once each, separated by ", ", for example "P1, P2".
                foreach (string lv in _PrevisionesSeleccionadas.Select(loRow => loRow._Proveedor).Distinct())
                {
                    if (!String.IsNullOrEmpty(cProveedor))
                    {
                        cProveedor += ", ";
                    }

                    cProveedor += lv;
                }

                if (!string.IsNullOrWhiteSpace(cReferenciasTpv))
                {
                    cReferenciasTpv = cReferenciasTpv.Substring(0, cReferenciasTpv.Length - 1);
                }
                // The total is negated because the till records money paid out. A total of 150 is
                // recorded as -150.
                Actualizar_Tabla_Tikets(_FechaAsiento, totalImportePago * -1, _Divisa, _Cambio, cAsi, cReferenciasTpv, _Fpago, cProveedor, _Operario);
            }

            return asientoCorrecto;
        }

        /// <summary>
        /// Indica si la fecha informada para el pago de previsiones 
        /// se encuentra fuera de Ejercicio.
        /// </summary>
        /// <returns></returns>
        public bool FechaFueraDeEjercicio()
        {
            // True when the payment date falls outside the fiscal year.
            return !brinoria.functions.FUNCTIONS._Fecha_Ejercicio(_FechaAsiento);
        }

        /// <summary>
        /// Indica si la fecha del asiento de pago de previsión 
        /// se ubica en un mes cerrado.
        /// </summary>
        /// <returns></returns>
        public bool FechaEnMesCerrado()
        {
            return brinoria.functions.FUNCTIONS._Comprovar_Mes_Cerrado(_FechaAsiento);
        }

        /// <summary>
        /// Indica si el pago de previsiones detecta diferencias de cambio con respecto a la divisa.
        /// </summary>
        /// <returns></returns>
        public bool ContieneDiferenciasDeCambio()
        {
            // True only for a non-company currency when at least one selected forecast has a rate
            // different from the payment rate.
            if (_Divisa != brinoria.global.EW_GLOBAL._Empresa._Moneda && _PrevisionesSeleccionadas.Where(loRow => loRow._Cambio != _Cambio).Count() != 0)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Inserta un movimiento de pago de previsiones en la caja TPV configurada
        /// y, si se guarda correctamente, lo imprime.
        /// </summary>
        /// <param name="tdFecha">Fecha del movimiento</param>
        /// <param name="tnImporte">Importe del movimiento</param>
        /// <param name="tcDivisa">Código de divisa del movimiento</param>
        /// <param name="tnCambio">Cambio de divisa a aplicar</param>
        /// <param name="tcAsi">Código asi del movimiento de caja</param>
        /// <param name="tcConcepto">Concepto del movimiento de caja</param>
        /// <param name="tcFormaCobro">Texto informativo de la forma de pago</param>
        /// <param name="tcProveedor">Código del proveedor</param>
        /// <param name="tcOperario">Código de operario que realiza el pago</param>
        private bool Actualizar_Tabla_Tikets(DateTime tdFecha, decimal tnImporte, string tcDivisa, decimal tnCambio, 
            string tcAsi = "", string tcConcepto = "", string tcFormaCobro = "",string tcProveedor = "", string tcOperario = "")
        {

            // The movement has one detail line that carries the full amount, the asi and the
            // quoted rate.
            PagosPrevision oPagosPrev = new PagosPrevision()
            {
                _Proveedor = tcProveedor,
                _Empresa = _Empresa,
                _Ejercicio = _Ejercicio,
                _Caja = _CajaTPV,
                _Letra = "",
                _Tipo = MovCaja.TipoCobro.PagosPrevision,
                _Operario = tcOperario,
                _Fecha = tdFecha,
                _Importe = tnImporte,
                _Concepto = tcConcepto,
                _Divisa = tcDivisa,
            };

            MovCajaLinea oDetalleMov = new MovCajaLinea()
            {
                _MovCaja = oPagosPrev,
                _Asi = tcAsi,
                _Cambio = 0,
                _Importe = tnImporte,
                _Divisa = tcDivisa,
                _Cotizacion = tnCambio,
                _Entrega = tnImporte,
                _Forma_Cob = tcFormaCobro
            };

            oPagosPrev._lisDetalleMov.Add(oDetalleMov);

            bool llRetorno = oPagosPrev._Save();

            // The movement is printed only if it was saved, and the save result is returned either
            // way.
            if(llRetorno)
            {
                oPagosPrev._Print();
            }

            return llRetorno;
        }

        /// <summary>
        /// Realiza todas las comprobaciones necesarias sobre las previsiones de pago de una determinada:
        /// empresa, divisa y cotización.
        /// </summary>
        /// <returns></returns>
        private bool ComprobacionesPrevias()
        {
            // An empty or null selection is reported as "nothing selected" before any amounts are
            // checked.
            if(!ContieneElementos())
            {
                _ErrorMessage = "No se han seleccionado previsiones para realizar el pago.";
                return false;
            }

            foreach (PrevisionPago loPrev in _PrevisionesSeleccionadas)
            {
                // The currency decides which amounts are compared: the currency amounts for a
                // foreign currency, the company amounts otherwise.
                if (_Divisa != brinoria.global.EW_GLOBAL._Empresa._Moneda)
                {
                    // A partial payment with a negative amount is rejected. For example, an amount
                    // of 100 with a payment of -20 fails, while a payment of 100, a full payment,
                    // passes.
                    if (loPrev._ImporteDiv != loPrev._EntregaDiv && loPrev._ImporteDiv > 0 && loPrev._EntregaDiv < 0)
                    {
                        _ErrorMessage = "No se permite realizar un pago parcial con importe negativo.";
                        return false;
                    }
                }
                else
                {
                    if (loPrev._Importe != loPrev._Entrega && loPrev._Importe > 0 && loPrev._Entrega < 0)
                    {
                        _ErrorMessage = "No se permite realizar un pago parcial con importe negativo.";
                        return false;
                    }
                }
            }

            return true;
        }

        private bool ContieneElementos()
        {
            return _PrevisionesSeleccionadas != null && _PrevisionesSeleccionadas.Count > 0;
        }

        #endregion
    }
}
