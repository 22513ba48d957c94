/*
 * Reads and writes the database records that tie companies, company groups and users to a cloud
 * service, each method building one SQL statement, or a short sequence of them, through the BaseDA
 * query helpers. Lookups run a single parameterized query and return its DataTable, or null when
 * the helper reports failure, so callers must tell apart null (query failed) from an empty table
 * (no match). Writes go to SN_EMPRESA, SN_SINCLOG, SN_USERCFG, the gruposemp table in ZALLAVIASYS
 * and each group's USUARIOS table. Some inserts run only after a select finds no matching row, so
 * repeating the call does not add a duplicate. Filters on service number use either the class
 * constant 1 or a TipoServicioSage value passed in.
 */
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.S50.SageExpenses.DataAccess
{
    /// <summary>
    /// Data-access class with no per-call state; every method builds its own parameter list and
    /// statement, so instances can be reused for several calls.
    /// </summary>
    public class SageExpensesOnboardingDA : BaseDA, ISageExpensesOnboardingDA, IDisposable
    {
        /// <summary>
        /// Set on the first Dispose call; Dispose(bool) checks it so that later calls do nothing.
        /// </summary>
        private bool disposedValue;
        /// <summary>
        /// Service number used to filter SN_EMPRESA in the lookups and in the licence-date methods;
        /// it is passed as the string "1" with SqlDbType.Int.
        /// </summary>
        private const int TIPO_SERVICIO_SAGE_EXPENSES = 1;

        public SageExpensesOnboardingDA()
        {

        }

        /// <summary>
        /// Releases no resources; it only records that disposal happened. Any later cleanup added
        /// here should stay inside the flag check so it runs just once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        [ExcludeFromCodeCoverage]
        public DataTable GetEmpresa(string codigoEmpresa)
        {
            // The company code is passed as @empresa instead of being joined into the SQL text.
            // SELECT * returns every EMPRESA column, so callers that read columns by name depend
            // on the table layout.
            DataTable dataResult = new DataTable();
            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", codigoEmpresa, SqlDbType.NVarChar)
            };

            string strQuery = "SELECT * FROM " + SQLDatabase("GESTION", "EMPRESA") + " WHERE CODIGO = @empresa";
            // A successful query with no matching company returns an empty table, not null.
            if (SQLExecParams(strQuery, ref dataResult, queryParams) == true)
            {
                return dataResult;
            }

            return null;
        }

        [ExcludeFromCodeCoverage]
        public DataTable GetLetraPais(string empresa)
        {
            DataTable dtResult = new DataTable();
            // Se obtiene la letra del País
            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar)
            };
            // The inner join drops CODIGOS rows whose pais has no match in PAISES, so a company
            // with an unknown country code gives an empty table, not a row with a null letter.
            string strSql = "SELECT p.letra FROM " + SQLDatabase("GESTION", "CODIGOS") + " AS c INNER JOIN " + SQLDatabase("COMUNES", "PAISES") +
                            " AS p ON c.pais = p.codigo WHERE c.empresa = @empresa";
            if (SQLExecParams(strSql, ref dtResult, queryParams) == true)
            {
                return dtResult;
            }
            return null;
        }

        [ExcludeFromCodeCoverage]
        public DataTable GetRegistroMercantil(string empresa)
        {
            DataTable dtResult = new DataTable();
            // Se obtienen los datos del Registro Mercantil
            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar)
            };
            // Reads the MODCONFI row for the company. If no such row exists, the result is empty
            // and each column read by callers must be guarded.
            string strSql = "SELECT codadmin, tomo, libro, seccion, folio, hoja, reg_mer FROM " + SQLDatabase("GESTION", "MODCONFI") + " WHERE empresa = @empresa";
            if (SQLExecParams(strSql, ref dtResult, queryParams) == true)
            {
                return dtResult;
            }
            return null;
        }

        [ExcludeFromCodeCoverage]
        public DataTable GetGuidGrupoEmp(string grupo)
        {
            DataTable dtResult = new DataTable();
            List<IQueryParams> lstParams = new List<IQueryParams>
            {
                new QueryParams("@grupo", grupo, SqlDbType.NVarChar)
            };
            // The system database is named directly here instead of through SQLDatabase, so the
            // group tables are always read from ZALLAVIASYS.
            string strSql = "SELECT guid_id FROM [ZALLAVIASYS].[dbo].[gruposemp] where codigo= @grupo";
            // Returns one row per gruposemp entry with that code, and an empty table if the group
            // code is unknown.
            if (SQLExecParams(strSql, ref dtResult, lstParams) == true)
            {
                return dtResult;
            }
            return null;
        }

        public DataTable GetInstallationInfoGrupoEmp(string grupo)
        {
            DataTable dtResult = new DataTable();
            List<IQueryParams> lstParams = new List<IQueryParams>
            {
                new QueryParams("@grupo", grupo, SqlDbType.NVarChar)
            };
            // Reads both IDSAGE50 and GUID_ID from the same gruposemp row in one query, and uses
            // the same fixed database name as GetGuidGrupoEmp.
            string strSql = "SELECT IDSAGE50, GUID_ID FROM [ZALLAVIASYS].[dbo].[gruposemp] WHERE CODIGO = @grupo";
            if (SQLExecParams(strSql, ref dtResult, lstParams) == true)
            {
                return dtResult;
            }
            return null;
        }

        [ExcludeFromCodeCoverage]
        public DataTable GetGuidEmpresa(string empresa)
        {
            DataTable dtResult = new DataTable();
            List<IQueryParams> lstParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar)
            };
            string strSql = "SELECT guid_id FROM " + SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo= @empresa";
            if (SQLExecParams(strSql, ref dtResult, lstParams) == true)
            {
                return dtResult;
            }
            return null;
        }

        [ExcludeFromCodeCoverage]
        public DataTable GetEmailSageIdUsuario(string usuario)
        {
            DataTable dtResult = new DataTable();
            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@usuario", usuario, SqlDbType.NVarChar)
            };
            // Here ZALLAVIASYS goes through SQLDatabase as a logical name, unlike the gruposemp
            // queries that write it into the SQL text. The join links the user code in USUARIOS to
            // its email in UNIUSERS through idusuario.
            string strSql = "SELECT uni.email FROM " + SQLDatabase("ZALLAVIASYS", "UNIUSERS") + " AS uni INNER JOIN " + SQLDatabase("COMUNES", "USUARIOS") +
                            " AS u ON u.idusuario = uni.idusuario WHERE u.codigo = @usuario";
            if (SQLExecParams(strSql, ref dtResult, queryParams) == true)
            {
                return dtResult;
            }
            return null;
        }

        [ExcludeFromCodeCoverage]
        public DataTable ObtenerSNAccid(string empresa)
        {
            DataTable dtResult = new DataTable();
            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new QueryParams("@tipoServicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), SqlDbType.Int)
            };
            // Filters SN_EMPRESA on the company and on service 1. GetNetworkIdEmpresa uses the
            // same filter under a different parameter name.
            string strSql = "SELECT ACCOUNTID FROM " + SQLDatabase("GESTION", "SN_EMPRESA") +
                            " WHERE CODIGO = @empresa AND SERVICIO = @tipoServicio";
            if (SQLExecParams(strSql, ref dtResult, queryParams) == true)
            {
                return dtResult;
            }
            return null;
        }

        [ExcludeFromCodeCoverage]
        public DataTable ObtenerClientId()
        {
            DataTable dtResult = new DataTable();
            // Takes no parameters and no WHERE clause, so it returns the sageid of every CODCOM
            // row; callers choose which row to use.
            string strSql = "SELECT sageid FROM " + SQLDatabase("COMUNES", "CODCOM");
            if (SQLExec(strSql, ref dtResult) == true)
            {
                return dtResult;
            }
            return null;
        }

        [ExcludeFromCodeCoverage]
        public DataTable ObtenerOrgId(string grupo)
        {
            DataTable dtResult = new DataTable();
            // sn_orgid is written by UpdateDatosGruposEmp, so before that update runs this may
            // return a null or empty value.
            string strSql = "SELECT sn_orgid FROM [ZALLAVIASYS].[dbo].[gruposemp] where codigo= @grupo";
            List<IQueryParams> lstParams = new List<IQueryParams>
            {
                new QueryParams("@grupo", grupo, SqlDbType.NVarChar)
            };
            if (SQLExecParams(strSql, ref dtResult, lstParams) == true)
            {
                return dtResult;
            }
            return null;
        }

        [ExcludeFromCodeCoverage]
        public DataTable ObtenerCompanyId(string grupo)
        {
            DataTable dtResult = new DataTable();
            // Reads the companyid that UpdateDatosGruposEmp stores for the group.
            string strSql = "SELECT companyid FROM [ZALLAVIASYS].[dbo].[gruposemp] where codigo= @grupo";
            List<IQueryParams> lstParams = new List<IQueryParams>
            {
                new QueryParams("@grupo", grupo, SqlDbType.NVarChar)
            };
            if (SQLExecParams(strSql, ref dtResult, lstParams) == true)
            {
                return dtResult;
            }
            return null;
        }

        [ExcludeFromCodeCoverage]
        public DataTable GetNetworkIdEmpresa(string empresa)
        {
            // Returns the networkid of the company's service-1 row in SN_EMPRESA; the result is
            // empty if the company has not been registered through InsertDatosEmpresa.
            DataTable dtResult = new DataTable();
            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), SqlDbType.Int)
            };
            string strSql = "SELECT networkid FROM " + SQLDatabase("GESTION", "SN_EMPRESA") +
                            " WHERE codigo= @empresa AND servicio = @servicio";
            if (SQLExecParams(strSql, ref dtResult, queryParams) == true)
            {
                return dtResult;
            }
            return null;
        }

        [ExcludeFromCodeCoverage]
        public void InsertLogDatos(string empresa, int tiposync, int resultado, string descrip, TipoServicioSage toTipoServicio, string syncInfo)
        {
            // The starting value of 1 is replaced only when the MAX query returns a row. In that
            // case id is reset to 0, takes the stored maximum if it is not NULL, and is then
            // incremented. MAX over no rows returns one NULL row, so a company's first log gets id
            // 1. A company whose highest id is 7 gets id 8. Numbering is per company because the
            // query filters on empresa.
            int id = 1;
            string strSql = "SELECT MAX(id) AS id FROM " + SQLDatabase("GESTION", "SN_SINCLOG") + " WHERE empresa = @empresa ";
            DataTable dataResult = new DataTable();
            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar)
            };
            // When the MAX query fails, no log row is written and the method returns without
            // signalling this.
            if (SQLExecParams(strSql, ref dataResult, queryParams) == true)
            {
                if (dataResult != null && dataResult.Rows.Count > 0)
                {
                    id = 0;
                    if (dataResult.Rows[0]["id"] != DBNull.Value)
                    {
                        id = Convert.ToInt32(dataResult.Rows[0]["id"]);
                    }
                    id += 1;
                }
                strSql = "INSERT INTO " + SQLDatabase("GESTION", "SN_SINCLOG") + " (id, empresa, tiposinc, resultado, descrip, servicio, syncinfo) VALUES (@id, @empresa, @tiposinc, @resultado, @descrip, @servicio, @syncinfo)";
                // Replaces the parameter list with the seven values the insert needs. The enum is
                // converted to its integer and then to text, so the service stored is the numeric
                // member value.
                queryParams = new List<IQueryParams>
                {
                    new QueryParams("@id", Convert.ToString(id), SqlDbType.Int),
                    new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                    new QueryParams("@tiposinc", Convert.ToString(tiposync), SqlDbType.Int),
                    new QueryParams("@resultado", Convert.ToString(resultado), SqlDbType.Int),
                    new QueryParams("@descrip", descrip, SqlDbType.NVarChar),
                    new QueryParams("@servicio", Convert.ToString(Convert.ToInt32(toTipoServicio)), SqlDbType.Int),
                    new QueryParams("@syncinfo", syncInfo, SqlDbType.NVarChar)
                };

                // The insert's result is not read, so the method returns normally whether or not
                // the row was written.
                SQLExecParams(strSql, queryParams);
            }
            // The lookup table goes to _DisposeDatatable on both paths, including when the MAX
            // query failed.
            dataResult._DisposeDatatable();
        }

        [ExcludeFromCodeCoverage]
        public void InsertDatosEmpresa(string empresa, string erpKey, string datasetId, string instanceId, string businessId, string rawResponse, string rawAddress, TipoServicioSage toTipoServicioCloud, string findityCompanyId, bool tlHayCuentasEnviar, string installationCfg, string accountId)
        {
            // A single timestamp feeds fechaenv, lic_update and ultsincaut, so those three columns
            // hold the same value for one registration. It is the application clock, formatted to
            // whole seconds.
            DateTime fechaEnvio = DateTime.Now;
            // The licence value is computed on every call, but it is stored only when the insert
            // below runs.
            string licenciaOnboarding = CallaBex.S50.TalteTix.Negocio.Clases.SXPHelperFunctions.EncriptarLicenciaOnboarding();
            // The delete, the select and the insert all share one list. Each statement references
            // only some of the names, so the list must keep every parameter that any of the three
            // uses.
            var queryParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new QueryParams("@servicio", Convert.ToInt32(toTipoServicioCloud).ToString(), SqlDbType.Int),
                new QueryParams("@erpkey", erpKey, SqlDbType.NVarChar),
                new QueryParams("@datasetId", datasetId, SqlDbType.NVarChar),
                new QueryParams("@instanceId", instanceId, SqlDbType.NVarChar),
                new QueryParams("@businessId", businessId, SqlDbType.NVarChar),
                new QueryParams("@rawResponse", rawResponse, SqlDbType.NVarChar),
                new QueryParams("@rawAddress", rawAddress, SqlDbType.NVarChar),
                new QueryParams("@findityCompanyId", findityCompanyId, SqlDbType.NVarChar),
                new QueryParams("@fechaenv", fechaEnvio.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
                new QueryParams("@lic_update", fechaEnvio.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
                new QueryParams("@ultsincaut", fechaEnvio.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime),
                new QueryParams("@installationCfg", installationCfg, SqlDbType.NVarChar),
                new QueryParams("@accountId", accountId, SqlDbType.NVarChar),
                new QueryParams("@onboardlic", licenciaOnboarding, SqlDbType.NVarChar),

            };

            // Only for SageExpenses, rows for this company and service that are marked DELETED are
            // removed first. Without this step, a soft-deleted row would satisfy the existence
            // check below and block a new registration.
            if (toTipoServicioCloud == TipoServicioSage.SageExpenses)
            {
                string strSql = "DELETE FROM " + SQLDatabase("GESTION", "SN_EMPRESA") +
                                @" WHERE codigo=@empresa AND SERVICIO=@servicio AND DELETED = " + DB.SQLTrue();
                SQLExecParams(strSql, queryParams);
            }

            string selectSql = "SELECT codigo, servicio FROM " + SQLDatabase("GESTION", "SN_EMPRESA") + " WHERE codigo=@empresa AND SERVICIO=@servicio";
            DataTable dataT = new DataTable();
            // An existing row for the company and service is left untouched, with no update of its
            // values. The else branch runs both when no row exists and when the select itself
            // fails, so a failed select still leads to an insert attempt.
            if (SQLExecParams(selectSql, ref dataT, queryParams) == true && dataT.Rows.Count > 0)
            {
                //nada
            }
            else
            {
                // The column list and the VALUES list are built in parallel, and estadosinc is
                // always inserted as the literal 2. The conditional parts here and at the VALUES
                // step must stay in the same order under the same conditions, or columns and
                // values would misalign. For example, SageExpenses with tlHayCuentasEnviar false
                // adds findcompId but not ultsincaut, and any other service adds neither.
                string strInsert = "INSERT INTO " + SQLDatabase("GESTION", "SN_EMPRESA") + " (codigo, erpkey, datasetId, instanceId, businessId, estadosinc, responboar, lic_update, fechaenv, busaddress, servicio";
                if (toTipoServicioCloud == TipoServicioSage.SageExpenses)
                {
                    strInsert += ", findcompId";

                    if (tlHayCuentasEnviar)
                        strInsert += ", ultsincaut";
                }
                strInsert += ", installcfg, accountid, onboardlic";
                strInsert += ") VALUES (@empresa, @erpkey, @datasetId, @instanceId, @businessId, 2, @rawResponse, @lic_update, @fechaenv, @rawAddress, @servicio";
                if (toTipoServicioCloud == TipoServicioSage.SageExpenses)
                {
                    strInsert += ", @findityCompanyId";

                    if (tlHayCuentasEnviar)
                        strInsert += ", @ultsincaut";
                }
                strInsert += ", @installationCfg, @accountId, @onboardlic";
                strInsert += ")";

                SQLExecParams(strInsert, queryParams);
            }
            // The existence-check table is passed to _DisposeDatatable whether or not an insert
            // happened.
            dataT._DisposeDatatable();
        }

        [ExcludeFromCodeCoverage]
        public void UpdateTimeStampLicenciaEmpresa(string empresa)
        {
            // LIC_UPDATE is set from the database clock (GETDATE), whereas InsertDatosEmpresa
            // stores the application clock. After this update, the company drops out of
            // GetEmpresasParaActualizarLicencia for a week. No row changes if the company has no
            // service-1 entry.
            string strSql = "UPDATE " + SQLDatabase("GESTION", "SN_EMPRESA") + " SET LIC_UPDATE = GETDATE()" +
                " WHERE SERVICIO = @servicio AND codigo = @empresa";
            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), SqlDbType.Int)
            };
            SQLExecParams(strSql, queryParams);
        }

        [ExcludeFromCodeCoverage]
        public void UpdateDatosGruposEmp(string grupo, string organizationId, string userId, string productSubscriptionId, string companyId)
        {
            List<IQueryParams> queryParams = new List<IQueryParams>()
            {
                new QueryParams("@grupo", grupo, SqlDbType.NVarChar),
                new QueryParams("@sn_orgid", organizationId, SqlDbType.NVarChar),
                new QueryParams("@sn_userid", userId, SqlDbType.NVarChar),
                new QueryParams("@prdsusid", productSubscriptionId, SqlDbType.NVarChar),
                new QueryParams("@companyid", companyId, SqlDbType.NVarChar)
            };

            // All four columns are overwritten together, so callers must pass the current value
            // for each one, not only the one that changed.
            string strSql = "UPDATE [ZALLAVIASYS].[dbo].[gruposemp] SET sn_orgid = @sn_orgid, sn_userid = @sn_userid, prdsusid = @prdsusid, companyid = @companyid WHERE codigo = @grupo";
            SQLExecParams(strSql, queryParams);
        }

        [ExcludeFromCodeCoverage]
        public void CrearRegistroSnUsrcfgSXP(string empresa, string codigoUsuario, string userid, string roleName)
        {
            // The service is fixed to ServicioSXP rather than taken from the caller. @inv_pend and
            // @acceso are sent as the strings "False" and "True" with type Bit. The same list
            // serves both the select and the insert.
            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new QueryParams("@codigoUsuario", codigoUsuario, SqlDbType.NVarChar),
                new QueryParams("@userid", userid, SqlDbType.NVarChar),
                new QueryParams("@servicio", Convert.ToString(Convert.ToInt32(TipoServicioSage.ServicioSXP)), SqlDbType.Int),
                new QueryParams("@rolename", roleName, SqlDbType.VarChar),
                new QueryParams("@inv_pend", Convert.ToString(false), SqlDbType.Bit),
                new QueryParams("@acceso", Convert.ToString(true), SqlDbType.Bit)
            };

            // rolename is cast to VARCHAR(MAX) before being compared with @rolename, which is sent
            // as VarChar. Because the role is part of the match, the same user with a different
            // role gets a second row instead of being skipped.
            string selectSql = "SELECT empresa, usuario, servicio FROM " + SQLDatabase("COMUNES", "SN_USERCFG") + " WHERE empresa=@empresa AND usuario=@codigoUsuario and servicio=@servicio and CAST(rolename AS VARCHAR(MAX))=@rolename";
            DataTable dataT = new DataTable();
            if (SQLExecParams(selectSql, ref dataT, queryParams) == true && dataT.Rows.Count > 0)
            {
                //nada
            }
            else
            {
                // The insert runs when no matching row exists or when the select fails. As in
                // InsertDatosEmpresa, existing rows are never updated.
                string strInsert = "INSERT INTO " + SQLDatabase("COMUNES", "SN_USERCFG") + " (empresa, usuario, idusuario, servicio, rolename, inv_pend, acceso) VALUES (@empresa, @codigoUsuario, @userid, @servicio, @rolename, @inv_pend, @acceso)";
                SQLExecParams(strInsert, queryParams);
            }
            dataT._DisposeDatatable();
        }

        [ExcludeFromCodeCoverage]
        public void EliminarRegistroSnUsrcfg(string empresa, TipoServicioSage toTipoServicio)
        {
            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new QueryParams("@tipoServicio", Convert.ToString(Convert.ToInt32(toTipoServicio)), SqlDbType.Int)
            };

            // Deletes the rows of every user and every role for that company and service, not just
            // one user's configuration.
            string strSql = "DELETE FROM " + SQLDatabase("COMUNES", "SN_USERCFG") + @" WHERE empresa = @empresa AND SERVICIO = @tipoServicio";
            SQLExecParams(strSql, queryParams);
        }

        [ExcludeFromCodeCoverage]
        public void UpdateUsuariosSxpuserid(string codigoUsuario, string sxpuserid)
        {
            List<string> lstCompUsu = new List<string>();
            string strUnidad, strZallavia = string.Empty;
            // Only the list output is used; it supplies the suffixes of the group databases whose
            // USUARIOS tables are updated below.
            GrupoempTools._Obtener_Numero_Grupos(out strUnidad, out strZallavia, out lstCompUsu);
            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@sxpuserid", sxpuserid, SqlDbType.NVarChar),
                new QueryParams("@codigoUsuario", codigoUsuario, SqlDbType.NVarChar)
            };
            string strSql = string.Empty;
            string strGrupoCOmu = string.Empty;
            // An empty list updates nothing. The same parameter list is reused on each pass
            // because only the database name changes.
            foreach (var compUsu in lstCompUsu)
            {
                // The database name is "COMU" plus the list entry, so an entry of "01" targets
                // COMU01. It is resolved with SQLDatabaseReal instead of SQLDatabase.
                strGrupoCOmu = ("COMU" + compUsu);
                // Every group's USUARIOS table gets the same SXPUSERID for that user code. A group
                // where the code does not exist just updates no rows.
                strSql = "UPDATE " + SQLDatabaseReal(strGrupoCOmu, "USUARIOS") + " SET SXPUSERID = @sxpuserid WHERE CODIGO = @codigoUsuario";
                SQLExecParams(strSql, queryParams);
            }
        }

        [ExcludeFromCodeCoverage]
        public DataTable GetEmpresasParaActualizarLicencia()
        {
            // Selects service-1 companies whose LIC_UPDATE is more than one week older than the
            // database clock. A row updated eight days ago is included and one updated six days
            // ago is not. A NULL LIC_UPDATE never satisfies the comparison, so those rows are left
            // out.
            string strSql = "SELECT CODIGO FROM " + SQLDatabase("GESTION", "SN_EMPRESA") + " WHERE SERVICIO = @servicio AND LIC_UPDATE < DATEADD(WEEK, -1, GETDATE()) ";
            List<IQueryParams> queryParams = new List<IQueryParams>
            {
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), SqlDbType.Int)
            };
            DataTable dataResult = new DataTable();
            // Returns an empty table when no company is due, and null only when the query helper
            // reports failure.
            if (SQLExecParams(strSql, ref dataResult, queryParams) == true)
            {
                return dataResult;
            }
            return null;
        }
    }
}
