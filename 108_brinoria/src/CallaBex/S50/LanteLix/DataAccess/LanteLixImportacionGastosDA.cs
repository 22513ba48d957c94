/*
 * Reads per-company LanteLix settings and manages the links between accounting entries and
 * imported expense reports, using SQL built with the base class helpers SQLDatabase and
 * SQLExecParams. GetToken and GetClientId both read the SE_TOKEN column through GetSe_Token and
 * parse it as JSON into Se_Token. GetToken returns the decrypted Token and GetClientId returns the
 * ClientId, and either one falls back to the raw column text when the field it wants is blank. All
 * the ASIENTOS methods build one named parameter per report id and match them against SE_REPID
 * cast to NVARCHAR(MAX), always scoped by @empresa. Calls share no state apart from the dispose
 * flag.
 */
#region 

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Web.Script.Serialization;
using CallaBex.S50.AddonsVirtuales;
using brinoria.ewbase.DataAccess;
using brinoria.functions.Clases;
using brinoria.interficies;

#endregion


namespace CallaBex.S50.LanteLix.DataAccess
{
    [ExcludeFromCodeCoverage()]
    public class LanteLixImportacionGastosDA : BaseDA, ILanteLixImportacionGastosDA
    {
        #region Atributos
        const int TIPO_SERVICIO_LANTELIX = 1;
        #endregion

        #region Metodos

        /// <summary>
        /// Returns the trimmed SE_TOKEN of the first row matching the company and service. It
        /// returns an empty string when the code is blank, when SQLExecParams reports failure, or
        /// when no row matches.
        /// </summary>
        private string GetSe_Token(string codigoEmpresa)
        {
            var result = string.Empty;

            // A blank company code returns before any database call.
            if (string.IsNullOrWhiteSpace(codigoEmpresa)) { return result; }

            var sentencia = $@"SELECT SE_TOKEN 
                              FROM {SQLDatabase("GESTION", "SN_EMPRESA")}
                              WHERE CODIGO = @empresa AND SERVICIO = @servicio";

            List<IQueryParams> tcParams = new List<IQueryParams>
            {
               new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char),
               new QueryParams("@servicio", TIPO_SERVICIO_LANTELIX.ToString(), SqlDbType.Int)
            };

            var dtResult = new DataTable();
            // Both the success flag and a non-zero row count must hold. If several rows match,
            // only the first is read.
            if (SQLExecParams(sentencia, ref dtResult, tcParams) && dtResult.Rows.Count > 0)
            {
                // TrimEnd removes trailing spaces, such as the padding a fixed-width char column
                // carries.
                result = dtResult.Rows[0]["SE_TOKEN"].ToString().TrimEnd();
            }

            return result;
        }

        /// <summary>
        /// Returns an empty string when nothing is stored. It returns the AES-decrypted Token when
        /// the JSON holds one. Otherwise it returns the raw SE_TOKEN text unchanged, so a caller
        /// can receive the stored JSON instead of a token.
        /// </summary>
        public string GetToken(string codigoEmpresa)
        {
            var se_Token = GetSe_Token(codigoEmpresa);

            if (!string.IsNullOrWhiteSpace(se_Token))
            {
                // Deserialize throws on text that is not valid JSON. That exception is not caught
                // here and reaches the caller.
                var tokenInfo = new JavaScriptSerializer().Deserialize<Se_Token>(se_Token);
                if (tokenInfo != null)
                {
                    if (!string.IsNullOrWhiteSpace(tokenInfo.Token))
                    {
                        Criptografia cripto = new Criptografia();
                        // The decrypted value replaces se_Token and becomes the return value. The
                        // key is passed as a fixed argument.
                        se_Token = cripto.DesencriptaSimetricaAES(tokenInfo.Token, "<AES_KEY>");
                    }
                }
            }
            
            return se_Token;
        }

        /// <summary>
        /// Reads and parses SE_TOKEN as GetToken does, but returns ClientId as stored, with no
        /// decryption. It falls back to the raw SE_TOKEN text when ClientId is blank, and to an
        /// empty string when nothing is stored.
        /// </summary>
        public string GetClientId(string codigoEmpresa)
        {
            var se_Token = GetSe_Token(codigoEmpresa);

            if (!string.IsNullOrWhiteSpace(se_Token))
            {
                var tokenInfo = new JavaScriptSerializer().Deserialize<Se_Token>(se_Token);
                if (tokenInfo != null)
                {
                    if (!string.IsNullOrWhiteSpace(tokenInfo.ClientId))
                    {
                        se_Token = tokenInfo.ClientId;
                    }
                }
            }
            
            return se_Token;
        }

