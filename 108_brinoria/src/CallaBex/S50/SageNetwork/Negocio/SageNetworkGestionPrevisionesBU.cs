/*
 * Keeps the sync rows for forecasts, their collections and their invoice in step with changes made
 * in the ERP, and turns pending rows into PaymentSync and PaymentAppliedSync objects for export.
 * Most change handlers look up one SN_PREVICL row by company, period, invoice, order and unpaid
 * number. They set its EstadoSinc, Deleted or Grouped values and its Modified time, then write it
 * back through the shared DataAccess object, doing nothing when no row is found. Desasentar and
 * ImpagoPrevision also recompute the invoice's outstanding amount in forecast currency and company
 * currency. GarantizarRegistroSnPrevicl creates the SN_PREVICL row on demand, and the two export
 * methods append every erpkey they process to a list the caller supplies.
 */
using brinoria.cliente;
using static brinoria.contabilidad.AgrupacionPrevisionesCobro;
using brinoria.db;
using brinoria.docsven;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase;
using CallaBex.S50.SageNetwork.DataAccess;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export;
using WelreVo.NetStandard20.Models;
using PaymentAppliedSync = Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export.PaymentAppliedSync;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static brinoria.db.DB;

namespace CallaBex.S50.SageNetwork.Negocio
{
    public class SageNetworkGestionPrevisionesBU
    {
        /// <summary>
        /// Used by every handler below; stays null until first use unless a constructor supplies an
        /// instance.
        /// </summary>
        private ISageNetworkSincroDA _dataAccess;
        /// <summary>
        /// Created lazily: when nothing was injected, or null was passed to the constructor, the
        /// first access builds a SageNetworkSincroDA and keeps it for the rest of this object's
        /// life.
        /// </summary>
        private ISageNetworkSincroDA DataAccess
        {
            get
            {
                if (_dataAccess == null)
                {
                    _dataAccess = new SageNetworkSincroDA();
                }

                return _dataAccess;
            }
            set
            {
                _dataAccess = value;
            }
        }

        public SageNetworkGestionPrevisionesBU()
        {
        }

        /// <summary>
        /// Lets the caller supply the object used for the SN_ lookups and updates. Only the table
        /// name of the insert in CrearRegistroSNPrevision comes from it; the insert itself runs
        /// through the static DB helper, and the export methods build their own
        /// SageNetworkDocumentoVentaDA.
        /// </summary>
        public SageNetworkGestionPrevisionesBU(ISageNetworkSincroDA da) : this()
        {
            _dataAccess = da;
        }

