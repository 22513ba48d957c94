/*
 * Reads and updates the rows kept for syncing sales documents, invoice payment forecasts and
 * collections with SageNetwork, using parameterised SQL through the BaseDA helpers. The
 * constructor takes the document type, and that type decides which header, line and attachment
 * tables GetDtoObject reads and how it filters them. GetDtoObject builds one DTO in stages: the
 * header row first, then detail lines and attached files, all sharing one parameter list and one
 * DataTable that is reset between queries. The remaining methods are single lookups or updates
 * keyed by company, invoice, ERPKEY or GUID_ID. Each of them reports a missing row as an empty
 * string, -1, 0, false or an empty list rather than an exception.
 */
using CallaBex.S50.SageNetwork.Interficies;
using brinoria.@global;
using brinoria.docsven;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CallaBex.S50.SageNetwork.Negocio;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    public class SageNetworkDocumentoVentaDA : brinoria.ewbase.DataAccess.BaseDA, ISageNetworkDocumentoVentaDA, IDisposable
    {
        /// <summary>
        /// Set once by Dispose(bool) so a second call to it changes nothing; the class holds no
        /// other disposable state.
        /// </summary>
        private bool disposedValue;
        /// <summary>
        /// Backing field for _TipoDocumento; it is set in the constructor and steers every branch
        /// in GetDtoObject.
        /// </summary>
        private eTipoDocumento _eTipoDocumento;
        public eTipoDocumento _TipoDocumento
        {
            get { return _eTipoDocumento; }
            set { _eTipoDocumento = value; }
        }
        /// <summary>
        /// Header, line and attachment table names. They stay empty unless the constructor receives
        /// FacturaVenta.
        /// </summary>
        private string tablaCab = string.Empty;
        private string tablaLin = string.Empty;
        private string tablaFichAdj = string.Empty;
        /// <summary>
        /// Read from the global variable wl_serfact when the instance is built, not on each query.
        /// When it is true, GetDtoObject looks invoices up by letter followed by number instead of
        /// number alone.
        /// </summary>
        protected bool _llSer_Fact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));

        /// <summary>
        /// Only FacturaVenta maps to concrete tables here; any other document type leaves all three
        /// table names empty.
        /// </summary>
        public SageNetworkDocumentoVentaDA(eTipoDocumento tipodocumento)
        {
            _TipoDocumento = tipodocumento;

            //Revisamos qué tipo de documento se ha recibido para obtener los Dto de la tabla correspondiente
            if (_TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta)
            {
                tablaCab = "SN_CFACVEN";
                tablaLin = "SN_DFACVEN";
                tablaFichAdj = "SN_ATTACH";
            }
        }

        /// <summary>
        /// Devuelve un Dto con la información de la cabecera, las líneas y los ficheros adjuntos de un documento.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcNumero"></param>
        /// <param name="tcLetra"></param>
        /// <param name="tcErpKey"></param>
        /// <returns>
        /// Objeto único en función del tipo de docuemnto que se ha generado en el constructor
        /// </returns>
        public SageNetworkDocumentoVentaDTO GetDtoObject(string tcEmpresa, string tcNumero, string tcLetra, string tcErpKey)
        {
            // The letter may be blank here, while company, number and ERPKEY must all have
            // content; with any of those blank, no query runs and null is returned.
            if (string.IsNullOrWhiteSpace(tcEmpresa) || string.IsNullOrWhiteSpace(tcNumero) || string.IsNullOrWhiteSpace(tcErpKey))
            {
                return null;
            }

            //Inicializamos las variables a usar en toda la función de obtención de los datos
            SageNetworkDocumentoVentaDTO toDocumento = null;
            // RELACION value used to pick the attachment rows. It is 3 for invoices and stays 0
            // for any other type.
            int relacion = 0;
            // Extra WHERE fragment for the header and line queries. It depends on the document
            // type, so the SQL text is assembled after the type check.
            string SQLWhereCondition = string.Empty;
            // Name of the line table column that holds the header's ERPKEY. Only the invoice
            // branch sets it.
            string SQLLinErpKey = string.Empty;

            //Generamos los parámetros de la sentencia SQL iniciales que se utilizarán en todos los tipos de documento
            List<brinoria.interficies.IQueryParams> loSQLParams = new List<brinoria.interficies.IQueryParams>();
            // This one list is passed to all three queries, so it carries every parameter any of
            // them needs, including ones a given query does not reference.
            loSQLParams.Add(new brinoria.ewbase.DataAccess.QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
            loSQLParams.Add(new brinoria.ewbase.DataAccess.QueryParams("@erpkey", tcErpKey, SqlDbType.Char));

            //Revisamos qué tipo de documento se ha recibido para obtener los Dto de la tabla correspondiente
            if (_TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta)
            {
                // With wl_serfact on, letter "A" and number "123" bind @factura as "A123"; with it
                // off, @factura is just "123".
                loSQLParams.Add(new brinoria.ewbase.DataAccess.QueryParams("@factura", _llSer_Fact ? tcLetra + tcNumero : tcNumero, SqlDbType.Char));
                relacion = 3;
                SQLLinErpKey = "FACTERPKEY";
                SQLWhereCondition = "AND FACTURA=@factura";
            }
            else
            {
                // Non-invoice documents are matched on separate NUMERO and LETRA columns instead
                // of a single FACTURA value.
                loSQLParams.Add(new brinoria.ewbase.DataAccess.QueryParams("@numero", tcNumero, SqlDbType.Char));
                loSQLParams.Add(new brinoria.ewbase.DataAccess.QueryParams("@letra", tcLetra, SqlDbType.Char));
                SQLWhereCondition = "AND NUMERO=@numero AND LETRA=@letra";
            }
            // Bound as an Int parameter from its string form, e.g. relacion 3 becomes "3".
            loSQLParams.Add(new brinoria.ewbase.DataAccess.QueryParams("@relacion", relacion.ToString().Trim(), SqlDbType.Int));
            //-----------------------------------------------

            System.Data.DataTable dtFactVen = new System.Data.DataTable();

            //Lanzamos la broma de obtener los datos de la cabecera del documento
            string lcSQLHeader = string.Format(@"SELECT * FROM {0} WHERE EMPRESA=@empresa {1} AND ERPKEY=@erpkey",
                                                SQLDatabase("GESTION", tablaCab), SQLWhereCondition);
            if (SQLExecParams(lcSQLHeader, ref dtFactVen, loSQLParams))
            {
                if (dtFactVen.Rows.Count > 0)
                {
                    // The first matching header row fills the DTO. With no row, the next branch
                    // builds a DTO from the caller's keys alone, so a successful query never
                    // yields null.
                    toDocumento = new SageNetworkDocumentoVentaDTO(_TipoDocumento, dtFactVen.Rows.Count > 0 ? dtFactVen.Rows[0] : null);
                }
                else
                {
                    // A header that does not exist yet still yields a DTO carrying company,
                    // number, letter and ERPKEY, so callers can go on to fill it.
                    toDocumento = new SageNetworkDocumentoVentaDTO(_TipoDocumento, tcEmpresa, tcNumero, tcLetra, tcErpKey);
                }
                //Ya que no tendremos hasta la parte teconologica de la petición toda la info, inicialziamos la lista 
                toDocumento._Lineas = new List<ISageNetworkDocumentoVentaLineaDTO>(new List<SageNetworkDocumentoVentaLineaDTO>().Cast<ISageNetworkDocumentoVentaLineaDTO>());
                toDocumento._FicherosAdjuntos = new List<ISageNetworkDocumentoVentaFicheroAdjuntoDTO>(new List<SageNetworkDocumentoVentaFicheroAdjuntoDTO>().Cast<ISageNetworkDocumentoVentaFicheroAdjuntoDTO>());
                //Obtenemos las líneas de detalle relacionadas con el documento
                if (dtFactVen.Rows.Count > 0)
                {
                    // Reset drops the header's columns and rows, so the line query loads its own
                    // schema into the same DataTable.
                    dtFactVen.Reset();

                    // Lines are matched on the same company and document filter as the header, and
                    // linked to it through SQLLinErpKey, which is FACTERPKEY for invoices.
                    string lcSQLLin = "SELECT * FROM " + SQLDatabase("GESTION", tablaLin) + " WHERE EMPRESA=@empresa "
                                    + SQLWhereCondition + " AND " + SQLLinErpKey + "=@erpkey";

                    if (SQLExecParams(lcSQLLin, ref dtFactVen, loSQLParams) && dtFactVen.Rows.Count > 0)
                    {
                        foreach (DataRow item in dtFactVen.Rows)
                        {
                            // Each line DTO gets the parent document along with its row, so lines
                            // can refer back to their header.
                            SageNetworkDocumentoVentaLineaDTO loLinea = new SageNetworkDocumentoVentaLineaDTO(toDocumento, item);
                            toDocumento._Lineas.Add(loLinea);
                        }
                    }
                }

                //Buscamos las líneas de ficheros adjuntos relacionados con el documento
                dtFactVen.Reset();
                // Attachments are linked by RELACION and RELAERPKEY rather than by document
                // number, so only @empresa, @relacion and @erpkey from the shared list matter
                // here.
                if (SQLExecParams("SELECT * FROM " + SQLDatabase("GESTION", tablaFichAdj)
                                  + " WHERE EMPRESA=@empresa AND RELACION=@relacion AND RELAERPKEY=@erpkey", ref dtFactVen, loSQLParams)
                                  && dtFactVen.Rows.Count > 0)
                {
                    foreach (DataRow item in dtFactVen.Rows)
                    {
                        SageNetworkDocumentoVentaFicheroAdjuntoDTO loFichAdj = new SageNetworkDocumentoVentaFicheroAdjuntoDTO(toDocumento, item);
                        toDocumento._FicherosAdjuntos.Add(loFichAdj);
                    }
                }
            }

            // Null if the header query failed; otherwise a DTO whose line and attachment lists may
            // be empty.
            return toDocumento;
        }

        #region Cobros pendientes de cobro SageNetwork

        /// <summary>
        /// Devuelve un Dto con la información de las previsiones de cobro de una factura.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcNumeroFact"></param>
        /// <returns>
        /// Objeto único en función del tipo de docuemnto que se ha generado en el constructor
        /// </returns>
        public List<SincroPreviClDTO> GetPreviClDtoObject(string tcEmpresa, string tcNumeroFact)
        {
            //Inicializamos las variables a usar en toda la función de obtención de los datos
            System.Data.DataTable dtPreviCl = new System.Data.DataTable();
            // Returned as is when the query fails or finds nothing, so callers always get a list,
            // possibly empty.
            List<SincroPreviClDTO> toPreviCl = new List<SincroPreviClDTO>();

            //prepearamos parámetros para llamar a sql
            List<brinoria.interficies.IQueryParams> loSQLParams = new List<brinoria.interficies.IQueryParams>();
            loSQLParams.Add(new brinoria.ewbase.DataAccess.QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
            loSQLParams.Add(new brinoria.ewbase.DataAccess.QueryParams("@factura", tcNumeroFact, SqlDbType.Char));
            // The period comes from the global variable wc_any and is bound as an Int, so only
            // forecasts for that period are returned.
            loSQLParams.Add(new brinoria.ewbase.DataAccess.QueryParams("@periodo", EW_GLOBAL._GetVariable("wc_any").ToString(), SqlDbType.Int));

            // Joins each forecast with its payment method (F_PAGO to FPAG.CODIGO), which supplies
            // the FraeFPag, Efectivo, CSB34 and Domibanc fields copied below. A forecast whose
            // F_PAGO has no matching FPAG row does not appear.
            if (SQLExecParams(@"SELECT PCL.*, FP.FraeFPag, FP.Efectivo, FP.CSB34, FP.Domibanc FROM " + SQLDatabase("COMUNES", "PREVI_CL") 
                              + " PCL INNER JOIN " + SQLDatabase("GESTION", "FPAG") + " FP ON PCL.F_PAGO = FP.CODIGO"
                              + " WHERE EMPRESA=@empresa AND FACTURA=@factura AND PERIODO=@periodo", ref dtPreviCl, loSQLParams)
                              && dtPreviCl.Rows.Count > 0)
            {
                foreach (DataRow lrPrevicl in dtPreviCl.Rows)
                {
                    SincroPreviClDTO lrSncrPrevicl = new SincroPreviClDTO();
                    // Text columns are trimmed because fixed-width CHAR values come back padded
                    // with spaces.
                    lrSncrPrevicl.Empresa = lrPrevicl["EMPRESA"].ToString().Trim();
                    lrSncrPrevicl.Cliente = lrPrevicl["CLIENTE"].ToString().Trim();
                    lrSncrPrevicl.Factura = lrPrevicl["FACTURA"].ToString().Trim();
                    lrSncrPrevicl.Orden = Convert.ToInt32(lrPrevicl["ORDEN"]);
                    lrSncrPrevicl.Periodo = Convert.ToInt32(lrPrevicl["PERIODO"]);
                    // COBRO is the only column checked for null here; an empty collection date
                    // becomes DateTime.MinValue instead of throwing.
                    if (lrPrevicl["COBRO"] == DBNull.Value || lrPrevicl["COBRO"] == null)
                        {lrSncrPrevicl.Cobro = DateTime.MinValue;}
                    else { lrSncrPrevicl.Cobro = Convert.ToDateTime(lrPrevicl["COBRO"]); }
                    lrSncrPrevicl.Importe = Convert.ToDecimal(lrPrevicl["IMPORTE"]);
                    lrSncrPrevicl.ImporteDiv = Convert.ToDecimal(lrPrevicl["IMPORTEDIV"]);
                    lrSncrPrevicl.Cambio = Convert.ToDecimal(lrPrevicl["CAMBIO"]);
                    lrSncrPrevicl.GUID_ID = lrPrevicl["GUID_ID"].ToString().Trim();
                    lrSncrPrevicl.Created = Convert.ToDateTime(lrPrevicl["CREATED"]);
                    lrSncrPrevicl.Modified = Convert.ToDateTime(lrPrevicl["MODIFIED"]);
                    lrSncrPrevicl.Concepto = lrPrevicl["CONCEPTO"].ToString().Trim();
                    lrSncrPrevicl.Divisa = lrPrevicl["DIVISA"].ToString().Trim();
                    lrSncrPrevicl.Banco = lrPrevicl["BANCO"].ToString().Trim();
                    lrSncrPrevicl.Impagado = Convert.ToInt32(lrPrevicl["IMPAGADO"]);
                    lrSncrPrevicl.FraeFPag = lrPrevicl["FRAEFPAG"].ToString().Trim();
                    lrSncrPrevicl.Efectivo = Convert.ToBoolean(lrPrevicl["EFECTIVO"]);
                    lrSncrPrevicl.CSB34 = Convert.ToInt32(lrPrevicl["CSB34"]);
                    lrSncrPrevicl.Domibanc = Convert.ToBoolean(lrPrevicl["DOMIBANC"]);

                    toPreviCl.Add(lrSncrPrevicl);
                }
            }
            return toPreviCl;
        }
        /// <summary>
        /// obtiene el GUID_ID de la previsión del cobro. Si no existe devuelve una cadena vacía
        /// </summary>
        /// <param name="empresa"></param>
        /// <param name="factura"></param>
        /// <param name="orden"></param>
        /// <param name="periodo"></param>
        /// <param name="impagado"></param>
        /// <returns></returns>
        public string getGuidCobroPrevision(string empresa, string factura, int orden, int periodo, int impagado)
        {
            // Stays empty when the query fails or no collection matches, which is how callers
            // learn that none exists.
            string guid = string.Empty;

            System.Data.DataTable dt = new System.Data.DataTable();
            List<brinoria.interficies.IQueryParams> loSQLParams = new List<brinoria.interficies.IQueryParams>()
            {
                new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa,SqlDbType.Char),
                new brinoria.ewbase.DataAccess.QueryParams("@factura", factura,SqlDbType.Char),
                new brinoria.ewbase.DataAccess.QueryParams("@orden", orden.ToString(),SqlDbType.Int),
                new brinoria.ewbase.DataAccess.QueryParams("@periodo", periodo.ToString(),SqlDbType.Int),
                new brinoria.ewbase.DataAccess.QueryParams("@impagado", impagado.ToString(),SqlDbType.Int)
            };

            // All five keys must match. When several collections share them, ORDER BY CREATED DESC
            // puts the newest first, and only that one is read.
            string sqlCobroPrevi = string.Format("SELECT GUID_ID FROM {0} WHERE EMPRESA=@empresa AND FACTURA=@factura AND ORDEN=@orden AND PERIODO=@periodo AND IMPAGADO=@impagado ORDER BY CREATED DESC", SQLDatabase("COMUNES", "SN_COBROS"));

            if (SQLExecParams(sqlCobroPrevi, ref dt, loSQLParams) && dt.Rows.Count > 0)
            {
                // TrimEnd strips the trailing padding of the CHAR column, so the GUID can be
                // compared and reused as a key.
                guid = Convert.ToString(dt.Rows[0]["GUID_ID"]).TrimEnd();
            }
            return guid;
        }

        /// <summary>
        /// Miramos si la información en SN_PREVICL es de un previsión borrada
        /// </summary>
        /// <param name="erpkey"></param>
        /// <returns></returns>
        public bool CorrespondeRegistroSnpreviclBorrado(string erpkey, out string guidSnprevicl)
        {
            // Always assigned first, so the out value is an empty string on every path that
            // returns false.
            guidSnprevicl = "";
            System.Data.DataTable dt = new System.Data.DataTable();
            List<brinoria.interficies.IQueryParams> loSQLParams = new List<brinoria.interficies.IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@erpkey", erpkey,SqlDbType.Char)
            };

            // Only rows with ESTADOSINC -1 for this ERPKEY qualify. The -1 is formatted into the
            // SQL text and is not a parameter, and TOP (1) keeps at most one row.
            string sqlPrevicl = string.Format("SELECT TOP (1) ESTADOSINC, ERPKEY, GUID_ID FROM {0} " 
                                            +"WHERE ESTADOSINC = {1} AND ERPKEY=@erpkey",
                                            SQLDatabase("COMUNES", "SN_PREVICL"), -1);

            if (SQLExecParams(sqlPrevicl, ref dt, loSQLParams) && dt.Rows.Count > 0)
            {
                // Re-checks the state on the returned row; a true result always comes with that
                // row's trimmed GUID_ID.
                if (Convert.ToInt32(dt.Rows[0]["ESTADOSINC"]).Equals(-1))
                {
                    guidSnprevicl = Convert.ToString(dt.Rows[0]["GUID_ID"]).TrimEnd();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Miramos si la factura corresponde a una eliminación
        /// </summary>
        /// <param name="erpkey"></param>
        /// <returns></returns>
        public bool CorrespondeRegistroSnCfacvenBorrado(string erpkey, out string guidSncfacven)
        {
            // Same pattern as the SN_PREVICL check, applied to invoice headers in the GESTION
            // group. The out value is empty whenever the result is false.
            guidSncfacven = "";
            System.Data.DataTable dt = new System.Data.DataTable();
            List<brinoria.interficies.IQueryParams> loSQLParams = new List<brinoria.interficies.IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@erpkey", erpkey,SqlDbType.Char)
            };

            // At most one SN_CFACVEN row with ESTADOSINC -1 and the given ERPKEY is read.
            string sqlCFACVEN = string.Format("SELECT TOP (1) ESTADOSINC, ERPKEY, GUID_ID FROM {0} "
                                           + "WHERE ESTADOSINC = {1} AND ERPKEY=@erpkey",
                                            SQLDatabase("GESTION", "SN_CFACVEN"), -1);

            if (SQLExecParams(sqlCFACVEN, ref dt, loSQLParams) && dt.Rows.Count > 0)
            {
                if (Convert.ToInt32(dt.Rows[0]["ESTADOSINC"]).Equals(-1))
                {
                    guidSncfacven = Convert.ToString(dt.Rows[0]["GUID_ID"]).TrimEnd();
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Sets the sync state of the forecast rows whose GUID_ID matches. The query's result is
        /// not checked, so the caller gets no report of success or failure.
        /// </summary>
        public void UpdateSnPreviclEstadoSincro(string guidPrevision, int estadoSincro)
        {
            List<brinoria.interficies.IQueryParams> loSQLParams = new List<brinoria.interficies.IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@guidId", guidPrevision,SqlDbType.Char),
                new brinoria.ewbase.DataAccess.QueryParams("@estadoSincro", estadoSincro.ToString(), SqlDbType.Int)
            };
            SQLExecParams(string.Format("UPDATE {0} SET ESTADOSINC=@estadoSincro WHERE GUID_ID=@guidId", 
                                        SQLDatabase("COMUNES", "SN_PREVICL")), loSQLParams);
        }

        /// <summary>
        /// Updates the invoice header by GUID and then its lines. The line update depends on
        /// looking up the header's ERPKEY, because line rows are tied to the header by FACTERPKEY
        /// and not by GUID.
        /// </summary>
        public void UpdateSnCfacvenDfacvenEstadoSincro(string guidPrevision, int estadoSincro)
        {
            // Actualiza en SN_CFACVEN
            List<brinoria.interficies.IQueryParams> loSQLParams = new List<brinoria.interficies.IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@guidId", guidPrevision,SqlDbType.Char),
                new brinoria.ewbase.DataAccess.QueryParams("@estadoSincro", estadoSincro.ToString(), SqlDbType.Int)
            };
            SQLExecParams(string.Format("UPDATE {0} SET ESTADOSINC=@estadoSincro WHERE GUID_ID=@guidId",
                                        SQLDatabase("GESTION", "SN_CFACVEN")), loSQLParams);

            // Actualiza en SN_DFACVEN a través del erpkey
            System.Data.DataTable dt = new System.Data.DataTable();
            // Runs after the header update with the same parameter list. It filters only on
            // GUID_ID, so the new ESTADOSINC value does not affect which row is found.
            if (SQLExecParams(string.Format("SELECT ERPKEY FROM {0} WHERE GUID_ID=@guidId", SQLDatabase("GESTION", "SN_CFACVEN")),
                              ref dt, loSQLParams) 
                         && dt.Rows.Count > 0)
            {
                string erpkey = Convert.ToString(dt.Rows[0]["ERPKEY"]).TrimEnd();
                // The list is rebuilt because @guidId must now carry the ERPKEY instead of the
                // GUID.
                loSQLParams.Clear();
                loSQLParams.Add(new brinoria.ewbase.DataAccess.QueryParams("@guidId", erpkey, SqlDbType.Char));
                loSQLParams.Add(new brinoria.ewbase.DataAccess.QueryParams("@estadoSincro", estadoSincro.ToString(), SqlDbType.Int));
                // The parameter is still named @guidId but holds the ERPKEY and is compared with
                // FACTERPKEY, so every line of that invoice gets the same state as its header.
                SQLExecParams(string.Format("UPDATE {0} SET ESTADOSINC=@estadoSincro WHERE FACTERPKEY=@guidId",
                                        SQLDatabase("GESTION", "SN_DFACVEN")), loSQLParams);
            }
        }

        /// <summary>
        /// Sets the sync state of the collection rows with this GUID_ID, the same way the forecast
        /// update does.
        /// </summary>
        public void UpdateSnCobroEstadoSincro(string guidCobro, int estadoSincro)
        {
            List<brinoria.interficies.IQueryParams> loSQLParams = new List<brinoria.interficies.IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@guidId", guidCobro,SqlDbType.Char),
                new brinoria.ewbase.DataAccess.QueryParams("@estadoSincro", estadoSincro.ToString(), SqlDbType.Int)
            };
            SQLExecParams(string.Format("UPDATE {0} SET ESTADOSINC=@estadoSincro WHERE GUID_ID=@guidId",
                                        SQLDatabase("COMUNES", "SN_COBROS")), loSQLParams);
        }

        /// <summary>
        /// Returns the DELETED flag of the first collection row with this GUID. A missing row, or a
        /// failed query, counts as not deleted.
        /// </summary>
        public bool GetDeletedCobroPrevision(string guidCobro)
        {
            bool deleted = false;
            System.Data.DataTable dt = new System.Data.DataTable();
            List<brinoria.interficies.IQueryParams> loSQLParams = new List<brinoria.interficies.IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@guidId", guidCobro,SqlDbType.Char)
            };
            if (SQLExecParams(string.Format("SELECT DELETED FROM {0} WHERE GUID_ID=@guidId",
                                        SQLDatabase("COMUNES", "SN_COBROS")), ref dt, loSQLParams) && dt.Rows.Count > 0)
            {
                deleted = Convert.ToBoolean(dt.Rows[0]["DELETED"]);

            }
            return deleted;
        }

        /// <summary>
        /// The argument is compared with the ERPKEY column of SN_PREVICL, not with GUID_ID. The
        /// result is false when no row matches.
        /// </summary>
        public bool GetGroupedPrevision(string guidPrevision)
        {
            bool grouped = false;
            System.Data.DataTable dt = new System.Data.DataTable();
            List<brinoria.interficies.IQueryParams> loSQLParams = new List<brinoria.interficies.IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@guidId", guidPrevision, SqlDbType.Char)
            };
            if (SQLExecParams(string.Format("SELECT GROUPED FROM {0} WHERE ERPKEY=@guidId",
                                        SQLDatabase("COMUNES", "SN_PREVICL")), ref dt, loSQLParams) && dt.Rows.Count > 0)
            {
                grouped = Convert.ToBoolean(dt.Rows[0]["GROUPED"]);

            }
            return grouped;
        }

        /// <summary>
        /// Like GetDeletedCobroPrevision, but the collection row is found by COBERPKEY. The result
        /// is false when nothing matches.
        /// </summary>
        public bool GetDeletedCobroPrevisionByCoberpkey(string coberpkey)
        {
            bool deleted = false;
            System.Data.DataTable dt = new System.Data.DataTable();
            List<brinoria.interficies.IQueryParams> loSQLParams = new List<brinoria.interficies.IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@coberpkey", coberpkey, SqlDbType.Char)
            };
            if (SQLExecParams(string.Format("SELECT DELETED FROM {0} WHERE COBERPKEY=@coberpkey",
                                        SQLDatabase("COMUNES", "SN_COBROS")), ref dt, loSQLParams) && dt.Rows.Count > 0)
            {
                deleted = Convert.ToBoolean(dt.Rows[0]["DELETED"]);

            }
            return deleted;
        }


        /// <summary>
        /// Obtiene el entrynum de una previsión de cobro a través de su guid
        /// </summary>
        /// <param name="guidCobro"></param>
        /// <returns></returns>
        public int GetEntryNumCobroPrevision(string guidCobro)
        {
            // -1 marks "no entry number": blank input, a failed query or no matching collection
            // all return it.
            int result = -1;
            if (string.IsNullOrWhiteSpace(guidCobro)) { return result; }
            System.Data.DataTable dt = new System.Data.DataTable();
            List<brinoria.interficies.IQueryParams> loSQLParams = new List<brinoria.interficies.IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@guid", guidCobro, SqlDbType.Char)
            };
            if (SQLExecParams(string.Format("SELECT ENTRYNUMB FROM {0} WHERE GUID_ID=@guid", 
                                            SQLDatabase("COMUNES", "SN_COBROS")), ref dt, loSQLParams) 
                              && dt.Rows.Count > 0)
            {
                // Only the first matching row is read if more than one shares the GUID.
                result = Convert.ToInt32(dt.Rows[0]["ENTRYNUMB"]);

            }
            return result;
        }
        /// <summary>
        /// Obtiene el número máximo de entryNumb de la tabla SN_COBROS.
        /// </summary>
        /// <returns></returns>
        public int GetMaxEntryNumCobros()
        {
            // Starts at 0, which is also the result when SN_COBROS is empty, because MAX then
            // returns NULL, or when the query fails.
            int result = 0;
            DataTable dt = new DataTable();
            // With ENTRYNUMB values 5 and 9 in the table this returns 9. It takes no parameters,
            // so SQLExec is used instead of SQLExecParams.
            string sql = string.Format("SELECT MAX(ENTRYNUMB) AS ENTRYNUMB FROM {0}", SQLDatabase("COMUNES", "SN_COBROS"));
            if (SQLExec(sql, ref dt))
            {
                // Both null and DBNull are checked before the conversion, because the aggregate
                // yields one row holding NULL when the table has no rows.
                if (dt.Rows.Count > 0 && dt.Rows[0]["ENTRYNUMB"] != null && dt.Rows[0]["ENTRYNUMB"] != DBNull.Value)
                {
                    result = Convert.ToInt32(dt.Rows[0]["ENTRYNUMB"]);
                }
            }
            return result;
        }
        #endregion



        /// <summary>
        /// Sobrecarga del método para obtener un objeto a partir de los datos
        /// de un documento ya existente.
        /// </summary>
        /// <param name="toDocumento"></param>
        /// <returns>
        /// Objeto único en función del tipo de docuemnto que se ha generado en el constructor
        /// </returns>
        public SageNetworkDocumentoVentaDTO GetDtoObject(dynamic toDocumento)
        {
            // Si es nulo devolvemos nulo
            if (toDocumento == null)
            {
                // The argument is dynamic, so its members are resolved at run time; an object
                // without them raises a binder exception instead of returning null.
                return null;
            }
            // Si no nos han puesto la empresa, número, letra o guid, devolvemos nulo
            if (string.IsNullOrWhiteSpace(toDocumento._Empresa)
                || string.IsNullOrWhiteSpace(toDocumento._Numero)
                || string.IsNullOrWhiteSpace(toDocumento._Letra)
                || string.IsNullOrWhiteSpace(toDocumento._Cabecera._Guid_Id))
            {
                // Unlike the string overload, this one also needs a non-blank letter, and it uses
                // the header's _Guid_Id as the ERPKEY.
                return null;
            }
            // Lanzamos la busqueda
            return this.GetDtoObject(toDocumento._Empresa, toDocumento._Numero,
                    toDocumento._Letra, toDocumento._Cabecera._Guid_Id);
        }

        /// <summary>
        /// Reports whether an SN_CFACVEN row exists for this company, invoice number and ERPKEY.
        /// The number is bound as given, with no letter prefix, unlike GetDtoObject.
        /// </summary>
        public bool FacturaEnviada(string empresa, string numero, string erpKey)
        {
            bool llEnviada = false;
            if (string.IsNullOrWhiteSpace(empresa) || string.IsNullOrWhiteSpace(numero) || string.IsNullOrWhiteSpace(erpKey))
            {
                // Blank input skips the query and counts as not sent.
                return false;
            }

            List<brinoria.interficies.IQueryParams> loSQLParams = new List<brinoria.interficies.IQueryParams>();
            loSQLParams.Add(new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.Char));
            loSQLParams.Add(new brinoria.ewbase.DataAccess.QueryParams("@factura", numero, SqlDbType.Char));
            loSQLParams.Add(new brinoria.ewbase.DataAccess.QueryParams("@erpkey", erpKey, SqlDbType.Char));

            System.Data.DataTable dtFactVen = new System.Data.DataTable();

            //Lanzamos la broma de obtener los datos de la cabecera del documento
            string lcSQLHeader = string.Format(@"SELECT * FROM {0}
                              WHERE EMPRESA = @empresa AND FACTURA = @factura AND ERPKEY = @erpkey",
                                                SQLDatabase("GESTION", "SN_CFACVEN"));
            // A failed query leaves llEnviada false, so an error reads the same as "not sent".
            if (SQLExecParams(lcSQLHeader, ref dtFactVen, loSQLParams))
            {
                if (dtFactVen.Rows.Count > 0)
                {
                    llEnviada = true;
                }
                else
                {
                    llEnviada = false;
                }
                
            }
            return llEnviada;
        }

        #region IDisposable

        // PARA DETECTAR LLAMADAS REDUNDANTES
        /// <summary>
        /// Liberar recursos usados por la clase
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls harmless; both the finalizer path (false) and the
            // explicit path (true) only set it.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        #endregion

        /// <summary>
        /// Finalizer path: calls Dispose(false), as usual when Dispose was never called.
        /// </summary>
        ~SageNetworkDocumentoVentaDA()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Once Dispose has run, the finalizer is no longer needed, so finalization is
            // suppressed.
            GC.SuppressFinalize(this);
        }
    }
}
