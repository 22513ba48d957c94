/*
 * Validates how the entry's analytic (secondary) lines are distributed, in base and foreign
 * currency, and undoes invoice numbering and related forecasts when an invoice's last VAT-type
 * line goes away. It also deletes cadastral reference records and checks whether the entry's VAT
 * records were already settled, including records carried over from the previous year. Both
 * analytic checks put their findings as text into the shared incident lists _lstIncidBloq and
 * _lstIncidNoBloq, and MensajeNivelAnalitico builds the per-plan messages for both.
 * _RestarNumeroFactura first asks _EsUltimoRegistroIva and ExisteFacturaCompraVenta whether to
 * act, then calls _PrevisionesRelacionadas, then the CONTABILIDAD counter routines, and finally
 * _RevisarNumerosFacturas. For sales entries, _IvaLiquidado uses ivareperExenLiquidadoEjerAnt
 * before it scans the lines.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel; // Para uso de BindingList()


using brinoria.db;
using brinoria.@global;
using brinoria.interficies; // Para uso de los interface interficie
using brinoria.functions;
using brinoria.ewbase;

using brinoria.formul.Forms; // Para uso e formularios. 

#endregion

namespace brinoria.contabilidad
{
    // 2022/08/17. Se incluye IGestionDocumental
    public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
    {
        #region Miembros

        /// <summary>
        /// Checks every line flagged _Secundaria against the analytic plans of its account and
        /// returns false when any check fails. tlAddBloqueantes decides whether
        /// MensajeNivelAnalitico files blocking or non-blocking incidents, and it also enables the
        /// per-plan level checks of AsientosLinea. The method returns true at once when the company
        /// variable wl_secundar is false.
        /// </summary>
        bool RevisarImporteSecundarias(bool tlAddBloqueantes = false)
        {
            // 2018/06/24. Si la empresa no utiliza planes analíticos sale de la función.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) == false)
                return true;

            bool lbRes = true;
            // Keeps the "not all plans informed" warning to at most one per call, even when
            // several lines lack plans.
            bool lbIncidAnadida = false;
            // These lists hold the accounts flagged for each plan on the current line. They are
            // passed by reference to RevisarImporteSecundaria and emptied at the end of each
            // iteration, so each message names only that line's accounts.
            List<string> lstCuen1 = new List<string>();
            List<string> lstCuen2 = new List<string>();

            foreach (IAsientosLinea lin in this._Lineas.Where(lin => lin._Secundaria == true))
            {
              
                // Advances the progress form, when one is attached, once per analytic line.
                _ofrmProgreso?._PerformStep();
                // 2018/05/30. Se obtienen los datos de la cuenta secundaria.
                List<string> lstSecundarias = new List<string>(this.PlanesAnaliticos(lin._Cuenta).Cast<string>().ToList());

                // 2018/11/06. Se traslada para la misma función.
                RevisarImporteSecundaria(lin, lin._PlanContable1, ref lstSecundarias, ref lstCuen1, tlAddBloqueantes);

                // lstSecundarias starts as every plan defined for the account. Whatever is still
                // in it after both calls is what the leftover-plans check below treats as
                // uninformed.
                RevisarImporteSecundaria(lin, lin._PlanContable2, ref lstSecundarias, ref lstCuen2, tlAddBloqueantes);

                // 2021/03/22. Si nos llega la coletilla _Todacuen no mostramos los mensajes
                if (!_lTodacuen)
                {
                    // The message call comes before "&& lbRes", so it always runs and records its
                    // incident even after an earlier line has failed. Putting lbRes first would
                    // short-circuit it away. The whole block is skipped while _lTodacuen is set.
                    lbRes = MensajeNivelAnalitico("1", lstCuen1, tlAddBloqueantes) && lbRes;
                    lbRes = MensajeNivelAnalitico("2", lstCuen2, tlAddBloqueantes) && lbRes;
                }
                

                // 2018/07/18. Si existen cuentas que no tienen informada todos los planes y/o niveles analíticos definidos muestra el mensaje.
                // 2020/07/30. Los asientos de regularización pueden generar cuentas sin poder informar las secundarias (cuenta destino)
                bool lbRegula = (lin._Tipo_mov == 7 || lin._Tipo_mov == 10 ) ? true : false;

                // The non-blocking warning is added only for manually entered lines that still
                // have plans left over, outside _lTodacuen mode. Movement types 7 and 10 are
                // excluded; the existing note ties them to regularization entries whose
                // destination account cannot carry analytic data.
                if (lstSecundarias.Count() > 0 && lbIncidAnadida == false && _lTodacuen == false 
                    && !lbRegula
                    && lin._Manual)
                {
                    lbIncidAnadida = true;
                    _lstIncidNoBloq.Add("Existen cuentas contables que no tienen informados todos los planes y/o niveles analíticos definidos en su ficha.");
                }

                // 2018/11/06. Se traslada para la misma función.
                if (tlAddBloqueantes && !string.IsNullOrWhiteSpace(lin._PlanContable1))
                {
                    // The cast to AsientosLinea, which throws if the line is another
                    // IAsientosLinea type, exposes _RevisarImporteNivelesAnaliticos. A blank
                    // result passes, while any text fails the check and is stored as a blocking
                    // incident.
                    string lcMsg = ((AsientosLinea)lin)._RevisarImporteNivelesAnaliticos(lin._PlanContable1);
                    if (!string.IsNullOrWhiteSpace(lcMsg))
                    {
                        lbRes = false;
                        _lstIncidBloq.Add(lcMsg);
                    }
                }

                if (tlAddBloqueantes && !string.IsNullOrWhiteSpace(lin._PlanContable2))
                {
                    string lcMsg = ((AsientosLinea)lin)._RevisarImporteNivelesAnaliticos(lin._PlanContable2);
                    if (!string.IsNullOrWhiteSpace(lcMsg))
                    {
                        lbRes = false;
                        _lstIncidBloq.Add(lcMsg);
                    }
                }


                // Resetting the three lists here keeps one line's accounts out of the next line's
                // messages.
                lstSecundarias.Clear();
                lstCuen1.Clear();
                lstCuen2.Clear();
            }

            // The result is false if any message or blocking level check failed on any line,
            // because each step combines with the earlier value through &&.
            return lbRes;
        }

        /// <summary>
        /// Foreign-currency counterpart of RevisarImporteSecundarias. It compares each analytic
        /// line's DebeDiv + HaberDiv with the currency totals of its plans and reports the accounts
        /// that do not match through MensajeNivelAnalitico, with the entry's currency symbol
        /// appended. It returns true without any checks when wl_secundar is false.
        /// </summary>
        bool RevisarImporteSecundariasDivisa(bool tlAddBloqueantes = false)
        {
            bool lbRes = true;
            // 2018/06/25. Si la empresa no utiliza planes analíticos sale de la función.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")))
            {

                List<string> lstCuen1 = new List<string>();
                List<string> lstCuen2 = new List<string>();
                decimal ldImpApunte;

                foreach (IAsientosLinea lin in this._Lineas.Where(lin => lin._Secundaria == true))
                {
                   
                    _ofrmProgreso?._PerformStep();
                    // 2018/05/30. Se obtienen los datos de la cuenta secundaria.
                    List<string> lstSecundarias = new List<string>(this.PlanesAnaliticos(lin._Cuenta).Cast<string>().ToList());
                    if (!string.IsNullOrWhiteSpace(lin._PlanContable1) && lin._TotalNivelesAnaliticos.ContainsKey(lin._PlanContable1))
                    {
                        // Element [1] of the plan's currency totals is tested first, and element
                        // [2] only when [1] is not flagged. The second clause flips with the mode:
                        // blocking mode flags a non-zero total that differs from the line, and
                        // non-blocking mode flags a zero total on a line that has an amount.
                        // Example: DebeDiv 100, HaberDiv 0 and a [1] total of 60 is flagged in
                        // blocking mode, while a [1] total of 0 is flagged only in non-blocking
                        // mode.
                        ldImpApunte = lin._TotalNivelesAnaliticosDivisa[lin._PlanContable1][1];
                        if (lin._DebeDiv + lin._HaberDiv != ldImpApunte && (tlAddBloqueantes ? ldImpApunte != 0m : ldImpApunte == 0m))
                        {
                            lstCuen1.Add(lin._Cuenta);
                        }
                        else
                        {
                            ldImpApunte = lin._TotalNivelesAnaliticosDivisa[lin._PlanContable1][2];
                            if (lin._DebeDiv + lin._HaberDiv != ldImpApunte && (tlAddBloqueantes ? ldImpApunte != 0m : ldImpApunte == 0m))
                            {
                                lstCuen1.Add(lin._Cuenta);
                            }
                        }
                        // Removing the plan marks it as informed. The list is not used for any
                        // message in this method and is cleared at the end of the iteration.
                        if (lstSecundarias.Contains(lin._PlanContable1))
                        {
                            lstSecundarias.Remove(lin._PlanContable1);
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(lin._PlanContable2) && lin._TotalNivelesAnaliticos.ContainsKey(lin._PlanContable2))
                    {

                        ldImpApunte = lin._TotalNivelesAnaliticosDivisa[lin._PlanContable2][1];
                        if (lin._DebeDiv + lin._HaberDiv != ldImpApunte && (tlAddBloqueantes ? ldImpApunte != 0m : ldImpApunte == 0m))
                        {
                            lstCuen2.Add(lin._Cuenta);
                        }
                        else
                        {
                            ldImpApunte = lin._TotalNivelesAnaliticosDivisa[lin._PlanContable2][2];
                            if (lin._DebeDiv + lin._HaberDiv != ldImpApunte && (tlAddBloqueantes ? ldImpApunte != 0m : ldImpApunte == 0m))
                            {
                                lstCuen2.Add(lin._Cuenta);
                            }
                        }
                        if (lstSecundarias.Contains(lin._PlanContable2))
                        {
                            lstSecundarias.Remove(lin._PlanContable2);
                        }
                    }
                    // lbRes is reassigned for each line, but lstCuen1 and lstCuen2 are never
                    // emptied inside this loop. The calls made on the last line therefore see
                    // every account flagged on any line, and those calls decide the returned
                    // value.
                    lbRes = MensajeNivelAnalitico("1", lstCuen1, tlAddBloqueantes, true);
                    lbRes = MensajeNivelAnalitico("2", lstCuen2, tlAddBloqueantes, true) && lbRes;
                    
                    lstSecundarias.Clear();
                }
            }
            return lbRes;
        }

        /// <summary>
        /// Turns one plan's flagged accounts into a single incident text and returns false, or
        /// returns true when tlstCuentas is empty. The wording and the target list follow
        /// tlAddBloqueantes, the word "código" or "nivel" follows _EmpresaPlanAnaliticoCompleto,
        /// and a currency symbol in brackets is appended for currency checks or multi-currency
        /// entries.
        /// </summary>
        bool MensajeNivelAnalitico(string tcPlan, List<string> tlstCuentas, bool tlAddBloqueantes = false, bool tlDivisa = false)
        {
            if (tlstCuentas.Count == 0)
            {
                // 2018/06/27. No hay cuentas con incidencias
                return true;
            }

            IEnumerable<string> lstCtasImporte = tlstCuentas.Distinct();

            // Duplicates are removed before counting, so accounts [A, A, B] give lnCont 2, the
            // plural "las cuentas" and two names in the text.
            int lnCont = lstCtasImporte.Count();
            if (lnCont > 0)
            {
                string lcMensaje;
                if (tlAddBloqueantes)
                {
                    lcMensaje = "El importe del " + (_EmpresaPlanAnaliticoCompleto == true ? "código" : "nivel") + " analítico del plan contable " + tcPlan + " no coincide con el importe de la línea del asiento. Revise " + (lnCont == 1 ? "la cuenta " : "las cuentas ");
                }
                else
                {
                    lcMensaje = "No se ha repartido el importe del " + (_EmpresaPlanAnaliticoCompleto == true ? "código" : "nivel") + " analítico del plan contable " + tcPlan + ". Revise " + (lnCont == 1 ? "la cuenta " : "las cuentas ");
                }
                int lnPos = 1;
                foreach (string lcCta in lstCtasImporte)
                {
                    // Builds the readable list by putting a comma before each middle name and " y
                    // " before the last one. For example, A, B, C becomes "A, B y C". With a
                    // single account no separator is added.
                    if (lnPos > 1) { lcMensaje = lcMensaje + (lnCont == lnPos ? " y " : ", "); }
                    lcMensaje = lcMensaje + lcCta;
                    lnPos++;
                }
                // For currency checks the symbol comes from the entry's _oDivisa. Otherwise the
                // global currency symbol is added, and only for multi-currency entries, so the
                // message names the currency of the compared amounts.
                if (tlDivisa)
                {
                    lcMensaje = lcMensaje + "(" + _oDivisa._ObtenerSimboloDivisa() + ")";
                }
                else if (_Multidivisa)
                {
                    lcMensaje = (lcMensaje + "(" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa()) + ")";
                }
                lcMensaje = lcMensaje + ".";

                // Returns false in either mode, so non-blocking findings also make the calling
                // check fail.
                if (tlAddBloqueantes)
                {
                    _lstIncidBloq.Add(lcMensaje);
                }
                else
                {
                    _lstIncidNoBloq.Add(lcMensaje);
                }

                // false -> No se ha pasado la validación
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Comprueba si la última línea con registro de iva.
        /// </summary>
        /// <param name="tcFactura"></param>
        /// <returns></returns>
        protected internal bool _EsUltimoRegistroIva(int tnLinea = 0, string tcFactura = "")
        {
            // Returns true only when no line other than tnLinea carries a VAT, retention or
            // exempt-VAT record for invoice tcFactura. A blank invoice gives false, so callers do
            // nothing for lines without an invoice number.
            if (string.IsNullOrWhiteSpace(tcFactura))
            {
                return (false);
            }

            string lcCuenta = string.Empty;
            // The account filter applies only to purchase-invoice entries when a line number is
            // given. That line's VAT, retention or exempt account, or its supplier, limits the
            // search to records with the same account. In every other case lcCuenta stays empty
            // and every record of the invoice counts.
            if (tnLinea != 0)
            {
                // 2018/08/01. Para el asiento de factura de compra, se obtiene el código de la cuenta.
                if (_TipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                {
                    // El asiento existe
                    IAsientosLinea lin = _Lineas.Where(l => l._Linea == tnLinea).FirstOrDefault();
                    if (lin != null)
                    {
                        // 2018/08/10. Si es línea de iva, retención o iva exento se recupera la cuenta, si no es ninguna de estas se recupera el código del proveedor.
                        lcCuenta = lin._EsIva ? lin._DatosIva._Cuenta
                            : lin._EsRetencion ? lin._DatosRetencion._Cuenta
                            : lin._EsIvaExento ? lin._DatosIvaExento._Cuenta
                            : lin._Proveedor;
                    }
                } // AsientoFacturaCompra
            }

            // 2018/05/28. Se comprueba si ya existe una línea con el mismo iva
            IEnumerable<IAsientosLinea> linIva = this._Lineas.Where(iva => iva._EsIva == true && iva._Linea != tnLinea && iva._DatosIva._Factura == tcFactura && (!string.IsNullOrWhiteSpace(lcCuenta) ? iva._DatosIva._Cuenta == lcCuenta : true));
            // Where never returns null, so these null checks always pass and Count() > 0 is what
            // decides.
            if (linIva != null)
            {
                if (linIva.Count() > 0)
                {
                    return (false);
                }
            }

            // 2018/05/28. Se comprueba si ya existe otra línea con retenciones
            IEnumerable<IAsientosLinea> linReten = this._Lineas.Where(ret => ret._EsRetencion == true && ret._Linea != tnLinea && ret._DatosRetencion._Factura == tcFactura && (!string.IsNullOrWhiteSpace(lcCuenta) ? ret._DatosRetencion._Cuenta == lcCuenta : true));
            if (linReten != null)
            {
                if (linReten.Count() > 0)
                {
                    return (false);
                }
            }

            // 2019/04/29. Se comprueba si ya existe otra línea con iva exento
            IEnumerable<IAsientosLinea> linIvaEx = this._Lineas.Where(exen => exen._EsIvaExento == true && exen._Linea != tnLinea && exen._DatosIvaExento._Factura == tcFactura && (!string.IsNullOrWhiteSpace(lcCuenta) ? exen._DatosIvaExento._Cuenta == lcCuenta : true));
            if (linIvaEx != null)
            {
                if (linIvaEx.Count() > 0)
                {
                    return (false);
                }
            }

            // No existe más registros -> es el último
            return (true);
        }


        /// <summary>
        /// 2018/05/29. Comprueba cuando solo existe línea base e iva, si se ha modificado el número para actualizarlo en 
        /// la base de datos.
        /// </summary>
        /// <param name="tnLinea"></param>
        protected internal void _RevisarNumerosFacturas(int tnLinea = -1 )
        {
            // 2018/08/07. Se ha de mejorar, ya que es posible que el asiento no tenga las lineas de ningún tipo facturación y el método _Facturas no existe.
            if (_Facturas != null)
            {
                // An existing but empty _Facturas stops here. A null _Facturas falls through and
                // still revisits the lines, while more than two invoices means nothing is
                // revisited.
                if (_Facturas.Count() == 0)
                    return;
            }


            // 2022/05/26. Detectado sobre carga de objetos.  Revisar la existencia del objeto 
            if (_Facturas == null || 
               (_Facturas != null  && _Facturas.Count() <= 2))
                _Lineas.Where(lin => lin._Linea != tnLinea).ToList().ForEach(lin =>
            {
               ((AsientosLinea)lin)._RevisarNumeroFacturaOtrasLineas();
               // This return leaves only the lambda for the current line, so ForEach still visits
               // every remaining line except tnLinea.
               return;
            });
        }

        protected internal void _RestarNumeroFactura( eTipoAsiento teTipoFactura, IAsientosLinea toAsientoLinea, bool tlPrevisiones = true)
        {
            int lnLinea = toAsientoLinea != null ? toAsientoLinea._Linea : 0;
            string lcFactura = toAsientoLinea != null ? toAsientoLinea._Factura : string.Empty;
            // 2018/08/29. Se comprueba datos de cuenta
            string lcCuenta = toAsientoLinea == null ? string.Empty
                                            : toAsientoLinea._EsIva ? toAsientoLinea._DatosIva._Cuenta
                                            : toAsientoLinea._EsRetencion ? toAsientoLinea._DatosRetencion._Cuenta
                                            : toAsientoLinea._EsIvaExento ? toAsientoLinea._DatosIvaExento._Cuenta
                                            : toAsientoLinea._Proveedor;
            // Stops while any other line still refers to the invoice, so numbering is touched only
            // when this line is the invoice's last VAT, retention or exempt record.
            if (_EsUltimoRegistroIva(lnLinea, lcFactura)== false)
                return;

           // 2018/05/29. Si se están modificando facturas repetidas, no se ejecuta.
           // 2018/08/29. Si la factura existe, no se hace nada.
           if (ExisteFacturaCompraVenta(false, true, lcFactura, lcCuenta, false) == true)
                return;

            // 2018/05/31. se añade parámetro
            if (tlPrevisiones == true)
            {
                // Forecasts are handled before the counter, and this also happens while invoices
                // are being repeated (_llRepeticionFacturas). Passing tlPrevisiones as false skips
                // this step.
                _PrevisionesRelacionadas(teTipoFactura, lcFactura, lcCuenta);
            }

            bool lbRes = false;
            bool lbComunitario = false;

            if (toAsientoLinea != null)
            {
                // A line counts as intra-community either directly or, for VAT lines, when its VAT
                // type, code and rate have an intra-community equivalent. Such lines take the
                // purchase path below even on a sales entry.
                lbComunitario = ((AsientosLinea)toAsientoLinea)._Comunitario();
                if (!lbComunitario && toAsientoLinea._EsIva)
                {
                    lbComunitario = ((AsientosLinea)toAsientoLinea)._EquivalenteComunitario(toAsientoLinea._DatosIva._eTipoIVA, toAsientoLinea._DatosIva._TipoIva, toAsientoLinea._DatosIva._IVA);
                }
            }

            // 2019/10/15. Se ha de poder ejecutar.
            if (!_llRepeticionFacturas)
            {
                // Se comprueba que no estemos en proceso de repetición de facturas.
                if (teTipoFactura == eTipoAsiento.AsientoFacturaVenta && !lbComunitario)
                {
                    // Factura de venta
                    lbRes = CONTABILIDAD._Resta_Numero_Factura_Venta(_Empresa, lcFactura);
                }
                else if (teTipoFactura == eTipoAsiento.AsientoFacturaCompra | lbComunitario)
                {
                    // 2018/05/22. Factura de compra y venta intracomunitaria de bienes
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factucom")))
                    {
                        // Actualizamos el número de factura de compra
                        lbRes = CONTABILIDAD._Resta_Numero_Factura_Compra(_Empresa, lcFactura);
                    }
                    else
                    {
                        // When wl_factucom is false, no counter call is made, but lbRes is still
                        // set to true so the cleanup below runs.
                        lbRes = true;
                    }
                }
            }

            // Only after a successful counter call, or a skipped purchase counter, is _Proveedor
            // cleared and _RevisarNumerosFacturas re-run with its default line number.
            if (lbRes == true)
            {
                _Proveedor = "";
                _RevisarNumerosFacturas();
            }
        }

        /// <summary>
        /// Calls _Delete on each record in _DatosReferenciaCatastral. The returned value is set to
        /// true once and not changed afterwards, whatever those calls do.
        /// </summary>
        protected internal bool _DeleteDocumentosRelacionados(string tcAsi, bool tlDesdeBorrarAsiento=false)
        {
            bool lbRes = true;

            foreach (IAsientosDatosReferenciaCatastral loRefCat in _DatosReferenciaCatastral)
            {
                loRefCat._Delete();
            }

            return lbRes;
        }

        /// <summary>
        /// Se le ha pasado para poder hacer el delete lo mas rapido posible.
        /// </summary>
        /// <param name="teTipoAsiento"></param>
        /// <param name="tcFactura"></param>
        protected internal void _PrevisionesRelacionadas( eTipoAsiento teTipoAsiento, string tcFactura, string tcCuenta)
        {
            // Acts only for entries whose _Tipo is "0" and whose type is a sales or purchase
            // invoice. Purchase forecasts are deleted by invoice and account, but only when _Fecha
            // lies within wd_periodoini to wd_periodofin; outside that range the user is told to
            // delete them by hand and nothing is removed. Sales forecasts are deleted by invoice
            // alone, with no date check.
            if (_Tipo == "0")
            {
                // Se comprueban las factura relacionadas
                if (teTipoAsiento == eTipoAsiento.AsientoFacturaVenta || teTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                {
                    if (teTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                    {
                        if (_Fecha < Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")) || _Fecha > Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")))
                        {
                            _MessageBox("El asiento actual pertenece a otro periodo. Deberá borrar las previsiones de la factura de compra manualmente.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            return;
                        }
                   
                        //tcCuenta solo se rellena cuando el asiento es de tipo factura de compra.
                        BorrarPrevisionCompra( tcFactura, tcCuenta);
                    }
                    else
                    {
                        BorrarPrevisionVenta(tcFactura);
                    }
                }
            }
        }


        protected internal void _PrevisionesRelacionadas(eTipoAsiento teTipoAsiento, string tcFactura)
        {
            // In this overload the account is empty, and that empty string reaches
            // BorrarPrevisionCompra for purchase entries.
            _PrevisionesRelacionadas(teTipoAsiento, tcFactura, "");
        }

        protected internal bool _IvaLiquidado(string tcFactura = "", bool tlPresentarMensaje =true)
        {
            // Returns true when the entry's VAT records for tcFactura, or for all invoices when it
            // is blank, are already settled and the caller should stop. Only entries with _Tipo
            // "0" and a sales or purchase type are checked; all others return false.
            bool lbRes = false;
            if (_Tipo == "0")
            {
                if (_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta || _eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                {
                    if (_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                    {
                        // 2019/12/28. Se ha de reemplazar la comprobación ya que en todos los ejercicios ya no existe
                        // esta tabla.
                        int lnLiq_op;

                        // 2019/12/28. Empresa ejercicio anterior.
                        lbRes = ivareperExenLiquidadoEjerAnt(tcFactura, out lnLiq_op);
                        // For sales entries, the previous year's settlement is checked first. With
                        // tlPresentarMensaje, the user is told which year (_lcAny minus one) and
                        // period to unsettle, and true is returned without a prompt. Without the
                        // message, lbRes stays true through the line scans below, because they
                        // only ever set it to true.
                        if (lbRes)
                        {
                            if (tlPresentarMensaje)
                            {
                                string lcPeriodoAux = Convert.ToString(Convert.ToInt32(_lcAny) - 1);
                                string lcPeriodo = Convert.ToString(lnLiq_op);
                                string lcIVA = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                                _MessageBox("El registro de " + lcIVA + " ha sido liquidado en el ejercicio: " + lcPeriodoAux + ", periodo: " + lcPeriodo + "." +
                                    Environment.NewLine + Environment.NewLine +
                                    "Para poder eliminar el asiento de la factura, acceda al ejercicio: " + lcPeriodoAux + " y desliquide el periodo: " + lcPeriodo + ".", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                return lbRes;
                            }
                        }  
                    }

                    // A line counts as settled when _Liquidacion or _LiqOp is above zero. Input
                    // VAT lines are checked first, then output VAT lines, then exempt lines, which
                    // also need a non-null _DatosIvaExento. The first kind that matches sets
                    // lbRes.
                    IEnumerable<IAsientosLinea> lin2 = this._Lineas.Where(iva => iva._TipoLinea == eTipoCuenta.IVASoportado &
                                (!string.IsNullOrWhiteSpace(tcFactura) ? iva._Factura == tcFactura : true) &&
                                (iva._DatosIva._Liquidacion > 0 || iva._DatosIva._LiqOp > 0));

                    if (lin2 != null && lin2.Count() > 0)
                    {
                        lbRes = true;
                    }
                    else
                    {
                        IEnumerable<IAsientosLinea> lin6 = this._Lineas.Where(iva => iva._TipoLinea == eTipoCuenta.IVARepercutido &
                                (!string.IsNullOrWhiteSpace(tcFactura) ? iva._Factura == tcFactura : true) &&
                                (iva._DatosIva._Liquidacion > 0 || iva._DatosIva._LiqOp > 0));

                        if (lin6 != null && lin6.Count() > 0)
                        {
                            lbRes = true;
                        }
                        else
                        {
                            IEnumerable<IAsientosLinea> lin13 = this._Lineas.Where(iva => iva._EsIvaExento && iva._DatosIvaExento != null &&
                                (!string.IsNullOrWhiteSpace(tcFactura) ? iva._Factura == tcFactura : true) &&
                                (iva._DatosIvaExento._Liquidacion > 0 || iva._DatosIvaExento._LiqOp > 0));

                            if (lin13 != null && lin13.Count() > 0)
                            {
                                lbRes = true;
                            }
                        }
                    }

                    if (lbRes == true)
                    {
                        if ( tlPresentarMensaje)
                        {
                            string loIvaContable = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                            // The user may choose to continue: answering Yes turns the result into
                            // false so the caller proceeds. The final argument passes Yes when
                            // there is no _oForm and No otherwise.
                            if (_MessageBox("Existen registros de " + loIvaContable + " liquidados relacionados con este asiento." + Environment.NewLine + "¿Desea continuar?",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, _oForm == null ? DialogResult.Yes : DialogResult.No) == DialogResult.Yes)
                            {
                                lbRes = false;
                            }
                        }
                    }
                }
            }
            return lbRes;
        }

        private bool ivareperExenLiquidadoEjerAnt(string tcFactura, out int tnLiq_Op)
        {
            // Looks at lines carried over from the previous year (_TrasEjAnt) and checks whether
            // their record in ivareper, or failing that in iva_exen with tipo=2, has a non-zero
            // liq_op. The first non-zero value is returned in tnLiq_Op and ends the search;
            // tnLiq_Op stays 0 when nothing is found.
            bool lbLiquidado = false;
            string lcAsi = string.Empty;
            string lcFactura = string.Empty;
            string lcEmpresa = string.Empty;
            string lcSQL = string.Empty;

            tnLiq_Op = 0;
            // 2019/12/28. Se ha de reemplazar la comprobación ya que en todos los ejercicios ya no existe
            // esta tabla.
            IEnumerable<IAsientosLinea> lin6 = this._Lineas.Where(iva => iva._TipoLinea == eTipoCuenta.IVARepercutido &
                (!string.IsNullOrWhiteSpace(tcFactura) ? iva._Factura == tcFactura : true) && (iva._DatosIva._TrasEjAnt));

            // Queries run only when _DicEjerAntDatos has entries. Otherwise no line can be found
            // settled and the section adds nothing.
            if (lin6 != null && lin6.Count() > 0)
            { 
                foreach (IAsientosLinea lin in lin6)
                {
                    lcAsi = lin._DatosIva._Asi;
                    lcFactura = lin._DatosIva._Factura;
                    // Lo buscamos en las lineas de otras empresas
                    if (_DicEjerAntDatos.Count > 0)
                    {
                        // Rows are matched on company, invoice, source entry and asiejepost true,
                        // and only the first row's liq_op is read.
                        lcSQL = "Select liq_op From " + DB.SQLDatabase("gestion-1", "ivareper") + " where empresa = " + DB.SQLString(_lcEmpresa) +
                            " and numfra=" + DB.SQLString(lcFactura) + " and asi=" + DB.SQLString(lcAsi) + " and asiejepost=" + DB.SQLTrue();
                        DataTable ldtTable = new DataTable();

                        DB.SQLExec(lcSQL, ref ldtTable);
                        if (ldtTable.Rows.Count > 0)
                        {
                            int liq = Convert.ToInt32(ldtTable.Rows[0]["liq_op"]);
                            lbLiquidado = liq == 0 ? false : true;
                            if (lbLiquidado)
                            {
                                tnLiq_Op = liq;
                            }
                        }

                        // The table is disposed after each query, before the break can leave the
                        // loop.
                        FUNCTIONS._DisposeDatatable(ldtTable);

                        if (lbLiquidado)
                        {
                            break;
                        }
                    }
                }
            }

            // Exempt records are looked up only when no output-VAT record was found settled.
            if (lbLiquidado == false)
            {
                // 2019/12/28. Se ha de reemplazar la comprobación ya que en todos los ejercicios ya no existe
                // esta tabla.
                IEnumerable<IAsientosLinea> lin13 = this._Lineas.Where(iva => iva._EsIvaExento && iva._DatosIvaExento != null &&
                    (!string.IsNullOrWhiteSpace(tcFactura) ? iva._Factura == tcFactura : true) && (iva._DatosIvaExento._TrasEjAnt));


                if (lin13 != null && lin13.Count() > 0)
                {
                    foreach (IAsientosLinea lin in lin13)
                    {
                        lcAsi = lin._DatosIvaExento._Asi;
                        lcFactura = lin._DatosIvaExento._Factura;
                        // Lo buscamos en las lineas de otras empresas
                        if (_DicEjerAntDatos.Count > 0)
                        {
                            lcSQL = "Select liq_op From " + DB.SQLDatabase("gestion-1", "iva_exen") + " where empresa = " + DB.SQLString(_lcEmpresa) +
                                " and factura=" + DB.SQLString(lcFactura) + " and asi=" + DB.SQLString(lcAsi) + " and tipo=2" + " and asiejepost=" + DB.SQLTrue();
                            DataTable ldtTable = new DataTable();

                            DB.SQLExec(lcSQL, ref ldtTable);
                            if (ldtTable.Rows.Count > 0)
                            {
                                int liq = Convert.ToInt32(ldtTable.Rows[0]["liq_op"]);
                                lbLiquidado = liq == 0 ? false : true;
                                if (lbLiquidado)
                                {
                                    tnLiq_Op = liq;
                                }
                            }

                            FUNCTIONS._DisposeDatatable(ldtTable);

                            if (lbLiquidado)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            // A result of false with tnLiq_Op at 0 means that neither lookup found a settled
            // record.
            return lbLiquidado;
        }
        #endregion
    }
}