        /// <summary>
        /// Runs only when the forecast already has an SN_PREVICL row, and leaves that row itself
        /// unchanged. It marks the matching collection sync row deleted, then recomputes the
        /// invoice's outstanding amounts; each of the two steps is skipped on its own when its row
        /// is missing.
        /// </summary>
        public void Desasentar(brinoria.cliente.PrevisionCobro prevision)
        {
            string empresa = prevision._Empresa;
            int periodo = prevision._Ejercicio;
            string factura = prevision._Factura;
            int orden = prevision._Orden;
            int impagado = prevision._Impagado;
            string cliente = prevision._Cliente;

            var prediclDTO = this.DataAccess.ObtenerRegistroSnPreviCl(empresa, periodo, factura, orden, impagado);
            if (prediclDTO != null)
            {
                // One timestamp is shared by both updates, so the collection row and the invoice
                // row get the same Modified value.
                DateTime changesDate = DateTime.Now;
                var registroCobro = this.DataAccess.ObtenerRegistroSnCobros(empresa, periodo, factura, orden, impagado);
                if (registroCobro != null)
                {
                    registroCobro.EstadoSinc = -1;
                    registroCobro.Deleted = true;
                    registroCobro.Modified = changesDate;

                    this.DataAccess.UpdateSnCobros(registroCobro);
                }

                var cfacvenDTO = this.DataAccess.ObtenerRegistroSnCfacven(empresa, factura, periodo);
                if (cfacvenDTO != null)
                {
                    decimal outstanding = 0;
                    decimal outstandingDiv = 0;
                    // Company currency code, compared further down against the forecast's
                    // currency.
                    string empresaEuro = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

                    // When no forecasts come back, both amounts stay 0 and the invoice row is
                    // still written with zeros.
                    var dtPrevisiones = this.DataAccess.ObtenerPrevisiones(empresa, periodo, factura, cliente);
                    if (dtPrevisiones != null && dtPrevisiones.Rows.Count > 0)
                    {
                        // The invoice total in currency is read from the first row only; a null or
                        // DBNull value leaves it at 0.
                        if(dtPrevisiones.Rows[0]["totaldiv"] != null && dtPrevisiones.Rows[0]["totaldiv"] != DBNull.Value)
                        {
                            outstandingDiv = Convert.ToDecimal(dtPrevisiones.Rows[0]["totaldiv"]);
                        }

                        // Subtracts from that total the importediv of every row that has a
                        // non-blank banco or asiento true and also has remesa 0, impagado 0 and
                        // blank pagare and refundir. Example: totaldiv 1000, one row with banco
                        // set and importediv 300, and one with no banco, asiento false and
                        // importediv 700 gives 1000 - 300 = 700.
                        outstanding = outstandingDiv - dtPrevisiones.AsEnumerable()
                                .Where(row => ((!string.IsNullOrWhiteSpace(row.Field<string>("banco")) || row.Field<bool>("asiento")) &&
                                        (row.Field<int>("remesa") == 0 && row.Field<int>("impagado") == 0 && string.IsNullOrWhiteSpace(row.Field<string>("pagare")) && string.IsNullOrWhiteSpace(row.Field<string>("refundir")))))
                                    .Sum(row => row.Field<decimal>("importediv"));
                    }
                    
                    var outstandingImportEuro = outstanding;
                    // Conversion runs only when the forecast's currency differs from the company
                    // currency held in wc_moneda. Otherwise Outstand is given the same
                    // value as Outstandiv.
                    if(prevision._Divisa != empresaEuro)
                    {
                        // Converts from the forecast currency into the company currency using the
                        // forecast's own _Cambio rate.
                        outstandingImportEuro = Divisa._Conversion_En_Divisa(outstanding, prevision._Divisa, empresaEuro, "", prevision._Cambio);
                    }

                    // Outstandiv takes the amount in forecast currency and Outstand the amount in
                    // company currency.
                    cfacvenDTO.Outstandiv = outstanding;
                    cfacvenDTO.Outstand = outstandingImportEuro;
                    cfacvenDTO.Modified = changesDate;

                    this.DataAccess.UpdateSnCfacven(cfacvenDTO, periodo);
                }
            }
        }

        /// <summary>
        /// Marks the SN_PREVICL row instead of removing it, keeping it with Deleted set, which is
        /// the form PrevisionesModificadas turns into a DELETE action. Nothing happens when no row
        /// exists. Unlike Desasentar, no collection or invoice row is touched.
        /// </summary>
        public void BorrarPrevision(brinoria.cliente.PrevisionCobro prevision)
        {
            string empresa = prevision._Empresa;
            int periodo = prevision._Ejercicio;
            string factura = prevision._Factura;
            int orden = prevision._Orden;
            int impagado = prevision._Impagado;
            string cliente = prevision._Cliente;

            var prediclDTO = this.DataAccess.ObtenerRegistroSnPreviCl(empresa, periodo, factura, orden, impagado);
            if (prediclDTO != null)
            {
                DateTime changesDate = DateTime.Now;

                prediclDTO.EstadoSinc = -1;
                prediclDTO.Deleted = true;
                prediclDTO.Modified = changesDate;

                this.DataAccess.UpdateSnPlevicl(prediclDTO);
            }
        }

