/*
 * Gives each template line its checks and conversions. Completeness checks cover the row, the
 * analytic loop, the no-sujeto mark and the cuadre mark. Ordering helpers read sibling lines
 * through _Parent, so the line must be in a collection. _ToAsientoLinea turns the line into a
 * posted-entry line, adding tax and retention data when the line carries them. _DeTextoADecimal
 * reads either decimal separator and is used for every debe, haber and base amount. The tax and
 * retention account checks load the type record and compare account prefixes.
 */
using brinoria.@global;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.db;
using brinoria.interficies;
using brinoria.contabilidad.Predefinidos;
using System;
using System.Data;
using System.Linq;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class AsientoPredefinido : ewMante
    {
        public partial class LineaAsientoPredefinido : ILinTRel
        {
            /// <summary>
            /// Evalúa si la fila es válida
            /// </summary>
            /// <returns></returns>
            public bool Fila_Plena()
            {
                // Both the account and the definition must be non-blank. _Save_Before rejects a
                // template with any line that fails this.
                return !String.IsNullOrWhiteSpace(_Cuenta) && !String.IsNullOrWhiteSpace(_Definicion);
            }

            /// <summary>
            /// Indica si se puede utilizar el lazo de la ventana de secundarias, el lazo está disponible siempre y cuando la cuenta sea genérica.
            /// </summary>
            /// <returns>True, si da el visto bueno al lazo</returns>
            internal bool LineaValidaParaSecundarias()
            {
                // Allowed for a full account whose analytics flag is on, or for a partial account
                // when the global setting allows analytics on every account.
                bool validCuenta = this._Secundaria;
                bool esCuentaCompleta = CuentaCompleta(_Cuenta);

                if(esCuentaCompleta && validCuenta || !esCuentaCompleta && SecundariasPredefinidos._PermitirAnaliticaEnTodasLasCuentas)
                {
                    return true;
                }
                return false;
                
            }

            private bool CuentaCompleta(string candidato)
            {
                // Compares the trimmed length with the configured account length.
                return candidato.TrimEnd().Length.Equals(_nLongCuenta);
            }

            /// <summary>
            /// Como la línea se agrega a un nuevo asiento ponemos el orden secuencial partiendo de cero.
            /// </summary>
            /// <param name="tnNumAsiento"></param>
            internal void _AjustarOrdenANuevoAsiento(int tnNumAsiento)
            {
                // The order is set to 0 first, so this line's own old order is not counted in the
                // maximum. Then it takes the highest order in the target entry plus one. Example:
                // entry 2 holds orders 1, 2 and 3, so this line becomes 4. Both assignments go
                // through the _Orden setter.
                this._nOrden = 0;
                if (((AsientoPredefinido.LineasAsientoPredefinido)this._Parent)._Items.Select(loEle => loEle._Asiento == tnNumAsiento).Count() <= 0)
                {
                    this._Orden = 1;
                }
                else
                {
                    if (((AsientoPredefinido.LineasAsientoPredefinido)this._Parent)._Items.Where(loEle => loEle._Asiento == tnNumAsiento).Count() > 0)
                    {
                        _Orden = ((AsientoPredefinido.LineasAsientoPredefinido)this._Parent)._Items.Where(loEle => loEle._Asiento == tnNumAsiento).Max(loEle => loEle._Orden);
                    }

                    this._Orden = _Orden + 1;
                }
            }

            internal int _MaxAsiento()
            {
                // An empty collection gives 1, and so does a maximum below 1.
                if (((AsientoPredefinido.LineasAsientoPredefinido)this._Parent)._Items.Count == 0) { return 1; }

                int tnMaxAsiento = ((AsientoPredefinido.LineasAsientoPredefinido)this._Parent)._Items.Max(loEle => loEle._Asiento);
                if (tnMaxAsiento > 0) { return tnMaxAsiento; }

                return 1;
            }

            internal int _NextOrdenDeAsiento(int tnAsiento)
            {
                // Returns 1 when there are no lines or none in that entry; otherwise the entry's
                // highest order plus one.
                int tnNextOrden = 1;
                if (((AsientoPredefinido.LineasAsientoPredefinido)this._Parent)._Items.Count != 0)
                {
                    if (((AsientoPredefinido.LineasAsientoPredefinido)this._Parent)._Items.Where(loEle => loEle._Asiento == tnAsiento).Count() <= 0)
                    {
                        tnNextOrden = 1;
                    }
                    else
                    {
                        if (((AsientoPredefinido.LineasAsientoPredefinido)this._Parent)._Items.Select(loEle => loEle._Asiento == tnAsiento).Count() > 0)
                        {
                            tnNextOrden = ((AsientoPredefinido.LineasAsientoPredefinido)this._Parent)._Items.Where(loEle => loEle._Asiento == tnAsiento).Max(loEle => loEle._Orden);
                        }
                        tnNextOrden += 1;
                    }

                }
                return tnNextOrden;
            }

            /// <summary>
            /// Copies account, definition, referencia and counter-account, marks suplidos, and
            /// parses debe and haber into both the base and currency amounts. Tax data is added
            /// only when an invoice is given or the check is off, the counter-account is set and
            /// the line has tax data. That branch reads toFecha.Value, so it needs a date.
            /// Retention data needs a retention code, a counter-account and a date.
            /// </summary>
            public IAsientosLinea _ToAsientoLinea(string tcFactura = "", DateTime? toFecha = default, bool tlComprobarFactura = true)
            {
                bool lbEsSupl = CONTABILIDAD._EsSuplido(_Cuenta);
                IAsientosLinea loLinea = new AsientosLinea()
                {
                    _Cuenta = _Cuenta,
                    _Definicion = _Definicion,
                    _Referencia = _Referencia,
                    _ContrapartidaAsiento = _Cta,
                    _Suplido = lbEsSupl,
                };
                loLinea._Debe = loLinea._DebeDiv = this._DeTextoADecimal(_Debe);
                loLinea._Haber = loLinea._HaberDiv = this._DeTextoADecimal(_Haber);

                if (!String.IsNullOrWhiteSpace(tcFactura) || !tlComprobarFactura)
                {
                    // -------------------------------------------
                    // IVA
                    if (!String.IsNullOrWhiteSpace(_Cta) && loLinea._DatosIva!=null)
                    {
                        loLinea._DatosIva._Cuenta = _Cta;
                        loLinea._DatosIva._Fecha = toFecha.Value;
                        loLinea._DatosIva._Bimpo = loLinea._DatosIva._BimpoDiv = this._DeTextoADecimal(_BaseImp);
                        loLinea._DatosIva._IVA = loLinea._DatosIva._IVADiv = ObtenerValorDatosIva(_BaseImp, _Debe, _Haber);
                        loLinea._DatosIva._TipoIva = _Tipo_Iva;
                        // When prorrata applies on that date, the tax is non-deductible if the
                        // account is a prorrata account of the tax type or equals the global
                        // wc_prtivsndpd account.
                        if (CONTABILIDAD._ProrrataAplicar(toFecha.Value))
                        {
                            TipoIVA tipoIVA = new TipoIVA() { _Codigo = _Tipo_Iva };
                            bool resultado = EsCuentaDeProrrata(tipoIVA, _Cuenta);
                            if (!resultado)
                            {
                                resultado = _Cuenta == Convert.ToString(EW_GLOBAL._GetVariable("wc_prtivsndpd"));
                            }

                            loLinea._DatosIva._ProrrataNoDeducible = resultado;
                            if (resultado == true)
                            {
                                loLinea._DatosIva._ProrrataAplicar = true;
                            }
                        }
                    }
                }

                // -------------------------------------------
                // RETENCIÓN.
                if (!String.IsNullOrWhiteSpace(_Tipo_Ret) && !String.IsNullOrWhiteSpace(_Cta)
                    && loLinea._DatosRetencion != null && toFecha.HasValue)
                {
                    loLinea._DatosRetencion._Cuenta = _Cta;
                    loLinea._DatosRetencion._Fecha = (System.DateTime)toFecha;
                    loLinea._DatosRetencion._Base = loLinea._DatosRetencion._BaseDiv = this._DeTextoADecimal(_BaseImp);
                    loLinea._DatosRetencion._CodigoRetencion = _Tipo_Ret;
                    // Retention percentage = |debe + haber| × 100 / base. Example: 150 over 1000
                    // gives 15.
                    loLinea._DatosRetencion._PorcenRetencion = this.ObtenerPorcentaje(this, this._DeTextoADecimal(_BaseImp));
                    loLinea._DatosRetencion._Retencion = loLinea._DatosRetencion._RetencionDiv = ObtenerValorDatosIva(_BaseImp, _Debe, _Haber);
                }

                if (!String.IsNullOrWhiteSpace(tcFactura))
                    loLinea._Factura = tcFactura;

                return loLinea;
            }


            internal bool _FaltaInformarCuenta()
            {
                // True unless the trimmed account has the full length.
                return this._Cuenta.TrimEnd().Length != _nLongCuenta;
            }

            internal bool _FaltaInformarCtaAsignacion()
            {
                // With a tax or retention code, the counter-account must be a full account.
                // Otherwise it may be empty or a full account, but not partial.
                bool lbFaltaInformarCtaAsignacion = false;

                if (!String.IsNullOrWhiteSpace(_Tipo_Iva) || !String.IsNullOrWhiteSpace(_Tipo_Ret))
                {
                    lbFaltaInformarCtaAsignacion = this._Cta.TrimEnd().Length != _nLongCuenta;
                }
                else
                {
                    lbFaltaInformarCtaAsignacion = this._Cta.TrimEnd().Length != _nLongCuenta && this._Cta.TrimEnd().Length != 0;
                }

                return lbFaltaInformarCtaAsignacion;
            }

           /// <summary>
           /// Obtiene el importe del campo debe
           /// </summary>
           /// <returns>Importe del debe</returns>
            internal decimal GetValueOfDebe()
            {
                return this._DeTextoADecimal(this._Debe);
            }

            /// <summary>
            /// Obtiene el importe del campo haber
            /// </summary>
            /// <returns>Importe del haber</returns>
            internal decimal GetValueOfHaber()
            {
                return _DeTextoADecimal(_Haber);
            }

            internal bool EsValidaParaIvaNoSujeto()
            {
                // Client or supplier accounts only.
                return CONTABILIDAD._EsCliente(_Cuenta) || CONTABILIDAD._EsProveedor(_Cuenta);
            }

            private string MensajeNoEsValidaParaIvaNoSujeto()
            {
                return "Únicamente se puede marcar tipo de " + _cNombreImpuesto.ToUpper() + " no sujeto para cuentas de cliente / proveedor";
            }

            internal bool EsValidaParaCuadreDeAsiento()
            {
                // Only lines without any amount can balance the entry.
                return string.IsNullOrWhiteSpace(this._Debe) && string.IsNullOrWhiteSpace(this._Haber);
            }

            private string MensajeNoEsValidaParaCuadreDeAsiento()
            {
                return "Para poder seleccionar una línea de cuadre de asiento esta no debe contener importes.";
            }

            private decimal ObtenerValorDatosIva(string tcBase, string tcDebe, string tcHaber)
            {
                // The line amount takes the sign of the base. Example: base −100 with debe 21
                // gives −21. A zero base keeps the amount's own sign.
                decimal lnBimpo = _DeTextoADecimal(_BaseImp);
                decimal lnImpor = _DeTextoADecimal(_Debe) + _DeTextoADecimal(_Haber);

                Int32 lnSigno = this.ObtenerValorParaIgualarSigno(lnBimpo, lnImpor);
                return lnSigno * lnImpor;
            }

            private Int32 ObtenerValorParaIgualarSigno(decimal tnMaster, decimal tnVariable)
            {
                // Returns −1 only when the two values have opposite non-zero signs.
                if ((tnMaster < 0.0M) && (tnVariable > 0.0M))
                    return -1;
                else if ((tnMaster > 0.0M) && (tnVariable < 0.0M))
                    return -1;
                else
                    return 1;
            }

            private decimal ObtenerPorcentaje(AsientoPredefinido.LineaAsientoPredefinido toLinea, decimal toValorTotal)
            {
                // The result is |amount × 100 / total| with a zero total treated as 1, rounded
                // with the percentage mask.
                decimal lnImpor = 0.0M;

                lnImpor = toLinea._DeTextoADecimal(toLinea._Debe) + toLinea._DeTextoADecimal(toLinea._Haber);

                decimal ldImpor = lnImpor;
                ewMascara loMascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc);
                // A zero amount gives 0.
                if (lnImpor.Equals(0.0M))
                    return loMascara.Redondeo(0.0M);

                decimal result = Math.Abs((ldImpor * 100) / (toValorTotal.Equals(0.0M) ? 1.0M : toValorTotal));
                return loMascara.Redondeo(result);
            }

            internal void SetErrorMessage(string mensaje)
            {
                // The message is set only when the main maintenance is known.
                if (_oParent._ewMantePrincipal != null)
                {
                    _oParent._ewMantePrincipal._Error_Message = mensaje;
                }
            }

            internal decimal _DeTextoADecimal(string tcValorEnTexto)
            {
                // When both separators appear, the last one is the decimal point and the other is
                // dropped. Then commas become dots. Examples: "1.234,56" and "1,234.56" give
                // 1234.56; "12,5" gives 12.5. Blank text, or text TryParse rejects (such as a
                // leading space), gives 0.
                decimal lnResp = 0.0M;
                if (String.IsNullOrWhiteSpace(tcValorEnTexto))
                {
                    return lnResp;
                }
                if (tcValorEnTexto.Contains(',') && tcValorEnTexto.Contains('.'))
                {
                    if (tcValorEnTexto.LastIndexOf(',') > tcValorEnTexto.LastIndexOf('.'))
                    {
                        tcValorEnTexto = tcValorEnTexto.Replace(".", "");
                    }
                    else
                    {
                        tcValorEnTexto = tcValorEnTexto.Replace(",", "");
                    }
                }

                decimal.TryParse(tcValorEnTexto.Replace(",", "."), System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out lnResp);

                return lnResp;
            }

            internal int _GetDecimalPlaces(decimal valor)
            {
                // Counts fractional digits by shifting the fraction left one place at a time.
                // Example: 12.345 gives 3.
                valor = Math.Abs(valor);
                valor = valor - ((int)valor);
                int decimales = 0;
                while (valor > 0M)
                {
                    decimales += 1;
                    valor *= 10;
                    valor = valor - ((int)valor);
                }
                return decimales;
            }

            public decimal GetImporteLinea()
            {
                // Public form of the debe + haber sum used for the line amount.
                return _DeTextoADecimal(_Debe) + _DeTextoADecimal(_Haber);
            }

            #region Métodos privados
            /// <summary>
            /// Establece la descripción de un concepto 
            /// </summary>
            /// <param name="tcConcepto"></param>
            internal static string _DefinicionConcepto(string tcConcepto)
            {
                // Blank codes and codes longer than three characters give "". Otherwise the code
                // is left-padded with zeros to three characters and its name is read from des_asi.
                // Example: "7" becomes "007".
                if (string.IsNullOrWhiteSpace(tcConcepto.Trim()) || tcConcepto.Trim().Length > 3)
                {
                    return "";
                }

                string cCadena = string.Empty;
                string cConcept2 = tcConcepto.Trim().PadLeft(3, '0');
                cCadena = System.Convert.ToString(DB.SQLValor("des_asi", "codigo", cConcept2, "nombre", "GESTION")).Trim();
                return cCadena;
            }

            /// <summary>
            /// Comprueba si la línea está marcada como no sujeta y el tipo de iva indicado no es de no sujeción.
            /// </summary>
            /// <param name="codigoIva">codigo del iva que nos llega para ser puesto</param>
            /// <param name="marcadoComoNoSujeto">Variable que indica si la línea esta marcada como sin sujecion a un tipo de iva</param>
            /// <returns>True si la línea está marcada como no sujeta con un tipo de iva que no lo es</returns>
            private bool MarcadoComoIvaNoSujetoSinSerlo(string codigoIva, bool marcadoComoNoSujeto)
            {
                // True when the line is no-sujeto and gets a non-blank code that the data access
                // does not report as no-sujeto.
                return marcadoComoNoSujeto && !String.IsNullOrWhiteSpace(codigoIva) && !DataAccess.EsIvaNoSujeto(codigoIva);
            }

            private string MensajeErrorMarcadoComoIvaNoSujetoSinSerlo()
            {
                return "Únicamente puede asignar un tipo de " + _cNombreImpuesto.ToUpper() + " no sujeto";
            }

            private bool CuentaNoIncluidaTipoIVA(string tcCodigoIva, string tcCuenta)
            {
                //Valida que la cuenta indicada a la línea se corresponde con la cuentas definidas en el tipo de impuesto
                bool lbResp = false;
                // Returns true (an error) when a code is given and no configured account of the
                // type starts with the line's account. An empty account matches every prefix, so
                // it is never an error. Example: a configured "47200021" accepts the line account
                // "4720".
                var loIva = new TipoIVA() { _Codigo = tcCodigoIva };
                loIva._Load();
                lbResp = !string.IsNullOrWhiteSpace(tcCodigoIva)
                        && !loIva._Cta_IVA_Rep.StartsWith(tcCuenta)
                        && !loIva._Cta_IVA_Sop.StartsWith(tcCuenta)
                        && !EsCuentaDeProrrata(loIva, tcCuenta);

                //Si esta instalación tiene RECC o la cuenta que se introduce es de un IVA Soportado
                if (this._wl_Recc || CONTABILIDAD._Tipo_Cuenta(tcCuenta, 0) == eTipoCuenta.IVASoportado)
                {
                    lbResp = lbResp
                        && !loIva._Pendedsop.StartsWith(tcCuenta)
                        && !loIva._Pendevrep.StartsWith(tcCuenta)
                        && !loIva._Recsopcdev.StartsWith(tcCuenta)
                        && !loIva._Recrepcdev.StartsWith(tcCuenta);

                    if (lbResp)
                    {
                        var tcPendevrep = Convert.ToString(EW_GLOBAL._GetVariable("wc_pendevrep"));
                        var tcPendedsop = Convert.ToString(EW_GLOBAL._GetVariable("wc_pendedsop"));
                        var tcRecrepcdev = Convert.ToString(EW_GLOBAL._GetVariable("wc_recrepcdev"));
                        var tcRecsopcdev = Convert.ToString(EW_GLOBAL._GetVariable("wc_recsopcdev"));

                        //Ademas de pertenecer al tipo_Iva puede estar configurado en la EMPRESA
                        lbResp = lbResp
                            && !tcPendevrep.StartsWith(tcCuenta)
                            && !tcPendedsop.StartsWith(tcCuenta)
                            && !tcRecrepcdev.StartsWith(tcCuenta)
                            && !tcRecsopcdev.StartsWith(tcCuenta);
                    }
                }

                return lbResp;
            }

            private bool EsCuentaDeProrrata(TipoIVA tipoIva, string cuenta)
            {
                // Prorrata accounts count only when prorrata is enabled. The account must be a
                // prefix of the type's non-deductible or pending non-deductible account.
                return _trabajaConProrrata
                    && ((tipoIva._Cta_IVA_Sop_Nodeduc.StartsWith(cuenta))
                    || (tipoIva._Pendedsop_Nodeduc.StartsWith(cuenta)));
            }


            private string MensajeErrorCuentaNoIncluidaTipoIva()
            {
                return "La cuenta de la línea no está informada en el tipo de " + _cNombreImpuesto + " introducido.";
            }

            private bool CuentaNoIncluidaTipoRetencion(string tcCodigoRetencion, string tcCuenta)
            {
                //Valida que la cuenta indicada a la línea se corresponde con la cuentas definidas en el tipo de retención
                bool lbResp = false;
                var loRetencion = new TipoRetencion() { _Codigo = tcCodigoRetencion };
                loRetencion._Load();
                // An error when a retention code is given and neither its input nor its output
                // account starts with the line's account.
                lbResp = !string.IsNullOrWhiteSpace(tcCodigoRetencion)
                    && !loRetencion._CTA_RE_SOP.StartsWith(tcCuenta)
                    && !loRetencion._CTA_RE_REP.StartsWith(tcCuenta);

                return lbResp;
            }

            private string MensajeErrorCuentaNoIncluidaTipoRetencion()
            {
                return "Para poder asignar un código de retención del asiento predefinido, la cuenta de la línea debe coincidir con la cuenta de repercutido o soportado definidos en la ficha del tipo de retención";
            }

            private bool ErrorTipoIvaTipoRetSimultaneo(string tipo1, string tipo2)
            {
                // A line may carry a tax code or a retention code, but not both.
                return !String.IsNullOrWhiteSpace(tipo1) && !String.IsNullOrWhiteSpace(tipo2);
            }

            private string MensajeErrorInformadoTipoIvaTipoRetSimultaneo()
            {
                return "Una línea no puede informar simultáneamente tipo de retención y tipo de " + _cNombreImpuesto + ".";
            }

            internal bool SePuedeGrabar(out string mensaje)
            {
                mensaje = string.Empty;

                // Without percentage distribution mode the line always passes. Otherwise each plan
                // must total 100%, and the analytic data must match the all-accounts setting. When
                // full plans are used, the message shows the company's plan name instead of its
                // code.
                if (!SecundariasPredefinidos._RepartoAutomaticoPorcentual)
                {
                    return true;//No validar datos analiticos si el repartodo automatico no se activa
                }


                if (this.trabajaConPlanesAnaliticos && this._PlanesAnaliticos != null)
                {
                    if (!this._PlanesAnaliticos._TotalPorcentajes(out var planfallido))
                    {
                        if (SecundariasPredefinidos._UsarPlanAnaliticoCompleto)
                        {
                            if (planfallido.TrimEnd().Equals(SecundariasPredefinidos._EmpresaPlanAnalitico1))
                            {
                                planfallido = SecundariasPredefinidos._EmpresaNombrePlanAnalitico1;
                            }
                            else
                            {
                                planfallido = SecundariasPredefinidos._EmpresaNombrePlanAnalitico2;
                            }
                        }
                        mensaje = "Revisar que el plan " + planfallido + " de la cuenta " + _Cuenta + " tenga repartido un 100%" + System.Environment.NewLine;
                        return false;
                    }

                    if (!this._PlanesAnaliticos.ValidarFlagAsignarAnaliticaEnTodasLasCuentas())
                    {
                        mensaje = "Revisar que la cuenta " + _Cuenta + " no tenga asignada información analítica" + System.Environment.NewLine;
                        return false;
                    }
                }

                return true;

            }
            #endregion


            /// <summary>
            /// Handler signature for CuentaCambiada, carrying the property name and the old and new
            /// values.
            /// </summary>
            public delegate void PropertyChangedLineaAsientoPredefinidoHandler(object sender, PropertyChangedLineaAsientoPredefinidoEventArgs e);
        }
    }
}