        /// <summary>
        /// Returns the trimmed FINDCOMPID of the first SN_EMPRESA row for the company and the
        /// LanteLix service. It returns an empty string when the code is blank or no row is found.
        /// </summary>
        public string GetFindCompanyId(string codigoEmpresa)
        {
            var result = string.Empty;

            if (string.IsNullOrWhiteSpace(codigoEmpresa)) { return result; }

            var sentencia = $@"SELECT FINDCOMPID 
                              FROM {SQLDatabase("GESTION", "SN_EMPRESA")}
                              WHERE CODIGO = @empresa AND SERVICIO = @servicio";

            List<IQueryParams> tcParams = new List<IQueryParams>
            {
               new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char),
               new QueryParams("@servicio", TIPO_SERVICIO_LANTELIX.ToString(), SqlDbType.Int)
            };

            var dtResult = new DataTable();
            if (SQLExecParams(sentencia, ref dtResult, tcParams) && dtResult.Rows.Count > 0)
            {
                result = dtResult.Rows[0]["FINDCOMPID"].ToString().TrimEnd();
            }

            return result;
        }
        #endregion

        #region Métodos SeGastosPendientes

        /// <summary>
        /// Obtenemos los identificadores de los gastos pendientes de importar
        /// </summary>
        /// <param name="codigoEmpresa"></param>
        /// <returns></returns>
        public List<string> GetGastosPendientes(string codigoEmpresa)
        {
            List<string> result = new List<string>();

            if (string.IsNullOrWhiteSpace(codigoEmpresa)) { return result; }

            // Lists only rows still marked PENDIENTE that have no FECHA_IMPORTACION yet, newest
            // FECHA_GASTO first. The returned list keeps that order.
            var sentencia = $@"SELECT GASTO_ID 
                              FROM {SQLDatabase("GESTION", "SE_GASTOS_PENDIENTES")}
                              WHERE EMPRESA = @empresa 
                              AND ESTADO = @estado 
                              AND FECHA_IMPORTACION IS NULL
                              ORDER BY FECHA_GASTO DESC";

            List<IQueryParams> tcParams = new List<IQueryParams>
            {
               new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char),
               new QueryParams("@estado", "PENDIENTE", SqlDbType.NVarChar)
            };

            var dtResult = new DataTable();
            if (SQLExecParams(sentencia, ref dtResult, tcParams) && dtResult.Rows.Count > 0)
            {
                foreach (DataRow row in dtResult.Rows)
                {
                    // Ids that are blank after trimming are dropped. Duplicate ids are kept as
                    // they come back.
                    var gasto_id = Convert.ToString(row["GASTO_ID"]).TrimEnd();
                    if (!string.IsNullOrWhiteSpace(gasto_id))
                    {
                        result.Add(gasto_id);
                    }
                }
            }

            return result;
        }
        #endregion

        #region Métodos Asientos
        /// <summary>
        /// Maps each entry number (ASI) found in ASIENTOS to the SE_REPID it belongs to. Because
        /// the keys are entry numbers, only the first row read for a given ASI is kept: rows (R1,
        /// 10) and (R2, 10) give {10: R1}. Null or empty input returns an empty map.
        /// </summary>
        public Dictionary<string, string> GetAsientosConReportIdsExistentes(List<string> reportId, string codigoEmpresa)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            if (reportId == null || reportId.Count == 0 || string.IsNullOrWhiteSpace(codigoEmpresa))
            {
                return result;
            }

            try
            {
                List<IQueryParams> tcParams = new List<IQueryParams>
                {
                    new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)
                };

                var repIdParams = new StringBuilder();
                // For ids ["A","B"] this builds "@reportId0, @reportId1" and adds one Char
                // parameter per id. The separator is skipped after the last item, so the IN list
                // never ends with a comma.
                for (var i = 0; i < reportId.Count; i++)
                {
                    var paramName = string.Format("@reportId{0}", i);
                    repIdParams.Append(paramName);
                    if (i < reportId.Count - 1)
                    {
                        repIdParams.Append(", ");
                    }
                    tcParams.Add(new QueryParams(paramName, reportId[i], SqlDbType.Char));
                }


                // SE_REPID is cast to NVARCHAR(MAX) both in the select list and in the filter, so
                // the comparison runs on the cast text. NUMERO is selected but is not read below.
                string sentencia = $@"SELECT CAST(SE_REPID AS NVARCHAR(MAX)) AS SE_REPID, NUMERO, ASI
                              FROM {SQLDatabase("GESTION", "ASIENTOS")}
                              WHERE EMPRESA = @empresa AND CAST(SE_REPID AS NVARCHAR(MAX)) IN ({repIdParams})";

                var dtResult = new DataTable();
                if (SQLExecParams(sentencia, ref dtResult, tcParams) && dtResult.Rows.Count > 0)
                {
                    foreach (DataRow row in dtResult.Rows)
                    {
                        // The map value is the trimmed report id as stored, not the id that was
                        // passed in.
                        var reportIdRow = Convert.ToString(row["SE_REPID"]).TrimEnd();
                        var numero = Convert.ToString(row["ASI"]).TrimEnd();
                        if (!string.IsNullOrWhiteSpace(numero) &&
                            !result.ContainsKey(numero))
                        {
                            result.Add(numero, reportIdRow);
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the distinct ASI numbers of the company's entries whose SE_REPID is in
        /// keyBloqueados, joined with ", " in row order, for example "12, 15". It returns an empty
        /// string when the input is null or empty or no row matches.
        /// </summary>
        public string ObtenerListaAsientosBloqueados(List<string> keyBloqueados, string codigoEmpresa)
        {
            var result = string.Empty;

            if (keyBloqueados == null || keyBloqueados.Count == 0 || string.IsNullOrWhiteSpace(codigoEmpresa))
            {
                return string.Empty;
            }

            try
            {
                List<IQueryParams> tcParams = new List<IQueryParams>
                {
                    new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)
                };

                var keyBloqueadosParams = new StringBuilder();
                for (var i = 0; i < keyBloqueados.Count; i++)
                {
                    var paramName = string.Format("@keyBloqueado{0}", i);
                    keyBloqueadosParams.Append(paramName);
                    if (i < keyBloqueados.Count - 1)
                    {
                        keyBloqueadosParams.Append(", ");
                    }
                    tcParams.Add(new QueryParams(paramName, keyBloqueados[i], SqlDbType.Char));
                }

                string sentencia = $@"SELECT CAST(SE_REPID AS NVARCHAR(MAX)) AS SE_REPID, ASI AS ASIENTO
                              FROM {SQLDatabase("GESTION", "ASIENTOS")}
                              WHERE EMPRESA = @empresa AND CAST(SE_REPID AS NVARCHAR(MAX)) IN ({keyBloqueadosParams})";
                var dtResult = new DataTable();
                if (SQLExecParams(sentencia, ref dtResult, tcParams) && dtResult.Rows.Count > 0)
                {
                    var asientos = new StringBuilder();
                    bool isFirst = true;

                    // seen.Add returns false for a number already added, so an entry shared by
                    // several rows appears only once.
                    var seen = new HashSet<string>();
                    foreach (DataRow row in dtResult.Rows)
                    {
                        var asiento = Convert.ToString(row["ASIENTO"]).TrimEnd();
                        if (!string.IsNullOrWhiteSpace(asiento) && seen.Add(asiento))
                        {
                            // isFirst keeps the separator off the front, so a single match yields
                            // just "12".
                            if (!isFirst)
                            {
                                asientos.Append(", ");
                            }
                            asientos.Append(asiento);
                            isFirst = false;
                        }
                    }
                    result = asientos.ToString();
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets SE_REPID to an empty string on the company's ASIENTOS rows that match the ids. This
        /// unlinks the entries from their reports but keeps the rows. Null or empty input does
        /// nothing.
        /// </summary>
        public void VaciarSeRepid(List<string> reportId, string codigoEmpresa)
        {

            if (reportId == null || reportId.Count == 0 || string.IsNullOrWhiteSpace(codigoEmpresa))
            {
                return;
            }

            try
            {
                var tcParams = new List<IQueryParams>
                {
                    new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)
                };

                // Builds the parameter list the same way as GetAsientosConReportIdsExistentes,
                // using the same @reportId names.
                var repIdParams = new StringBuilder();
                for (var i = 0; i < reportId.Count; i++)
                {
                    var paramName = string.Format("@reportId{0}", i);
                    repIdParams.Append(paramName);
                    if (i < reportId.Count - 1)
                    {
                        repIdParams.Append(", ");
                    }
                    tcParams.Add(new QueryParams(paramName, reportId[i], SqlDbType.Char));
                }

                var sentencia = $@"UPDATE {SQLDatabase("GESTION", "ASIENTOS")}
                              SET SE_REPID = ''
                              WHERE EMPRESA = @empresa AND CAST(SE_REPID AS NVARCHAR(MAX)) IN ({repIdParams})";

                // Uses the overload without a DataTable because the statement returns no rows. Its
                // return value is not inspected here.
                SQLExecParams(sentencia, tcParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Eliminamos los asientos que tenga el SE_REPID
        /// </summary>
        /// <param name="registrosEliminar"></param>
        /// <param name="codigoEmpresa"></param>
        public void EliminarAsientosReportId(List<string> registrosEliminar, string codigoEmpresa)
        {
            if (registrosEliminar == null || registrosEliminar.Count == 0 || string.IsNullOrWhiteSpace(codigoEmpresa))
            {
                return;
            }

            try
            {
                var tcParams = new List<IQueryParams>
                {
                    new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)
                };

                var repIdParams = new StringBuilder();
                for (var i = 0; i < registrosEliminar.Count; i++)
                {
                    var paramName = string.Format("@reportId{0}", i);
                    repIdParams.Append(paramName);
                    if (i < registrosEliminar.Count - 1)
                    {
                        repIdParams.Append(", ");
                    }
                    tcParams.Add(new QueryParams(paramName, registrosEliminar[i], SqlDbType.Char));
                }

                // Removes every ASIENTOS row of the company whose SE_REPID matches any of the ids.
                // Unlike VaciarSeRepid, the rows themselves are deleted.
                var sentencia = $@"DELETE {SQLDatabase("GESTION", "ASIENTOS")}
                              WHERE EMPRESA = @empresa AND CAST(SE_REPID AS NVARCHAR(MAX)) IN ({repIdParams})";

                SQLExecParams(sentencia, tcParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Tells which of the requested report ids already have entries. It returns the distinct,
        /// trimmed SE_REPID values of the company's matching ASIENTOS rows. Unlike the other
        /// ASIENTOS methods it has no try/catch, and exceptions propagate as raised.
        /// </summary>
        public List<string> GetReportIdsExistentes(List<string> reportId, string codigoEmpresa)
        {
            var result = new List<string>();
            if (reportId == null || reportId.Count == 0 || string.IsNullOrWhiteSpace(codigoEmpresa))
            {
                return result;
            }

            var tcParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char)
            };

            var repIdParams = new StringBuilder();
            for (var i = 0; i < reportId.Count; i++)
            {
                var paramName = string.Format("@reportId{0}", i);
                repIdParams.Append(paramName);
                if (i < reportId.Count - 1)
                {
                    repIdParams.Append(", ");
                }
                tcParams.Add(new QueryParams(paramName, reportId[i], SqlDbType.Char));
            }

            string sentencia = $@"SELECT CAST(SE_REPID AS NVARCHAR(MAX)) AS SE_REPID
                      FROM {SQLDatabase("GESTION", "ASIENTOS")}
                      WHERE EMPRESA = @empresa AND CAST(SE_REPID AS NVARCHAR(MAX)) IN ({repIdParams})";
            var dtResult = new DataTable();
            if (SQLExecParams(sentencia, ref dtResult, tcParams) && dtResult.Rows.Count > 0)
            {
                foreach (DataRow row in dtResult.Rows)
                {
                    var reportIdRow = Convert.ToString(row["SE_REPID"]).TrimEnd();
                    // List.Contains is a linear scan, so each id appears once at a cost that grows
                    // with the list size.
                    if (!string.IsNullOrWhiteSpace(reportIdRow) && !result.Contains(reportIdRow))
                    {
                        result.Add(reportIdRow);
                    }
                }

            }
            return result;
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Set on the first Dispose call. No resources are held, so disposing only flips this flag,
        /// and later calls do nothing.
        /// </summary>
        private bool disposedValue = false;    

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {               
                disposedValue = true;
            }
        }
        
        public void Dispose()
        {
            Dispose(true);       
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