        #region RegistroPrevCobro
        /// <summary>
        /// Inserts a fresh SN_PREVICL row with ESTADOSINC 0 and both DELETED and GROUPED false,
        /// keyed by the forecast's company, invoice, order, period and unpaid number. ERPKEY is the
        /// forecast's own _Guid_Id, and COMPERPKEY comes from GetGuidIdCliente.
        /// </summary>
        public void CrearRegistroSNPrevision(brinoria.cliente.PrevisionCobro previsionNueva)
        {
            string compErpKey = previsionNueva.GetGuidIdCliente();

            // Every value is passed as a string and typed by the SqlDbType beside it. The rate is
            // formatted with six decimals (F6), so a rate of 1.2345678 is sent as 1.234568.
            List<QueryParams> qPProvider = new List<QueryParams>{
                                                            new QueryParams("@empresa", previsionNueva._Empresa, SqlDbType.Char),
                                                            new QueryParams("@erpkey", previsionNueva._Guid_Id, SqlDbType.Char),
                                                            new QueryParams("@fechaact", DateTime.Now.ToString(), SqlDbType.DateTime),
                                                            new QueryParams("@factura", previsionNueva._Factura, SqlDbType.Char),
                                                            new QueryParams("@orden", previsionNueva._Orden.ToString(), SqlDbType.Int),
                                                            new QueryParams("@periodo", previsionNueva._Ejercicio.ToString(), SqlDbType.Int),
                                                            new QueryParams("@impagado", previsionNueva._Impagado.ToString(), SqlDbType.Int),
                                                            new QueryParams("@comperpkey", compErpKey, SqlDbType.Char),
                                                            new QueryParams("@currenrate", previsionNueva._Cambio.ToString("F6"), SqlDbType.Decimal)
                                                            };

            // The table name is resolved through DataAccess.SQLDatabase in the COMUNES database,
            // and DB.SQLFalse supplies the literal for false in both flag columns.
            string sqlNuevoRegistroSNPrevision = "INSERT INTO " + this.DataAccess.SQLDatabase("COMUNES", "SN_PREVICL") + 
                " (EMPRESA, FACTURA, ORDEN, PERIODO, IMPAGADO, ERPKEY, ESTADOSINC, DELETED, GROUPED, FECHASINC, COMPERPKEY, CURRENRATE) " +
                "VALUES (@empresa, @factura, @orden, @periodo, @impagado, @erpkey, 0, " + DB.SQLFalse() + ", " + DB.SQLFalse() + ", @fechaact, @comperpkey, @currenrate) ";

            // Failures are logged through DB.Registrar_Error and not rethrown, so callers such as
            // GarantizarRegistroSnPrevicl get no signal that the row was not created.
            try
            {
                DB.SQLExecParams(sqlNuevoRegistroSNPrevision, qPProvider);
            }
            catch (Exception exception)
            {
                DB.Registrar_Error(exception);
            }
        }

        #endregion

        /// <summary>
        /// Marks one line's forecast row as grouped and sets EstadoSinc to -1.
        /// DeshacerAgrupacionLinea reverses this with Grouped false and EstadoSinc 0. The _Cuenta
        /// value read here plays no part in the update.
        /// </summary>
        public void ActualizarAgrupacionLinea(AgrupacionPrevisionesCobroDetalle.Linea lineaPrevision)
        {
            string empresa = lineaPrevision._Empresa;
            int periodo = lineaPrevision._Periodo;
            string factura = lineaPrevision._Factura;
            int orden = lineaPrevision._Orden;
            int impagado = lineaPrevision._Impagado;
            string cuenta = lineaPrevision._Cuenta;

            var prediclDTO = this.DataAccess.ObtenerRegistroSnPreviCl(empresa, periodo, factura, orden, impagado);
            if (prediclDTO != null)
            {
                DateTime changesDate = DateTime.Now;

                prediclDTO.EstadoSinc = -1;
                prediclDTO.Grouped = true;
                prediclDTO.Modified = changesDate;

                this.DataAccess.UpdateSnPlevicl(prediclDTO);
            }
        }

        /// <summary>
        /// Deletes the group's own forecast row, then ungroups every line. The line loop runs even
        /// when the group has no SN_PREVICL row, and lineasPrevision must not be null, because
        /// foreach would throw.
        /// </summary>
        public void BorrarAgrupacion(brinoria.cliente.PrevisionCobro prevision, IEnumerable<AgrupacionPrevisionesCobroDetalle.Linea> lineasPrevision)
        {
            string empresa = prevision._Empresa;
            int periodo = prevision._Ejercicio;
            string factura = prevision._Factura;
            int orden = prevision._Orden;
            int impagado = prevision._Impagado;

            var prediclDTO = this.DataAccess.ObtenerRegistroSnPreviCl(empresa, periodo, factura, orden, impagado);
            if (prediclDTO != null)
            {
                DateTime changesDate = DateTime.Now;

                prediclDTO.EstadoSinc = -1;
                prediclDTO.Deleted = true;
                prediclDTO.Modified = changesDate;

                this.DataAccess.UpdateSnPlevicl(prediclDTO);
            }

            foreach (var linea in lineasPrevision)
            {
                DeshacerAgrupacionLinea(linea);
            }
        }

