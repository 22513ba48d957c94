using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.interficies;
using brinoria.usuario.Clases;
using CallaBex.S50.SageExpenses.Negocio;

namespace CallaBex.S50.SageExpenses.DataAccess
{
    /// <summary>
    /// Data access for the expense-management link stored in SN_EMPRESA. Every query filters on
    /// SERVICIO = TIPO_SERVICIO_SAGE_EXPENSES, so rows of other services sharing the table are
    /// never read or changed.
    /// </summary>
    public class SageExpensesEmpresaDA : BaseDA, ISageExpensesEmpresaDA, IDisposable
    {
        #region Variables

        private bool disposedValue;
        /// <summary>
        /// Value written to and matched against the SERVICIO column. It must stay equal to the
        /// constant of the same name in SageExpensesLogDA, or log rows and company rows stop lining
        /// up.
        /// </summary>
        private const int TIPO_SERVICIO_SAGE_EXPENSES = 1;

        #endregion

        #region Métodos Públicos

        /// <summary>
        ///  Devuelve el registro de la empresa
        /// </summary>
        /// <param name="codigoEmpresa">Código de empresa</param>
        /// <returns></returns>
        public IEnumerable<SageExpensesEmpresaDTO> Get(string codigoEmpresa)
        {
            // A blank code returns null, but a failed query or no match returns an empty list, so
            // callers must handle both.
            if (string.IsNullOrWhiteSpace(codigoEmpresa))
                return null;

            List<SageExpensesEmpresaDTO> loListaDatos = new List<SageExpensesEmpresaDTO>();

            string lcSql = "SELECT * " +
                           "FROM " + SQLDatabase("GESTION", "SN_EMPRESA") +
                           " WHERE CODIGO = @empresa " +
                           "AND SERVICIO = @servicio";

            List<IQueryParams> loListaParametros = new List<IQueryParams>()
            {
                new QueryParams("@empresa", codigoEmpresa, System.Data.SqlDbType.NVarChar),
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), System.Data.SqlDbType.Int),

            };
            DataTable loResultado = new DataTable();

            // Any row that matches becomes one DTO. With the code and service filter this is
            // usually zero or one row.
            if (SQLExecParams(lcSql, ref loResultado, loListaParametros, 0, false))
            {
                if (loResultado.Rows.Count > 0)
                {
                    foreach (DataRow llTable in loResultado.Rows)
                    {
                        SageExpensesEmpresaDTO loDatos = new SageExpensesEmpresaDTO(llTable);
                        loListaDatos.Add(loDatos);
                    }
                }
            }

