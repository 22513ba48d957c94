/*
 * Reads and writes the records a company needs to join a network service. It reads company,
 * country, registry, group and user data, and keeps one row per company and service type in
 * SN_EMPRESA. Every query goes through the base class's SQLExec or SQLExecParams, with table names
 * built by SQLDatabase and every caller-supplied value passed as a parameter. Lookup methods
 * return the filled DataTable when the base call reports success and null when it reports failure,
 * so callers must tell null (the query failed) from an empty table (no matching rows).
 * InsertDatosEmpresa writes a row in the EnLocal sync state, which VerificarOnboardingCompletado
 * later requires. UpdateTimeStampLicenciaEmpresa stamps LIC_UPDATE, which
 * GetEmpresasParaActualizarLicencia filters on.
 */
using CallaBex.S50.TalteTix.Negocio.Clases;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.S50.SageNetwork.DataAccess
{
    /// <summary>
    /// Holds no connection or other resource of its own; all database work is inherited from
    /// BaseDA, and the only instance state is the disposal flag.
    /// </summary>
    public class SageNetworkOnboardingDA : brinoria.ewbase.DataAccess.BaseDA, ISageNetworkOnboardingDA, IDisposable
    {
        /// <summary>
        /// Set by the first Dispose(bool) call so that later calls skip the block.
        /// </summary>
        private bool disposedValue;
        /// <summary>
        /// Has no initializer, so it is 0 in this class unless a subclass overrides it. The
        /// SN_EMPRESA reads and the timestamp update that take no service argument all filter on
        /// this value, so one override changes every one of them together.
        /// </summary>
        protected virtual int TIPO_SERVICIO_CLOUD { get; }
        /// <summary>
        /// Read only by GetUsuarioActualAdministrador as the SERVICIO filter on SN_USERCFG.
        /// </summary>
        protected virtual int TIPO_SERVICIO_SXP { get; } = 2;


        public SageNetworkOnboardingDA() { }

        /// <summary>
        /// Releases nothing and does not consult disposing; it only sets the flag on the first
        /// call, which leaves an override point for subclass cleanup.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {

                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            // No cambiar este código. Coloque el código de limpieza en el método "Dispose(bool disposing)".
            Dispose(disposing: true);
            // The class declares no finalizer, so this only matters if a subclass adds one; it
            // stops that finalizer from running after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Obtiene los datos de la empresa por su código en la tabla GESTION.EMPRESA
        /// </summary>
        /// <param name="codigoEmpresa">Código de la empresa</param>
        /// <returns>Un DataTable con los datos de la empresa</returns>
        public DataTable GetEmpresa(string codigoEmpresa)
        {
            // The caller receives this table on success; an unknown company code gives an empty
            // table, not null.
            DataTable dtEmpresa = new DataTable();
            var parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@empresa", codigoEmpresa, SqlDbType.NVarChar)
            };
            
            // SELECT * returns every column of EMPRESA, so callers read columns by name and depend
            // on that table's current schema.
            if (SQLExecParams("SELECT * FROM " + SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.EMPRESA) + " WHERE CODIGO = @empresa", ref dtEmpresa, parameters))
            {
                return dtEmpresa;
            }
            return null;
        }

        /// <summary>
        /// Obtiene la letra del país de la empresa
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>Un DataTable con la letra del país</returns>
        public DataTable GetLetraPais(string empresa)
        {
            DataTable dataTable = new DataTable();
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.NVarChar)
            };
            
            // Joins the company's CODIGOS rows to PAISES on the country code and returns only the
            // letter. It yields one row per matching CODIGOS row, so several rows for a company
            // give several letters.
            if (SQLExecParams("SELECT p.letra FROM " + SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.CODIGOS) + " AS c INNER JOIN " +
                               SQLDatabase(DBHelper.COMUNES, DBTableNames.COMUNES.PAISES) + " AS p ON c.pais = p.codigo " +
                               "WHERE c.empresa = @empresa", ref dataTable, parameters))
            {
                return dataTable;
            }
            return null;
        }

        /// <summary>
        /// Obtiene datos del registro mercantil de la empresa
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>Un DataTable con los datos del registro mercantil</returns>
        public DataTable GetRegistroMercantil(string empresa)
        {
            DataTable dataTable = new DataTable();
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.NVarChar)
            };
            
            // Reads the registry fields from MODCONFI for the company; the column list fixes what
            // callers can read.
            if (SQLExecParams("SELECT codadmin, tomo, libro, seccion, folio, hoja, reg_mer FROM " + SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.MODCONFI) + 
                              " WHERE empresa = @empresa", ref dataTable, parameters))
            {
                return dataTable;
            }
            return null;
        }

        /// <summary>
        /// Obtiene el GUID del grupo de empresas
        /// </summary>
        /// <param name="grupo">Código del grupo</param>
        /// <returns>Un DataTable con el GUID del grupo</returns>
        public DataTable GetGuidGrupoEmp(string grupo)
        {
            string sql = string.Empty;
            DataTable dataTable = new DataTable();
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@grupo", grupo, SqlDbType.NVarChar)
            };
            
            // The database and table are written out as a three-part name instead of going through
            // SQLDatabase, so this query always targets that literal database name.
            sql = "SELECT guid_id FROM [ZALLAVIASYS].[dbo].[gruposemp] where codigo= @grupo";
            if (SQLExecParams(sql, ref dataTable, parameters))
            {
                return dataTable;
            }
            return null;
        }
        
        public DataTable GetInstallationInfoGrupoEmp(string grupo)
        {
            string sql = string.Empty;
            DataTable dataTable = new DataTable();
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@grupo", grupo, SqlDbType.NVarChar)
            };
            
            // Returns both identifiers of the group in one row, so a caller needing both makes a
            // single round trip instead of two.
            sql = "SELECT IDSAGE50, GUID_ID FROM [ZALLAVIASYS].[dbo].[gruposemp] WHERE CODIGO = @grupo";
            if (SQLExecParams(sql, ref dataTable, parameters))
            {
                return dataTable;
            }
            return null;
        }
        
        
        /// <summary>
        /// Obtiene el GUID de la empresa
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>Un DataTable con el GUID de la empresa</returns>
        public DataTable GetGuidEmpresa(string empresa)
        {
            string sql = string.Empty;
            DataTable dataTable = new DataTable();
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.NVarChar)
            };
            
            // Queries the same table as GetEmpresa but returns only guid_id for the company code.
            sql = "SELECT guid_id FROM " + SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.EMPRESA) + " WHERE codigo= @empresa";
            if (SQLExecParams(sql, ref dataTable, parameters))
            {
                return dataTable;
            }
            return null;
        }
        
        /// <summary>
        /// Obtiene el email asociado al usuario en el administrador de usuarios
        /// </summary>
        /// <param name="usuario">Código del usuario</param>
        /// <returns>Un DataTable con el email del usuario</returns>
        [ExcludeFromCodeCoverage]
        public DataTable GetEmailSageIdUsuario(string usuario)
        {
            DataTable dataTable = new DataTable();
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@usuario", usuario, SqlDbType.NVarChar)
            };
            
            // Crosses two databases: it joins UNIUSERS to USUARIOS on idusuario and filters by the
            // user's code, so a user with no UNIUSERS row yields an empty table.
            if (SQLExecParams("SELECT uni.email FROM " + SQLDatabase(DBHelper.ZALLAVIASYS, DBTableNames.ZALLAVIASYS.UNIUSERS) + " AS uni" +
                              " INNER JOIN " + SQLDatabase(DBHelper.COMUNES, DBTableNames.COMUNES.USUARIOS) + " AS u ON u.idusuario = uni.idusuario" +
                              " WHERE u.codigo = @usuario", ref dataTable, parameters))
            {
                return dataTable;
            }
            return null;
        }


        /// <summary>
        /// Obtiene los datos de acceso de la empresa en la tabla GESTION.SN_EMPRESA
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>Un DataTable con los datos de conexión de la empresa</returns>
        public DataTable ObtenerSNAccid(string empresa)
        {
            string sql = string.Empty;
            DataTable dataTable = new DataTable();
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int)
            };
            // Selects ACCOUNTID from the company's row for the cloud service type, which is the
            // value InsertDatosEmpresa stores from its accountId argument.
            sql = "SELECT ACCOUNTID FROM " + SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.SN_EMPRESA) + " WHERE CODIGO = @empresa AND SERVICIO = @tipoServicio";
            if (SQLExecParams(sql, ref dataTable, parameters))
            {
                return dataTable;
            }
            return null;
        }

        
        /// <summary>
        /// Obtiene el ClientId
        /// </summary>
        /// <returns>Un DataTable con el ClientId</returns>
        public DataTable ObtenerClientId()
        {
            string sql = string.Empty;
            DataTable dataTable = new DataTable();
            
            // Has no WHERE clause and no parameters, so it returns the sageid of every row in
            // CODCOM through the parameterless SQLExec.
            sql = "SELECT sageid FROM " + SQLDatabase(DBHelper.COMUNES, DBTableNames.COMUNES.CODCOM);
            if (SQLExec(sql, ref dataTable))
            {
                return dataTable;
            }
            return null;
        }

        /// <summary>
        /// Obtiene el OrganizationId asociado a un grupo de empresas
        /// </summary>
        /// <param name="grupo">Código del grupo</param>
        /// <returns>Un DataTable con el OrganizationId</returns>
        public DataTable ObtenerOrgId(string grupo)
        {
            string sql = string.Empty;
            DataTable dataTable = new DataTable();
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@grupo", grupo, SqlDbType.NVarChar)
            };
            
            // Reads sn_orgid, which InsertDatosGruposEmp writes from its organizationId argument.
            sql = "SELECT sn_orgid FROM [ZALLAVIASYS].[dbo].[gruposemp] where codigo= @grupo";
            if (SQLExecParams(sql, ref dataTable, parameters))
            {
                return dataTable;
            }
            return null;
        }

        public DataTable ObtenerCompanyId(string grupo)
        {
            string sql = string.Empty;
            DataTable dataTable = new DataTable();
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@grupo", grupo, SqlDbType.NVarChar)
            };
            
            // Reads companyid from the same group row that InsertDatosGruposEmp updates.
            sql = "SELECT companyid FROM [ZALLAVIASYS].[dbo].[gruposemp] where codigo= @grupo";
            if (SQLExecParams(sql, ref dataTable, parameters))
            {
                return dataTable;
            }

            return null;
        }


        /// <summary>
        /// Obtiene el NetworkId asociado a una empresa
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>Un DataTable con el NetworkId</returns>
        public DataTable GetNetworkIdEmpresa(string empresa)
        {
            string sql = string.Empty;
            DataTable dataTable = new DataTable();
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int)
            };

            // Same filter as ObtenerSNAccid, on company code plus the cloud service type, but
            // returns networkid.
            sql = "SELECT networkid FROM " + SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.SN_EMPRESA) + " WHERE codigo= @empresa AND SERVICIO = @tipoServicio";
            if (SQLExecParams(sql, ref dataTable, parameters))
            {
                return dataTable;
            }
            return null;
        }
        
        
        /// <summary>
        /// Verifica si el onboarding se completó correctamente para una empresa
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>True si el estado es completado, False si no</returns>
        public bool VerificarOnboardingCompletado(string empresa)
        {
            // Null, empty or whitespace codes return false without querying the database.
            if (string.IsNullOrWhiteSpace(empresa))
            {
                return false;
            }

            // Only the table name is interpolated; the company code and service type go in as
            // parameters.
            string sql = $"SELECT datasetid, businessid, instanceid, estadosinc FROM {SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.SN_EMPRESA)} WHERE codigo = @empresa AND SERVICIO = @tipoServicio";

            var parameters = new List<IQueryParams>
    {
        new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.NVarChar),
        new brinoria.ewbase.DataAccess.QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int)
    };

            DataTable dataTable = new DataTable();
            // The query must succeed and return at least one row; only the first row is inspected.
            if (SQLExecParams(sql, ref dataTable, parameters) && dataTable != null && dataTable.Rows.Count > 0)
            {
                var row = dataTable.Rows[0];

                // An ID counts as present when it is neither DB null nor blank after
                // Convert.ToString. For example, a datasetid of "   " fails this check.
                bool isCoherenteDatasetid = row["datasetid"] != DBNull.Value && !string.IsNullOrWhiteSpace(Convert.ToString(row["datasetid"]));
                bool isCoherenteBusinessid = row["businessid"] != DBNull.Value && !string.IsNullOrWhiteSpace(Convert.ToString(row["businessid"]));
                bool isCoherenteInstanceid = row["instanceid"] != DBNull.Value && !string.IsNullOrWhiteSpace(Convert.ToString(row["instanceid"]));
                // The sync state must equal SNEstadoSINC.EnLocal, the value InsertDatosEmpresa
                // writes. A row with all three IDs filled but any other state gives false.
                bool isCoherenteEstadosinc = row["estadosinc"] != DBNull.Value && Convert.ToInt32(row["estadosinc"]) == (int)SNEstadoSINC.EnLocal;
                // All four checks must hold, so one missing ID or a different sync state makes the
                // whole result false.
                return isCoherenteDatasetid && isCoherenteBusinessid && isCoherenteInstanceid && isCoherenteEstadosinc;
            }
            return false;
        }

        
        /// <summary>
        /// Inserta un registro en la tabla de Log de sincronizaciones
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <param name="tiposync">Tipo de sincronización</param>
        /// <param name="resultado">Resultado de la operación</param>
        /// <param name="descrip">Descripción del resultado</param>
        public void InsertLogDatos(string empresa, int tiposync, int resultado, string descrip)
        {
            // Holds the next log id for this company, computed as MAX(id) + 1 within that company
            // only.
            int sig;

            // Obtener el último ID para la empresa
            string sql = $"SELECT MAX(id) AS id FROM {SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.SN_SINCLOG)} WHERE empresa = @empresa";
            DataTable dataTable = new DataTable();
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.NVarChar)
            };
                    
            // If the MAX query reports failure, nothing is inserted and the method returns without
            // signalling it.
            if (SQLExecParams(sql, ref dataTable, parameters))
            {
                // MAX over no rows still returns one row whose id is DB null, so a company with no
                // log entries normally reaches the else branch below and gets 0.
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    if (dataTable.Rows[0]["id"] != DBNull.Value)
                    {
                        // For a company whose highest existing id is 4, sig becomes 4 here and 5
                        // after the increment.
                        sig = Convert.ToInt32(dataTable.Rows[0]["id"]);
                    }
                    else
                    {
                        sig = 0;
                    }

                    // Turns the highest existing id into the next one; the DB-null case goes from
                    // 0 to 1.
                    sig++;
                }
                else
                {
                    // Covers a result with no rows at all, which also starts the sequence at 1.
                    sig = 1;
                }

                // Insertar el log
                sql = $"INSERT INTO {SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.SN_SINCLOG)} " +
                      "(id, empresa, tiposinc, resultado, descrip) " +
                      "VALUES (@id, @empresa, @tiposinc, @resultado, @descrip)";
                
                // A new list is built because the insert needs five parameters and the earlier
                // query needed only the company code.
                parameters = new List<IQueryParams>
                {
                    new brinoria.ewbase.DataAccess.QueryParams("@id", Convert.ToString(sig), SqlDbType.Int),
                    new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                    new brinoria.ewbase.DataAccess.QueryParams("@tiposinc", Convert.ToString(tiposync), SqlDbType.Int),
                    new brinoria.ewbase.DataAccess.QueryParams("@resultado", Convert.ToString(resultado), SqlDbType.Int),
                    new brinoria.ewbase.DataAccess.QueryParams("@descrip", descrip, SqlDbType.NVarChar)
                };
                
                // The insert's return value is discarded, so the caller gets no indication of
                // whether the row was written.
                SQLExecParams(sql, parameters);
            }
        }
        
        [ExcludeFromCodeCoverage]
        public void InsertDatosEmpresa(string empresa, string erpkey, string datasetId, string businessId, string instanceId, string rawResponse, string rawAddress, string installationCfg, string accountId)
        {
            // This overload fixes the service type to TipoServicioSage.SageConnect and passes
            // every other argument through unchanged.
            InsertDatosEmpresa(empresa, erpkey, datasetId, businessId, instanceId, rawResponse, rawAddress, installationCfg, accountId, TipoServicioSage.SageConnect);
        }

        /// <summary>
        /// Inserta los datos de onboarding de una empresa en la tabla GESTION.SN_EMPRESA
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <param name="erpkey">ERP Key de la empresa</param> 
        /// <param name="datasetId">ID del dataset</param>
        /// <param name="businessId">ID del business</param>
        /// <param name="instanceId">ID de la instancia</param>
        /// <param name="rawResponse">Respuesta raw del onboarding</param>
        /// <param name="installationCfg">Configuración de instalación</param>
        /// <param name="accountId">ID de la cuenta</param>
        [ExcludeFromCodeCoverage]
        public void InsertDatosEmpresa(string empresa, string erpkey, string datasetId, string businessId, string instanceId, string rawResponse, string rawAddress, string installationCfg, string accountId, TipoServicioSage tipoServicioSage)
        {
            // Insertar los datos de la nueva empresa
            int tipoServicio = (int)tipoServicioSage;
            
            //It obtains the license to save it in the DB
            string license = SXPHelperFunctions.EncriptarLicenciaOnboarding();
            
            // Eliminar el registro si existe para evitar duplicados
            string sql = $"DELETE FROM {SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.SN_EMPRESA)} WHERE codigo = @empresa AND erpkey = @erpkey AND SERVICIO = @tipoServicio";
            
            // The delete is keyed on company, erpkey and service type together. Rerunning
            // onboarding replaces that exact row, while rows for other erpkeys or services stay
            // untouched.
            var parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@erpkey", erpkey, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@tipoServicio", tipoServicio.ToString(), SqlDbType.Int)
            };
            
            // Runs before the insert; its result is not checked, and the insert proceeds whether
            // or not a row was removed.
            SQLExecParams(sql, parameters);
            
            // Convert.ToDateTime throws if the global variable does not hold a date-convertible
            // value; this conversion happens after the delete above has run.
            DateTime fechaenv = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            
            // estadosinc is written as the integer of SNEstadoSINC.EnLocal, the state
            // VerificarOnboardingCompletado accepts. rawAddress goes into busaddress and the
            // license computed above goes into onboardlic.
            sql = $"INSERT INTO {SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.SN_EMPRESA)} " +
                  " (codigo, erpkey, businessid, instanceid, datasetid, estadosinc, responboar, servicio, fechaenv, busaddress, installcfg, accountid, onboardlic) " +
                  "VALUES (@empresa, @erpkey, @businessid, @instanceid, @datasetid, " + ((int)SNEstadoSINC.EnLocal) + ", @responboar, @tipoServicio, @fechaenv, @rawAddress, @installcfg, @accountid, @onboardlic)";


            // fechaenv is passed as the text from DateTime.ToString() with type DateTime, so its
            // format follows the current culture.
            parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@erpkey", erpkey, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@businessid", businessId, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@instanceid", instanceId, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@datasetid", datasetId, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@responboar", rawResponse, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@rawAddress", rawAddress, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@tipoServicio", tipoServicio.ToString(), SqlDbType.Int),
                new brinoria.ewbase.DataAccess.QueryParams("@fechaenv", fechaenv.ToString(), SqlDbType.DateTime),
                new brinoria.ewbase.DataAccess.QueryParams("@installcfg", installationCfg, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@accountid", accountId, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@onboardlic", license, SqlDbType.NVarChar)
            };
            
            // The insert's return value is not checked, so a failed insert after a successful
            // delete leaves no row for this company, erpkey and service.
            SQLExecParams(sql, parameters);
        }

        /// <summary>
        /// Sets LIC_UPDATE to the server's current time, but only on the row matching company,
        /// erpkey and the cloud service type. Rows inserted under another TipoServicioSage value
        /// are left as they are.
        /// </summary>
        public void UpdateTimeStampLicenciaEmpresa(string empresa, string erpkey)
        {
            string sql = $"UPDATE {SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.SN_EMPRESA)} " +
                  "SET LIC_UPDATE = GETDATE() " +
                  "WHERE codigo = @empresa AND erpkey = @erpkey AND SERVICIO = @tipoServicio";

            var parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@erpkey", erpkey, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int)
            };

            SQLExecParams(sql, parameters);
        }

        /// <summary>
        /// Only updates an existing group row; if no gruposemp row has this code, zero rows change
        /// and nothing is inserted.
        /// </summary>
        public void InsertDatosGruposEmp(string grupo, string organizationId, string companyId)
        {
            // Update grupo con la nueva información del onboarding
            string sql = $"UPDATE [ZALLAVIASYS].[dbo].[gruposemp] " +
                         "SET sn_orgid = @sn_orgid, companyid = @companyid " +
                         "WHERE codigo = @grupo";

            var parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@grupo", grupo, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@sn_orgid", organizationId, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@companyid", companyId, SqlDbType.NVarChar)
            };
            
            SQLExecParams(sql, parameters);
        }


      
        #region Customizable Calls
        /// <summary>
        /// Obtiene las empresas que están pendientes de actualizar su licencia (actualizadas hace más de una semana)
        /// </summary>
        /// <returns>Un DataTable con los códigos de empresa pendientes de actualizar</returns>
        public DataTable GetEmpresasParaActualizarLicencia()
        {
            // Returns codes whose LIC_UPDATE is more than one week before server time, across all
            // service types. A stamp eight days old is returned and one six days old is not. A
            // NULL LIC_UPDATE makes the comparison unknown, so those rows are left out.
            string sql = "SELECT CODIGO FROM " + SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.SN_EMPRESA) +
                         " WHERE LIC_UPDATE < DATEADD(WEEK, -1, GETDATE()) ";
            DataTable dataTable = new DataTable();
            if (SQLExec(sql, ref dataTable))
            {
                return dataTable;
            }
            return null;
        }

        /// <summary>
        /// Obtiene el BusinessId asociado a una empresa en SN_EMPRESA para el servicio cloud.
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <returns>El BusinessId o null si no existe</returns>
        public string GetBusinessIdByEmpresa(string empresa)
        {
            // Delegates to the two-argument overload with TIPO_SERVICIO_CLOUD as the service type.
            return GetBusinessIdByEmpresa(empresa, TIPO_SERVICIO_CLOUD);
        }
        #region No customizable calls. Por el momento no es posible evitar el uso de estas calls.

        /// <summary>
        /// Returns the current user's code when that user has a row in SN_USERCFG for service type
        /// TIPO_SERVICIO_SXP with a matching role name, and an empty string otherwise.
        /// </summary>
        private string GetUsuarioActualAdministrador()
        {
            // The user code comes from the global variable wc_usuario rather than from an
            // argument.
            string usuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();
            
            DataTable dataTable = new DataTable();
            var parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@servicio", TIPO_SERVICIO_SXP.ToString(), SqlDbType.Int),
                new brinoria.ewbase.DataAccess.QueryParams("@rolename", "Sage50ES_Administrator", SqlDbType.Text),
                new brinoria.ewbase.DataAccess.QueryParams("@usuario", usuario, SqlDbType.NVarChar)
            };
            // ROLENAME is compared with LIKE, so the underscore in the role-name literal matches
            // any single character.
            string sql = $"SELECT USUARIO FROM {SQLDatabase(DBHelper.COMUNES, DBTableNames.COMUNES.SN_USERCFG)} WHERE SERVICIO = @servicio AND ROLENAME like @rolename AND USUARIO = @usuario";
            // The return value is not checked; the row count alone decides the result below.
            SQLExecParams(sql, ref dataTable, parameters);
            
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                return Convert.ToString(dataTable.Rows[0]["USUARIO"]);
            }
            // No match gives an empty string, not null, unlike the lookups in this class that
            // return null.
            return "";
        }

        #endregion No customizable calls. Por el momento no es posible evitar el uso de estas calls.

        #endregion
        
        #region Onboarding SN Connect / SXP


        /// <summary>
        /// Obtiene el BusinessId asociado a una empresa específica en SN_EMPRESA.
        /// </summary>
        /// <param name="empresa">Código de la empresa</param>
        /// <param name="servicio">Tipo de servicio</param>
        /// <returns>El BusinessId para el servicio solicitado o null si no existe</returns>
        public string GetBusinessIdByEmpresa(string empresa, int servicio)
        {
            // Returns the trimmed businessid of the first matching row, for example " ABC "
            // becomes "ABC".
            string sql;
            DataTable dataTable = new DataTable();
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@tipoServicio", servicio.ToString(), SqlDbType.Int)
            };

            sql = $"SELECT businessid FROM {SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.SN_EMPRESA)} WHERE codigo = @empresa AND SERVICIO = @tipoServicio";
            
            // Any of a failed query, no row or a DB-null businessid gives null; a businessid that
            // is an empty string is returned as "" instead.
            if (SQLExecParams(sql, ref dataTable, parameters) 
                && dataTable != null 
                && dataTable.Rows.Count > 0 
                && dataTable.Rows[0]["businessid"] != DBNull.Value) 
            {
                return Convert.ToString(dataTable.Rows[0]["businessid"]).Trim();
            }
            return null;
        }

        /// <summary>
        /// Reports whether the company has any SN_EMPRESA row for the given service type.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool IsConnectTipoServicioSage(string empresa, TipoServicioSage tipoServicioSage)
        {
            string sql;
            int tipoServicio = (int)tipoServicioSage;
            DataTable dataTable = new DataTable();
            List<IQueryParams> parameters = new List<IQueryParams>
            {
                new brinoria.ewbase.DataAccess.QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new brinoria.ewbase.DataAccess.QueryParams("@tipoServicio", tipoServicio.ToString(), SqlDbType.Int)
            };

            sql = $"SELECT businessid FROM {SQLDatabase(DBHelper.GESTION, DBTableNames.GESTION.SN_EMPRESA)} WHERE codigo = @empresa AND SERVICIO = @tipoServicio";

            // Any matching row gives true, even one whose businessid is null, since the selected
            // column is never read.
            if (SQLExecParams(sql, ref dataTable, parameters) 
                && dataTable != null 
                && dataTable.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