        /// <summary>
        /// Returns a line to its ungrouped state with EstadoSinc 0 rather than the -1 set by the
        /// other handlers; Deleted is left as it was.
        /// </summary>
        private void DeshacerAgrupacionLinea(AgrupacionPrevisionesCobroDetalle.Linea lineaPrevision)
        {
            string empresa = lineaPrevision._Empresa;
            int periodo = lineaPrevision._Periodo;
            string factura = lineaPrevision._Factura;
            int orden = lineaPrevision._Orden;
            int impagado = lineaPrevision._Impagado;

            var prediclDTO = this.DataAccess.ObtenerRegistroSnPreviCl(empresa, periodo, factura, orden, impagado);
            if (prediclDTO != null)
            {
                DateTime changesDate = DateTime.Now;

                prediclDTO.EstadoSinc = 0;
                prediclDTO.Grouped = false;
                prediclDTO.Modified = changesDate;

                this.DataAccess.UpdateSnPlevicl(prediclDTO);
            }
        }

        /// <summary>
        /// Recomputes the invoice's outstanding amounts with the same filter and currency
        /// conversion as Desasentar, but needs only the invoice sync row: it neither checks for an
        /// SN_PREVICL row nor touches the collection row.
        /// </summary>
        public void ImpagoPrevision(brinoria.cliente.PrevisionCobro prevision)
        {
            string empresa = prevision._Empresa;
            int periodo = prevision._Ejercicio;
            string factura = prevision._Factura;
            int orden = prevision._Orden;
            int impagado = prevision._Impagado;
            string cliente = prevision._Cliente;

            var cfacvenDTO = this.DataAccess.ObtenerRegistroSnCfacven(empresa, factura, periodo);
            if (cfacvenDTO != null)
            {
                DateTime changesDate = DateTime.Now;
                
                decimal outstanding = 0;
                decimal outstandingDiv = 0;
                string empresaEuro = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

                // Same computation as in Desasentar. Both methods write Outstandiv and Outstand,
                // so changing the filter in only one makes them give different amounts for the
                // same data.
                var dtPrevisiones = this.DataAccess.ObtenerPrevisiones(empresa, periodo, factura, cliente);
                if (dtPrevisiones != null && dtPrevisiones.Rows.Count > 0)
                {
                    if (dtPrevisiones.Rows[0]["totaldiv"] != null && dtPrevisiones.Rows[0]["totaldiv"] != DBNull.Value)
                    {
                        outstandingDiv = Convert.ToDecimal(dtPrevisiones.Rows[0]["totaldiv"]);
                    }

                    // A row with impagado other than 0 is never subtracted: for totaldiv 500 and a
                    // single banco row of 200 marked impagado 1, outstanding stays 500.
                    outstanding = outstandingDiv - dtPrevisiones.AsEnumerable()
                            .Where(row => ((!string.IsNullOrWhiteSpace(row.Field<string>("banco")) || row.Field<bool>("asiento")) &&
                                    (row.Field<int>("remesa") == 0 && row.Field<int>("impagado") == 0 && string.IsNullOrWhiteSpace(row.Field<string>("pagare")) && string.IsNullOrWhiteSpace(row.Field<string>("refundir")))))
                                .Sum(row => row.Field<decimal>("importediv"));
                }

                var outstandingImportEuro = outstanding;
                if (prevision._Divisa != empresaEuro)
                {
                    outstandingImportEuro = Divisa._Conversion_En_Divisa(outstanding, prevision._Divisa, empresaEuro, "", prevision._Cambio);
                }

                cfacvenDTO.Outstandiv = outstanding;
                cfacvenDTO.Outstand = outstandingImportEuro;
                cfacvenDTO.Modified = changesDate;

                this.DataAccess.UpdateSnCfacven(cfacvenDTO, periodo);
            }
        }

        /// <summary>
        /// Creates the SN_PREVICL row on demand when the forecast has none, or only a deleted one,
        /// and its invoice already has a sync row. The guards stop the lookup for a blank customer
        /// or invoice, or for a zero order or period. Company and unpaid number are not checked, so
        /// _Impagado 0 is an accepted key.
        /// </summary>
        public void GarantizarRegistroSnPrevicl(brinoria.cliente.PrevisionCobro prevision)
        {
            //Validaciones explícitas de campos vacíos o a cero por seguridad a la hora de buscar en los registros
            if (string.IsNullOrEmpty(prevision._Cliente))
            {
                return;
            }

            if (string.IsNullOrEmpty(prevision._Factura))
            {
                return;
            }

            if (prevision._Orden == 0)
            {
                return;
            }

            if (prevision._Ejercicio == 0)
            {
                return;
            }
            //Fin validaciones explícitas de campos vacíos o a cero por seguridad a la hora de buscar en los registros

            string empresa = prevision._Empresa;
            int periodo = prevision._Ejercicio;
            string factura = prevision._Factura;
            int orden = prevision._Orden;
            int impagado = prevision._Impagado;
            string cliente = prevision._Cliente;

            var prediclDTO = this.DataAccess.ObtenerRegistroSnPreviCl(empresa, periodo, factura, orden, impagado);
            // A deleted row counts as absent, so a new row is inserted next to it rather than
            // reviving the old one.
            if (prediclDTO == null || prediclDTO.Deleted)
            {
                // Without an invoice sync row nothing is created, so a forecast is never
                // registered ahead of its invoice.
                var cfacvenDTO = this.DataAccess.ObtenerRegistroSnCfacven(empresa, factura, periodo);
                if(cfacvenDTO != null)
                {
                    CrearRegistroSNPrevision(prevision);
                }
            }
        }

