/*
 * Posts a promissory-note remittance to the ledger and maintains the records that depend on it.
 * contabRemPagaresVencim is the entry point. It can first post a discounted-effects entry, then
 * calls generarAsientosVencimientosPagares, which writes one entry per due date and hands each
 * group to actualizarCamposCobroEnPagares. That method marks the linked forecasts through
 * actualizarCamposCobroEnPagarePreviCls and stamps the note records. Other helpers create the
 * remittance header, add note rows to the detail grid, collect the entry keys tied to the
 * remittance, recalculate customer risk, stamp remittance data on forecasts and print forecast
 * receipts. State is shared through the partial class fields, such as _Numero, _Fecha, _cEmpresa,
 * _Error_Message and the detail collections.
 */
using brinoria.contabilidad;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.global;
using brinoria.functions;
using brinoria.formul.Classes;
using brinoria.db;
using brinoria.cliente;
using static brinoria.cliente.DocPrintRecibo;
using brinoria.ewbase;
using brinoria.enumerations;
using static brinoria.contabilidad.RemesaBancariaCobro;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase Mantenimiento de Remesa Bancaria
    /// </summary>
    public partial class RemesaBancariaCobro: RemesaBancaria 
    {
        /// <summary>
        /// Genera los asientos para una remesa de pagarés emitidos a vencimiento.
        /// </summary>
        private bool contabRemPagaresVencim(AsiRemCtaEfecDesc teUtilizarCtaEfecDesc, DateTime dtFechaAsiento, string tcCuentaContableBanco)
        {
            // bRet starts true so that the NoUtilizarEfecD path reaches the per-date step without
            // a preliminary entry.
            bool bRet = true;
            string lcAsiRemEfectosDesc = "";
            string lcCuentaEfectosDescBanco = "";

            // Stays empty when no discounted-effects entry is made. It is passed by ref, so the
            // first per-date entry then becomes the remittance entry stored in _Asi.
            string lcAsiRemesa = "";
            try
            {
                // In both branches the bank account is what is passed on. The branches differ only
                // in whether a discounted-effects account is resolved and a preliminary entry is
                // posted dated dtFechaAsiento, which is the only use of that parameter.
                if (teUtilizarCtaEfecDesc == AsiRemCtaEfecDesc.NoUtilizarEfecD)
                {
                    lcAsiRemEfectosDesc = tcCuentaContableBanco;
                }
                else
                {
                    lcAsiRemEfectosDesc = tcCuentaContableBanco;
                    lcCuentaEfectosDescBanco = cuentaEfectosDescontadosBanco(lcAsiRemEfectosDesc);

                    // If this posting fails, the method returns before any per-date entry is
                    // written, and lcAsiRemesa is not used.
                    bRet = generarAsiEfecDescBanco(lcAsiRemEfectosDesc, lcCuentaEfectosDescBanco, dtFechaAsiento, $"REMESA DE PAGARÉS Nº {_Numero.Trim()}", out lcAsiRemesa);
                    if (!bRet)
                    {
                        return false;
                    }
                }
                // Per-date entries debit the bank account in NoUtilizarEfecD mode and the
                // discounted-effects account otherwise. Each group's notes and forecasts are
                // updated as part of this call.
                bRet = generarAsientosVencimientosPagares(teUtilizarCtaEfecDesc, lcAsiRemEfectosDesc, lcCuentaEfectosDescBanco, ref lcAsiRemesa);
                if (!bRet)
                {
                    return false;
                }
                else
                {
                    // The header is marked posted only after every per-date entry and update has
                    // succeeded. It is then saved, so a failed save leaves the ledger entries in
                    // place and only the error message records it.
                    _Asi = lcAsiRemesa;
                    _Asentada = true;
                    // _EfecDto is raised only when no discounted-effects account is used and
                    // _lRecc is set.
                    if (teUtilizarCtaEfecDesc == AsiRemCtaEfecDesc.NoUtilizarEfecD && _lRecc)
                    {
                        _EfecDto = true;
                    }
                    bRet = _Save();
                    if (!bRet)
                    {
                        _Error_Message = @"No se pudieron actualizar los datos en la remesa.";
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Produces one ledger entry per distinct _Vencim among the full detail lines, dated that
        /// due date. Example: notes of 100 and 250 on one date and 80 on a later date give two
        /// entries. The first debits 350 and credits 100 and 250; the second debits 80 and credits
        /// 80. With no full lines the loop never runs and false is returned.
        /// </summary>
        private bool generarAsientosVencimientosPagares(AsiRemCtaEfecDesc teAsiCtaEfecDesc, string tcCuentaContableBanco, string tcCuentaContablaEfecDescBanco, ref string tcAsiRemesa)
        {
            bool bRet = false;
            DateTime ldFechaVencimiento;
            DateTime? ldFechaDescuento = null;

            string lcPagare = "";
            string lcCuenta = "";
            string lcCuentaContable = "";
            string lcAsientoPrimera = "";
            decimal lnImporte = 0;
            List<Tuple<string, string>> listPagares = new List<Tuple<string, string>>();
            // Only the first saved entry is copied into tcAsiRemesa, and only when the caller did
            // not already supply one.
            bool emptyAsi = String.IsNullOrWhiteSpace(tcAsiRemesa);
            // Ordering before grouping makes the entries, and therefore the first one captured,
            // follow ascending due date.
            foreach (var item in remesaBancariaDetallePagares._Items.Where(p => p.Fila_Plena()).OrderBy(p => p._Vencim).GroupBy(g => g._Vencim).Select(g => new { vencim = g.Key, importe = g.Sum(x => x._Importe), pagares = g.ToList() }))
            {
                ldFechaVencimiento = Convert.ToDateTime(item.vencim);

                Asientos lcAsientos = asientoNuevo(ldFechaVencimiento);
                // A single debit line carries the group total, so it balances the sum of the
                // credit lines added below for the same group.
                asientoNuevaLinea(lcAsientos, teAsiCtaEfecDesc == AsiRemCtaEfecDesc.NoUtilizarEfecD ? tcCuentaContableBanco : tcCuentaContablaEfecDescBanco, $"REMESA DE PAGARÉS Nº {_Numero.Trim()}", 1.0m, "D", item.importe);
                // The list is reused per group, so it holds only the notes of the current due date
                // when it is passed to the update step.
                listPagares.Clear();
                foreach (var itemPagare in item.pagares)
                {
                    lcPagare = itemPagare._Pagare;
                    lcCuenta = itemPagare._Cuenta;
                    lnImporte = itemPagare._Importe;
                    // A note is credited to its effects account only when
                    // _lAsentarPagaresCtaEfectos is on and an effects entry already exists for it.
                    // Otherwise the customer account in _Cuenta is credited directly.
                    if (_lAsentarPagaresCtaEfectos && existeAsientoPagareConEfectos(lcCuenta, lcPagare))
                    {
                        lcCuentaContable = cuentaEfecto(itemPagare._Cuenta);
                    }
                    else
                    {
                        lcCuentaContable = itemPagare._Cuenta;
                    }
                    asientoNuevaLinea(lcAsientos, lcCuentaContable, $"REMESA Nº {_Numero.Trim()} PAGARE Nº {lcPagare.ToUpper().Trim()} {ldFechaVencimiento.ToString(EW_GLOBAL._CustomFormatDate)}", 1.0m, "H", lnImporte);
                    // The original customer account is stored, not the chosen ledger account,
                    // because the update step looks detail lines up by note and customer.
                    listPagares.Add(new Tuple<string, string>(lcPagare, lcCuenta));
                }
                // Entries are saved group by group. A failure here returns at once, leaving the
                // earlier due dates already posted.
                bRet = lcAsientos._Save();
                if (!bRet)
                {
                    _Error_Message = lcAsientos._Mensaje_Error;
                    return false;
                }
                lcAsientoPrimera = lcAsientos._Asi_Primera_Linea();
                if (emptyAsi)
                {
                    tcAsiRemesa = lcAsientoPrimera;
                    emptyAsi = false;
                }
                // The discount date is _Fecha only in NoUtilizarEfecD mode. Otherwise it stays
                // null for every group.
                if (teAsiCtaEfecDesc == AsiRemCtaEfecDesc.NoUtilizarEfecD)
                {
                    ldFechaDescuento = _Fecha;
                }
                bRet = actualizarCamposCobroEnPagares(lcAsientoPrimera, ldFechaVencimiento, tcCuentaContableBanco, ldFechaDescuento, listPagares);
                if (!bRet)
                {
                    // Stops at the first failed update. Later due dates are then neither posted
                    // nor updated, and false is returned.
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Works in two modes. A null list processes every full detail line; a list processes only
        /// the (note, customer) pairs it names, found through _GetItem. For each note the linked
        /// forecasts are updated first, then the note record gets the entry, bank and entry date.
        /// The first failure stops the loop without undoing earlier writes.
        /// </summary>
        private bool actualizarCamposCobroEnPagares(string tcAsi, DateTime tdFechaAsiento, string tcCuentaContableBanco, DateTime? tdFechaDescuento = null, List<Tuple<string, string>> tlstPagares = null)
        {
            bool bRet = true;

            try
            {
                PagareCobro lPagareCobro;
                if (tlstPagares == null)
                {
                    foreach (var itemPagares in remesaBancariaDetallePagares._Items)
                    {
                        if (itemPagares.Fila_Plena())
                        {
                            bRet = actualizarCamposCobroEnPagarePreviCls(itemPagares._Empresa, itemPagares._Cuenta, itemPagares._Pagare, tcAsi, tdFechaAsiento, tcCuentaContableBanco, tdFechaDescuento);
                            if (!bRet)
                            {
                                break;
                            }
                            // Setting company, customer and note on a new PagareCobro is expected
                            // to load that record. Only when the state is MostrandoRegistro is it
                            // updated; a note with no record is skipped without error.
                            lPagareCobro = new PagareCobro();
                            lPagareCobro._Empresa = itemPagares._Empresa;
                            lPagareCobro._Cliente = itemPagares._Cuenta;
                            lPagareCobro._Pagare = itemPagares._Pagare;
                            if (lPagareCobro._Estado == _EstadosMantenimiento.MostrandoRegistro)
                            {
                                lPagareCobro._Asiento = tcAsi;
                                lPagareCobro._Banco = tcCuentaContableBanco;
                                lPagareCobro._Fecha_Ingreso = tdFechaAsiento;
                                // The note's collection fields are written after its forecasts. A
                                // save failure therefore leaves those forecasts already updated.
                                bRet = lPagareCobro._Save();
                                if (!bRet)
                                {
                                    _Error_Message = $"No se han podido actualizar los campos de cobro en el pagaré Cliente {itemPagares._Cuenta} Pagaré {itemPagares._Pagare}";
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A reusable key dictionary for _GetItem; both entries are overwritten on each
                    // iteration.
                    var lhPagaCli = new Dictionary<string, object>() { { "_Pagare", "" }, { "_Cuenta", "" } };
                    for (int i = 0; i < tlstPagares.Count; i++)
                    {
                        lhPagaCli["_Pagare"] = tlstPagares[i].Item1;
                        lhPagaCli["_Cuenta"] = tlstPagares[i].Item2;
                        RemesaBancariaDetallePagares.Linea lcLinea = remesaBancariaDetallePagares._GetItem(lhPagaCli);
                        // Pairs not found among the detail lines are skipped silently and do not
                        // affect the result.
                        if (lcLinea != null)
                        {
                            // As in the branch above, the discount date is passed on here, so
                            // forecasts reached through a list receive it too.
                            bRet = actualizarCamposCobroEnPagarePreviCls(lcLinea._Empresa, lcLinea._Cuenta, lcLinea._Pagare, tcAsi, tdFechaAsiento, tcCuentaContableBanco, tdFechaDescuento);
                            if (!bRet)
                            {
                                break;
                            }
                            lPagareCobro = new PagareCobro();
                            lPagareCobro._Empresa = lcLinea._Empresa;
                            lPagareCobro._Cliente = lcLinea._Cuenta;
                            lPagareCobro._Pagare = lcLinea._Pagare;
                            if (lPagareCobro._Estado == _EstadosMantenimiento.MostrandoRegistro)
                            {
                                lPagareCobro._Asiento = tcAsi;
                                lPagareCobro._Banco = tcCuentaContableBanco;
                                lPagareCobro._Fecha_Ingreso = tdFechaAsiento;
                                bRet = lPagareCobro._Save();
                                if (!bRet)
                                {
                                    _Error_Message = $"No se han podido actualizar los campos de cobro en el pagaré Cliente {lcLinea._Cuenta} Pagaré {lcLinea._Pagare}";
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Finds every forecast in comunes.previ_cl tied to this note by company, customer and
        /// note. Each forecast's primary key (company, period, invoice, order, unpaid, pending) is
        /// passed to actualizarCamposCobroEnPreviCl. If the query returns no rows, the result is
        /// the query's success value and nothing is updated.
        /// </summary>
        private bool actualizarCamposCobroEnPagarePreviCls(string tcEmpresa, string tcCuenta, string tcPagare, string tcAsi, DateTime tdFechaAsiento, string tcCuentaContableBanco, DateTime? tdFechaDescuento = null)
        {
            var lcPreviCl = new DataTable();
            bool bRet = false;
            try
            {
                bRet = DB.SQLExec($"select empresa, periodo, factura, orden,  impagado, pendiente, recc, cliente, emision, vencim, importe from {DB.SQLDatabase("comunes", "previ_cl")}" +
                    $" where empresa=" + DB.SQLString(tcEmpresa) + " and cliente=" + DB.SQLString(tcCuenta) + " and pagare=" + DB.SQLString(tcPagare), ref lcPreviCl);
                if (bRet)
                {
                    string lcEmpresa = "";
                    string lcFactura = "";
                    int lnPeriodo = 0;
                    DateTime ldEmision;
                    int lnOrden = 0;
                    int lnImpagado = 0;
                    int lnPendiente = 0;
                    decimal lnImporte = 0;
                    string lcCliente = "";
                    bool lbRecc = true;
                    // Only the key fields are used for the update call. The remaining columns are
                    // read into locals but do not take part in it.
                    foreach (DataRow dr in lcPreviCl.Rows)
                    {
                        lcEmpresa = Convert.ToString(dr["empresa"]);
                        lcFactura = Convert.ToString(dr["factura"]);
                        lnPeriodo = Convert.ToInt32(dr["periodo"]);
                        ldEmision = Convert.ToDateTime(dr["emision"]);
                        lnOrden = Convert.ToInt32(dr["orden"]);
                        lnImpagado = Convert.ToInt32(dr["impagado"]);
                        lnPendiente = Convert.ToInt32(dr["pendiente"]);
                        lnImporte = Convert.ToDecimal(dr["importe"]);
                        lcCliente = Convert.ToString(dr["cliente"]);
                        lbRecc = Convert.ToBoolean(dr["recc"]);
                        // The first forecast that fails to update stops the loop, so any later
                        // forecasts for the same note keep their previous values.
                        bRet = actualizarCamposCobroEnPreviCl(lcEmpresa, lnPeriodo, lcFactura, lnOrden, lnImpagado, lnPendiente, tcAsi, tdFechaAsiento, tcCuentaContableBanco, tdFechaDescuento);
                        if (!bRet)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // This message is set only when the query itself reports failure, not when it
                    // returns an empty result.
                    _Error_Message = $"No se han podido averiguar las previsiones de cobro asociadas al pagaré Cliente {tcCuenta} Pagaré {tcPagare} para darlas como cobradas";
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Reports whether the note already has an effects-collection entry (_AsiEfeCob) that
        /// resolves to a non-zero entry number. If _Numero_Asiento yields 0 and _lExisteEjerAnt is
        /// set, the NUMERO field of asientos is looked up by that key with the database argument
        /// GESTION-1 instead. A missing note record or a blank _AsiEfeCob gives false.
        /// </summary>
        private bool existeAsientoPagareConEfectos(string tcCuenta, string tcPagare)
        {
            bool lbRet = false;
            PagareCobro lcPagare = new PagareCobro();
            lcPagare._Empresa = _cEmpresa;
            lcPagare._Cliente = tcCuenta;
            lcPagare._Pagare = tcPagare;
            if (lcPagare._Estado == _EstadosMantenimiento.MostrandoRegistro && !String.IsNullOrWhiteSpace(lcPagare._AsiEfeCob))
            {
                if (FUNCTIONS._Numero_Asiento(lcPagare._AsiEfeCob) != 0)
                {
                    lbRet = true;
                }
                else
                {
                    if (_lExisteEjerAnt)
                    {
                        if (Convert.ToInt32(DB.SQLValor("asientos", "ASI", lcPagare._AsiEfeCob, "NUMERO", $"GESTION-1")) != 0)
                        {
                            lbRet = true;
                        }
                    }
                }
            }
            return lbRet;
        }

        /// <summary>
        /// Collects the distinct account codes from whichever detail collection matches
        /// _TipoDocumentoRemesa. Only when the company named by the global wc_empresa has CONTACT
        /// set are they passed to _RecalcularRiesgoDesdeFox; otherwise nothing happens.
        /// </summary>
        private void recalcularRiesgo()
        {
            List<string> lstCodCuenta = new List<string>();
            if (_TipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones)
            {
                lstCodCuenta = remesaBancariaDetallePreviCl._Items.GroupBy(x => x._Cuenta).Select(x => x.Key).ToList();
            }
            else
            {
                lstCodCuenta = remesaBancariaDetallePagares._Items.GroupBy(x => x._Cuenta).Select(x => x.Key).ToList();
            }
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            bool lbCONTACTempresa = Convert.ToBoolean(DB.SQLValor("empresa", "codigo", lcEmpresa, "CONTACT", "GESTION"));
            if (lbCONTACTempresa)
            {
                FUNCTIONS._RecalcularRiesgoDesdeFox(lstCodCuenta);
            }
        }

        /// <summary>
        /// Returns the distinct entry keys of this remittance's forecasts, in due-date order. After
        /// each forecast entry come its related asi2 entries from asi_rel for exercise _lcAny.
        /// Contains checks keep the first occurrence of each key and its position in the list.
        /// </summary>
        private List<string> obtenerListaAsisPreviCls()
        {
            List<string> lista = new List<string>();
            DataTable lcAsiRel = new DataTable();
            DataTable lcPrevisCl = new DataTable();
            string lcAsiRelacionado = "";
            // Rows with a blank company, invoice, customer or entry are excluded, so only
            // forecasts that were actually posted contribute keys.
            DB.SQLExec($"select asi from {DB.SQLDatabase("comunes", "previ_cl")} where empresa={DB.SQLString(_cEmpresa)} and remesa={DB.SQLString(_Numero)} and empresa!={DB.SQLString("")}"
                    + $" and factura!={DB.SQLString("")} and cliente!={DB.SQLString("")} and asi!={DB.SQLString("")} order by vencim", ref lcPrevisCl);
            string asi = "";
            foreach (DataRow dr in lcPrevisCl.Rows)
            {
                asi = Convert.ToString(dr["asi"]);
                if (!lista.Contains(asi))
                {
                    lista.Add(asi);
                }

                // lcAsiRel is refilled for each forecast entry, and relations with a blank asi2
                // are excluded by the query.
                DB.SQLExec($"select asi2 from {DB.SQLDatabase("gestion", "asi_rel")} where ejercicio={DB.SQLString(_lcAny)} and asi1={DB.SQLString(asi)} and asi2!=' '", ref lcAsiRel);
                foreach (DataRow dr2 in lcAsiRel.Rows)
                {
                    lcAsiRelacionado = Convert.ToString(dr2["asi2"]);
                    if (!lista.Contains(lcAsiRelacionado))
                    {
                        lista.Add(lcAsiRelacionado);
                    }
                }
            }
            return lista;
        }

        /// <summary>
        /// Returns the distinct non-blank entry keys stored on this remittance's note records in
        /// gestion.pagare_c, ordered by due date f_vto. Repeated keys keep only their first
        /// position.
        /// </summary>
        private List<string> obtenerListaAsisPagares()
        {
            List<string> lista = new List<string>();
            DataTable lcPagareC = new DataTable();
            DB.SQLExec($"select asiento from {DB.SQLDatabase("gestion", "pagare_c")} where empresa={DB.SQLString(_cEmpresa)} and remesa={DB.SQLString(_Numero)} " +
                $" and empresa!={DB.SQLString("")} and pagare!={DB.SQLString("")} and cliente!={DB.SQLString("")} and asiento!={DB.SQLString("")} order by f_vto", ref lcPagareC);
            string asi = "";
            foreach (DataRow dr in lcPagareC.Rows)
            {
                asi = Convert.ToString(dr["asiento"]);
                if (!lista.Contains(asi))
                {
                    lista.Add(asi);
                }
            }
            return lista;
        }

        /// <summary>
        /// Stamps every forecast linked to the note with the remittance date _Fecha. When
        /// tlSoloFechaRemesa is false it also sets the remittance number _Numero. Each update
        /// targets one forecast by its full primary key, as read from the select.
        /// </summary>
        private void updateCamposRemesaEnPreviClPagare(string tcEmpresa, string tcCuenta, string tcPagare, bool tlSoloFechaRemesa)
        {
            var lcPreviCl = new DataTable();
            if (DB.SQLExec($"select empresa, periodo, factura, orden,  impagado, pendiente from {DB.SQLDatabase("comunes", "previ_cl")}" +
                $" where empresa=" + DB.SQLString(tcEmpresa) + " and cliente=" + DB.SQLString(tcCuenta) + " and pagare=" + DB.SQLString(tcPagare), ref lcPreviCl))
            {
                foreach (DataRow dr in lcPreviCl.Rows)
                {
                    DB.SQLExec("Update " + DB.SQLDatabase("comunes", "previ_cl") + " set fecreme=" + DB.SQLString(_Fecha) + " " + (!tlSoloFechaRemesa ? ", remesa=" + DB.SQLString(_Numero) : "") + " Where " + "empresa=" + DB.SQLString(Convert.ToString(dr["empresa"])) + " and periodo=" + DB.SQLString(Convert.ToInt32(dr["periodo"])) + " and factura=" + DB.SQLString(Convert.ToString(dr["factura"])) + " and orden=" + DB.SQLString(Convert.ToInt32(dr["orden"])) + " and impagado=" + DB.SQLString(Convert.ToInt32(dr["impagado"])) + " and pendiente=" + DB.SQLString(Convert.ToInt32(dr["pendiente"])));
                }
            }
        }

        /// <summary>
        /// Refreshes only the remittance date on the forecasts of every detail note. It passes
        /// true, so the remittance number stored on those forecasts is left unchanged.
        /// </summary>
        private void updateFechaRemesaEnPreviClPagares()
        {
            foreach (var item in remesaBancariaDetallePagares._Items)
            {
                updateCamposRemesaEnPreviClPagare(item._Empresa, item._Cuenta, item._Pagare, true);
            }
        }

        /// <summary>
        /// Creates and saves a new remittance header. The key is "company|number", using the next
        /// number from _Suma_Numero, and the date, document type, SEPA scheme and credit flag are
        /// copied from the parameters. An empty new number gives false with a message; an exception
        /// is logged and gives false.
        /// </summary>
        private bool crearCabeceraRemesa(ParamCreacionRemesaCobro loParamCreaCnf)
        {
            bool bRet = true;
            string cNuevoNumero = "";
            _Error_Message = "";
            try
            {
                cNuevoNumero = _Suma_Numero("");
                if (!String.IsNullOrWhiteSpace(cNuevoNumero))
                {
                    _Codigo = $"{_cEmpresa}|{cNuevoNumero.Trim()}";
                    // _New must run after _Codigo is set and before the fields are assigned, so
                    // that the copied values land on the new record.
                    _New("");
                    _Fecha = loParamCreaCnf._Fecha;
                    _TipoDocumentoRemesa = loParamCreaCnf._TipoDocumentoRemesa;
                    _EsquemaSepa = loParamCreaCnf._EsquemaSepa;
                    _Abono = loParamCreaCnf._Abono;

                    // A blank bank parameter keeps whatever bank value _New left in place rather
                    // than overwriting it with blanks.
                    if (!String.IsNullOrWhiteSpace(loParamCreaCnf._Banco))
                    {
                        _Banco = loParamCreaCnf._Banco;
                    }
                    _Save();
                }
                else
                {
                    _Error_Message = "No se pudo crear la remesa, no se pudo obtener un nuevo número de remesa.";
                    return false;
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Prints or exports a receipt for each forecast line. Every item must be a
        /// RemesaBancariaDetallePreviCl.Linea, or the cast throws. In Normal mode each forecast
        /// prints to its own file in the folder of a cloned DocPrint. In Multiple mode the
        /// forecasts are collected into loDocMultiPrint and printed once at the end. Each processed
        /// forecast is flagged as printed, and the progress bar is closed at the end.
        /// </summary>
        private void _ExecutePrint(ProcessBar loProcess, DocPrint loDocPrint, MultiDocPrint<PrevisionCobro> loDocMultiPrint, TipoRecibo loTipoRecibo, string lcTipo, string lcTipoDocumentos, List<IRemesaBancariaLinea> toList)
        {
            int lnPasos = 1;
            int lnTotal = toList.Count;
            
            loProcess.InitGauge(0, lnTotal,$"{lcTipo} {lcTipoDocumentos}");
            foreach (var item in toList)
            {
                // After cancellation the remaining items are skipped, so they are neither printed
                // nor flagged as printed.
                if (!loProcess._CancellationPending)
                {
                    PrevisionCobro lcPrevision = new PrevisionCobro();
                    RemesaBancariaDetallePreviCl.Linea lcLinea = (RemesaBancariaDetallePreviCl.Linea)item;
                    // Rebuilds the forecast's composite key in the same field order as the
                    // previ_cl primary key, so that _Load can find the record.
                    lcPrevision._Codigo = $"{lcLinea._Empresa}|{lcLinea._Periodo.ToString().Trim()}|{lcLinea._Factura}|{lcLinea._Orden.ToString().Trim()}|{lcLinea._Impagado.ToString().Trim()}|{Convert.ToInt32(lcLinea._Pendiente).ToString().Trim()}";
                    lcPrevision._Load();
                    ((DocPrintPrevisionCobro)lcPrevision._DocPrint)._TipoRecibo = loTipoRecibo;
                    string lcDocumento = ((DocPrintPrevisionCobro)lcPrevision._DocPrint)._Recibo._Nombre;
                    loProcess.UpdateGauge(lnPasos++, $"{lcTipo} {lcDocumento}");
                    if (loDocPrint._ImpresionNormalMultiple == ImpresionNormalMultiple.Normal)
                    {
                        DocPrint loDocPrintAux = loDocPrint._Clonar((DocPrint)lcPrevision._DocPrint);
                        lcPrevision._DocPrint = loDocPrintAux;
                        // The cloned path starts as the chosen folder and becomes folder plus
                        // document name. _Result is left holding the last file written.
                        loDocPrintAux._Ruta_Fichero = Path.Combine(loDocPrintAux._Ruta_Fichero, lcDocumento);                        
                        loProcess._Result = loDocPrintAux._Ruta_Fichero;
                        lcPrevision._Print(false);
                    }
                    else
                    {
                        loDocMultiPrint._Items.Add(lcPrevision);
                    }
                    // The flag is saved only when it changes, which avoids a write for forecasts
                    // that were already printed.
                    if (lcPrevision._Impreso != "S")
                    {
                        lcPrevision._Impreso = "S";
                        lcPrevision._Save();
                    }
                }
            }
            // The combined print runs only when no cancellation occurred, so a cancelled Multiple
            // run produces no output at all.
            if (!loProcess._CancellationPending)
            {
                if (loDocPrint._ImpresionNormalMultiple == ImpresionNormalMultiple.Multiple)
                {
                    loProcess.InitGauge(lnTotal, lnTotal, $"{(loDocPrint._Exportar?"Exportando":"Imprimiendo")} {lcTipoDocumentos}");
                    ((DocPrintPrevisionCobro)loDocMultiPrint._DocPrint)._TipoRecibo = loTipoRecibo;
                    loDocMultiPrint._Ruta_Fichero = Path.Combine(loDocMultiPrint._Ruta_Fichero, loDocMultiPrint._Nombre);
                    loDocMultiPrint._Numero_Copias = loDocPrint._Numero_Copias;
                    loDocMultiPrint._Print();
                    loProcess._Result = loDocMultiPrint._Ruta_Fichero;
                }
            }
            loProcess.Close();
        }

        /// <summary>
        /// Adds note rows to the detail grid and returns in taDataRowPagaresNoAnadidos the rows it
        /// skipped. A row is skipped when it already has a non-zero remesa or an asiento, or when
        /// its (note, customer) pair is already in the grid. _isLoading is raised while lines are
        /// written, and totals are recomputed once at the end. The method returns false only on an
        /// exception.
        /// </summary>
        private bool addPagares(DataRow[] taDataRowsPagares, out DataRow[] taDataRowPagaresNoAnadidos)
        {
            bool bRet = true;
            remesaBancariaDetallePagares._isLoading = true;
            taDataRowPagaresNoAnadidos = new DataRow[0];
            try
            {
                var lhPagaCli = new Dictionary<string, object>() { { "_Pagare", "" }, { "_Cuenta", "" } };
                bool lbParcial = false;
                int n = 0;
                foreach (DataRow drPagares in taDataRowsPagares)
                {
                    // A row with a remesa or an asiento is treated as already taken by another
                    // remittance or already posted.
                    if (Convert.ToInt32(drPagares["remesa"]) != 0 || !String.IsNullOrWhiteSpace(Convert.ToString(drPagares["asiento"])))
                    {
                        drPagares.Table.NewRow().ItemArray = drPagares.ItemArray;
                        // The output array is grown by one slot per skipped row, so its length
                        // equals the number of rows not added.
                        Array.Resize(ref taDataRowPagaresNoAnadidos, taDataRowPagaresNoAnadidos.GetLength(0) + 1);
                        taDataRowPagaresNoAnadidos[taDataRowPagaresNoAnadidos.GetLength(0) - 1] = drPagares;
                    }
                    else
                    {
                        lhPagaCli["_Pagare"] = Convert.ToString(drPagares["pagare"]);
                        lhPagaCli["_Cuenta"] = Convert.ToString(drPagares["cliente"]);
                        var lcItem = remesaBancariaDetallePagares._GetItem(lhPagaCli);
                        if (lcItem != null)
                        {
                            drPagares.Table.NewRow().ItemArray = drPagares.ItemArray;
                            Array.Resize(ref taDataRowPagaresNoAnadidos, taDataRowPagaresNoAnadidos.GetLength(0) + 1);
                            taDataRowPagaresNoAnadidos[taDataRowPagaresNoAnadidos.GetLength(0) - 1] = drPagares;
                        }
                        else
                        {
                            // Only the first added row may reuse the current line, and only when
                            // that line exists and is not full. Example: a grid with one blank
                            // current line and three new rows fills the blank line with the first
                            // row and appends two new lines.
                            if (n == 0)
                            {
                                if (remesaBancariaDetallePagares._CurrentItem == null)
                                {
                                    lbParcial = true;
                                }
                                else
                                {
                                    if (remesaBancariaDetallePagares._CurrentItem.Fila_Plena())
                                    {
                                        lbParcial = true;
                                    }
                                    else
                                    {
                                        lbParcial = false;
                                    }
                                }
                            }
                            else
                            {
                                lbParcial = true;
                            }
                            if (lbParcial)
                            {
                                lcItem = remesaBancariaDetallePagares._NewItem(-1);
                            }
                            else
                            {
                                lcItem = remesaBancariaDetallePagares._CurrentItem;
                            }
                            lcItem._Pagare = Convert.ToString(drPagares["pagare"]);
                            lcItem._Cuenta = Convert.ToString(drPagares["clientedo"]);
                            lcItem._Importe = Convert.ToDecimal(drPagares["periodo"]);
                            if (drPagares["f_vto"] == DBNull.Value || drPagares["f_vto"] == null)
                            {
                                lcItem._Vencim = null;
                            }
                            else
                            {
                                lcItem._Vencim = Convert.ToDateTime(drPagares["f_vto"]);
                            }
                            lcItem._Concepto = Convert.ToString(drPagares["concepto"]);
                            if (drPagares["fecreme"] == DBNull.Value || drPagares["fecreme"] == null)
                            {
                                lcItem._FecReme = null;
                            }
                            else
                            {
                                lcItem._FecReme = Convert.ToDateTime(drPagares["fecreme"]);
                            }
                            remesaBancariaDetallePagares._SaveItem(lcItem);
                            n += 1;
                        }
                    }
                }
                _Totalizar();
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                bRet = false;
            }
            // This reset runs after both the normal path and the catch, so the flag is cleared
            // whether or not an exception occurred.
            remesaBancariaDetallePagares._isLoading = false;
            return bRet;
        }       
    }
}
