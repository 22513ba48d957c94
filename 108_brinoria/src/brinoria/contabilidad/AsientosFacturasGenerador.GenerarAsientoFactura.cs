/*
 * Checks an invoice's accounting entry before it is generated, and keeps the offset totals,
 * equivalence-surcharge rates and cash-basis VAT register lines in step with it. The validator
 * runs a fixed chain of checks over shared instance state: dates, accounts, VAT lines, offset
 * lines, currency, totals and configured accounts. The first check that fails writes
 * `_Error_Message` and returns false. On sales invoices it can change the last offset line's
 * amount before comparing totals. `_ContraPartidas_Calcular_Total` produces the non-suplido offset
 * total that the balance checks compare against. `_Actualizar_InfoRecc_RegIva` works on
 * `_AsientoGenerado`, so it is meant to run after an entry exists.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;

using brinoria.ewbase;
using brinoria.articulo;

namespace brinoria.contabilidad
{
    public partial class AsientosFacturasGenerador : IAsientosFacturasGenerador, IDivisaOperable, INotifyPropertyChanged, IDualShowMode, IAddons
    {
        /// <summary>
        /// Returns true only when every check passes, in the order written. Several checks read
        /// totals that an earlier step can change, such as the sales cent adjustment before the
        /// offset comparison, so moving checks can change the result.
        /// </summary>
        public virtual bool _GenerarAsientoFactura_Before_Errors()
        {
            string mgError;

            //Mira que estemos en empresa normal, pues si es consolidada no se puede entrar
            //asientos contables.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                _Error_Message = "En una empresa consolidada no se puede entrar asientos contables.";
                return false;
            }

            //No hay numero de factura
            if (String.IsNullOrWhiteSpace(_Factura))
            {
                _Error_Message = "No ha declarado nº de factura.";
                return false;
            }

            //La fecha del asiento no pertenece al ejercicio actual
            if (_TipoGenerador == TipoGenerador.FacturasCompra)
            {
                // For purchases only dates before `ldfechaini` are rejected here; dates after
                // `ldfechafin` pass this branch. With a split fiscal year an earlier date is
                // accepted when its calendar year differs from the start's. For example, with a
                // start in July of year N, an entry in March of year N is rejected, while one in
                // December of year N-1 passes.
                if (_Fecha_Asiento < ldfechaini)
                {
                    if (_llEjercicioPartido == false || (_llEjercicioPartido == true && _Fecha_Asiento.Year == ldfechaini.Year))
                    {
                        _Error_Message = "La fecha del asiento (" + _Fecha_Asiento.Date.ToString("dd/MM/yyyy") + ") no pertenece al ejercicio actual (" +
                                         ldfechaini.Date.ToString("dd/MM/yyyy") + " - " + ldfechafin.Date.ToString("dd/MM/yyyy") + ")";
                        return false;
                    }
                }
            }
            else
            {
                // Other invoice types use the shared out-of-year check, which returns true when
                // the date is outside the year and supplies its own message through `mgError`.
                if (FUNCTIONS._Fecha_FueraEjercicio(_Fecha_Asiento, false, false, 2, out mgError))
                {
                    _Error_Message = mgError;
                    return false;
                }
            }

            //Control del cliente/proveedor inexistente
            if (!string.IsNullOrWhiteSpace(_CliPro))
            {
                // A blank `_CliPro` skips this check, so an entry with no customer or supplier
                // account is not rejected here.
                if (!CONTABILIDAD._Cuenta_Existe(_CliPro))
                {
                    _Error_Message = "La cuenta " + _CliPro + " no existe en cuentas contables.";
                    return false;
                }
            }

            //Mira que el mes de la fecha determinada no esté cerrado. Si es fecha de un mes
            //cerrado, no podemos entrar.
            if (FUNCTIONS._Comprovar_Mes_Cerrado(_Fecha_Asiento))
            {
                _Error_Message = "La fecha del asiento pertenece a un mes cerrado." + Environment.NewLine +
                                 "La fecha no es válida.";
                return false;
            }

            // No message is set at this point, so any text in `_Error_Message` has to come from
            // `_FechaFactura`.
            if (_FechaFactura() == false)
            {
                return false;
            }

            //No hay introducido ningún tipo de iva
            if (_lisTipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo)).Count() == 0)
            {
                _Error_Message = "No se ha introducido ningún tipo de " + _lcIva;
                return false;
            }

            //Existe alguna linea de tipo de iva con importes pero sin código
            if (_lisTipoIvaLineas.Where(x => string.IsNullOrWhiteSpace(x._Codigo) == true && (x._Base != 0 || x._TotalIva != 0 || x._TotalRecEquiv != 0)).Count() > 0)
            {
                _Error_Message = "Existe alguna linea de tipo de " + _lcIva + " que tiene declarados importes pero no tiene declarado código de tipo de " + _lcIva;
                return false;
            }


            //No hay ninguna cuenta de contrapartida declarada
            if (_lisContrapartidas.Where(x => !string.IsNullOrWhiteSpace(x._Cuenta)).Count() == 0)
            {
                _Error_Message = "No se ha introducido ninguna cuenta de contrapartida.";
                return false;
            }

            //Existe alguna cuenta contrapartida sin declarar numero, pero con importe
            if (_lisContrapartidas.Where(x => string.IsNullOrWhiteSpace(x._Cuenta) && x._Importe != 0).Count() > 0)
            {
                // The generic entry generator reports the line-level fault. Invoice-driven modes
                // instead report a problem with the configured purchase or sales accounts.
                if (_ModoGenerador == ModoGenerador.GeneradorAsientosGenerico)
                {
                    _Error_Message = "Existe alguna linea de contrapartida que tiene declarado importe pero no tiene declarado código de cuenta contrapartida.";
                }
                else
                {
                    string mgTipoOperacion = _TipoGenerador == TipoGenerador.FacturasCompra ? "compra" : "venta";
                    _Error_Message = "Factura no contabilizada." + Environment.NewLine + Environment.NewLine +
                                     "Existe un problema con las cuentas contables de " + mgTipoOperacion + " que se han intentado usar para contabilizar la factura.";
                }

                return false;
            }

            #region CAMBIO DIVISA
            // A zero exchange rate is rejected only when currency handling is on and a non-blank
            // currency differs from the company currency. A blank currency or the company's own
            // currency passes.
            if (_llDivisa == true && string.IsNullOrWhiteSpace(_Divisa) == false && _Divisa != _cMonedaEmpresa && _Cambio == 0)
            {
                _Error_Message = "Está facturando en divisa diferente a la de la empresa pero no ha declarado la tasa de cambio de la divisa.";
                return false;
            }
            #endregion

            //Miramos que las Bases imponibles + RecEquiv sean iguales a los importes de las contrapartidas (excepto si son facturas de portes)
            if (!(_ModoGenerador == ModoGenerador.FacturacionAlbaranes && ((_PortesImporte != 0 && _PortesIncluir_ProntoPago == false) || _IvaIncluido)))
            {
                // The balance check is skipped when albaran invoicing carries freight outside the
                // prompt-payment base, or when prices include VAT. Otherwise it starts from the
                // base before prompt-payment discount.
                decimal lnTotalBases = _TotalBaseAntesPP;

                //Miramos si el prronto pago está sólo en las lineas IvaExentas
                bool llExentPP = _lisTipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && x._PrcIva > 0 && x._IvaExento == true).Count() > 0;
                // This becomes true when any coded line is exempt but has a VAT percentage above
                // zero. The VAT and surcharge of every coded exempt line are then added to the
                // bases. For example, a base of 100 with an exempt 21% line adding 21 gives 121,
                // which the offsets must match.
                if (llExentPP)
                {
                    var lIvaTotal = _lisTipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && x._IvaExento == true).Sum(x => x._TotalIva);
                    var lIvaTotalRecEq = _lisTipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && x._IvaExento == true).Sum(x => x._TotalRecEquiv);
                    lnTotalBases += lIvaTotal + lIvaTotalRecEq;
                }

                Boolean llVariosIvas = _lisTipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo) && x._IvaExento == false).Count() > 0;

                //**Validaciones IVAS.
                if (llExentPP & llVariosIvas)
                {
                    // Any exempt line with a percentage, combined with any coded non-exempt line,
                    // is rejected. Both flags are already computed, so the non-short-circuit `&`
                    // gives the same result as `&&`.
                    _Error_Message = "No se puede contabilizar la factura porque tiene asignados tipos de " + _lcIva + " con configuraciones incompatibles entre si. " + Environment.NewLine +
                                 "No se puede combinar " + _lcIva + " no sujeto con porcentaje diferente de 0 con otros tipos de " + _lcIva + " de características diferentes. " + Environment.NewLine + Environment.NewLine +
                                 "Revise los tipos de " + _lcIva + " asignados en el documento desde la opción Comprobación de " + _lcIva + ".";
                    return false;
                }

                //Miramos si hay diferencias de importe las cuales se pueden componer de cents
                if (llExentPP && _TipoGenerador == TipoGenerador.FacturasVenta)
                {
                    // Sales only: a cent rounding gap is pushed onto the last offset line so the
                    // check below passes. This mutates the offsets, and the _Importe setter
                    // recomputes _TotalContrapartidas, so the comparison below uses the new total.
                    if (lnTotalBases != _TotalContrapartidas && _ContrapartidasLineas.Count > 0)
                    {
                        // The adjustment has no size limit, so any gap is absorbed, not only
                        // cents. For example, bases of 121.00 against offsets of 120.99 give a gap
                        // of 0.01, and the last line grows by 0.01.
                        decimal lnDiferencia = lnTotalBases - _TotalContrapartidas;
                        if (lnDiferencia != 0)
                        {
                            _ContrapartidasLineas[_ContrapartidasLineas.Count - 1]._Importe = _ContrapartidasLineas[_ContrapartidasLineas.Count - 1]._Importe + lnDiferencia;
                        }
                    }
                }

                // Reports the total offsets, the total bases, and whether the offsets exceed or
                // fall short, all formatted with the currency's amount mask. The suplidos wording
                // is added because `_TotalContrapartidas` excludes suplido lines.
                if (lnTotalBases != _TotalContrapartidas)
                {
                    //Calculamos el desglose de los sobrantes o faltantes para facilitar la detección de problemas por parte del cliente
                    string lcMsgSobran_Falta = "";
                    if (_TotalContrapartidas > lnTotalBases)
                    {
                        lcMsgSobran_Falta = "Sobran " + (_TotalContrapartidas - lnTotalBases).ToString(_oDivisa._MascaraImporte._Mascara_Net) + " en las contrapartidas.";
                    }
                    else
                    {
                        lcMsgSobran_Falta = "Faltan " + (lnTotalBases - _TotalContrapartidas).ToString(_oDivisa._MascaraImporte._Mascara_Net) + " en las contrapartidas.";
                    }
                    string lcMensajeSuplidos = "";
                    if (EW_GLOBAL._Empresa._TrabajaSuplidos && _TotalSuplidos != 0)
                    {
                        lcMensajeSuplidos = "que no corresponden a suplidos ";
                    }
                    _Error_Message = "El total de contrapartidas " + lcMensajeSuplidos + "(" + _TotalContrapartidas.ToString(_oDivisa._MascaraImporte._Mascara_Net) +
                                     ") no coincide con la base imponible antes de pronto pago (" + lnTotalBases.ToString(_oDivisa._MascaraImporte._Mascara_Net) + ")." +
                                   Environment.NewLine + Environment.NewLine + lcMsgSobran_Falta;
                    return false;
                }
            }

            // In square-invoice mode the offsets minus the prompt-payment discount must equal the
            // VAT base. For example, offsets of 100, a discount of 2 and a base of 97 give a
            // difference of 1, reported as 1 missing from the base. A negative difference is
            // reported as a surplus.
            if (_ModoCuadrarFactura == true && (_TotalContrapartidas - _TotalDtoPP) != _TotalBaseIva)
            {
                string lcMsgDiferencia = "";
                decimal lnDiferencia = (_TotalContrapartidas - _TotalDtoPP) - _TotalBaseIva;
                if (lnDiferencia > 0)
                {
                    lcMsgDiferencia = "Faltan " + lnDiferencia.ToString(_oDivisa._MascaraImporte._Mascara_Net) + " en la base imponible.";
                }
                else
                {
                    lcMsgDiferencia = "Sobran " + (-lnDiferencia).ToString(_oDivisa._MascaraImporte._Mascara_Net) + " en la  base imponible.";
                }

                string lcMensajeSuplidos = "";
                if (EW_GLOBAL._Empresa._TrabajaSuplidos && _TotalSuplidos != 0)
                {
                    lcMensajeSuplidos = "que no corresponden a suplidos ";
                }
                // The message mentions the discount only when there is one.
                if (_TotalDtoPP != 0)
                {
                    _Error_Message = "El total de contrapartidas " + lcMensajeSuplidos + "(" + _TotalContrapartidas.ToString(_oDivisa._MascaraImporte._Mascara_Net) +
                                        ") menos el descuento de pronto pago (" + _TotalDtoPP.ToString(_oDivisa._MascaraImporte._Mascara_Net) +
                                    ") no coincide con base imponible de la factura " + _TotalBaseIva.ToString(_oDivisa._MascaraImporte._Mascara_Net) + ")." +
                                    Environment.NewLine + Environment.NewLine + lcMsgDiferencia;
                }
                else
                {
                    _Error_Message = "El total de contrapartidas " + lcMensajeSuplidos + "(" + _TotalContrapartidas.ToString(_oDivisa._MascaraImporte._Mascara_Net) +
                                    ") no coincide con base imponible de la factura " + _TotalBaseIva.ToString(_oDivisa._MascaraImporte._Mascara_Net) + ")." +
                                    Environment.NewLine + Environment.NewLine + lcMsgDiferencia;
                }

                return false;

            }

            //Miramos que los conceptos del asiento no estén vacios
            if (string.IsNullOrWhiteSpace(_Definicion_Debe) || string.IsNullOrWhiteSpace(_Definicion_Haber))
            {
                _Error_Message = "No puede dejar vacío ninguno de los conceptos del asiento (CONCEPTO DEBE o CONCEPTO HABER).";
                return false;
            }

            //Miramos si la factura tiene PP y comprobamos la cuenta contable PP de la empresa
            if (_TotalDtoPP != 0)
            {
                // A prompt-payment discount needs a configured discount account that also exists
                // in the chart of accounts. The message names the sales or purchase account
                // accordingly.
                string lcTypoFacturaPP = _TipoGenerador == TipoGenerador.FacturasVenta ? "ventas" : "compras";
                //Miramos si la empresa tiene configurada la cuenta contable PP
                if (string.IsNullOrWhiteSpace(_lcCuentaDtoPronto))
                {
                    _Error_Message = "La factura tiene importe de descuento pronto pago " + _TotalDtoPP.ToString() + " pero no se ha configurado en la empresa la cuenta contable de descuentos " + lcTypoFacturaPP + " para poder declararla en el asiento contable de la factura.";
                    return false;
                }
                else
                {
                    if (CONTABILIDAD._Cuenta_Existe(_lcCuentaDtoPronto) == false)
                    {
                        _Error_Message = "La factura tiene descuento pronto pago pero la cuenta contable configurada en empresa como cuenta descuentos " + lcTypoFacturaPP + " '" + _lcCuentaDtoPronto + "' no existe.";
                        return false;
                    }
                }

            }

            //Miramos si la factura tiene retención y comprobamos la cuenta de retención
            if (_TotalRetencion != 0 && _TipoRetFiscNoFisc == TipoRetencionFiscNoFisc.Fiscal && string.IsNullOrWhiteSpace(_Retencion_Cuenta))
            {
                // Only fiscal withholding needs an account; non-fiscal withholding passes without
                // one.
                _Error_Message = "La factura que se dispone a realizar '" + _Factura.Trim() + "' tiene retención fiscal pero no se ha detectado cuenta contable de retención a la que aplicarla.";
                return false;
            }

            //Comprobamos la cuenta de los portes
            if (_ModoGenerador == ModoGenerador.FacturacionAlbaranes && _PortesImporte != 0 && string.IsNullOrWhiteSpace(_lcCuentaPortes))
            {
                // Freight on albaran invoicing requires the company's freight account to be
                // configured.
                _Error_Message = "La factura que se dispone a realizar '" + _Factura.Trim() + "' tiene portes declarados pero en la configuración de empresa no está declarada la cuenta contable de portes en ventas.";
                return false;
            }


            #region "VALIDACIONES SECUNDARIAS"
            /* Comprobar que el importe de las secundarias no supera lo que le toca al total de la cuenta*/

            if (_llSecundar == true) 
            {
                // The secondary-level review reports failure only by writing `_Error_Message`,
                // which is read right after the call.
                RevisarImporteSecundarias(true);
                if (string.IsNullOrWhiteSpace(_Error_Message) == false)
                {
                    return false;
                }
            }
            #endregion

            // No message is set here; the decimal check is the last step before success.
            if (validarDecimales() == false) {
               return false;
            }

            return true;
        }
        /// <summary>
        /// The base implementations do nothing and report success; both are virtual.
        /// </summary>
        public virtual bool _GenerarAsientoFactura() { return true; }
        public virtual bool _Contabilizar_CobroPago() { return true; }

        /// <summary>
        /// It is marked obsolete as a compiler warning, not an error, and its body does nothing.
        /// </summary>
        [Obsolete("Método obsoleto.",false)]
        public void _Niveles_Repartir_Importe(BindingList<SecundariaLinea> tlstNivelesPlan, decimal tnImporte, TiposRepartoSecundarias teTipoReparto, bool tllstNivelesEnFormatoVisual = false)
        {
           
        }


        /// <summary>
        /// Splits the offset lines by the suplido flag: non-suplido lines sum into
        /// `_TotalContrapartidas`, suplido lines into `_TotalSuplidos`, and both together into the
        /// included total. For example, lines of 100 and 50 (suplido) give 100, 50 and 150. An
        /// empty list gives zero for all three.
        /// </summary>
        public void _ContraPartidas_Calcular_Total()
        {
            decimal lnSumaContra = 0;
            lnSumaContra = _ContrapartidasLineas.Where(x => x._Suplido == false).Sum(x => x._Importe);
            _TotalContrapartidas = lnSumaContra;

            decimal lnSumaSuplidos = 0;
            lnSumaSuplidos = _ContrapartidasLineas.Where(x => x._Suplido).Sum(x => x._Importe);
            _TotalSuplidos = lnSumaSuplidos;
            _TotalContrapartidasSuplidosIncluidos = lnSumaContra + lnSumaSuplidos;
        }

        public void _TipoIva_Cambiar_RecEquiv()
        {
            // A single `TipoIVA` is reused: each line's code is assigned to it before its
            // `_Recargo` is read.
            TipoIVA loTipoIVA = new TipoIVA();
            foreach (TipoIvaLinea oIvaLinea in _TipoIvaLineas)
            {
                loTipoIVA._Codigo = oIvaLinea._Codigo;

                // With the surcharge off, every line's surcharge rate is set to 0. Each line then
                // recalculates its own amounts.
                if (_RecEquiv)
                {
                    oIvaLinea._PrcRecEquiv = loTipoIVA._Recargo;
                }
                else
                {
                    oIvaLinea._PrcRecEquiv = 0;
                }

                oIvaLinea._Recalcular_Linea();
            }
        }

        #region CAMBIO DIVISA

        /// <summary>
        /// Delegates the currency-change decision to `CambioDivisaPermitir`, which fills
        /// `tcMensaje` through its out parameter.
        /// </summary>
        public bool _PermitirCambioValor(object sender, string tcValorCandidato, out string tcMensaje)
        {
            tcMensaje = "";

            if (!CambioDivisaPermitir(tcValorCandidato, out tcMensaje))
            {
                return false;
            }

            return true;
        }
        #endregion CAMBIO DIVISA

        /// <summary>
        /// Writes cash-basis data onto the VAT lines of the generated entry. Addon hooks run before
        /// and after the update.
        /// </summary>
        public bool _Actualizar_InfoRecc_RegIva()
        {
            bool llRetorno = true;
            bool llSaveOk = false;

            // When the cash-basis flag is off, this returns true at once, and neither addon hook
            // runs.
            if (_Recc == false) { return true; }

            _Addons_Actualizar_InfoRecc_RegIva(TipoExecute.Before);

            decimal ldbase;
            bool CritCaja;
            // The base amount and flag obtained here are applied unchanged to every VAT line.
            _ImportePrevisionesGeneradas(out ldbase, out CritCaja);

            foreach (var oLineaIva in _AsientoGenerado._LineasIVA)
            {
                oLineaIva._Liquido = ldbase;
                oLineaIva._TotCob = CritCaja;
                oLineaIva._CritCaja = true;

                // The maximum date is 31 December of the year after the operation's year; for an
                // operation in year N it becomes 31/12/N+1. Lines with no operation date keep
                // their existing maximum date.
                if (oLineaIva._FechaOper != null)
                {
                    DateTime ldStart = oLineaIva._FechaOper.Value;
                    DateTime ldEnd = Convert.ToDateTime("31/12/" + Convert.ToString(ldStart.Year + 1));
                    oLineaIva._FechaMax = ldEnd;
                }
               
                llSaveOk = oLineaIva._Save(true);
                // Each failed save turns the result false, but the loop keeps saving the remaining
                // lines.
                llRetorno &= llSaveOk;
            }

            // The after-hook still runs when a save has failed.
            if (!llRetorno) { _Error_Message = "No se pudo actualizar los datos de la factura relacionados con criterio de caja en los registros de IVA."; }

            _Addons_Actualizar_InfoRecc_RegIva(TipoExecute.After);

            return llRetorno;
        }
    }

    
}