        /// <summary>
        /// Builds PaymentSync objects for the forecast rows returned for the current company
        /// (wc_empresa). It appends each row's erpkey to listaGuidsPrevisiones in both the deleted
        /// and the live case; the list is added to, never cleared, and must not be null.
        /// </summary>
        public List<PaymentSync> PrevisionesModificadas(ref List<string> listaGuidsPrevisiones)
        {
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            List<PaymentSync> listObjPaymentSync = new List<PaymentSync>();
            DataTable objPrevisionesDT = this.DataAccess.GetPrevisionesModificadasCuyaFacturaNo(empresa);

            if (objPrevisionesDT != null && objPrevisionesDT.Rows.Count > 0)
            {
                SageNetworkFacturaVentaBU facturaVentaBU = new SageNetworkFacturaVentaBU();

                // A deleted row yields one DELETE action keyed only by erpkey and COMPERPKEY. A
                // live row reloads all forecasts of its invoice and sends each one, so one
                // modified row can yield several objects.
                foreach (DataRow dr in objPrevisionesDT.Rows)
                {
                    string empresaRow = Convert.ToString(dr["empresa"]).TrimEnd();
                    string facturaRow = Convert.ToString(dr["factura"]).TrimEnd();
                    bool deletedRow = Convert.ToBoolean(dr["deleted"]);
                    string erpKeyRow = Convert.ToString(dr["erpkey"]).TrimEnd();
                    string s50GuidIdRow = Convert.ToString(dr["S50GuidId"]).TrimEnd();
                    string compERPKeyRow = Convert.ToString(dr["COMPERPKEY"]).TrimEnd();

                    List<SincroPreviClDTO> listaPrevisionesCl = new List<SincroPreviClDTO>();

                    if (deletedRow)
                    {
                        PaymentSync paymentSync = new()
                        {
                            ErpKey = erpKeyRow,
                            CompanyErpKey = compERPKeyRow,
                            OnMatchAction = MatchAction.DELETE
                        };

                        listObjPaymentSync.Add(paymentSync);
                    }
                    else
                    {
                        // A new document data-access object is opened and disposed for each row.
                        using (SageNetworkDocumentoVentaDA documentoVentaDA = new SageNetworkDocumentoVentaDA(eTipoDocumento.Factura))
                        {
                            listaPrevisionesCl = documentoVentaDA.GetPreviClDtoObject(empresaRow, facturaRow);
                        }

                        foreach (SincroPreviClDTO objSincroPreviCl in listaPrevisionesCl)
                        {
                            PaymentSync objPaymentSync = facturaVentaBU.GetObjInvoicePaymentSyncNormalSend(objSincroPreviCl);
                            listObjPaymentSync.Add(objPaymentSync);
                        }
                    }

                    listaGuidsPrevisiones.Add(erpKeyRow);
                }
            }

            return listObjPaymentSync;
        }

