/*
 * Reads and writes rows in the SN_EMPRESA, SN_USERCFG and SN_SINCLOG tables, keyed by company code
 * and service number. It also updates company data in EMPRESA and CODIGOS and the per-group
 * USUARIOS, VARIABLE and GRUPOSEMP tables. Each method builds a SQL string around a table name
 * returned by the inherited SQLDatabase or SQLDatabaseReal helpers, passes its values as
 * QueryParams, and runs it through the inherited SQLExecParams or SQLExec, whose boolean result
 * gates any reading of the returned DataTable. Methods that span the installation ask
 * GrupoempTools for the list of group codes, open each group's "COMU" database, and in the
 * cross-group scans follow every exercise row's conexion value to a further SN_EMPRESA table. The
 * onboarding licence is produced by SXPHelperFunctions.EncriptarLicenciaOnboarding when written
 * and passed through DesencriptarLicenciaOnboarding when companies are compared.
 */
using Newtonsoft.Json;
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.TalteTix.Negocio.Clases;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace CallaBex.S50.TalteTix.DataAccess
{
    /// <summary>
    /// Every database call goes through members inherited from SageNetworkEmpresaDA, and each
    /// method builds its own DataTable and parameter list. No method needs another to have run
    /// first, except where one calls another, as CrearRegistroSnEmpresa does with
    /// EliminarRegistroSnEmpresa.
    /// </summary>
    [ExcludeFromCodeCoverage]
    class SXPEmpresaDA : SageNetworkEmpresaDA, ISXPEmpresaDA
    {
        /// <summary>
        /// The value 2 overrides the base property and is the service number used to filter or
        /// stamp SN_EMPRESA and SN_USERCFG rows in most methods here. Other methods use the
        /// TipoServicioSage.ServicioSXP enum value or a literal "2" instead, so changing this
        /// number does not change those.
        /// </summary>
        protected override int TIPO_SERVICIO_CLOUD { get; } = 2;

        public SXPEmpresaDA()
        {
        }

        /// <summary>
        /// Appends a synchronisation log row with a result code for a company; nothing is written
        /// if the id query fails or returns no row, and the caller is not told either way.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void CrearRegistroSincLog(string empresa, int tiposync, int resultado, string descrip)
        {

            string sqlPattern = string.Empty;


            // Ids are numbered per company: if the company's rows have ids 1 to 7, MAX(ID)+1 gives
            // 8; with no rows MAX is NULL and COALESCE returns 1, so a company's first log row
            // gets id 1.
            sqlPattern = "SELECT COALESCE(MAX(ID) + 1,1) AS id FROM " + SQLDatabase("GESTION", "SN_SINCLOG") + " WHERE empresa = @empresa";
            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar)
            };

            DataTable dtMaxId = new DataTable();

            int maxId;

            if (SQLExecParams(sqlPattern, ref dtMaxId, lParamsId, 0, false))
            {
                if (dtMaxId.Rows.Count > 0)
                {
                    // The computed id is read from the "id" alias and becomes @id in the insert,
                    // so the read must come before the insert is built.
                    maxId = Convert.ToInt32(dtMaxId.Rows[0]["id"]);

                    sqlPattern = "INSERT INTO " + SQLDatabase("GESTION", "SN_SINCLOG") + " (id, empresa, tiposinc, resultado, descrip, servicio) VALUES (@id, @empresa, @tiposinc, @resultado, @descrip, @servicio) ";

                    // The list is replaced rather than extended because the insert needs its own
                    // full parameter set; integers travel as strings and are typed by the
                    // SqlDbType given beside them.
                    lParamsId = new List<brinoria.interficies.IQueryParams>()
                        {
                            new QueryParams("@id", Convert.ToString(maxId), SqlDbType.Int),
                            new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                            new QueryParams("@tiposinc", Convert.ToString(tiposync), SqlDbType.Int),
                            new QueryParams("@resultado", Convert.ToString(resultado), SqlDbType.Int),
                            new QueryParams("@descrip", descrip, SqlDbType.NVarChar),
                            new QueryParams("@servicio", Convert.ToString((int)brinoria.enumerations.TipoServicioSage.ServicioSXP), SqlDbType.Int)
                        };

                    SQLExecParams(sqlPattern, lParamsId);
                }
            }

        }

        [ExcludeFromCodeCoverage]
        public void CrearRegistroSnUsrcfg(string empresa, string codigoUsuario, string userid, string roleName)
        {

            // The bit flags are sent as the strings "False" and "True" that Convert.ToString gives
            // for a bool, so a new row starts with inv_pend off and acceso on.
            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new QueryParams("@codigoUsuario", codigoUsuario, SqlDbType.NVarChar),
                new QueryParams("@userid", userid, SqlDbType.NVarChar),
                new QueryParams("@servicio", Convert.ToString(Convert.ToInt32(brinoria.enumerations.TipoServicioSage.ServicioSXP)), SqlDbType.Int),
                new QueryParams("@rolename", roleName, SqlDbType.VarChar),
                new QueryParams("@inv_pend", Convert.ToString(false), SqlDbType.Bit),
                new QueryParams("@acceso", Convert.ToString(true), SqlDbType.Bit)
            };
            // rolename is cast to VARCHAR(MAX) before being compared with @rolename, which is
            // itself sent as VarChar, not NVarChar.
            var sqlValidar = "SELECT empresa, usuario, servicio FROM " + SQLDatabase("COMUNES", "SN_USERCFG") + " WHERE empresa=@empresa AND usuario=@codigoUsuario and servicio=@servicio and CAST(rolename AS VARCHAR(MAX))=@rolename";
            DataTable dt = new DataTable();
            // The insert runs when the lookup returns no rows and also when the lookup itself
            // fails, since both make the inner condition false.
            if (!(SQLExecParams(sqlValidar, ref dt, lParamsId, 0, false) && dt.Rows.Count > 0))
            {
                string sqlPattern = "INSERT INTO " + SQLDatabase("COMUNES", "SN_USERCFG") + " (empresa, usuario, idusuario, servicio, rolename, inv_pend, acceso) VALUES (@empresa, @codigoUsuario, @userid, @servicio, @rolename, @inv_pend, @acceso)";

                SQLExecParams(sqlPattern, lParamsId);
            }

            // The lookup table is released whether or not the insert ran.
            FUNCTIONS._DisposeDatatable(dt);
        }

        /// <summary>
        /// Removes every SN_USERCFG row of the company whose service equals TIPO_SERVICIO_CLOUD,
        /// whatever user or role it holds.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void EliminarRegistroSnUsrcfg(string empresa)
        {

            string sqlPattern = "DELETE FROM " + SQLDatabase("COMUNES", "SN_USERCFG") + " WHERE empresa = @empresa AND SERVICIO = @tipoServicio";



            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
                        {
                            new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                            new QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int)
                        };

            SQLExecParams(sqlPattern, lParamsId);
        }

        /// <summary>
        /// Writes the given SXPUSERID onto the user with the given code in the USUARIOS table of
        /// every group database, one UPDATE per group, so a user present in several groups gets the
        /// same value in each.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void UpdateUsuariosSxpuserid(string codigoUsuario, string sxpuserid)
        {

            List<string> lsGrupos = new List<string>();
            string nGrupos = string.Empty;
            string cGrupoPrincipal = string.Empty;
            // Only the third out value, the list of group codes, is used here; an empty list means
            // no update runs.
            GrupoempTools._Obtener_Numero_Grupos(out nGrupos, out cGrupoPrincipal, out lsGrupos);

            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@sxpuserid", sxpuserid, SqlDbType.NVarChar),
                new QueryParams("@codigoUsuario", codigoUsuario, SqlDbType.NVarChar)
            };

            string sqlPattern = string.Empty;
            string database=string.Empty;
            foreach (var grupo in lsGrupos)
            {
                // The database name is "COMU" followed by the group code as returned, so group
                // 0001 gives COMU0001, which then goes through SQLDatabaseReal, the helper used
                // throughout for names built at run time.
                database = "COMU" + grupo;
                sqlPattern = "UPDATE " + SQLDatabaseReal(database, "USUARIOS") + " SET SXPUSERID = @sxpuserid WHERE CODIGO = @codigoUsuario";
                // The same parameter list serves every pass because the user code and new value do
                // not change between groups.
                SQLExecParams(sqlPattern, lParamsId);
            }
           
        }

        /// <summary>
        /// This overload logs a synchronisation with a description and an id list but no result
        /// code. It returns the guid_id of the new row, or an empty string when that value cannot
        /// be read back.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public string CrearRegistroSincLog(string tcEmpresa, int tnTipoSinc, string tcDescripcion, string tcIdList)
        {

            string sqlPattern = string.Empty;

            int maxId;
            string returnId = string.Empty;


            // Same numbering as the other overload: the company's highest id plus one, or 1 when
            // it has no rows yet.
            sqlPattern = "SELECT COALESCE(MAX(ID) + 1,1) AS id FROM " + SQLDatabase("GESTION", "SN_SINCLOG") + " WHERE empresa = @empresa";
            
            
            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@empresa", tcEmpresa, SqlDbType.NVarChar)
            };

            DataTable dtMaxId = new DataTable();

            if (SQLExecParams(sqlPattern, ref dtMaxId, lParamsId, 0, false))
            {
                if (dtMaxId.Rows.Count > 0)
                {
                    maxId = Convert.ToInt32(dtMaxId.Rows[0]["id"]);

                    lParamsId = new List<brinoria.interficies.IQueryParams>()
                        {
                            new QueryParams("@empresa", tcEmpresa, SqlDbType.NVarChar),
                            new QueryParams("@id", Convert.ToString(maxId), SqlDbType.Int),
                            new QueryParams("@tiposinc", Convert.ToString(tnTipoSinc), SqlDbType.Int),
                            new QueryParams("@descripcion", tcDescripcion, SqlDbType.NVarChar),
                            new QueryParams("@idlist", tcIdList, SqlDbType.NVarChar),
                            new QueryParams("@servicio", Convert.ToString((int)brinoria.enumerations.TipoServicioSage.ServicioSXP), SqlDbType.Int)
                        };

                    // guid_id is not among the inserted columns, so its value is whatever the
                    // table assigns to the new row; it is read back below.
                    sqlPattern = "INSERT INTO " + SQLDatabase("GESTION", "SN_SINCLOG") + " (empresa, id, tiposinc, descrip, idlist, servicio) VALUES (@empresa, @id, @tiposinc, @descripcion, @idlist, @servicio)";

                    SQLExecParams(sqlPattern, lParamsId);
                }
            }

            // A fresh table is needed because dtMaxId still holds the row from the id query.
            dtMaxId = new DataTable();

            // The read-back reuses lParamsId, which after the insert holds @empresa and the new
            // @id, so it looks up exactly the row just written.
            sqlPattern = "select guid_id from " + SQLDatabase("GESTION", "SN_SINCLOG") + " where empresa=@empresa and id=@id";

            if (SQLExecParams(sqlPattern, ref dtMaxId, lParamsId, 0, false))
            {
                if (dtMaxId.Rows.Count > 0)
                {
                    // The value is trimmed; a DBNull guid_id converts to an empty string.
                    returnId = Convert.ToString(dtMaxId.Rows[0]["guid_id"]).Trim();
                }
            }

            FUNCTIONS._DisposeDatatable(dtMaxId);
            return returnId;
        }

        /// <summary>
        /// Replaces the company's SN_EMPRESA row for this erpkey and service with a new one. The
        /// new row holds the onboarding response, business address, installation configuration,
        /// account id and a freshly encrypted onboarding licence.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void CrearRegistroSnEmpresa(string empresa, string erpkey, string datasetId, string businessId,
            string instanceId, string rawResponse, string rawAddress, string installationCfg, string accountId)
        {
            // Verificar si alguno es GUID.Empty (son identificadores únicos globales). En caso afirmativo, se obvia del Insert (Se limpia)
            string guidEmptyZero = "00000000-0000-0000-0000-000000000000";
            // Only datasetId and instanceId are compared; businessId and accountId go in as
            // received.
            datasetId = datasetId != guidEmptyZero ? datasetId : string.Empty;
            instanceId = instanceId != guidEmptyZero ? instanceId : string.Empty;

            // Deleting first means repeated calls with the same company and erpkey leave one row
            // for TIPO_SERVICIO_CLOUD rather than several.
            EliminarRegistroSnEmpresa(empresa, erpkey);

            // Local time, sent below as fechaHoy.ToString(), that is, text in the current
            // culture's date format, typed as DateTime.
            var fechaHoy = DateTime.Now;

            var licenciaOnboarding = CallaBex.S50.TalteTix.Negocio.Clases.SXPHelperFunctions.EncriptarLicenciaOnboarding();

            // estadosinc is written as the literal 2 for every new row, while the servicio column
            // is filled from @tipoServicio.
            string sqlPattern = "INSERT INTO " + SQLDatabase("GESTION", "SN_EMPRESA") +
                " (codigo, erpkey, businessid, instanceid, datasetid, estadosinc, responboar, servicio, fechaenv, busaddress, installcfg, accountid, onboardlic)" +
                " VALUES (@empresa, @erpkey, @businessid, @instanceid, @datasetid, 2, @responboar, @tipoServicio, @fechaenv, @busaddress, @installcfg, @accountid, @onboardlic)";

            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new QueryParams("@erpkey", erpkey, SqlDbType.NVarChar),
                new QueryParams("@businessid", businessId, SqlDbType.NVarChar),
                new QueryParams("@instanceid", instanceId, SqlDbType.NVarChar),
                new QueryParams("@datasetid", datasetId, SqlDbType.NVarChar),
                new QueryParams("@responboar", rawResponse, SqlDbType.NVarChar),
                new QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int),
                new QueryParams("@fechaenv", fechaHoy.ToString(), SqlDbType.DateTime),
                new QueryParams("@busaddress", rawAddress, SqlDbType.NVarChar),
                new QueryParams("@installcfg", installationCfg, SqlDbType.NVarChar),
                new QueryParams("@accountid", accountId, SqlDbType.NVarChar),
                new QueryParams("@onboardlic", licenciaOnboarding, SqlDbType.NVarChar),
            };

            SQLExecParams(sqlPattern, lParamsId);
        }

        /// <summary>
        /// Deletes by company code, erpkey and TIPO_SERVICIO_CLOUD; rows of other services or other
        /// erpkeys for the same company stay.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void EliminarRegistroSnEmpresa(string empresa, string erpkey)
        {
            string sqlPattern = "DELETE FROM " + SQLDatabase("GESTION", "SN_EMPRESA") + " WHERE codigo = @empresa AND erpkey = @erpkey AND SERVICIO = @tipoServicio";

            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
                        {
                            new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                            new QueryParams("@erpkey", erpkey, SqlDbType.NVarChar),
                            new QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int)
                        };

            SQLExecParams(sqlPattern, lParamsId);
        }

        /// <summary>
        /// Returns the trimmed guid_id of the company's EMPRESA row, or an empty string when the
        /// query fails or no row matches.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public string ObtenerGuidIdEmpresa(string empresa)
        {
            string sqlPattern;
            string guid_id = string.Empty;


            DataTable dt = new DataTable();
            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar)
            };

            sqlPattern = "SELECT guid_id FROM " + SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo= @empresa";

            if (SQLExecParams(sqlPattern, ref dt, lParamsId, 0, false))
            {
                if (dt.Rows.Count > 0)
                {
                    guid_id = Convert.ToString(dt.Rows[0]["guid_id"]).Trim();
                }
            }

            return guid_id;
        }

        /// <summary>
        /// Returns the trimmed letra of the PAISES row with the given codigo, or an empty string
        /// when none is found; UpdateEmpresa performs the opposite lookup, from LETRA to CODIGO.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public string ObtenerLetraPais(string pais)
        {
            string sqlPattern;
            string letra_pais = string.Empty;

            DataTable dt = new DataTable();
            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@codigo", pais, SqlDbType.NVarChar)
            };

            sqlPattern = "SELECT letra FROM " + SQLDatabase("COMUNES", "PAISES") + " WHERE codigo= @codigo";

            if (SQLExecParams(sqlPattern, ref dt, lParamsId, 0, false))
            {
                if (dt.Rows.Count > 0)
                {
                    letra_pais = Convert.ToString(dt.Rows[0]["letra"]).Trim();
                }
            }

            return letra_pais;
        }

        /// <summary>
        /// Reads the busaddress JSON that CrearRegistroSnEmpresa stores for this company and
        /// TIPO_SERVICIO_CLOUD, and returns the Id of its first element; if several rows match,
        /// only the first is read.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public string ObtenerBusinessAddressIdEmpresa(string empresa)
        {
            DataTable dt = new DataTable();
            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int)
            };

            string sqlPattern = "SELECT busaddress FROM " + SQLDatabase("GESTION", "SN_EMPRESA") + " WHERE codigo = @empresa AND servicio = @tipoServicio";

            if (SQLExecParams(sqlPattern, ref dt, lParamsId, 0, false))
            {
                if (dt.Rows.Count > 0)
                {
                    var rawAddress = Convert.ToString(dt.Rows[0]["busaddress"]);

                    // Blank or whitespace text returns an empty string without parsing.
                    if (!string.IsNullOrWhiteSpace(rawAddress))
                    {
                        // Parsing to dynamic lets the code reach the array elements and their Id
                        // without a typed class; text that is not valid JSON makes
                        // DeserializeObject throw, and nothing in this method catches it.
                        dynamic parsedAddress = JsonConvert.DeserializeObject<object>(rawAddress);

                        if (parsedAddress != null && parsedAddress.Count > 0)
                        {
                            // For stored text [{"Id":"A1"},{"Id":"B2"}] this returns "A1"; an
                            // empty array fails the Count check and returns empty, and a first
                            // element without Id gives null, which ?? turns into an empty string.
                            return parsedAddress[0].Id?.ToString() ?? string.Empty;
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Writes the organisation and company ids onto the matching gruposemp row, whose database
        /// and schema are written out in the statement instead of coming from SQLDatabase.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void UpdateGruposEmp(string organizationId, string companyId)
        {
            // Characters 5 to 8 of the trimmed ObtenerDbComunes name are taken as a group code, so
            // COMU0001 gives 0001, which GrupoempTools then maps to the code matched in gruposemp.
            // A name shorter than eight characters makes Substring throw
            // ArgumentOutOfRangeException.
            string grupo = GrupoempTools._Obtener_CodGrupoPripal(ObtenerDbComunes.Trim().Substring(4, 4));

            string sqlPattern = "UPDATE [ZALLAVIASYS].[dbo].[gruposemp] SET sn_orgid = @sn_orgid, companyid = @companyid WHERE codigo = @grupo ";

            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
                        {
                            new QueryParams("@grupo", grupo, SqlDbType.NVarChar),
                            new QueryParams("@sn_orgid", organizationId, SqlDbType.NVarChar),
                            new QueryParams("@companyid", companyId, SqlDbType.NVarChar),
                        };

            SQLExecParams(sqlPattern, lParamsId);
        }

        /// <summary>
        /// Copies the fields of companyInfoDTO onto the company's EMPRESA row and sets the country
        /// code in its CODIGOS rows.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void UpdateEmpresa(string empresa, CompanyInfoDTO companyInfoDTO)
        {
            string grupo = GrupoempTools._Obtener_CodGrupoPripal(ObtenerDbComunes.Trim().Substring(4, 4));

            // "034" is the default and is kept for Country "ES"; any other value, blank included,
            // triggers the PAISES lookup by LETRA, and "034" stays if no row matches. Country
            // "FR", for example, takes the CODIGO of the PAISES row whose LETRA is FR.
            string codPais = "034";
            if (string.IsNullOrWhiteSpace(companyInfoDTO.Country) || companyInfoDTO.Country != "ES")
            {
                string pais = "SELECT CODIGO FROM " + SQLDatabase("COMUNES", "PAISES") + " WHERE LETRA = @pais";

                List<brinoria.interficies.IQueryParams> lParamsSQL = new List<brinoria.interficies.IQueryParams>()
                            {
                                new QueryParams("@pais", companyInfoDTO.Country, SqlDbType.NVarChar),
                            };

                DataTable dt = new DataTable();
                if (SQLExecParams(pais, ref dt, lParamsSQL, 0, false))
                {
                    if (dt.Rows.Count > 0)
                    {
                        // The DataTable column lookup ignores case here, so "codigo" finds the
                        // CODIGO column of the query.
                        codPais = dt.Rows[0]["codigo"].ToString();
                    }
                }
            }

            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
                        {
                            new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                            new QueryParams("@nombre", companyInfoDTO.Name, SqlDbType.NVarChar),
                            new QueryParams("@cif", companyInfoDTO.TaxNumber, SqlDbType.NVarChar),
                            new QueryParams("@direccion", companyInfoDTO.Line1And2, SqlDbType.NVarChar),
                            new QueryParams("@codpos", companyInfoDTO.PostCode, SqlDbType.NVarChar),
                            new QueryParams("@poblacion", companyInfoDTO.City, SqlDbType.NVarChar),
                            new QueryParams("@provincia", companyInfoDTO.County, SqlDbType.NVarChar),
                            new QueryParams("@telefono", companyInfoDTO.Telephone, SqlDbType.NVarChar),
                            new QueryParams("@mobil", companyInfoDTO.Mobile, SqlDbType.NVarChar),
                            new QueryParams("@email", companyInfoDTO.Email, SqlDbType.NVarChar),
                            new QueryParams("@http", companyInfoDTO.Website, SqlDbType.NVarChar),
                            new QueryParams("@pais", companyInfoDTO.Country, SqlDbType.NVarChar),
                        };
            // Appending the country code to the same list lets both updates share it; each
            // statement reads only the parameters it names.
            lParamsId.Add(new QueryParams("@codigopais", codPais, SqlDbType.NVarChar));
            string sqlPattern;
            // The Country text itself is not written to EMPRESA; only the code found in PAISES
            // reaches CODIGOS.
            sqlPattern = "UPDATE " + SQLDatabase("GESTION", "EMPRESA") + " SET nombre = @nombre, cif = @cif, direccion = @direccion, codpos = @codpos, poblacion = @poblacion, provincia = @provincia, telefono = @telefono, mobil = @mobil, email = @email, http = @http WHERE codigo = @empresa ";
            SQLExecParams(sqlPattern, lParamsId);
            // Every CODIGOS row with this empresa value gets the new country code.
            sqlPattern = "UPDATE  " + SQLDatabase("GESTION", "CODIGOS") + " SET pais = @codigopais WHERE empresa = @empresa ";
            SQLExecParams(sqlPattern, lParamsId);
        }

        /// <summary>
        /// Clears login state across the installation: it resets the SXPLOGIN flag on the group
        /// rows and deletes the login-related variables in each group's database.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void ResetSxpLogin()
        {
            List<string> lsGrupos = new List<string>();
            string nGrupos = string.Empty;
            string cGrupoPrincipal = string.Empty;
            // Here the second out value is used as the principal group code, and GRUPOSEMP rows
            // are chosen by CODPRIPAL, so every group under that principal is reset.
            GrupoempTools._Obtener_Numero_Grupos(out nGrupos, out cGrupoPrincipal, out lsGrupos);

            //Update grupos
            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@grupo", cGrupoPrincipal, SqlDbType.NVarChar),
            };
            string sqlPattern = "UPDATE " + SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + " SET SXPLOGIN = 0 WHERE CODPRIPAL = @grupo";
            SQLExecParams(sqlPattern, lParamsId);

            
            //Update variables
            string database = string.Empty;
            // In LIKE the underscore matches any single character, so @prefijo matches LOGINSXP
            // followed by at least one character; the two exact names DIASLOGINSXP and
            // DIASADMINSXP are removed as well.
            lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@prefijo",  "LOGINSXP_%", SqlDbType.NVarChar),
                new QueryParams("@var1",  "DIASLOGINSXP", SqlDbType.NVarChar),
                new QueryParams("@var2",  "DIASADMINSXP", SqlDbType.NVarChar)
            };
            // One DELETE per group's VARIABLE table, reusing the same three parameters.
            foreach (var grupo in lsGrupos)
            {
                database = "COMU" + grupo;
                sqlPattern = "DELETE FROM " + SQLDatabaseReal(database, "VARIABLE") + " WHERE VARIABLE LIKE @prefijo OR VARIABLE = @var1 OR VARIABLE = @var2";
                SQLExecParams(sqlPattern, lParamsId);
            }
        }

        /// <summary>
        /// True only when the query succeeds and the company has a TIPO_SERVICIO_CLOUD row with
        /// reconectar = 1; a failed query reads as false. ActualizarReconectarEmpresa sets the
        /// flag.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool EmpresaRequiereReconexion(string empresa)
        {
            DataTable dt = new DataTable();
            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int)
            };

            string sqlPattern = "SELECT 1 FROM " + SQLDatabase("GESTION", "SN_EMPRESA") + " WHERE codigo = @empresa AND servicio = @tipoServicio AND reconectar = 1";

            return SQLExecParams(sqlPattern, ref dt, lParamsId, 0, false) && dt.Rows.Count > 0;
        }

        /// <summary>
        /// Sets reconectar on the company's TIPO_SERVICIO_CLOUD rows; the bool travels as the text
        /// "True" or "False" typed as Bit.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void ActualizarReconectarEmpresa(string empresa, bool value)
        {
            string sqlPattern = "UPDATE " + SQLDatabase("GESTION", "SN_EMPRESA") + " SET reconectar = @value WHERE codigo = @empresa AND servicio = @tipoServicio";
            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int),
                new QueryParams("@value", Convert.ToString(value), SqlDbType.Bit)
            };

            SQLExecParams(sqlPattern, lParamsId);
        }

        /// <summary>
        /// The WHERE clause names only codigo, so installcfg changes on all of the company's
        /// SN_EMPRESA rows, of any service.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void ActualizarInstallationCfgEmpresa(string empresa, string installationCfg)
        {
            string sqlPattern = "UPDATE " + SQLDatabase("GESTION", "SN_EMPRESA") + " SET installcfg = @installcfg WHERE codigo = @empresa";
            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new QueryParams("@tipoServicio", TIPO_SERVICIO_CLOUD.ToString(), SqlDbType.Int),
                new QueryParams("@installcfg", installationCfg, SqlDbType.NVarChar)
            };

            SQLExecParams(sqlPattern, lParamsId);
        }

        /// <summary>
        /// Returns the company's name from EMPRESA; a blank or whitespace code returns "" without
        /// touching the database.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public string ObtenerNombreEmpresa(string codigoEmpresa)
        {
            if (string.IsNullOrWhiteSpace(codigoEmpresa))
            {
                return "";
            }

            DataTable dt = new DataTable();
            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@codigo", codigoEmpresa, SqlDbType.NVarChar)
            };

            // The execution result is not checked here; a failed query leaves dt without rows,
            // which leads to "" below.
            SQLExecParams("SELECT nombre FROM " + SQLDatabase("GESTION", "EMPRESA")
                + " WHERE codigo = @codigo", ref dt, lParamsId, 0, false);
            if (dt != null && dt.Rows.Count > 0)
            {
                // A DBNull nombre converts to an empty string.
                return Convert.ToString(dt.Rows[0]["nombre"]);
            }

            return "";
        }
        /// <summary>
        /// A company counts as connected when SN_EMPRESA has a row with its code, an ERPKEY equal
        /// to the value GuidEmpresa returns for it, and the ServicioSXP service number. A blank
        /// code or blank guid returns false without the lookup.
        /// </summary>
        public bool EmpresaConectadaSXP(string codigoEmpresa)
        {
            bool empresaRegistrada = false;

            if (string.IsNullOrWhiteSpace(codigoEmpresa)){ return empresaRegistrada; }
            var guid_id=GuidEmpresa(codigoEmpresa);
            if (!string.IsNullOrWhiteSpace(guid_id))
            {
                string query = $@"SELECT CODIGO
                                FROM {SQLDatabase("GESTION", "SN_EMPRESA")}
                                WHERE CODIGO = @empresa AND ERPKEY = @guid_id AND SERVICIO = @tipoServicio";

                // These parameters are typed Char, where the other methods here use NVarChar for
                // the same columns.
                List<brinoria.interficies.IQueryParams> parametros = new List<brinoria.interficies.IQueryParams>
                {
                    new QueryParams("@empresa", codigoEmpresa, SqlDbType.Char),
                    new QueryParams("@guid_id", guid_id, SqlDbType.Char),
                    new QueryParams("@tipoServicio", ((int)brinoria.enumerations.TipoServicioSage.ServicioSXP).ToString(), SqlDbType.Int)
                };

                DataTable dt = new DataTable();
                if (SQLExecParams(query, ref dt, parametros, 0, false))
                {
                    empresaRegistrada = dt.Rows.Count > 0;
                }
            }
            return empresaRegistrada;
        }

        /// <summary>
        /// Like EmpresaRequiereReconexion, but for any service number the caller passes and without
        /// the reconectar condition.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool EmpresaTieneServicio(string empresa, int servicio)
        {
            DataTable dt = new DataTable();
            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new QueryParams("@servicio", servicio.ToString(), SqlDbType.Int)
            };

            string sqlPattern = "SELECT 1 FROM " + SQLDatabase("GESTION", "SN_EMPRESA") + " WHERE codigo = @empresa AND servicio = @servicio";

            return SQLExecParams(sqlPattern, ref dt, lParamsId, 0, false) && dt.Rows.Count > 0;
        }


        /// <summary>
        /// Reports whether any SN_EMPRESA table reachable from the installation's groups has at
        /// least one row for the given service, stopping at the first hit.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool ExistenEmpresasConectadasServicio(brinoria.enumerations.TipoServicioSage tipoServicio, string grupo = "")
        {
            bool existenEmpresas = false;

            try
            {
                string cGrupoPrincipal = string.Empty;
                string numeroGrupos = string.Empty;
                List<string> lsGrupos = new List<string>();
                GrupoempTools._Obtener_Numero_Grupos(out cGrupoPrincipal, out numeroGrupos, out lsGrupos);



                // A non-empty grupo keeps only the code equal to it after trimming both sides; an
                // unknown code empties the list and the result is false.
                if (!string.IsNullOrWhiteSpace(grupo))
                {
                    lsGrupos = lsGrupos.Where(g => g.Trim() == grupo.Trim()).ToList();
                }

                foreach (string codgrupo in lsGrupos)
                {
                    var database = "COMU" + codgrupo.Trim();

                    var dtEjercicios = new DataTable();
                    // Each group's EJERCICI rows carry a conexion value that names a further
                    // database with its own SN_EMPRESA table, queried below.
                    var queryEjercicios = $@"SELECT conexion FROM {SQLDatabaseReal(database, "EJERCICI")}";

                    if (SQLExec(queryEjercicios, ref dtEjercicios, 0, false) && dtEjercicios.Rows.Count > 0)
                    {
                        foreach (DataRow rowEjercicio in dtEjercicios.Rows)
                        {
                            var dbGestion = Convert.ToString(rowEjercicio["conexion"]).Trim();

                            var paramsServicio = new List<IQueryParams>
                            {
                                new QueryParams("@servicio", ((int)tipoServicio).ToString(), SqlDbType.Int)
                            };

                            // TOP 1 1 only tests whether a row exists, without reading any
                            // columns.
                            var queryServicio = $@"SELECT TOP 1 1 FROM {SQLDatabaseReal(dbGestion, "SN_EMPRESA")} WHERE servicio = @servicio";
                            var dtServicio = new DataTable();

                            if (SQLExecParams(queryServicio, ref dtServicio, paramsServicio, 0, false) && dtServicio.Rows.Count > 0)
                            {
                                existenEmpresas = true;
                                FUNCTIONS._DisposeDatatable(dtServicio);
                                // Breaking here leaves the exercise loop; dtEjercicios is still
                                // released after it, and the flag checked below then leaves the
                                // group loop.
                                break;
                            }

                            FUNCTIONS._DisposeDatatable(dtServicio);
                        }

                        FUNCTIONS._DisposeDatatable(dtEjercicios);
                    }

                    if (existenEmpresas)
                    {
                        break; // Salir del bucle principal si se encontró al menos una empresa.
                    }
                }
            }
            catch (Exception)
            {
                existenEmpresas = false; // En caso de error, devolver false para no bloquear operaciones.
            }

            return existenEmpresas;
        }

        /// <summary>
        /// Scans the same group and exercise databases and returns the stored onboardlic of the
        /// first row with service 2 and a non-blank licence. The value is returned as stored,
        /// without decryption; null means none was found or an exception was caught.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public string ObtenerLicenciaOnboardingEmpresasSXP()
        {
            string onboardLic = null;

            try
            {
            string cGrupoPrincipal = string.Empty;
            string numeroGrupos = string.Empty;
            List<string> lsGrupos = new List<string>();
            GrupoempTools._Obtener_Numero_Grupos(out cGrupoPrincipal, out numeroGrupos, out lsGrupos);

            foreach (string grupo in lsGrupos)
            {
                var database = "COMU" + grupo.Trim();
                var dtEjercicios = new DataTable();
                var queryEjercicios = $@"SELECT conexion FROM {SQLDatabaseReal(database, "EJERCICI")}";

                if (SQLExec(queryEjercicios, ref dtEjercicios, 0, false) && dtEjercicios.Rows.Count > 0)
                {
                    foreach (DataRow rowEjercicio in dtEjercicios.Rows)
                    {
                        var dbGestion = Convert.ToString(rowEjercicio["conexion"]).Trim();

                        // "2" is the same number this class gives TIPO_SERVICIO_CLOUD, written
                        // here as a literal.
                        var paramsServicio = new List<IQueryParams>
                        {
                            new QueryParams("@servicio", "2", SqlDbType.Int)
                        };

                        // The SQL filter drops NULL and space-only licences, so a returned row
                        // normally already has text.
                        var queryEmpresa = $@"SELECT TOP 1 onboardlic FROM {SQLDatabaseReal(dbGestion, "SN_EMPRESA")} WHERE servicio = @servicio AND onboardlic IS NOT NULL AND LEN(LTRIM(RTRIM(CAST(onboardlic AS VARCHAR(MAX))))) > 0";
                        var dtEmpresa = new DataTable();

                        if (SQLExecParams(queryEmpresa, ref dtEmpresa, paramsServicio, 0, false) && dtEmpresa.Rows.Count > 0)
                        {
                            onboardLic = Convert.ToString(dtEmpresa.Rows[0]["onboardlic"]).Trim();
                            FUNCTIONS._DisposeDatatable(dtEmpresa);
                            if (!string.IsNullOrWhiteSpace(onboardLic))
                            {
                                break; // Obtener la primera disponible
                            }
                        }
                        FUNCTIONS._DisposeDatatable(dtEmpresa);
                    }
                    FUNCTIONS._DisposeDatatable(dtEjercicios);
                }
                // Once a licence is found, this leaves the group loop as well.
                if (!string.IsNullOrWhiteSpace(onboardLic))
                {
                    break;
                }
            }
            }
            catch (Exception)
            {
                onboardLic = null;
            }

            return onboardLic;
        }

        /// <summary>
        /// Collects company rows whose onboarding licence, once decrypted, differs from
        /// licenciaActual. The rows come from every reachable SN_EMPRESA with non-blank businessid
        /// and instanceid, of any service, and each carries the names of its source databases.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public DataTable ObtenerEmpresasConLicenciaDiferente(string licenciaActual, string grupo="")
        {
            DataTable empresasConLicenciaDiferente = new DataTable();

            try
            {

                string cGrupoPrincipal=string.Empty;
                string numeroGrupos = string.Empty;
                List<string> lsGrupos = new List<string>();
                GrupoempTools._Obtener_Numero_Grupos(out cGrupoPrincipal, out numeroGrupos, out lsGrupos);

                if (!string.IsNullOrWhiteSpace(grupo))
                {
                    lsGrupos = lsGrupos.Where(g => g.Trim() == grupo.Trim()).ToList();
                }

                foreach (string codgrupo in lsGrupos)
                {
                    var database = "COMU" + codgrupo.Trim();

                    var dtEjercicios = new DataTable();
                    var queryEjercicios = $@"SELECT conexion FROM {SQLDatabaseReal(database, "EJERCICI")}";

                    if (SQLExec(queryEjercicios, ref dtEjercicios, 0, false) && dtEjercicios.Rows.Count > 0)
                    {
                        foreach (DataRow rowEjercicio in dtEjercicios.Rows)
                        {
                            var dbGestion = Convert.ToString(rowEjercicio["conexion"]).Trim();

                          // bdgestion and bcComun start as empty text columns so each kept row can
                          // be stamped with its origin below.
                          var queryEmpresas = $@"SELECT codigo, businessid, instanceid, servicio, onboardlic, '' AS bdgestion, '' AS bcComun
                                           FROM {SQLDatabaseReal(dbGestion, "SN_EMPRESA")} 
                                           WHERE businessid IS NOT NULL 
                                                AND instanceid IS NOT NULL 
                                                AND LEN(LTRIM(RTRIM(CAST(businessid AS VARCHAR(MAX))))) > 0 
                                                AND LEN(LTRIM(RTRIM(CAST(instanceid AS VARCHAR(MAX))))) > 0";

                            var dtEmpresas = new DataTable();

                            if (SQLExec(queryEmpresas, ref dtEmpresas, 0, false) && dtEmpresas.Rows.Count > 0)
                            {
                                // Walking backwards keeps RemoveAt from shifting rows not yet
                                // visited: with rows 0, 1 and 2 where row 1 matches, i=2 is kept,
                                // i=1 removed and i=0 kept.
                                for (int i = dtEmpresas.Rows.Count - 1; i >= 0; i--)
                                {
                                    DataRow row = dtEmpresas.Rows[i];

                                    // Verificar si la licencia es diferente a la excluida
                                    string licenciaEmpresa = SXPHelperFunctions.DesencriptarLicenciaOnboarding(row["onboardlic"] != DBNull.Value ? Convert.ToString(row["onboardlic"]).Trim() : string.Empty);


                                    // A row is dropped only when its decrypted licence is
                                    // non-blank and equal to licenciaActual; rows without a
                                    // licence are kept, and when licenciaActual is blank no row is
                                    // dropped.
                                    if (!string.IsNullOrWhiteSpace(licenciaEmpresa) && licenciaEmpresa == licenciaActual)
                                    {
                                        dtEmpresas.Rows.RemoveAt(i);
                                    }
                                    else
                                    {
                                        // Stamps each kept row with the exercise database it came
                                        // from and the group's COMU database name.
                                        row["bdgestion"] = dbGestion;
                                        row["bcComun"] = database;
                                    }
                                }

                                if (dtEmpresas.Rows.Count > 0)
                                {
                                    // The result takes its schema from the first non-empty table;
                                    // if no row survives anywhere, a table with no columns is
                                    // returned.
                                    if (empresasConLicenciaDiferente.Columns.Count == 0)
                                    {
                                        empresasConLicenciaDiferente = dtEmpresas.Clone();
                                    }

                                    // Copiar las filas filtradas al DataTable principal.
                                    foreach (DataRow row in dtEmpresas.Rows)
                                    {
                                        // ImportRow copies the row into the result, so the source
                                        // table can be released right after.
                                        empresasConLicenciaDiferente.ImportRow(row);
                                    }
                                }
                            }
                            FUNCTIONS._DisposeDatatable(dtEmpresas);
                        }

                        FUNCTIONS._DisposeDatatable(dtEjercicios);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and the rows gathered before it are still returned.
                Registrar_Error(ex);
            }

            return empresasConLicenciaDiferente;
        }


        /// <summary>
        /// Writes a freshly encrypted onboarding licence and the current time as modified on every
        /// SN_EMPRESA row of the company, whatever its service.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void ActualizarOnboardLicEmpresa(string empresa)
        {
            var licenciaOnboarding = CallaBex.S50.TalteTix.Negocio.Clases.SXPHelperFunctions.EncriptarLicenciaOnboarding();
            // The time is sent as text in dd/MM/yyyy HH:mm:ss form typed as DateTime, while
            // CrearRegistroSnEmpresa sends the default ToString form.
            var fechaHoy = DateTime.Now;

            string sqlPattern = "UPDATE " + SQLDatabase("GESTION", "SN_EMPRESA") + " SET onboardlic = @onboardlic, modified =@fechahoy WHERE codigo = @empresa";

            List<brinoria.interficies.IQueryParams> lParamsId = new List<brinoria.interficies.IQueryParams>()
            {
                new QueryParams("@empresa", empresa, SqlDbType.NVarChar),
                new QueryParams("@onboardlic", licenciaOnboarding, SqlDbType.NVarChar),
                new QueryParams("@fechahoy", fechaHoy.ToString("dd/MM/yyyy HH:mm:ss"), SqlDbType.DateTime)
            };

            SQLExecParams(sqlPattern, lParamsId);
        }

    }
}
