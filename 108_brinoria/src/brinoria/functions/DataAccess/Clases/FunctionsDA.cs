/*
 * Logs sent emails, hands out per-company sequential codes, and evaluates numbered conditions
 * against the database. GuardarLogEnvioEmail draws a code from SumaNumero and writes the C_EMAIL
 * header. If that insert fails, it resyncs the company counter to the highest code in use and
 * calls itself again. Attachment rows go to D_EMAIL under the same code. EvaluarCondicion maps a
 * condition id to a query, reading the current company, year and user from EW_GLOBAL variables.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.functions.DataAccess.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.functions.DataAccess.Clases
{
    public class FunctionsDA : IFunctionsDA
    {
        /// <summary>
        /// Records one email or call for tcEmpresa. cSuma is the next value of
        /// GESTION.EMPRESA.C_EMAIL for the row whose CODIGO is this company; it becomes the codigo
        /// of the header and of every attachment line.
        /// </summary>
        public void GuardarLogEnvioEmail(string tcUsuario, string tcEmailOrigen, string tcEmailDestino, string tcMensaje, string tcEmpresa, string tcCliente = "", string tcProveedor = "", string tcResumen = "", List<string> toFicherosAdjuntos = null, string tcTipo = "")
        {
            string cSuma = SumaNumero(tcEmpresa, "C_EMAIL", "EMPRESA", "GESTION", "CODIGO");

            // #DiferenciarEnvios
            // Al crear un envio de email, si es un envío de tipo NotificacionEmail, un log del tipo DOCUMENTO, si no es un email, la llamada de skype no tiene el campo resumen
            if (!String.IsNullOrWhiteSpace(tcResumen))
            {
                // A non-blank summary wins. Otherwise a blank tcTipo means plain email, and any
                // non-blank tcTipo becomes the call label, whatever its text.
                tcTipo = "Envío de documento por email";
            }
            else
            {
                if (String.IsNullOrWhiteSpace(tcTipo))
                {
                    tcTipo = "Envío de email";
                }
                else
                {
                    tcTipo = "Llamada por Skype";
                }
            }

            // tempshora takes the server clock through GETDATE(), while modified takes this
            // machine's DateTime.Now; guid_id is a fresh upper-case GUID.
            if (!DB.SQLExec("INSERT INTO " + DB.SQLDatabase("COMUNES", "C_EMAIL") +
                                    "(empresa, codigo, tempshora, origen, destino, mensaje, usuario, cliente, proveed, resum, guid_id, modified, tipo) " +
                                    " VALUES(" +
                                    DB.SQLString(tcEmpresa) + ", " +
                                    DB.SQLString(cSuma) + ", " +
                                    "GETDATE()" + ", " +
                                    DB.SQLString(tcEmailOrigen) + ", " +
                                    DB.SQLString(tcEmailDestino) + ", " +
                                    DB.SQLString(tcMensaje) + ", " +
                                    DB.SQLString(tcUsuario) + ", " +
                                    DB.SQLString(tcCliente) + ", " +
                                    DB.SQLString(tcProveedor) + ", " +
                                    DB.SQLString(tcResumen) + ", " +
                                    DB.SQLString(Guid.NewGuid().ToString().ToUpper()) + ", " +
                                    DB.SQLString(DateTime.Now) + ", " +
                                    DB.SQLString(tcTipo) + ")"))
            {
                long nValor;
                long nSuma;
                DataTable dtValor = new DataTable();

                // Reads the highest CODIGO for the company; casting to int makes '10' sort above
                // '9'.
                if (DB.SQLExec(String.Format("SELECT CODIGO FROM {0} WHERE EMPRESA = {1} ORDER BY cast(CODIGO as int) desc ", DB.SQLDatabase("COMUNES", "C_EMAIL"), DB.SQLString(tcEmpresa).ToString()), ref dtValor))
                {
                    // Retries only when the highest code is at least cSuma, meaning the counter
                    // lagged behind existing codes. Example: the counter gave 41 but codes run to
                    // 45, so C_EMAIL is set to 45 and the retry draws 46.
                    if (dtValor != null && dtValor.Rows.Count > 0 && Int64.TryParse(dtValor.Rows[0][0].ToString(), out nValor) &&
                        Int64.TryParse(cSuma, out nSuma) && nValor >= nSuma)
                    {
                        DB.SQLExec(String.Format("UPDATE {0} SET C_EMAIL = {1} WHERE CODIGO = {2} ", DB.SQLDatabase("GESTION", "EMPRESA"), DB.SQLString(nValor).ToString(), DB.SQLString(tcEmpresa)));

                        // Each retry runs only if the insert failed and the counter was behind
                        // the codes in use. There is no retry limit beyond that.
                        GuardarLogEnvioEmail(tcUsuario, tcEmailOrigen, tcEmailDestino, tcMensaje, tcEmpresa, tcCliente, tcProveedor, tcResumen, toFicherosAdjuntos, tcTipo);
                        // The recursive call writes the attachments under its own code, so this
                        // call stops here.
                        return;
                    }
                }
            }

            // Solo si hay ficheros adjuntos grabamos sus referencias
            if (toFicherosAdjuntos != null)
            {
                int i = 1;

                foreach (string ficheroAdjunto in toFicherosAdjuntos)
                {
                    if (!string.IsNullOrWhiteSpace(ficheroAdjunto))
                    {
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabase("COMUNES", "D_EMAIL") +
                                    "(empresa, codigo, linia, arxiu) " +
                                    " VALUES(" +
                                    DB.SQLString(tcEmpresa) + ", " +
                                    DB.SQLString(cSuma) + ", " +
                                    i + ", " +
                                    DB.SQLString(ficheroAdjunto) + ")");
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Increments tcCampo in tcBd.tcTabla for the row where tcCodigo equals tcEmpresa, then
        /// reads it back, both inside one SQLBegin/SQLCommit pair. It makes up to 11 attempts
        /// (nContIntentos 0 to 10) and returns the trimmed value, or empty if every attempt fails.
        /// Example: a counter at 7 becomes 8 and "8" is returned.
        /// </summary>
        public string SumaNumero(string tcEmpresa, string tcCampo, string tcTabla, string tcBd, string tcCodigo = "empresa")
        {
            bool result = false;
            bool result2 = false;
            DataTable dtTemp = new DataTable();
            string cValor = "";
            int nContIntentos = 0;
            do
            {
                // Reset drops the rows and columns of a previous attempt before the read fills
                // dtTemp again.
                dtTemp.Reset();
                DB.SQLBegin();
                result = DB.SQLExec("update " + DB.SQLDatabase(tcBd, tcTabla) + " set " + tcCampo + "=" + tcCampo + " + 1, modified = " + DB.SQLString(DateTime.Now) + "where " + tcCodigo + "=" + DB.SQLString(tcEmpresa));
                result2 = DB.SQLExec("SELECT " + tcCampo + " as contador from " + DB.SQLDatabase(tcBd, tcTabla)
                                                                + " where " + tcCodigo + "=" + DB.SQLString(tcEmpresa), ref dtTemp);
                DB.SQLCommit();

                // A failed update, a failed read, or no row for the key each count as a failed
                // attempt and trigger another loop.
                if (!result || !result2 || dtTemp.Rows.Count == 0)
                {
                    cValor = String.Empty;
                }
                else
                {
                    cValor = Convert.ToString(dtTemp.Rows[0]["contador"]);

                    break;
                }

                nContIntentos++;
            } while (nContIntentos <= 10);

            return cValor.Trim();
        }

        [ExcludeFromCodeCoverage]
        public bool EvaluarCondicion(string id)
        {
            // Unknown ids, and the ids 15036 and 15037, return false.
            switch (id)
            {
                case "5461":

                    DataTable tabla;
                    bool toReturn;

                    tabla = new DataTable();

                    List<DB.QueryParams> qParamsAutoFactur = new List<DB.QueryParams>();
                    qParamsAutoFactur.Add(new DB.QueryParams("@empresa", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), SqlDbType.Char));

                    // Condition 5461 is true when GESTION.AUTOFACTUR has a row for the current
                    // company (wc_empresa); query errors are logged and give false.
                    string cAutoFactur = "SELECT 1 FROM " + DB.SQLDatabase("GESTION", "AUTOFACTUR") + " \r\n";
                    cAutoFactur += "WHERE EMPRESA = @empresa";

                    try
                    {

                        if (DB.SQLExecParams(cAutoFactur, ref tabla, qParamsAutoFactur) && tabla != null && tabla.Rows.Count > 0)
                        {
                            toReturn = true;
                        }
                        else
                        {
                            toReturn = false;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        DB.Registrar_Error(ex);
                        toReturn = false;
                    }

                    return toReturn;

                case "15025":
                    return existeEmpresaConPasswordAccesiblePorUsuario();

                case "15037":
                case "15036":
                    return false;

                default:
                    return false;

            }
        }

        /// <summary>
        /// Looks in every company group for a company with a non-empty password that the current
        /// user can reach. For each group, the COMU database gives the connection of the current
        /// year's ejercicio, or of the default one (predet=1); groups with neither are skipped.
        /// Returns true at the first match, and false when there is none or on a logged error.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool existeEmpresaConPasswordAccesiblePorUsuario()
        {
            try
            {
                List<string> arrGruposempTodos = new List<string>();
                string cGruposempPrincipales, cGruposempSecundarios;
                GrupoempTools._Obtener_Numero_Grupos(out cGruposempPrincipales, out cGruposempSecundarios, out arrGruposempTodos);

                string cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
                string cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                string cComu = "", cConexion = "";

                List<DB.QueryParams> qParams = new List<DB.QueryParams>();
                qParams.Add(new DB.QueryParams("@ejercicioactual", cAny, SqlDbType.Char));

                foreach (string cGrupoemp in arrGruposempTodos)
                {
                    cComu = "COMU" + cGrupoemp;
                    DataTable dataTableEjercici = new DataTable();

                    if (!(DB.SQLExecParams("select conexion from " + DB.SQLDatabaseReal(cComu, "ejercici") + " where [any]=@ejercicioactual", ref dataTableEjercici, qParams) &&
                          dataTableEjercici != null && dataTableEjercici.Rows.Count > 0))
                    {
                        if (!(DB.SQLExecParams("select conexion from " + DB.SQLDatabaseReal(cComu, "ejercici") + " where predet=1", ref dataTableEjercici, qParams) &&
                              dataTableEjercici != null && dataTableEjercici.Rows.Count > 0))
                        {
                            continue;
                        }
                    }

                    cConexion = Convert.ToString(dataTableEjercici.Rows[0]["conexion"]).Trim();

                    // SUPERVISOR is not checked against accesos: any company with a password
                    // counts.
                    if (cUsuario == "SUPERVISOR")
                    {
                        string query = "select top 1 codigo from " + DB.SQLDatabase(cConexion, "empresa") + " where pasword!=''";

                        DataTable dataTableEmpresa = new DataTable();

                        if (DB.SQLExec(query, ref dataTableEmpresa) && dataTableEmpresa.Rows.Count > 0)
                        {
                            FUNCTIONS._DisposeDatatable(dataTableEmpresa);
                            FUNCTIONS._DisposeDatatable(dataTableEjercici);

                            return true;
                        }

                        continue;
                    }

                    List<DB.QueryParams> qParams2 = new List<DB.QueryParams>();
                    qParams2.Add(new DB.QueryParams("@usuarioactual", cUsuario, SqlDbType.Char));
                    qParams2.Add(new DB.QueryParams("@modulo", "SEL_EMP", SqlDbType.Char));

                    // Other users also need an accesos row for that company on module SEL_EMP with
                    // nivel above 0.
                    string query2 = "select top 1 e.codigo from " + DB.SQLDatabase(cConexion, "empresa") + " e " +
                                   "inner join " + DB.SQLDatabase(cConexion, "accesos") + " a on e.codigo=a.empresa " +
                                   "and a.modulo=@modulo " +
                                   "and a.usuario=@usuarioActual " +
                                   "where e.pasword!='' and a.nivel>0";

                    DataTable dataTableEmpresa2 = new DataTable();

                    if (DB.SQLExecParams(query2, ref dataTableEmpresa2, qParams2) && dataTableEmpresa2 != null && dataTableEmpresa2.Rows.Count > 0)
                    {
                        FUNCTIONS._DisposeDatatable(dataTableEmpresa2);
                        FUNCTIONS._DisposeDatatable(dataTableEjercici);

                        return true;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                return false;
            }
        }
    }
}