        /// <summary>
        /// Counterpart for collections, with rows from GetCobrosModificadosCuyaFacturaNo. A deleted
        /// row becomes a DELETE PaymentAppliedSync that links its erpkey to the invoice key
        /// (FACTERPKEY) and the payment key (COBERPKEY). Every row's erpkey is appended to
        /// listaGuidsCobros.
        /// </summary>
        public List<PaymentAppliedSync> CobrosModificados(ref List<string> listaGuidsCobros)
        {
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            List<PaymentAppliedSync> listObjPaymentAppliedSync = new List<PaymentAppliedSync>();
            DataTable objPrevisionesDT = this.DataAccess.GetCobrosModificadosCuyaFacturaNo(empresa);

            if (objPrevisionesDT != null && objPrevisionesDT.Rows.Count > 0)
            {
                SageNetworkFacturaVentaBU facturaVentaBU = new SageNetworkFacturaVentaBU();

                foreach (DataRow dr in objPrevisionesDT.Rows)
                {
                    string empresaRow = Convert.ToString(dr["empresa"]).TrimEnd();
                    string facturaRow = Convert.ToString(dr["factura"]).TrimEnd();
                    bool deletedRow = Convert.ToBoolean(dr["deleted"]);
                    string erpKeyRow = Convert.ToString(dr["erpkey"]).TrimEnd();
                    string s50GuidIdRow = Convert.ToString(dr["S50GuidId"]).TrimEnd();
                    string cobErpKeyRow = Convert.ToString(dr["COBERPKEY"]).TrimEnd();
                    string facterpkeyRow = Convert.ToString(dr["FACTERPKEY"]).TrimEnd();

                    List<SincroPreviClDTO> listaPrevisionesCl = new List<SincroPreviClDTO>();

                    if (deletedRow)
                    {
                        PaymentAppliedSync paymentAppliedSync = new()
                        {
                            ErpKey = erpKeyRow,
                            InvoiceErpKey = facterpkeyRow,
                            PaymentErpKey = cobErpKeyRow,
                            OnMatchAction = MatchAction.DELETE
                        };

                        listObjPaymentAppliedSync.Add(paymentAppliedSync);
                    }
                    else
                    {
                        using (SageNetworkDocumentoVentaDA documentoVentaDA = new SageNetworkDocumentoVentaDA(eTipoDocumento.Factura))
                        {
                            listaPrevisionesCl = documentoVentaDA.GetPreviClDtoObject(empresaRow, facturaRow);
                        }

                        // Starts one above the highest stored entry number, so 42 when the maximum
                        // is 41. It is read once per live row and passed by ref, so the callee can
                        // carry it across that invoice's forecasts.
                        int entryNum;
                        using (SageNetworkDocumentoVentaDA documentoVentaDA = new SageNetworkDocumentoVentaDA(eTipoDocumento.Factura))
                        {
                            entryNum = documentoVentaDA.GetMaxEntryNumCobros() + 1;
                        }

                        foreach (SincroPreviClDTO objSincroPreviCl in listaPrevisionesCl)
                        {
                            // Forecasts whose Cobro is DateTime.MinValue are skipped. An invoice
                            // where no forecast has a Cobro date yields no objects for this row,
                            // while its erpkey is still recorded.
                            if (objSincroPreviCl.Cobro == DateTime.MinValue)
                                continue;

                            PaymentAppliedSync objPaymentAppliedSync = facturaVentaBU.GetObjInvoicePaymentAppliedSyncNormalSend(objSincroPreviCl, empresaRow, facturaRow, ref entryNum);
                            listObjPaymentAppliedSync.Add(objPaymentAppliedSync);
                        }
                    }

                    listaGuidsCobros.Add(erpKeyRow);
                }
            }

            return listObjPaymentAppliedSync;
        }

        /// <summary>
        /// When the given guid matches a deleted SN_PREVICL row, sets EstadoSinc 1 on the guid
        /// handed back through the out parameter, not the one passed in; otherwise does nothing.
        /// </summary>
        internal void EnsureUpdatableEstadosincSnPrevicl(string guidprevicl)
        {
            using SageNetworkDocumentoVentaDA documentoVentaDA = new SageNetworkDocumentoVentaDA(eTipoDocumento.FacturaVenta);
            string guid = string.Empty;
            if(documentoVentaDA.CorrespondeRegistroSnpreviclBorrado(guidprevicl, out guid))
            {
                documentoVentaDA.UpdateSnPreviclEstadoSincro(guid, 1);
            }
        }

        /// <summary>
        /// Same pattern for the invoice: when CorrespondeRegistroSnCfacvenBorrado reports a deleted
        /// match, UpdateSnCfacvenDfacvenEstadoSincro sets EstadoSinc 1 using the guid the lookup
        /// returns.
        /// </summary>
        internal void EnsureUpdatableEstadosincSnCfacven(string guid)
        {
            using SageNetworkDocumentoVentaDA documentoVentaDA = new SageNetworkDocumentoVentaDA(eTipoDocumento.FacturaVenta);
            string guidescribible = string.Empty;
            if(documentoVentaDA.CorrespondeRegistroSnCfacvenBorrado(guid, out guidescribible))
            {
                documentoVentaDA.UpdateSnCfacvenDfacvenEstadoSincro(guidescribible, 1);
            }
        }
    }
}