            return loListaDatos;
        }

        /// <summary>
        /// Comprueba si existe alguna empresa dada de alta en Sage Expenses al entrar
        /// en el arranque. Esto es necesario porque si no pregunta por las ruta clientes.
        /// </summary>
        /// <returns></returns>
        public bool AlgunaEmpresaConServicio(int tipoServicio)
        {
            DataTable loConexiones = new DataTable();
            loConexiones.Columns.Add("grupo_empresa", typeof(string));
            loConexiones.Columns.Add("empresa", typeof(string));
            string lcNumGrupos = string.Empty;
            string lcNumGrupoActivo = string.Empty;
            List<string> loGrupos = new List<string>();

            
            brinoria.db.GrupoempTools._Obtener_Numero_Grupos(out lcNumGrupos, out lcNumGrupoActivo, out loGrupos);
            // With no groups, no database is queried and the answer is false.
            if (loGrupos == null || loGrupos.Count == 0)
                return false;
            foreach (string lcGrupo in loGrupos)
            {
                // The group code arrives padded, so it is trimmed before building the COMU
                // database name. For example, group "01  " gives "COMU01".
                string lcBD = "COMU" + lcGrupo.TrimEnd();
                // A group whose common database is missing is skipped instead of failing the whole
                // check.
                if (SQLExisteBBDD(lcBD))
                {                   
                    DataTable loListaEjer = new DataTable();                    
                    string lcSqlListaConexion = "SELECT conexion " +                                                                                         
                                                "FROM " + SQLDatabaseReal(lcBD, "ejercici") + 
                                                " WHERE predet = " + SQLTrue();
                    // Only the first default fiscal year row is used. Its conexion value names the
                    // database that holds sn_empresa for that group.
                    if (SQLExec(lcSqlListaConexion, ref loListaEjer) && loListaEjer.Rows.Count > 0) 
                    {
                        string lcBDConexion = Convert.ToString(loListaEjer.Rows[0]["conexion"]).Trim();
                        // The database must exist and have sn_empresa. Groups that have never had
                        // the service tables are ignored.
                        if (!string.IsNullOrEmpty(lcBDConexion) && SQLExisteTablaBBDD(lcBDConexion, "sn_empresa")) 
                        {
                            DataTable loEmpresasServicio = new DataTable();
                            List<IQueryParams> loParams = new List<IQueryParams>()
                            {                                
                                new QueryParams("@servicio", tipoServicio.ToString(), System.Data.SqlDbType.Int)
                            };
                      
                            string lcSqlEmpresasServicio = "SELECT codigo " +
                                                      "FROM " + SQLDatabaseReal(lcBDConexion, "sn_empresa") +
                                                      " WHERE servicio = @servicio";

                            if (SQLExecParams(lcSqlEmpresasServicio, ref loEmpresasServicio, loParams) && loEmpresasServicio.Rows.Count > 0)
                            {                                
                                foreach (DataRow row in loEmpresasServicio.Rows)
                                {
                                    DataRow lnFila = loConexiones.NewRow();
                                    lnFila["grupo_empresa"] = lcGrupo.TrimEnd();
                                    lnFila["empresa"] = row["codigo"];
                                    loConexiones.Rows.Add(lnFila);
                                }
                            }
                        }
                    }
                    
                }
            }
            return loConexiones.Rows.Count > 0;                                  
        }

        /// <summary>
        /// Actualiza el campo 'deleted' de la empresa a activo o inactivo
        /// </summary>
        /// <param name="codigoEmpresa">Código de empresa</param>
        /// <param name="llDeleted">Boolean que informa si la empresa esta activa o inactiva</param>
        /// <returns>Devuelve verdadero si todo salió bien, falso si hubo algún fallo</returns>
        public bool ActualizarDeletedEmpresa(string codigoEmpresa, bool llDeleted = true)
        {
            if (string.IsNullOrWhiteSpace(codigoEmpresa))
                return false;

            string lcSql = "UPDATE " + SQLDatabase("GESTION", "SN_EMPRESA") +
                           " SET DELETED = " + (llDeleted ? SQLTrue() : SQLFalse()) + " " +
                           @"WHERE CODIGO = @empresa 
                            AND SERVICIO = @servicio";

            List<IQueryParams> loListaParametros = new List<IQueryParams>()
            {
                new QueryParams("@empresa", codigoEmpresa, System.Data.SqlDbType.NVarChar),
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), System.Data.SqlDbType.Int),
            };
            return SQLExecParams(lcSql, loListaParametros);
        }

        /// <summary>
        /// Guarda la fecha de envío de datos a Sage Expenses y la frecuencia para enviar de nuevo datos
        /// </summary>
        /// <param name="codigoEmpresa">Código de empresa</param>
        /// <param name="FechaSincro">Nuevo valor para la fecha de envío de datos</param>
        /// <param name="FrecSincroDatos">Nuevo valor para la frecuencia</param>
        /// <returns>Devuelve verdadero si todo salió bien, falso si hubo algún fallo</returns>
        public bool GuardarDatosSincronizacion(string codigoEmpresa, DateTime? FechaSincro, int FrecSincroDatos)
        {
            bool llHecho = true;
            if (string.IsNullOrWhiteSpace(codigoEmpresa))
                return false;

            DateTime? lcUltimaSincro = null;
            // Default kept if no row is found. It is only used in the comparison, which does not
            // run in that case.
            int lnFrecuencia = 30;
            DataTable loResultado = new DataTable();
            try
            {
                //Obtenemos los valores de la fecha y la frecuencia
                string lcSqlSelect = "SELECT * FROM " + SQLDatabase("GESTION", "SN_EMPRESA") +
                                  @"
                                  WHERE SERVICIO = @servicio AND CODIGO = @empresa ";

                // One parameter list serves both the SELECT and the UPDATE. The SELECT ignores the
                // extra date and frequency parameters.
                List<IQueryParams> loListaParametros = new List<IQueryParams>()
                {
                    new QueryParams("@empresa", codigoEmpresa, System.Data.SqlDbType.Char),
                    new QueryParams("@freSincroDatos", FrecSincroDatos.ToString(), System.Data.SqlDbType.Int),
                    new QueryParams("@fechaSincro", Convert.ToDateTime(FechaSincro).ToString("dd/MM/yyyy HH:mm:ss"), System.Data.SqlDbType.DateTime),
                    new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), System.Data.SqlDbType.Int),
                };

                llHecho = SQLExecParams(lcSqlSelect, ref loResultado, loListaParametros);

                if (llHecho && loResultado != null && loResultado.Rows.Count > 0)
                {
                    // FECHAENV and FREQSINC are read with no DBNull check. A null in either column
                    // throws and is caught below, so the method returns false.
                    lcUltimaSincro = Convert.ToDateTime(loResultado.Rows[0]["FECHAENV"]);
                    lnFrecuencia = Convert.ToInt32(loResultado.Rows[0]["FREQSINC"]);

                    // Comparing ToShortDateString means a change in time of day alone does not
                    // trigger an update.
                    if (lcUltimaSincro?.ToShortDateString() != FechaSincro?.ToShortDateString() ||
                        lnFrecuencia != FrecSincroDatos)
                    {
                        //Guardamos la información
                        lcSqlSelect = "UPDATE " + SQLDatabase("GESTION", "SN_EMPRESA") +
                                   @"
                                   SET FREQSINC  = @freSincroDatos, FECHAENV =  @fechaSincro
                                   WHERE CODIGO = @empresa AND SERVICIO = @servicio";

                        loResultado = new DataTable();
                        llHecho = SQLExecParams(lcSqlSelect, ref loResultado, loListaParametros);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged through DB and reported as false. Nothing is rethrown.
                llHecho = false;
                DB.Registrar_Error(ex);
            }
            return llHecho;
        }

        /// <summary>
        /// Desconecta la empresa. Se elimina el registro de las tablas correspondientes
        /// </summary>
        /// <param name="codigoEmpresa">Código de la empresa</param>
        /// <param name="tipoDesconexion">Tipo de baja: 4 -> desconexión manual, otro valor -> baja de suscripción.</param>
        /// <param name="borrarEmpresa">Borrado de empresa desde T190</param>
        /// <returns>Devuelve verdadero si todo salió bien, falso si hubo algún fallo</returns>
        public bool Desconectar(string codigoEmpresa, int tipoDesconexion = 4, bool borrarEmpresa = false)
        {
            if (string.IsNullOrWhiteSpace(codigoEmpresa))
                return false;

            // Lists every fiscal year in COMUNES.EJERCICI, so the deletes reach each year's
            // database, not only the current one.
            string[] lcEjercicios = _GetEjercicios().ToArray();
            string lcLOGDesconexion = "";
            bool llHecho = true;

            if (tipoDesconexion == 4)
            {
                List<IQueryParams> loListaParametros = new List<IQueryParams>()
                {
                    new QueryParams("@empresa", codigoEmpresa, System.Data.SqlDbType.NVarChar),
                    new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), System.Data.SqlDbType.Int),
                };

                DataTable loResultado = new DataTable();
                if (lcEjercicios != null && lcEjercicios.Length > 0)
                {
                    for (int i = 0; i < lcEjercicios.Length; i++)
                    {
                        // SQLExecEjerParams gets a one-item array, so each statement runs against
                        // a single fiscal year per iteration.
                        string[] lcEjer = new string[] { lcEjercicios[i] };
                        //Eliminamos la empresa de la tabla SN_EMPRESA del ejercicio
                        llHecho &= SQLExecEjerParams("DELETE FROM " + SQLDatabase("", "SN_EMPRESA") +
                                                          " WHERE CODIGO = @empresa AND SERVICIO = @servicio", ref loResultado, lcEjer, loListaParametros);
                        //Eliminamos la empresa de la tabla SN_CUENTAS y SN_SINCLOG del ejercicio
                        if (borrarEmpresa)
                        {
                            // Accounts and sync logs are removed only when the company itself is
                            // deleted. A plain disconnect keeps that history.
                            llHecho &= SQLExecEjerParams("DELETE FROM " + SQLDatabase("", "SN_CUENTAS") +
                            " WHERE EMPRESA = @empresa", ref loResultado, lcEjer, loListaParametros);
                            llHecho &= SQLExecEjerParams("DELETE FROM " + SQLDatabase("", "SN_SINCLOG") +
                                                                 " WHERE EMPRESA = @empresa AND servicio = @servicio", ref loResultado, lcEjer, loListaParametros);
                        }
                    }
                }

                //Eliminamos la empresa de la tabla de expenses. 
                string lcSql = "DELETE FROM " + SQLDatabase("COMUNES", "EXPENSES") +
                                " WHERE EMPRESA = @empresa";
                // EXPENSES is filtered by company only. The @servicio parameter in the list is not
                // used by this statement.
                llHecho &= SQLExecParams(lcSql, loListaParametros);

                //Borramos los botones del menú inicio que tengan la empresa y servicio
                lcSql = "DELETE FROM " + SQLDatabase("COMUNES", "SN_USERCFG") +
                            " WHERE EMPRESA = @empresa AND servicio = @servicio";
                llHecho &= SQLExecParams(lcSql, loListaParametros);
            }

            /*Si la empresa se ha borrado desde t190 no escribimos el LOG, porque
             * en la tabla ya no existiria la información. Para guardar el LOG tendría que personalizar T190
            para mostrar el formulario de empresas Sage Expenses pasandole el parametro empresaBorradaT190 = true
            y a partir de ese valor obtener los datos de la empresa y guardar el LOG*/
            if (borrarEmpresa == false && llHecho)
            {
                // Skipped when borrarEmpresa is true, since the name lookup below reads the
                // EMPRESA table.
                if (tipoDesconexion == 4) //Desconexión manual
                {
                    lcLOGDesconexion = "Empresa desconectada correctamente.";                    
                    SageExpensesLogDA._Log(codigoEmpresa, 28, string.Empty, string.Empty, 2, lcLOGDesconexion, string.Empty);
                }
                else //Desconexión por baja de suscripción
                {
                    // Adds the company code and trimmed name from GESTION.EMPRESA to the message.
                    // It relies on SQLValor returning a non-null value.
                    lcLOGDesconexion = "Empresa desconectada por baja de suscripción '" + codigoEmpresa + " - " +
                                        SQLValor("EMPRESA", "CODIGO", codigoEmpresa, "NOMBRE", "GESTION").ToString().TrimEnd() + "'" +
                                        " realizada con éxito.";
                    SageExpensesLogDA._Log(codigoEmpresa, 28, string.Empty, string.Empty, 2, lcLOGDesconexion, string.Empty);
                }
            }
            return llHecho;
        }

        /// <summary>
        /// Obtiene el valor del campo GUID_ID de la tabla EMPRESA para la empresa recibida
        /// </summary>
        /// <param name="codigoEmpresa"></param>
        /// <returns></returns>
        public string GuidEmpresa(string codigoEmpresa)
        {
            string lcGuidOrigen = string.Empty;

            if (string.IsNullOrWhiteSpace(codigoEmpresa))
                return lcGuidOrigen;

            string lcSqlSentence = @"SELECT GUID_ID 
                              FROM " + SQLDatabase("GESTION", "EMPRESA") + @"
                              WHERE CODIGO = @empresa";

            List<IQueryParams> loListaParametros = new List<IQueryParams>()
            {
                new QueryParams("@empresa", codigoEmpresa, System.Data.SqlDbType.Char)
            };

            DataTable loResultado = new DataTable();

            if (SQLExecParams(lcSqlSentence, ref loResultado, loListaParametros))
            {
                if (loResultado.Rows.Count > 0)
                {
                    // Trailing padding is removed. An unknown company or a failed query gives an
                    // empty string.
                    lcGuidOrigen = loResultado.Rows[0]["GUID_ID"].ToString().TrimEnd();
                }
            }

            return lcGuidOrigen;
        }

        /// <summary>
        /// Comprueba si la empresa está conectada con Sage Expenses
        /// </summary>
        /// <param name="codigoEmpresa">Código de empresa</param>
        /// <returns>Devuelve verdadero si está conectada, Falso si no está conectada</returns>
        public bool EmpresaConectada(string codigoEmpresa)
        {
            bool lbConectada = false;

            if (string.IsNullOrWhiteSpace(codigoEmpresa))
                return lbConectada;

            string lcSql = @"SELECT CODIGO
                                FROM " + SQLDatabase("GESTION", "SN_EMPRESA") +
                               @"
                                WHERE CODIGO = @empresa AND SERVICIO = @servicio";

            List<IQueryParams> loListaParametros = new List<IQueryParams>()
            {
                new QueryParams("@empresa", codigoEmpresa, System.Data.SqlDbType.Char),
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), System.Data.SqlDbType.Int),

            };

            DataTable loResultado = new DataTable();
            if (SQLExecParams(lcSql, ref loResultado, loListaParametros))
            {
                lbConectada = loResultado.Rows.Count > 0;
            }
            return lbConectada;
        }

        /// <summary>
        /// Comprueba si existe la empresa dada de baja automática
        /// </summary>
        /// <returns>Devuelve verdadero si está la empresa dada de baja automática, falso en caso contrario</returns>
        public bool AutobajaEmpresa()
        {
            bool lbAutobaja = false;
            //Comprobamos si hay alguna empresa dada de baja automática
            string lcSql = "SELECT AUTOBAJA " +
                              "FROM " + SQLDatabase("GESTION", "SN_EMPRESA") +
                              " WHERE SERVICIO = @servicio AND AUTOBAJA = 1";

            List<IQueryParams> loListaParametros = new List<IQueryParams>()
            {
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), System.Data.SqlDbType.Int),
            };

            DataTable loResultado = new DataTable();
            if (SQLExecParams(lcSql, ref loResultado, loListaParametros))
            {
                lbAutobaja = loResultado.Rows.Count > 0;
            }
            return lbAutobaja;
        }

        /// <summary>
        /// Actualiza el campo de autobaja
        /// </summary>
        /// <param name="codigoEmpresa">Código de empresa</param>
        /// <param name="estado">Valor que informa si la empresa esta activa o inactiva</param>
        /// <returns>Devuelve verdadero si todo salió bien, falso si hubo algún fallo</returns>
        public bool ActualizarAutobaja(string codigoEmpresa, int estado)
        {
            if (string.IsNullOrWhiteSpace(codigoEmpresa))
                return false;

            // The same @estado value goes to both AUTOBAJA and DELETED, so the two flags always
            // change together here.
            string lcSql = "UPDATE " + SQLDatabase("GESTION", "SN_EMPRESA") +
                           " SET AUTOBAJA = @estado, DELETED = @estado WHERE CODIGO = @empresa AND SERVICIO = @servicio";

            List<IQueryParams> loListaParametros = new List<IQueryParams>()
            {
                new QueryParams("@empresa", codigoEmpresa, System.Data.SqlDbType.NVarChar),
                new QueryParams("@estado", estado.ToString(), System.Data.SqlDbType.Int),
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), System.Data.SqlDbType.Int),
            };
            return SQLExecParams(lcSql, loListaParametros);
        }

        /// <summary>
        /// Obtiene los valores que necesitamos para la sincronización automática de envío de datos a Sage Expenses
        /// </summary>
        /// <param name="codigoEmpresa">Código de empresa</param>
        /// <returns>Clase con los datos necesarios para envío automático</returns>
        public SageExpensesResultadoSincro ValoresSincroAuto(string codigoEmpresa)
        {
            if (string.IsNullOrWhiteSpace(codigoEmpresa))
                return null;

            string lcSqlSel = @"SELECT CODIGO, ULTSINCAUT, FREQSINC, AUTOBAJA
                                FROM " + SQLDatabase("GESTION", "SN_EMPRESA") +
                               @"
                                WHERE SERVICIO = @servicio AND CODIGO = @empresa";

            List<IQueryParams> loListaParametros = new List<IQueryParams>()
            {
                new QueryParams("@empresa", codigoEmpresa, System.Data.SqlDbType.Char),
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), System.Data.SqlDbType.Int),

            };

            DataTable loDatos = new DataTable();

            if (SQLExecParams(lcSqlSel, ref loDatos, loListaParametros) && loDatos.Rows.Count > 0)
            {
                // A frequency of 0 or less means there is no automatic sync. It returns null, the
                // same as when the company is missing.
                if (Convert.ToInt32(loDatos.Rows[0]["FREQSINC"]) > 0)
                {
                    return new SageExpensesResultadoSincro
                    {
                        FecUltSinc = loDatos.Rows[0]["ULTSINCAUT"] != DBNull.Value ? Convert.ToDateTime(loDatos.Rows[0]["ULTSINCAUT"]) : null,
                        FreqSinc = Convert.ToInt32(loDatos.Rows[0]["FREQSINC"]),
                        AutoBaja = Convert.ToBoolean(loDatos.Rows[0]["AUTOBAJA"])
                    };
                }

            }
            return null;
        }

        /// <summary>
        /// Obtiene las empresas conectadas con el estado recibido por parámetro
        /// </summary>
        /// <param name="estado">Estado que queremos comprobar</param>
        /// <returns></returns>
        public List<string> EmpresasConectadas(int estado)
        {
            List<string> laEmpresas = new List<string>();

            string lcSql = "SELECT CODIGO " +
                              "FROM " + SQLDatabase("GESTION", "SN_EMPRESA") +
                              " WHERE SERVICIO = @servicio AND AUTOBAJA = @estado";

            List<IQueryParams> loListaParametros = new List<IQueryParams>()
            {
                new QueryParams("@servicio", TIPO_SERVICIO_SAGE_EXPENSES.ToString(), System.Data.SqlDbType.Int),
                new QueryParams("@estado", estado.ToString(), System.Data.SqlDbType.Int),
            };

            DataTable loResultado = new DataTable();
            if (SQLExecParams(lcSql, ref loResultado, loListaParametros))
            {
                // Codes are trimmed of their fixed-width padding. A failed query returns an empty
                // list.
                laEmpresas = loResultado.Rows.Cast<DataRow>(). 
                                         Select(row => row["CODIGO"].ToString().TrimEnd()).
                                         ToList();
            }

            return laEmpresas;

        }

        #endregion

        #region Métodos Privados
        

        /// <summary>
        /// Reads the default year from COMUNES through DB, not the instance's helpers. Returns an
        /// empty string if there is no default.
        /// </summary>
        public string GetEjercicioPredeterminado()
        {
            string lcEjercicioPredeterminado = string.Empty; 
            DataTable loListaEjer = new DataTable();
            string lcSqlEjercicio = "SELECT [any] AS ejer \r\n" +
                                   "FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + "\r\n" +
                                   "WHERE predet = 1 ";
            if (DB.SQLExec(lcSqlEjercicio, ref loListaEjer) && loListaEjer.Rows.Count > 0)
            {
                lcEjercicioPredeterminado = Convert.ToString(loListaEjer.Rows[0]["ejer"]).Trim();
            }

            return lcEjercicioPredeterminado;
        }

        /// <summary>
        /// Devuelve una lista de los ejercicios
        /// </summary>
        /// <returns>Lista de ejercicios</returns>
        private List<string> _GetEjercicios()
        {
            DataTable loEjercicios = new DataTable();

            List<string> laEjercicios = null;

            // A failed query gives an empty list, never null.
            if (DB.SQLExec("SELECT [any] FROM " + DB.SQLDatabase("COMUNES", "EJERCICI"), ref loEjercicios))
            {
                laEjercicios = loEjercicios.AsEnumerable().
                    Select(loRow => Convert.ToString(loRow["any"]).Trim()).
                    ToList();
            }
            else
                laEjercicios = new List<string>();

            FUNCTIONS._DisposeDatatable(ref loEjercicios);

            return laEjercicios;
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Only sets the flag. This class holds no resources to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        /// <summary>
        /// Libera las conexiones del objeto instanciado
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
