/*
 * Fills a journal-entry line from a database row, rebuilds its VAT and analytic data, and decides
 * how the line must be saved. Load_Linea copies the row's columns into the line's fields and then
 * calls the loaders for VAT, withholding, secondary analytics, RECC and exempt VAT. The VAT loader
 * runs its own query only when the whole entry is not being loaded; during a whole-entry load,
 * _ConsultasLoadLinea appends each line's query to shared batches instead, and _LoadIVALinea
 * builds the VAT data from one result row. InsertUpdateLinea compares a reflection snapshot of the
 * line's properties with the previous snapshot to choose insert, update or nothing.
 * RepartirSecundariasNivel2 spreads a first-level analytic amount over second-level accounts, and
 * ValorContrapartida inherits the previous line's counterpart account.
 */
using brinoria.global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Text;

namespace brinoria.contabilidad
{
    public partial class AsientosLinea : IAsientosLinea, IDivisaOperable
    {
        /// <summary>
        /// Returns false without touching anything when "wl_secundar" is off, when the line is not
        /// marked _Secundaria, or when neither "wl_repasi", "wl_distsec" nor tlBotonReparto asks
        /// for a distribution. Otherwise it returns true, even when the plan has no analytic level
        /// for this entry and nothing is written.
        /// </summary>
        private bool RepartirSecundariasNivel2(string tcPlanContable, string tcCuentaNA, bool tlBotonReparto = false, IAsientosDatosSecundarias toSecundariaPorcentaje = null)
        {
            #region Variables
            var SecWizard = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi"));
            bool SecRepTot = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));
            bool lllReparta = SecWizard || SecRepTot || tlBotonReparto;
            bool llActualizado = false;
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) || !_Secundaria || !lllReparta)
                return false;

            // Groups the lines under tcCuentaNA by second-level account, so qryCount is the number
            // of distinct NA2 accounts. When toSecundariaPorcentaje is given, only its NA2 account
            // is counted, so qryCount is at most 1.
            var qry = _ExisteNivelAnaliticoAsiento(tcPlanContable) ?
                _DatosNivelesAnaliticos[tcPlanContable].Where(lin => lin._CuentaNA1 == tcCuentaNA && (toSecundariaPorcentaje != null ? lin._CuentaNA2 == toSecundariaPorcentaje._CuentaNA2 : true)).
                AsEnumerable().GroupBy(lin => lin._CuentaNA2)
                : null;

            var qryCount = qry == null ? 0 : qry.Count();
            int decValores = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
            int decDivisa = _oAsiento._oDivisa._Decimales;
            decimal importeSum = _Debe + _Haber;
            // The first-level amounts are read from the first line carrying tcCuentaNA. The same
            // lookup is repeated below for the currency amount.
            decimal importeSumNA1 = qryCount > 0 ? _DatosNivelesAnaliticos[tcPlanContable].Where(lin => lin._CuentaNA1 == tcCuentaNA).First()._ImporteNA1 : 0;
            decimal importeSumDivCuenta = _DebeDiv + _HaberDiv;
            decimal importeSumNA1Div = qryCount > 0 ? _DatosNivelesAnaliticos[tcPlanContable].Where(lin => lin._CuentaNA1 == tcCuentaNA).First()._ImporteDivNA1 : 0;
            decimal porcentajeCuenta = 0, importeSec = 0, importeSecDiv = 0, resto1 = 0, resto2 = 0;
            int totalReg = 0;
            #endregion

            // Equal share per NA2 account, for example 100/3 = 33.333… for three accounts. It
            // stays 0 when there are no groups, which avoids dividing by zero.
            if (qryCount > 0)
                porcentajeCuenta = Convert.ToDecimal(100m / qryCount);

            // In percentage mode, both remainders start at the full first-level amounts, and the
            // loop subtracts each item's share from them.
            if (SecRepTot && !tlBotonReparto)
            {
                resto1 = importeSumNA1; resto2 = importeSumNA1Div;
            }

            else
            {
                // Worked example: an NA1 amount of 100.00 split over 3 accounts with 2 decimals
                // gives importeSec = 33.33 and resto1 = 100 − 99.99 = 0.01. That 0.01 is later
                // added to the last share.
                importeSec = FUNCTIONS._Round(importeSumNA1 * porcentajeCuenta / 100, decValores);
                importeSecDiv = FUNCTIONS._Round(importeSumNA1Div * porcentajeCuenta / 100, decDivisa);
                resto1 = importeSumNA1 - (importeSec * qryCount);
                resto2 = importeSumNA1Div - (importeSecDiv * qryCount);
            }

            if (_ExisteNivelAnaliticoAsiento(tcPlanContable))
            {
                bool lConversion = _oAsiento._Conversion;

                // Walks every line with this first-level account, not only one line per group.
                // totalReg counts the items visited and selects which one receives the remainder.
                foreach (var item in _DatosNivelesAnaliticos[tcPlanContable].Where(lin => lin._CuentaNA1 == tcCuentaNA))
                {
                    if (SecRepTot && !tlBotonReparto)
                    {
                        // In percentage mode, the remainder is applied only once some item has a
                        // non-zero percentage and no single account was requested.
                        if (!llActualizado && item._Porcentaje != 0 && toSecundariaPorcentaje == null)
                            llActualizado = true;

                        // Each item's own percentage is applied to the whole line totals
                        // (_Debe+_Haber and _DebeDiv+_HaberDiv), while the remainders count down
                        // from the first-level amounts. The last item therefore absorbs the
                        // difference between the NA1 amount and the sum of the computed shares.
                        porcentajeCuenta = item._Porcentaje;
                        item._ImporteDivNA2 = FUNCTIONS._Round(importeSumDivCuenta * porcentajeCuenta / 100, decDivisa);
                        item._ImporteNA2 = FUNCTIONS._Round(importeSum * porcentajeCuenta / 100, decValores);
                        resto2 -= item._ImporteDivNA2;
                        resto1 -= item._ImporteNA2;
                    }
                    else
                    {
                        // In equal mode, the remainder is applied only when no single account was
                        // requested.
                        llActualizado = toSecundariaPorcentaje == null;
                        // Only the first qryCount items receive the equal share; any further items
                        // keep their current amounts.
                        if (totalReg <= qryCount - 1)
                        {
                            // The entry's _Conversion flag is held false only while both amounts
                            // are written, and the saved value is restored afterwards. The two
                            // branches write the same values and differ only in which amount is
                            // set first.
                            _oAsiento._Conversion = false;
                            if (_Divisa != EW_GLOBAL._Moneda._Codigo)
                            {
                                item._ImporteNA2 = importeSec;
                                item._ImporteDivNA2 = importeSecDiv;
                            }
                            else
                            {
                                item._ImporteDivNA2 = importeSecDiv;
                                item._ImporteNA2 = importeSec;
                            }
                            _oAsiento._Conversion = lConversion;
                        }
                    }

                    // The remainder goes to the item at position qryCount−1, the last one that
                    // received a share. In the example above, that item goes from 33.33 to 33.34.
                    if (llActualizado && totalReg == qryCount - 1)
                    {
                        if (resto1 != 0 || resto2 != 0)
                        {
                            _oAsiento._Conversion = false;
                            item._ImporteDivNA2 = (item._ImporteDivNA2) + resto2;
                            item._ImporteNA2 = (item._ImporteNA2) + resto1;
                            _oAsiento._Conversion = lConversion;
                        }
                    }
                    totalReg++;
                }
            }
            return true;
        }

        /// <summary>
        /// Creates the global currency with the code from "wc_moneda" only when none exists yet.
        /// The _Moneda._Codigo comparison in RepartirSecundariasNivel2 needs that object.
        /// </summary>
        private void InicializarAsientoLinea()
        {
            if (EW_GLOBAL._Moneda == null)
            {
                EW_GLOBAL._Moneda = new Divisa();
                EW_GLOBAL._Moneda._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            }
        }
        /// <summary>
        /// Builds a name-to-value snapshot of the line that InsertUpdateLinea compares between
        /// calls.
        /// </summary>
        private Dictionary<string, object> DiccionarioLinea()
        {
            // Properties named here are left out of the snapshot, so a change that reaches only
            // these properties does not mark the line for update on its own.
            List<string> lstName = new List<string>()
            {
                "_Secundaria",
                "_DatosIva",
                "_DatosSecundarias",
                "_DatosNivelesAnaliticos",
                "_oCuenta",
                "_DatosRetencion",
                "_TipoLinea",
                "_TotalSecundarias",
                "_EsIva",
                "_EsRetencion",
                "_EsIvaRECC",
                "_DatosIvaRECC",
                "_TotalNivelesAnaliticos",
                "_TotalNivelesAnaliticosDivisa",
                "_DatosIvaExento",
                "_EsIvaExento",
                "_PlanContable1Completo",
                "_PlanContable2Completo",
                "_oDivisa",
                "_EsSueldosSalarios"
            };
            // Takes every public instance property whose name starts with an underscore and calls
            // each getter, so the snapshot holds the current values, not the property definitions.
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(prop => !string.IsNullOrWhiteSpace(prop.Name)
            && prop.Name.Substring(0, 1) == "_" && !lstName.Contains(prop.Name)).ToDictionary(prop => prop.Name, prop => prop.GetValue(this, null));
        }
        /// <summary>
        /// Only for lines of the entry-input type: fills a blank counterpart account with the one
        /// on the previous line of the same entry.
        /// </summary>
        private void ValorContrapartida()
        {
            if (!_lEsTipoEntradaAsientos)
                return;

            // A "multi-invoice" entry is one with more than one invoice.
            bool lllFacturas = _oAsiento != null && _oAsiento._Facturas.Count > 1;

            if (string.IsNullOrWhiteSpace(_ContrapartidaAsiento) && _oAsiento._Lineas.Count > 1)
            {
                // On multi-invoice entries, the counterpart is inherited only for accounts that
                // are not a supplier, worker or client of the entry.
                if (!lllFacturas || (lllFacturas && !_oAsiento._EsProveedor(_Cuenta) && !_oAsiento._EsTrabajador(_Cuenta) && !_oAsiento._EsCliente(_Cuenta)))
                {

                    string lContracuenta = _ContrapartidaAsiento;
                    // When the line is first, or not found in the entry's list, lContracuenta
                    // keeps the line's own blank value, and nothing is assigned below.
                    var index = _oAsiento._Lineas.IndexOf(this);
                    if (index > 0)
                        lContracuenta = _oAsiento._Lineas[index - 1]._ContrapartidaAsiento;

                    bool llEsCuentaTitular = false;
                    if (!lllFacturas)
                    {
                        // On single-invoice entries, the titular account is the client on a
                        // sales-invoice entry or the supplier on a purchase-invoice entry. It
                        // never inherits a counterpart.
                        if ((_oAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaVenta && _oAsiento._EsCliente(_Cuenta)) || (_oAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra && _oAsiento._EsProveedor(_Cuenta)))
                            llEsCuentaTitular = true;
                    }

                    // A counterpart equal to the line's own account is never copied.
                    if (!string.IsNullOrWhiteSpace(lContracuenta) && lContracuenta != _Cuenta && !llEsCuentaTitular)
                        _ContrapartidaAsiento = lContracuenta;
                }

            }
        }
        /// <summary>
        /// Chooses Insert when no earlier snapshot exists, Update when any snapshot value changed,
        /// and Nothing otherwise.
        /// </summary>
        private void InsertUpdateLinea()
        {
            var diccionarioLinea = DiccionarioLinea();
            if (_dicLineaCopia != null)
            {
                // Both snapshots are sorted by key before the pairs are compared in order. Values
                // are compared with their default Equals, so reference-type values count as equal
                // only when Equals says so.
                if (!_dicLineaCopia.OrderBy(k => k.Key).SequenceEqual(diccionarioLinea.OrderBy(k => k.Key)))
                {
                    _eInsertUpdate = eTipoActualizacionAsiento.Update;
                }
                else
                {
                    _eInsertUpdate = eTipoActualizacionAsiento.Nothing;
                }
            }
            else
            {
                _eInsertUpdate = eTipoActualizacionAsiento.Insert;
            }
            // The new snapshot replaces the old one, so a second call with no changes in between
            // yields Nothing.
            _dicLineaCopia = null;
            _dicLineaCopia = diccionarioLinea;
        }

        /// <summary>
        /// Fills the line from one row of the line table, then rebuilds its dependent data.
        /// </summary>
        private void Load_Linea(DataRow tdrLinea)
        {
            // OldVal and NewVal get the same value, so every loaded field starts out unchanged.
            _ewCampoCuenta._OldVal = _ewCampoCuenta._NewVal = Convert.ToString(tdrLinea["CUENTA"]).Trim();
            _ewCampoDefinicion._OldVal = _ewCampoDefinicion._NewVal = Convert.ToString(tdrLinea["DEFINICION"]).Trim();
            _nDebe._OldVal = _nDebe._NewVal = Convert.ToDecimal(tdrLinea["DEBE"]);
            _nHaber._OldVal = _nHaber._NewVal = Convert.ToDecimal(tdrLinea["HABER"]);
            _lPunteo._OldVal = _lPunteo._NewVal = Convert.ToBoolean(tdrLinea["PUNTEO"]);
            _cAsi = Convert.ToString(tdrLinea["ASI"]).Trim();
            _nLinea = Convert.ToInt32(tdrLinea["LINEA"]);

            _nDebeDiv._OldVal = _nDebeDiv._NewVal = Convert.ToDecimal(tdrLinea["DEBEDIV"]);
            _nHaberDiv._OldVal = _nHaberDiv._NewVal = Convert.ToDecimal(tdrLinea["HABERDIV"]);
            _nCambio = Convert.ToDecimal(tdrLinea["CAMBIO"]);
            _cObservacion._OldVal = _cObservacion._NewVal = Convert.ToString(tdrLinea["OBSERVACION"]).Trim();
            _cProveedor = Convert.ToString(tdrLinea["PROVEEDOR"]).Trim();
            _cContrapartidaAsiento._OldVal = _cContrapartidaAsiento._NewVal = Convert.ToString(tdrLinea["CONTRAPAR"]).Trim();
            // A counterpart read from the database is not flagged as automatically assigned.
            _lContrapartidaAsientoAutomatica = false;

            _cFacturaLinea = Convert.ToString(tdrLinea["FACTURA"]).Trim();
            // The FACTURA column feeds both the line's invoice field and _cFactura.
            _cFactura = Convert.ToString(tdrLinea["FACTURA"]).Trim();
            _cConceptoConciliacion = Convert.ToString(tdrLinea["CONCICONCEP"]).Trim();
            _lSuplido = Convert.ToBoolean(tdrLinea["SUPLIDO"]);
            _lManual = Convert.ToBoolean(tdrLinea["MANUAL"]);
            _lEntradaMan = Convert.ToBoolean(tdrLinea["ENTRADAMAN"]);

            _ewCampoDivisa._OldVal = _ewCampoDivisa._NewVal = Convert.ToString(tdrLinea["DIVISA"]).Trim();
            _ewCampoReferencia._OldVal = _ewCampoReferencia._NewVal = Convert.ToString(tdrLinea["REFERENCIA"]).Trim();

            _lSecundaria = Convert.ToBoolean(tdrLinea["SECUNDARIA"]);

            // Runs before the loaders below, which check _eTipoLinea (LoadIVALinea, for example,
            // returns early for non-VAT lines).
            _TipoCuentaLinea("");
    
            LoadIVALinea();
            LoadRetencionLinea();
            // Secondary analytic data is loaded only when "wl_secundar" is on.
            if(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")))
            {
                LoadSecundariasLinea();
            }
            LoadRECCLinea();
            LoadIVAExentoLinea(tdrLinea);
            // After all parts are loaded, the entry's type is recalculated.
            _oAsiento._Tipo_Asiento();
        }

        #region Load Asiento

        /// <summary>
        /// Documents that belong to a previous fiscal year are read from the document's own
        /// database; all others use the line's _DataBase.
        /// </summary>
        private string DataBase()
        {
            if(_oAsiento != null && _oAsiento._llDocumentoEjercicioAnterior)
            {
                return _oAsiento._DatabaseDocumento;
            }
            return _DataBase;
        }
        #region Consultas Load Linea

        /// <summary>
        /// Realiza todas las consultas de la linea necesarias para completar la informacion del objeto linea en el asiento
        /// </summary>
        /// <param name="tcIVA">StringBuilder que cargaremos las consultas de IVA</param>
        /// <param name="tcRetencion">StringBuilder que cargaremos las consultas de retencion</param>
        /// <param name="tcSecundarias">StringBuilder que cargaremos las consultas de secundarias y cc</param>
        /// <param name="tlHaySecund">Bool para decir que la base de datos admite el comportamiento de secundarias</param>
        protected internal void _ConsultasLoadLinea(ref List<StringBuilder> tcIVA,  ref List<StringBuilder> tcRetencion, ref List<StringBuilder> tcSecundarias, bool tlHaySecund)
        {
            // Appends queries only while the whole entry is being loaded. Otherwise each loader
            // runs its own query.
            if (_oAsiento == null || !_oAsiento._lLoadAsiento)
                return;

            ConsultaLoadIVA(ref tcIVA);
            
            ConsultaLoadRetencion(ref tcRetencion);

            // Secondary queries need both the global "wl_secundar" switch and a database that
            // supports secondaries. The plain & evaluates both operands.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) & tlHaySecund)
            {
                ConsultaSecundariasLinea(ref tcSecundarias);
            }
        }

        /// <summary>
        /// Appends this line's VAT query to the last builder in tlstIVA, only for output-VAT or
        /// input-VAT lines.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void ConsultaLoadIVA(ref List<StringBuilder> tlstIVA)
        {
            if (_eTipoLinea == eTipoCuenta.IVARepercutido || _eTipoLinea == eTipoCuenta.IVASoportado)
            {
                #region Consulta
                // Guarantees there is a builder to append to on the first call.
                if (tlstIVA.Count == 0)
                    tlstIVA.Add(new StringBuilder());

                var lcDataBase = DataBase();

                // Queries from several lines are joined into one batch with union all.
                if (tlstIVA.LastOrDefault().Length != 0)
                    tlstIVA.LastOrDefault().Append(" union all ");


                tlstIVA.LastOrDefault().Append($@"
                                Select i.empresa, i.cuenta, i.fecha, i.numfra, i.bimpo, i.tipo_iva, i.porcen_iva, i.iva, i.porcen_rec, i.recargo, i.asi, i.liquidacio, i.comunitari, i.ivadiv, i.recdiv,  
                                i.divisa, i.cif, i.nombre, i.ejer_liq, i.fechaoper, i.regtrans, i.vencim, i.critcaja, i.liq_op, i.ejerliq_op, i.totcob, i.fecmax, i.liquido,  
                                i.siioritip,i.siiorican,i.siiorifra,i.siiorifec,i.siiorifop,i.siiorieje,i.siioribas,i.siioriiva,i.siiorirec,i.siiorimot,i.siiestado,i.siidescope,i.feorirazco,i.feorirazde,i.feoritipde,i.feultfra, 
                                i.siif1noid, i.siif2, i.siif2id, i.siigas, i.siiprevio, i.siinifsuc, i.siirazsuc, i.siiexenta, i.siiduaori, i.siiduafre, i.siinumder,
                                i.sii25pago, i.sii25tbien, i.sii25tdoc, i.sii25prot, i.sii25nota, i.siirecm, i.sii424jus, i.sii424fec, i.siidua599, i.siiduaclc, i.siidualc, 
                                i.siidevfra, i.siidevfec, i.siidevfop, i.siideveje, i.siidevbas, i.siidevtpc, i.siidevcuo, i.siidevrec, i.siiperiod, i.siiframod, i.sii412jus, i.sii412fec, 
                                i.siicasuex, i.siicaseca, i.siicanosu, i.siidoiope, i.siidoidec, i.siidoipla, i.siidoides, i.siidoidoc, i.siitipenv, i.siiautoriz, i.siirectdat, i.siicuotaaiem, i.siicac, i.siicuotacac, i.siiexencac, i.siiregsuscac");

                // Both branches supply the same trailing column names in the same order, filling
                // missing columns with constants. This lets output-VAT and input-VAT lines be
                // united in one batch.
                switch (_eTipoLinea)
                {
                    case eTipoCuenta.IVARepercutido:
                        tlstIVA.LastOrDefault().Append($@"
                                    ,i.siitercero,i.tbtercero,i.siinumini,i.siinumfin,{DB.SQLFalse()} as siitransf,
                                    i.bimpodiv, i.finan, i.finandi, i.tipo, 0 as orden, GETDATE() as fecha_asi, 0 as cambio, '' as SerieContador,
                                    {DB.SQLFalse()} as proaplicar, {DB.SQLFalse()} as pronodeduc, {DB.SQLString(DBNull.Value)} as fecharegis, '' as conceptofracee, i.guid_id, 
                                    i.trasejant, i.asiejepost, i.siiencadep
                                    FROM {DB.SQLDatabase(lcDataBase, "Ivareper")}  i ");
                        break;
                    // The left joins keep input-VAT rows that have no matching series or fracee
                    // record. SerieContador and conceptofracee then fall back to the SQLNvl
                    // defaults.
                    case eTipoCuenta.IVASoportado:
                        tlstIVA.LastOrDefault().Append($@"
                                    ,{DB.SQLFalse()} as siitercero, 0 as tbtercero, '' as siinumini, '' as siinumfin, i.siitransf,
                                    i.basediv as bimpodiv, 0 as finan, 0 as finandi, 0 as tipo, i.orden, i.fecha_asi, i.cambio, {DB.SQLNvl("t.serie", DB.SQLString("00"))}  as SerieContador, 
                                    i.proaplicar, i.pronodeduc, siifregis as fecharegis, {DB.SQLNvl("f.concepto", "''")} as conceptofracee, i.guid_id,  
                                    {DB.SQLFalse()} as trasejant, {DB.SQLFalse()} as asiejepost, i.siiencadep
                                    FROM  {DB.SQLDatabase(lcDataBase, "Ivasopor")}  i 
                                    Left join {DB.SQLDatabase("gestion", "ord_sopt")} t ON i.tipo_iva = t.tipo_iva 
                                    Left join {DB.SQLDatabase(lcDataBase, "ord_sopm")} m ON m.codigo = t.serie 
                                    Left join {DB.SQLDatabase(lcDataBase, "ord_sop")}  s ON s.empresa = {DB.SQLString(_Empresa)} AND s.serie = m.codigo 
                                    Left join {DB.SQLDatabase(lcDataBase, "fracee")}  f ON f.empresa = i.empresa AND f.proveedor = i.cuenta and f.factura = i.numfra ");
                        break;
                    default:
                        break;
                }


                // Limits the rows to this company and this entry number.
                tlstIVA.LastOrDefault().Append($@" Where i.empresa = {DB.SQLString(_Empresa)}  and i.asi = {DB.SQLString(_Asi)} ");

                // The size check runs after appending, so a batch can exceed 8000 characters. For
                // example, a builder at 7900 characters grows past 8000 with this line's query,
                // and the next line's query then starts a fresh builder.
                if (tlstIVA.LastOrDefault().Length >= 8000)
                    tlstIVA.Add(new StringBuilder());
                #endregion
            }
        }
        #endregion

        /// <summary>
        /// Builds the VAT data from one query row. The early returns leave _llEsIva as it was,
        /// while a null row clears it.
        /// </summary>
        protected internal void _LoadIVALinea(DataRow tdRow)
        {
            if (string.IsNullOrWhiteSpace(_Factura) || string.IsNullOrWhiteSpace(_Asi))
                return;

            if (_eTipoLinea != eTipoCuenta.IVARepercutido && _eTipoLinea != eTipoCuenta.IVASoportado)
                return;



            if (tdRow != null)
            {
                // The row's cif and nombre are copied onto the line along with the VAT object.
                _oDatosIVA = new AsientosDatosIva(this, tdRow, false);
                _llEsIva = true;
                _Cif = Convert.ToString(tdRow["cif"]);
                _Nombre = Convert.ToString(tdRow["nombre"]);
            }
            else
                _llEsIva = false;
        }

        /// <summary>
        /// Standalone VAT load for a line outside a whole-entry load. It builds this line's query
        /// in a fresh list and runs it.
        /// </summary>
        private void LoadIVALinea()
        {
            if ((_oAsiento != null && _oAsiento._lLoadAsiento) || (string.IsNullOrWhiteSpace(_Factura) || string.IsNullOrWhiteSpace(_Asi)))
                return;

            if (_eTipoLinea != eTipoCuenta.IVARepercutido && _eTipoLinea != eTipoCuenta.IVASoportado)
                return;

            List<StringBuilder> lListqry = new List<StringBuilder>();
            ConsultaLoadIVA(ref lListqry);
            if (lListqry.Count != 0)
            {
                DataTable dtDatos = new DataTable();
                // Only the first builder is executed, and only the first returned row is used. A
                // failed query clears _llEsIva, while an empty result leaves it unchanged.
                if (DB.SQLExec(lListqry.FirstOrDefault().ToString(), ref dtDatos))
                {
                    if (dtDatos.Rows.Count > 0)
                    {
                        _LoadIVALinea(dtDatos.Rows[0]);
                    }
                }
                else
                {
                    _llEsIva = false;
                }
                // The table is disposed whether or not the query succeeded.
                FUNCTIONS._DisposeDatatable(ref dtDatos);
            }
            else
            {
                _llEsIva = false;
            }
        }
        #endregion
    }
}
