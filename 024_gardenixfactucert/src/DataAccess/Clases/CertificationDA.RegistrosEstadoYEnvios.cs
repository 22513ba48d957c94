/*
 * Reads and updates rows in the certification add-on tables: MODOCERT, ESTVERICER, FCFACTUVEN,
 * ANFACTUVEN, D_FENVNVER, D_ENVNVER and C_ENVNVER. Lookups build a SELECT and turn the first
 * returned row into a DTO, or give null or an empty list. Existence checks return a bool and set a
 * ref flag from the SISTEMA column. Update methods build an UPDATE, take the company and, when
 * missing, the exercise from global session variables, and return SQLExec's result. Every
 * D_FENVNVER write goes through ObtenerMaxLineaD_Fenvnver, so an insert must happen before the
 * updates meant for that new line.
 */
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.factucert.DataAccess.Clases
{
    public partial class CertificationDA : BaseDA, ICertificationDA
    {
        public RegistroModocertDTO ObtenerRegistroModocert(string codigoEmpresa, string numfra, string ejercicio)
        {
            // If MODOCERT does not exist in the FACTUCERT database, this returns null, the same
            // result as when no row matches, and no SELECT is sent against a missing table.
            if (!SQLExisteTabla("MODOCERT", "FACTUCERT"))
                return null;

            DataTable registroDatatable = new DataTable();
            // Values are put into the SQL text through SQLString rather than passed as parameters.
            // The key is company, invoice number and exercise.
            string sql = $"SELECT * {Environment.NewLine}" +
                         $"FROM {SQLDatabase("FACTUCERT", "MODOCERT")} " +
                         $"WHERE EMPRESA = {SQLString(codigoEmpresa)} AND NUMERO = {SQLString(numfra)} AND EJERCICIO = {SQLString(ejercicio)} ";

            if (SQLExec(sql, ref registroDatatable))
            {
                if (registroDatatable.Rows.Count > 0)
                {
                    // Only the first row is used, even if the key matches several rows.
                    return new RegistroModocertDTO(registroDatatable.Rows[0]);
                }
            }
            // Null covers two cases: a failed query and a query that returned no rows.
            return null;
        }

        public EstvericerDTO ObtenerRegistroEstvericert(string guid_fc)
        {
            // The GUID is sent as a Char parameter, so the value is not placed into the SQL text.
            List<IQueryParams> lstParams = new List<IQueryParams> { new QueryParams("@guid_fc", guid_fc, System.Data.SqlDbType.Char) };
            DataTable registroDatatable = new DataTable();

            // Looks up the ESTVERICER row by its GUID_FC column.
            // ObtenerRegistroEstvericert_Guid_id below does the same by GUID_ID.
            string sql = $"SELECT * {Environment.NewLine}" +
                         $"FROM {SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER")} " +
                         $"WHERE GUID_FC = @guid_fc ";

            if (SQLExecParams(sql, ref registroDatatable, lstParams))
            {
                if (registroDatatable.Rows.Count > 0)
                {
                    return new EstvericerDTO(registroDatatable.Rows[0]);
                }
            }
            return null;
        }

        public EstvericerDTO ObtenerRegistroEstvericert_Guid_id(string guid_id)
        {
            List<IQueryParams> lstParams = new List<IQueryParams> { new QueryParams("@guid_id", guid_id, System.Data.SqlDbType.Char) };
            DataTable registroDatatable = new DataTable();

            string sql = $"SELECT * {Environment.NewLine}" +
                         $"FROM {SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER")} " +
                         $"WHERE GUID_ID = @guid_id ";

            if (SQLExecParams(sql, ref registroDatatable, lstParams))
            {
                if (registroDatatable.Rows.Count > 0)
                {
                    return new EstvericerDTO(registroDatatable.Rows[0]);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true when at least one FCFACTUVEN row exists for the company and certification
        /// type. hayTbai reports whether any of those rows has SISTEMA = 1.
        /// </summary>
        public bool ExistenRegistrosEnFcfactuven(string codigoEmpresa, int tipoCert, ref bool hayTbai)
        {
            var registroDatatable = new DataTable();
            // The flag is cleared first, so a failed query or an empty result leaves it false.
            hayTbai = false;
            string sql = $"SELECT SISTEMA {Environment.NewLine}" +
                          $"FROM {SQLDatabase("FACTUCERT", "FCFACTUVEN")} " +
                          $"WHERE EMPRESA = {SQLString(codigoEmpresa)} AND TIPO_CERT = {SQLString(tipoCert)} ";

            if (SQLExec(sql, ref registroDatatable))
            {
                if (registroDatatable.Rows.Count > 0)
                {
                    // DataTable.Select runs the filter "SISTEMA = 1" in memory over the fetched
                    // rows. For example, rows with SISTEMA 0, 1 and 0 give one match, so hayTbai
                    // becomes true.
                    hayTbai = registroDatatable.Select($"SISTEMA = 1").Count() > 0 ? true : false;
                    return true;
                }
            }

            // False is returned both when no rows match and when SQLExec fails. The caller cannot
            // tell these two cases apart.
            return false;
        }

        /// <summary>
        /// Works the same way as ExistenRegistrosEnFcfactuven, but reads the ANFACTUVEN table.
        /// </summary>
        public bool ExistenRegistrosEnAnFactuven(string codigoEmpresa, int tipoCert, ref bool hayTbai)
        {
            var registroDatatable = new DataTable();
            hayTbai = false;
            string sql = $"SELECT SISTEMA {Environment.NewLine}" +
                          $"FROM {SQLDatabase("FACTUCERT", "ANFACTUVEN")} " +
                          $"WHERE EMPRESA = {SQLString(codigoEmpresa)} AND TIPO_CERT = {SQLString(tipoCert)} ";

            if (SQLExec(sql, ref registroDatatable))
            {
                if (registroDatatable.Rows.Count > 0)
                {
                    hayTbai = registroDatatable.Select($"SISTEMA = 1").Count() > 0 ? true : false;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Works the same way as the two checks above, but against MODOCERT.
        /// </summary>
        public bool ExistenRegistrosEnModoCert(string codigoEmpresa, int tipoCert, ref bool hayTbai)
        {
            var registroDatatable = new DataTable();
            // hayTbai is reset to false and becomes true if at least one row has SISTEMA = 1.
            hayTbai = false;
            string sql = $"SELECT SISTEMA {Environment.NewLine}" +
                          $"FROM {SQLDatabase("FACTUCERT", "MODOCERT")} " +
                          $"WHERE EMPRESA = {SQLString(codigoEmpresa)} AND TIPO_CERT = {SQLString(tipoCert)} ";

            if (SQLExec(sql, ref registroDatatable))
            {
                if (registroDatatable.Rows.Count > 0)
                {
                    hayTbai = registroDatatable.Select($"SISTEMA = 1").Count() > 0 ? true : false;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the incident text onto the ESTVERICER row for the pending document.
        /// </summary>
        public bool ActualizarIncidenciaEstvericert(EnvioPendiente docPendiente, string motivo)
        {
            // The company comes from the global "wc_empresa" variable, not from docPendiente, so
            // the update always targets the session's current company. Trailing spaces are
            // removed.
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).TrimEnd();
            string numero = docPendiente.Numero;
            string letra = docPendiente.Letra;
            string id_fc = docPendiente.Id_fc;

            // A blank or whitespace Ejercicio on the document falls back to the trimmed global
            // "wc_any" value. The other ESTVERICER updates below use the same fallback.
            string ejercicio = string.IsNullOrWhiteSpace(docPendiente.Ejercicio) ? EW_GLOBAL._GetVariable("wc_any").ToString().Trim() : docPendiente.Ejercicio;

            // The row is matched on company, number, letter, ID_FC and exercise. Every row that
            // matches all five is updated.
            string sql = "UPDATE " + SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + " " +
                         "SET Incidencia = " + SQLString(motivo) + " " +
                         "WHERE EMPRESA = " + SQLString(empresa) + " AND " +
                         "      NUMERO = " + SQLString(numero) + " AND " +
                         "      LETRA = " + SQLString(letra) + " AND " +
                         "      ID_FC = " + SQLString(id_fc) + " AND " +
                         "      EJERCICIO = " + SQLString(ejercicio) + " ";
            return SQLExec(sql);
        }

        /// <summary>
        /// Stores the response XML location on the ESTVERICER row, using the same five-field match
        /// as the incident update.
        /// </summary>
        public bool ActualizarXmlrespEstvericert(EnvioPendiente docPendiente, string ruta)
        {
            // Only the file name is kept and the directory is dropped. For example,
            // "out/resp/123.xml" is stored as "123.xml".
            string outputFilenameResp = System.IO.Path.GetFileName(ruta);
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).TrimEnd();
            string numero = docPendiente.Numero;
            string letra = docPendiente.Letra;
            string id_fc = docPendiente.Id_fc;

            string ejercicio = string.IsNullOrWhiteSpace(docPendiente.Ejercicio) ? EW_GLOBAL._GetVariable("wc_any").ToString().Trim() : docPendiente.Ejercicio;

            string sql = "UPDATE " + SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + " " +
                         "SET xmlresp = " + SQLString(outputFilenameResp) + " " +
                         "WHERE EMPRESA = " + SQLString(empresa) + " AND " +
                         "      NUMERO = " + SQLString(numero) + " AND " +
                         "      LETRA = " + SQLString(letra) + " AND " +
                         "      EJERCICIO = " + SQLString(ejercicio) + " AND " +
                         "      ID_FC = " + SQLString(id_fc) + " ";
            return SQLExec(sql);
        }

        /// <summary>
        /// Sets the numeric estado column. The int is written directly into the SQL text with
        /// ToString, without quoting.
        /// </summary>
        public bool ActualizarEstadoEstvericert(EnvioPendiente docPendiente, int estado)
        {
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).TrimEnd();
            string numero = docPendiente.Numero;
            string letra = docPendiente.Letra;
            string id_fc = docPendiente.Id_fc;

            string ejercicio = string.IsNullOrWhiteSpace(docPendiente.Ejercicio) ? EW_GLOBAL._GetVariable("wc_any").ToString().Trim() : docPendiente.Ejercicio;

            string sql = "UPDATE " + SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + " " +
                         "SET estado = " + estado.ToString() + " " +
                         "WHERE EMPRESA = " + SQLString(empresa) + " AND " +
                         "      NUMERO = " + SQLString(numero) + " AND " +
                         "      LETRA = " + SQLString(letra) + " AND " +
                         "      EJERCICIO = " + SQLString(ejercicio) + " AND " +
                         "      ID_FC = " + SQLString(id_fc) + " ";
            return SQLExec(sql);
        }

        /// <summary>
        /// Same pattern as ActualizarEstadoEstvericert, but for the estadoadm column.
        /// </summary>
        public bool ActualizarEstadoadmEstvericert(EnvioPendiente docPendiente, int estadoadm)
        {
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).TrimEnd();
            string numero = docPendiente.Numero;
            string letra = docPendiente.Letra;
            string id_fc = docPendiente.Id_fc;

            string ejercicio = string.IsNullOrWhiteSpace(docPendiente.Ejercicio) ? EW_GLOBAL._GetVariable("wc_any").ToString().Trim() : docPendiente.Ejercicio;

            string sql = "UPDATE " + SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + " " +
                         "SET estadoadm = " + estadoadm.ToString() + " " +
                         "WHERE EMPRESA = " + SQLString(empresa) + " AND " +
                         "      NUMERO = " + SQLString(numero) + " AND " +
                         "      LETRA = " + SQLString(letra) + " AND " +
                         "      EJERCICIO = " + SQLString(ejercicio) + " AND " +
                         "      ID_FC = " + SQLString(id_fc) + " ";
            return SQLExec(sql);
        }

        /// <summary>
        /// Stores the csv value on the ESTVERICER row, matched on the same five fields.
        /// </summary>
        public bool ActualizarCsvEstvericert(EnvioPendiente docPendiente, string csv)
        {
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).TrimEnd();
            string numero = docPendiente.Numero;
            string letra = docPendiente.Letra;
            string id_fc = docPendiente.Id_fc;

            string ejercicio = string.IsNullOrWhiteSpace(docPendiente.Ejercicio) ? EW_GLOBAL._GetVariable("wc_any").ToString().Trim() : docPendiente.Ejercicio;

            string sql = "UPDATE " + SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + " " +
                         "SET csv = " + SQLString(csv) + " " +
                         "WHERE EMPRESA = " + SQLString(empresa) + " AND " +
                         "      NUMERO = " + SQLString(numero) + " AND " +
                         "      LETRA = " + SQLString(letra) + " AND " +
                         "      EJERCICIO = " + SQLString(ejercicio) + " AND " +
                         "      ID_FC = " + SQLString(id_fc) + " ";
            return SQLExec(sql);
        }

        /// <summary>
        /// Appends a new line to D_FENVNVER for the shipment identified by envios._Guid_Id. The
        /// line number is one above the current highest.
        /// </summary>
        public bool InsertRegistroD_Fenvnver(Envios envios, int estado, string outputFilename)
        {
            // Each inserted row gets a fresh GUID in its GUID_ID column.
            string guid_id = Convert.ToString(Guid.NewGuid());
            string lineaD_FENVNVER = Convert.ToString(ObtenerMaxLineaD_Fenvnver(envios._Guid_Id) + 1);

            string sql = "INSERT INTO " + SQLDatabase(FACTUCERT._NombreAddOn, "D_FENVNVER") + $"{Environment.NewLine}" +
                         $" (USUARIO, LINEA, ID_ENV, ESTADO, XML_ENV, GUID_ID)" + $"{Environment.NewLine}" +
                         $" VALUES(" +
                         SQLString(envios._Usuario) + "," +
                         SQLString(lineaD_FENVNVER) + "," +
                         SQLString(envios._Guid_Id) + "," +
                         SQLString(estado) + "," +
                         SQLString(outputFilename) + "," +
                         SQLString(Convert.ToString(guid_id)) + ") ";

            return SQLExec(sql);
        }

        /// <summary>
        /// Writes the incident text onto the highest-numbered D_FENVNVER line of the shipment. This
        /// is normally the line the last InsertRegistroD_Fenvnver call added.
        /// </summary>
        public bool ActualizarIncidenciaD_Fenvnver(Envios envios, string motivo)
        {
            int lineaD_FENVNVER = ObtenerMaxLineaD_Fenvnver(envios._Guid_Id);

            string sql = "UPDATE " + SQLDatabase(FACTUCERT._NombreAddOn, "D_FENVNVER") + " " +
                         "SET INCIDENCIA = " + SQLString(motivo) + " " +
                         "WHERE ID_ENV = " + SQLString(envios._Guid_Id) + " AND " +
                         "LINEA = " + SQLString(lineaD_FENVNVER) + " ";

            return SQLExec(sql);
        }

        /// <summary>
        /// Writes the response file name and CSV onto the latest D_FENVNVER line. The shipment is
        /// identified by envios._GuidId.
        /// </summary>
        public bool ActualizarXMLRespD_Fenvnver(Envios envios, string outputFilenameResp, string csv)
        {
            // The line is looked up again on every call, so if another insert runs in between,
            // this update lands on the newer line.
            int lineaD_FENVNVER = ObtenerMaxLineaD_Fenvnver(envios._GuidId);

            string sql = "UPDATE " + SQLDatabase(FACTUCERT._NombreAddOn, "D_FENVNVER") + " " +
                         "SET XML_RESP = " + SQLString(outputFilenameResp) + ", " +
                         "    CSV = " + SQLString(csv) + " " +
                         "WHERE ID_ENV = " + SQLString(envios._GuidId) + " AND " +
                         "LINEA = " + SQLString(lineaD_FENVNVER) + " ";

            return SQLExec(sql);
        }

        /// <summary>
        /// Sets ESTADO on the latest D_FENVNVER line of the shipment. If the shipment has no lines,
        /// the computed line is 0.
        /// </summary>
        public bool ActualizarEstadoD_Fenvnver(Envios envios, int estado)
        {
            int lineaD_FENVNVER = ObtenerMaxLineaD_Fenvnver(envios._GuidId);

            string sql = "UPDATE " + SQLDatabase(FACTUCERT._NombreAddOn, "D_FENVNVER") + " " +
                         "SET ESTADO = " + SQLString(estado) + " " +
                         "WHERE ID_ENV = " + SQLString(envios._GuidId) + " AND " +
                         "      LINEA = " + SQLString(lineaD_FENVNVER) + " ";

            return SQLExec(sql);
        }

        /// <summary>
        /// Returns the current highest D_FENVNVER line for the shipment, or 0 when it has none.
        /// </summary>
        public int ObtenerLineaD_Fenvnver(Envios envios)
        {
            return ObtenerMaxLineaD_Fenvnver(envios._GuidId);
        }

        /// <summary>
        /// Reads MAX(LINEA) for the given ID_ENV through GetValoresTabla. It returns 0 when nothing
        /// comes back or the value is null.
        /// </summary>
        public int ObtenerMaxLineaD_Fenvnver(string id_env)
        {
            int maxLinea;

            object[] vals = GetValoresTabla(new[] { "MAX(LINEA)" }, FACTUCERT._NombreAddOn, "D_FENVNVER", "ID_ENV = " + SQLString(id_env), true);
            // MAX over zero rows comes back as DBNull, so a shipment with no lines takes this
            // branch and yields 0. A missing or wrongly sized result array yields 0 too.
            if (vals == null || vals.Length != 1 || vals[0] == null || vals[0] == DBNull.Value)
            {
                maxLinea = 0;
            }
            else
            {
                // Any other value is converted with Convert.ToInt32.
                maxLinea = Convert.ToInt32(vals[0]);
            }

            return maxLinea;
        }

        /// <summary>
        /// D_ENVNVER rows are matched by the pair ID_ENV and ID_REG, both taken from the pending
        /// document.
        /// </summary>
        public bool ActualizarEstadoD_Envnver(EnvioPendiente docPendiente, int estado)
        {
            string sql = "UPDATE " + SQLDatabase(FACTUCERT._NombreAddOn, "D_ENVNVER") + " " +
                         "SET ESTADO = " + SQLString(estado) + " " +
                         "WHERE ID_ENV = " + SQLString(docPendiente.Id_env) + " AND ID_REG = " + SQLString(docPendiente.Id_reg);

            return SQLExec(sql);
        }

        /// <summary>
        /// Writes the incident text on the same ID_ENV and ID_REG row that
        /// ActualizarEstadoD_Envnver targets.
        /// </summary>
        public bool ActualizarIncidenciaD_Envnver(EnvioPendiente docPendiente, string motivo)
        {
            string sql = "UPDATE " + SQLDatabase(FACTUCERT._NombreAddOn, "D_ENVNVER") + " " +
                         "SET INCIDENCIA = " + SQLString(motivo) + " " +
                         "WHERE ID_ENV = " + SQLString(docPendiente.Id_env) + " AND ID_REG = " + SQLString(docPendiente.Id_reg);

            return SQLExec(sql);
        }

        /// <summary>
        /// C_ENVNVER header rows are matched by company, number and terminal, all taken from the
        /// Envios object, not from the global session variables.
        /// </summary>
        public bool ActualizarEstadoC_Envnver(Envios oEnvios, int estado)
        {
            string sql = "UPDATE " + SQLDatabase(FACTUCERT._NombreAddOn, "C_ENVNVER") + " " +
                         "SET ESTADO = " + SQLString(estado) + " " +
                         "WHERE EMPRESA = " + SQLString(oEnvios._Empresa) + " AND " +
                         "       NUMERO = " + SQLString(Convert.ToInt32(oEnvios._Numero)) + " AND " +
                         "       TERMINAL = " + SQLString(oEnvios._Terminal) + " ";

            return SQLExec(sql);
        }

        /// <summary>
        /// Stores the incident text on the same C_ENVNVER header row that ActualizarEstadoC_Envnver
        /// targets.
        /// </summary>
        public bool ActualizarIncidenciaC_Envnver(Envios oEnvios, string incidencias)
        {
            string sql = "UPDATE " + SQLDatabase(FACTUCERT._NombreAddOn, "C_ENVNVER") + " " +
                         "SET INCIDENCIA = " + SQLString(incidencias) + " " +
                         "WHERE EMPRESA = " + SQLString(oEnvios._Empresa) + " AND " +
                         "       NUMERO = " + SQLString(Convert.ToInt32(oEnvios._Numero)) + " AND " +
                         "       TERMINAL = " + SQLString(oEnvios._Terminal) + " ";

            return SQLExec(sql);
        }

        /// <summary>
        /// Stamps FECHAEN with the local machine time at the moment of the call.
        /// </summary>
        public bool ActualizarFechaEnC_Envnver(Envios oEnvios)
        {
            string sql = "UPDATE " + SQLDatabase(FACTUCERT._NombreAddOn, "C_ENVNVER") + " " +
                         "SET FECHAEN = " + SQLString(DateTime.Now) + " " +
                         "WHERE EMPRESA = " + SQLString(oEnvios._Empresa) + " AND " +
                         "       NUMERO = " + SQLString(Convert.ToInt32(oEnvios._Numero)) + " AND " +
                         "       TERMINAL = " + SQLString(oEnvios._Terminal) + " ";

            return SQLExec(sql);
        }

        /// <summary>
        /// Finds the most recent ESTVERICER row whose number matches the NUMERO, siinumder or
        /// siiframod column, within one company, letter and exercise.
        /// </summary>
        public EstvericerDTO ObtenerRegistroEstvericert(string empresa, string numero, string letra, string ejercicio)
        {
            // The exercise fallback runs before the number check, so a blank exercise is replaced
            // even when the method then returns null.
            if (string.IsNullOrWhiteSpace(ejercicio))
            {
                ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
            }

            // A blank number returns null without querying.
            if (string.IsNullOrWhiteSpace(numero))
            {
                return null;
            }

            var lstParams = new List<IQueryParams> { new QueryParams("@empresa", empresa, System.Data.SqlDbType.Char),
                                                     new QueryParams("@numero", numero, System.Data.SqlDbType.Char),
                                                     new QueryParams("@letra", letra, System.Data.SqlDbType.Char),
                                                     new QueryParams("@ejercicio", ejercicio, System.Data.SqlDbType.Char) };
            var registroDatatable = new DataTable();

            // TOP 1 with ORDER BY FECHAREG DESC returns the newest matching row when several
            // exist.
            string sql = $"SELECT TOP 1 * {Environment.NewLine}" +
                         $"FROM {SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER")} " +
                         $"WHERE EMPRESA = @empresa " +
                         $"AND LETRA = @letra " +
                         $"AND (NUMERO = @numero " +
                        $" OR (siinumder != '' AND siinumder = RTRIM(LTRIM(@numero))) " +
                         $" OR (siiframod != '' AND siiframod = RTRIM(LTRIM(@numero)))) " +
                         $"AND EJERCICIO = @ejercicio " +
                    $" ORDER BY FECHAREG DESC ";

            if (SQLExecParams(sql, ref registroDatatable, lstParams))
            {
                if (registroDatatable.Rows.Count > 0)
                {
                    return new EstvericerDTO(registroDatatable.Rows[0]);
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as above, but it also filters on tiporeg and, when guid_id is given, on
        /// GUID_ID. Here a blank number is not rejected.
        /// </summary>
        public EstvericerDTO ObtenerRegistroEstvericert(string empresa, string numero, string letra, string ejercicio, int tiporeg, string guid_id)
        {
            if (string.IsNullOrWhiteSpace(ejercicio))
            {
                ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
            }

            var lstParams = new List<IQueryParams> { new QueryParams("@empresa", empresa, System.Data.SqlDbType.Char),
                                                     new QueryParams("@numero", numero, System.Data.SqlDbType.Char),
                                                     new QueryParams("@letra", letra, System.Data.SqlDbType.Char),
                                                     new QueryParams("@ejercicio", ejercicio, System.Data.SqlDbType.Char),
                                                     new QueryParams("@tiporeg", tiporeg.ToString(), System.Data.SqlDbType.Int)};

            // The GUID condition and its parameter are added together, and only when guid_id is
            // not blank. Otherwise any GUID_ID matches.
            bool hayGuid = false;
            if (string.IsNullOrWhiteSpace(guid_id) == false)
            {
                hayGuid = true;
                lstParams.Add(new QueryParams("@guid_id", guid_id.ToString(), System.Data.SqlDbType.Char));
            }

            var registroDatatable = new DataTable();

            string sql = $"SELECT TOP 1 * {Environment.NewLine}" +
                         $"FROM {SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER")} " +
                         $"WHERE EMPRESA = @empresa " +
                         $"AND LETRA = @letra " +
                         $"AND (NUMERO = @numero " +
                        $" OR siinumder = RTRIM(LTRIM(@numero)) " +
                         $" OR siiframod = RTRIM(LTRIM(@numero))) " +
                         $"AND EJERCICIO = @ejercicio " +
                         $"AND tiporeg = @tiporeg" + (hayGuid ? " AND GUID_ID = @guid_id" : "") +
                    $" ORDER BY FECHAREG DESC ";

            if (SQLExecParams(sql, ref registroDatatable, lstParams))
            {
                if (registroDatatable.Rows.Count > 0)
                {
                    return new EstvericerDTO(registroDatatable.Rows[0]);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns every matching ESTVERICER row, newest first. The list is empty, not null, when
        /// the query fails or finds nothing.
        /// </summary>
        public List<EstvericerDTO> ObtenerRegistroEstvericertLista(string empresa, string numero, string letra, string ejercicio)
        {
            var lista = new List<EstvericerDTO>();
            if (string.IsNullOrWhiteSpace(ejercicio))
            {
                ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
            }

            var lstParams = new List<IQueryParams> { new QueryParams("@empresa", empresa, System.Data.SqlDbType.Char),
                                                     new QueryParams("@numero", numero, System.Data.SqlDbType.Char),
                                                     new QueryParams("@letra", letra, System.Data.SqlDbType.Char),
                                                     new QueryParams("@ejercicio", ejercicio, System.Data.SqlDbType.Char) };
            var registroDatatable = new DataTable();

            string sql = $@"SELECT *
                           FROM {SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER")} 
                           WHERE EMPRESA = @empresa AND LETRA = @letra AND (NUMERO = @numero OR siinumder = RTRIM(LTRIM(@numero)) OR siiframod = RTRIM(LTRIM(@numero))) AND EJERCICIO = @ejercicio
                           ORDER BY FECHAREG DESC ";

            if (SQLExecParams(sql, ref registroDatatable, lstParams))
            {
                if (registroDatatable.Rows.Count > 0)
                {
                    // Each row becomes its own DTO. The order follows FECHAREG descending.
                    foreach (DataRow linea in registroDatatable.Rows)
                    {
                        lista.Add(new EstvericerDTO(linea));
                    }
                }
            }
            // The DataTable is disposed only after all DTOs have been built from its rows.
            FUNCTIONS._DisposeDatatable(registroDatatable);

            return lista;
        }

        /// <summary>
        /// When cualquierEjercicio is false, the call is passed to the exercise-filtered overload
        /// with the global "wc_any" value. When it is true, the EJERCICIO filter is dropped and the
        /// newest match across all exercises is returned.
        /// </summary>
        public EstvericerDTO ObtenerRegistroEstvericert(string empresa, string numero, string letra, bool cualquierEjercicio)
        {
            if (cualquierEjercicio.Equals(false))
            {
                string anoConexion = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
                // The call takes four strings, so it resolves to the overload at the top of this
                // group. That overload returns null when the number is blank.
                return ObtenerRegistroEstvericert(empresa, numero, letra, anoConexion);
            }

            var lstParams = new List<IQueryParams> { new QueryParams("@empresa", empresa, System.Data.SqlDbType.Char),
                                                     new QueryParams("@numero", numero, System.Data.SqlDbType.Char),
                                                     new QueryParams("@letra", letra, System.Data.SqlDbType.Char)};
            var registroDatatable = new DataTable();

            // This query keeps the != '' guards but has no blank-number check, so a blank numero
            // can still match rows whose NUMERO equals it.
            string sql = $"SELECT TOP 1 * {Environment.NewLine}" +
                         $"FROM {SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER")} " +
                         $"WHERE EMPRESA = @empresa " +
                         $"AND       LETRA = @letra " +
                         $"AND       (NUMERO = @numero OR " +
                         $"         (SIINUMDER != '' AND SIINUMDER = RTRIM(LTRIM(@numero))) OR " +
                         $"         (SIIFRAMOD != '' AND SIIFRAMOD = RTRIM(LTRIM(@numero))))  " +
                         $"ORDER BY FECHAREG DESC ";

            if (SQLExecParams(sql, ref registroDatatable, lstParams))
            {
                if (registroDatatable.Rows.Count > 0)
                {
                    return new EstvericerDTO(registroDatatable.Rows[0]);
                }
            }
            return null;
        }

        /// <summary>
        /// Obtención de estvericer por serienumfi.
        /// </summary>
        public EstvericerDTO ObtenerRegistroEstvericert(string empresa, string serienumfi, string ejercicio = "")
        {
            if (string.IsNullOrWhiteSpace(ejercicio))
            {
                ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
            }

            var lstParams = new List<IQueryParams> { new QueryParams("@empresa", empresa, System.Data.SqlDbType.Char),
                                                     new QueryParams("@serienumfi", serienumfi, System.Data.SqlDbType.Char),
                                                     new QueryParams("@ejercicio", ejercicio, System.Data.SqlDbType.Char) };
            var registroDatatable = new DataTable();

            // There is no ORDER BY or TOP, so when several rows share the serial, which one comes
            // first is not fixed by the query. Only that first row is returned.
            string sql = $"SELECT * {Environment.NewLine}" +
                         $"FROM {SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER")} " +
                         $"WHERE EMPRESA = @empresa AND " +
                         $"       SERIENUMFI = @serienumfi AND " +
                         $"       EJERCICIO = @ejercicio ";

            if (SQLExecParams(sql, ref registroDatatable, lstParams))
            {
                if (registroDatatable.Rows.Count > 0)
                {
                    return new EstvericerDTO(registroDatatable.Rows[0]);
                }
            }
            return null;
        }
    }
}
