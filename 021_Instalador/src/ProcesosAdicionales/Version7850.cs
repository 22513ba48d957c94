/*
 * Runs the version 7850 post-install update for one company group by dispatching on the action it
 * is given: common data, management data or add-on data. _Execute stores the group info that the
 * database-name properties read, then picks a table of subtasks that maps each description to a
 * private method name. Execute passes each name through the _EjecutarMetodo gate and, when
 * allowed, calls the method by reflection and reports progress. The subtasks send SQL through the
 * DB helper and mostly report their own SQL failures through NotificarProgreso instead of
 * throwing, so one failing step does not stop the later ones. A lazily cached lookup of the
 * SERVICES module is shared by two properties.
 */
using Instalador.Clases;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Instalador.ProcesosAdicionales;
using System.Reflection;
using System.Data;
using System.Text;

namespace Instalador.ProcesosAdicionales
{
    public class Version7850 : Instalador.Clases.ProcesoAdicionalBase
    {
        /// <summary>
        /// Set at the start of every _Execute call; the destination database properties and the
        /// add-on lookups dereference it, so they can only be used once _Execute has run.
        /// </summary>
        private Instalador.Clases.InfoGrupo _oInfoGrupo;

        private string _cDataBaseGestionDestino
        {
            get { return _oInfoGrupo._EjercicioActual._bd; }
        }

        private string _cDataBaseComunesDestino
        {
            get { return _oInfoGrupo._ComunesInfo._bd; }
        }

        /// <summary>
        /// Filled only by InstalacionConServicios, and only when an active, installed SERVICES row
        /// is found; otherwise it keeps its empty initial value.
        /// </summary>
        private string bdServices = string.Empty;

        private string _bdServices
        {
            get 
            {
                // Reading this property also runs the lookup, so whichever of the two properties
                // is read first performs the query and the other reuses the cached flag.
                if (!servicesInstalados.HasValue)
                {
                    servicesInstalados = InstalacionConServicios();
                }
                return bdServices; 
            }
        }

        /// <summary>
        /// Null means "not checked yet". Once it holds true or false the query is not repeated for
        /// this instance, even if _Execute is later called with a different group.
        /// </summary>
        private bool? servicesInstalados = null;
        private bool _servicesInstalados
        {
            get
            {
                if (!servicesInstalados.HasValue)
                {
                    servicesInstalados = InstalacionConServicios();
                }
                return servicesInstalados.Value;
            }
        }

        public Version7850()
        {
            // _nVersion is passed, together with each method name, to every ProcesoParams that
            // Execute builds.
            _nVersion = 7850;
        }

        public override string _Descripcion
        {
            get { return "Procesos actualización versión 7850"; }
        }

        public override bool _EjecutarSiempre
        {
            get { return false; }
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                // A new list is built on every read. It holds exactly the three actions that the
                // switch in _Execute handles.
                List<AccionProcesoAdicional> oAction = new List<AccionProcesoAdicional>();
                oAction.Add(AccionProcesoAdicional.Gestion);
                oAction.Add(AccionProcesoAdicional.Comunes);
                oAction.Add(AccionProcesoAdicional.Addon);
                return oAction;
            }
        }


        public override bool _Execute(Instalador.Clases.InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;
            bool lbReturn = false;
            // Any action other than the three listed leaves lbReturn false, so the call is
            // reported as failed.
            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    lbReturn = ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    lbReturn = ExecuteProcesosGestion();
                    break;
                case AccionProcesoAdicional.Addon:
                    lbReturn = ExecuteProcesosAddon();
                    break;
            }
            return lbReturn;
        }

        #region Procesos comunes

        private bool ExecuteProcesosComunes()
        {
            bool lbReturn = true;

            // El diccionario contiene la 'descripción de la subtarea' y el 'método a ejecutar'
            Dictionary<string, string>
                lInfos = new Dictionary<string, string>
                {
                    { " de actualizar escritorios personalizados", nameof(CheckDesktops) },
                    { " de crear nuevos campos en GRUPOSEMP", nameof(NuevosCamposTablaGRUPOSEMP) },
                    {  " de actualizar fecha documento en historico de series en servicios", nameof(FechaDocumentoHistSeriesServicios) },
                    {  " de copiar las noticias por usuario en todos los grupos de empresa", nameof(UpdateUserNews) },
                    {  " de actualizar tabla CONFIG", nameof(UpdateTableConfig) },
                };

            // Keys only feed the progress messages and values must be names of private instance
            // methods. A duplicate key would make the dictionary initializer throw before any
            // subtask runs.
            lbReturn = Execute(lInfos);

            return lbReturn;
        }

        #endregion

        #region Procesos de gestion

        private bool ExecuteProcesosGestion()
        {
            bool lbReturn = true;

            // El diccionario contiene la 'descripción de la subtarea' y el 'método a ejecutar'
            Dictionary<string, string>
                lInfos = new Dictionary<string, string>
                {
                    { " de revisión de plantillas de documentos", nameof(RevisarCamposGESTION_D_PLANTLIN) },
                    
                };

            // Only one subtask runs for the management database.
            lbReturn = Execute(lInfos);

            return lbReturn;
        }

        #endregion

        #region Procesos de addons

        private bool ExecuteProcesosAddon()
        {
            bool lbReturn = true;

            // El diccionario contiene la 'descripción de la subtarea' y el 'método a ejecutar'
            Dictionary<string, string>
                lInfos = new Dictionary<string, string>
                {
                    { " de revisión de campos nuevos en FACTUCERT!ANFACTUVEN", nameof(RevisarCamposANFACTUVEN_FACTUCERT) },
                    
                };

            // The add-on subtask checks on its own whether the add-on is installed for the group,
            // so this dispatch always goes through Execute.
            lbReturn = Execute(lInfos);

            return lbReturn;
        }
        #endregion
        /// <summary>
        /// Shared runner for the three action tables. For every entry it asks _EjecutarMetodo
        /// whether the method must run, invokes it by reflection with no arguments, and writes a
        /// success or "not necessary" progress line.
        /// </summary>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            bool lbReturn = true;
            // GetType returns the runtime type, so the lookup also finds private methods declared
            // on this class when the instance is a subclass.
            Type otType = GetType();

            foreach (KeyValuePair<string, string> loItem in toDictProcesos)
            {
                try
                {
                    // The gate receives this instance, the method name, the version and the group.
                    // When it returns false the method is skipped and only the "not necessary"
                    // message is written.
                    if (_EjecutarMetodo(new Instalador.Clases.ProcesoParams(this, loItem.Value, _nVersion, _oInfoGrupo)))
                    {
                        // The binding flags only match private or protected instance methods. If
                        // no method has the name, the ?. skips the call and the success message is
                        // still written. Any bool the method returns is discarded here.
                        otType.GetMethod(loItem.Value, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
                        NotificarProgreso("   El subproceso 'Proceso actualizacion " + loItem.Key + "' se ha ejecutado correctamente.");
                    }
                    else
                    {
                        NotificarProgreso("   El subproceso 'Proceso actualizacion " + loItem.Key + "' no es necesario ejecutarlo.");
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions thrown inside an invoked method arrive wrapped in
                    // TargetInvocationException, so ex.Message is the wrapper's message rather
                    // than the inner one. The loop then continues with the next entry.
                    lbReturn = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + loItem.Key + "'." + Environment.NewLine + ex.Message);
                }

            }

            // This is false only if some entry threw. Subtasks that report SQL errors through
            // NotificarProgreso without throwing leave it true.
            return lbReturn;
        }

        /// <summary>
        /// Adds five text columns to GRUPOSEMP in the ZALLAVIASYS database. Each column is checked
        /// and added on its own, so a re-run only adds the missing ones, and one failed ALTER does
        /// not stop the next.
        /// </summary>
        private void NuevosCamposTablaGRUPOSEMP()
        {
            if (!DB._SQLExisteCampo("GRUPOSEMP", "ZALLAVIASYS", "SN_ACCID"))
            {
                // NOT NULL together with DEFAULT ('') allows the column to be added to a table
                // that already has rows, which receive empty text. The default constraint gets an
                // explicit name instead of a generated one.
                if (!DB.SQLExec($" ALTER TABLE [ZALLAVIASYS].[dbo].[gruposemp]   ADD SN_ACCID TEXT NOT NULL CONSTRAINT  [df__zallaviasys__gruposemp__sn_accid]  DEFAULT ('')"))
                {
                    this.NotificarProgreso("(ERROR)    Se ha producido un error al crear el campo SN_ACCID en GRUPOSEMP " + Environment.NewLine + DB.Error_Message);
                }
            }

            if (!DB._SQLExisteCampo("GRUPOSEMP", "ZALLAVIASYS", "SN_ORGID"))
            {
                if (!DB.SQLExec($" ALTER TABLE [ZALLAVIASYS].[dbo].[gruposemp]   ADD SN_ORGID TEXT NOT NULL CONSTRAINT  [df__zallaviasys__gruposemp__sn_orgid]  DEFAULT ('')"))
                {
                    this.NotificarProgreso("(ERROR)    Se ha producido un error al crear el campo SN_ORGID en GRUPOSEMP " + Environment.NewLine + DB.Error_Message);
                }
            }

            if (!DB._SQLExisteCampo("GRUPOSEMP", "ZALLAVIASYS", "SN_USERID"))
            {
                if (!DB.SQLExec($" ALTER TABLE [ZALLAVIASYS].[dbo].[gruposemp]   ADD SN_USERID TEXT NOT NULL CONSTRAINT  [df__zallaviasys__gruposemp__sn_userid]  DEFAULT ('')"))
                {
                    this.NotificarProgreso("(ERROR)    Se ha producido un error al crear el campo SN_USERID en GRUPOSEMP " + Environment.NewLine + DB.Error_Message);
                }
            }

            if (!DB._SQLExisteCampo("GRUPOSEMP", "ZALLAVIASYS", "PRDSUSID"))
            {
                // The existence check looks for PRDSUSID, and the ALTER adds a column of that
                // same name.
                if (!DB.SQLExec($" ALTER TABLE [ZALLAVIASYS].[dbo].[gruposemp]   ADD PRDSUSID TEXT NOT NULL CONSTRAINT  [df__zallaviasys__gruposemp__prdsusid]  DEFAULT ('')"))
                {
                    this.NotificarProgreso("(ERROR)    Se ha producido un error al crear el campo PRDSUSID en GRUPOSEMP " + Environment.NewLine + DB.Error_Message);
                }
            }

            if (!DB._SQLExisteCampo("GRUPOSEMP", "ZALLAVIASYS", "COMPANYID"))
            {
                if (!DB.SQLExec($" ALTER TABLE [ZALLAVIASYS].[dbo].[gruposemp]   ADD COMPANYID TEXT NOT NULL CONSTRAINT  [df__zallaviasys__gruposemp__companyid]  DEFAULT ('')"))
                {
                    this.NotificarProgreso("(ERROR)    Se ha producido un error al crear el campo COMPANYID en GRUPOSEMP " + Environment.NewLine + DB.Error_Message);
                }
            }
        }


        /// <summary>
        /// Rewrites a menu path inside the DESKTOP text of the USRDESKTOP rows in the common
        /// database. A failed update is reported, not thrown, so Execute still logs success.
        /// </summary>
        private void CheckDesktops()
        {
            // In these regular string literals "\\" yields a single backslash, so the search text
            // contains the escape sequence as literal characters, exactly as written between the
            // quotes in the SQL.
            string original = "A\\u0026sientos/Entrada de asientos";
            string nuevo = "A\\u0026sientos/Asientos contables";

            // REPLACE is applied to the varchar(max) cast of DESKTOP. Rows with ID below 1000 are
            // left untouched, and rows without the old text are rewritten unchanged.
            if (!DB.SQLExec($@"UPDATE {DB.SQLDatabaseReal(_cDataBaseComunesDestino, "USRDESKTOP")} 
                              SET [DESKTOP] = REPLACE(cast(DESKTOP as varchar(max)), '{original}', '{nuevo}')   
                              where ID >= 1000"))
            {
                NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'CheckDesktops'." + Environment.NewLine + DB.Error_Message);
            }
        }

        private void RevisarCamposGESTION_D_PLANTLIN()
        {
            // Takes the part with index 1 of the version installed before this update, as returned
            // by _GetVersionPart.
            long iVersionAnterior = Functions._GetVersionPart(Params._versionInstalacion, 1) ;
            
            // For example, a previous value of 7800 runs the update, while 7850 or higher skips
            // it. A re-install at this version therefore does not overwrite CALCULARD again.
            if(iVersionAnterior< 7850)
            {
                // Copies the flag only where CALCULAR is 1. Rows with CALCULAR 0 or NULL keep
                // their current CALCULARD.
                if (!DB.SQLExec($@"UPDATE {DB.SQLDatabaseReal(_cDataBaseGestionDestino, "D_PLANTLIN")} 
                              SET CALCULARD = Cast(1 as bit)  
                              WHERE CALCULAR = Cast(1 as bit) "))
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'RevisarCamposGESTION_D_PLANTLIN'." + Environment.NewLine + DB.Error_Message);
                }
            }
     
        }


        /// <summary>
        ///     Revisa si los campos SISTEMA, TERRITORIO, TIPO_CERT, TERMINAL de ANFACTUVEN ya tienen valor en algún registro; si es así no hace nada.
        ///     Si no, para cada registro de ANFACTUVEN con EMPRESA, EJERCICIO y FACTURA con valor, busca el registro que le corresponde en FCFACTUVEN
        ///     y, si existe, actualiza esos campos de ANFACTUVEN con los valores de FCFACTUVEN.
        /// </summary>
        private bool RevisarCamposANFACTUVEN_FACTUCERT()
        {
            // Si no está instalado el addon factucert salimos.
            if (!_oInfoGrupo._dicAddons.ContainsKey("factucert"))
            {
                // Without the factucert add-on in the group's add-on dictionary, nothing is done
                // and success is returned without a message.
                return true;
            }
            
            
            bool lbReturn = false;
            string errorInicio = "(ERROR)    Se ha producido un error en el subproceso 'RevisarCampoFACTUMAS_FACTUCERT'";
            string cBdFactucert = _oInfoGrupo._dicAddons["factucert"]._bd;
            StringBuilder sSql = new StringBuilder();
            StringBuilder sSqlAux = new StringBuilder();

            // All four columns must exist. If one is missing, an error line is written but true is
            // returned, so the caller does not count it as a failure.
            if (!DB._SQLExisteCampo("ANFACTUVEN", cBdFactucert, "SISTEMA")    ||
                !DB._SQLExisteCampo("ANFACTUVEN", cBdFactucert, "TERRITORIO") ||
                !DB._SQLExisteCampo("ANFACTUVEN", cBdFactucert, "TIPO_CERT")  ||
                !DB._SQLExisteCampo("ANFACTUVEN", cBdFactucert, "TERMINAL"))
            {
                NotificarProgreso(errorInicio + " no se han detectado los campos necesarios en la tabla ANFACTUVEN para poder ejecutar el proceso." + Environment.NewLine + DB.Error_Message);
                return true;
            }
            
            
            // Any row with a non-zero number or a non-empty TERMINAL marks the copy as already
            // done. The process therefore runs only while every row still holds the default
            // values.
            sSql.Append(@"
                        SELECT SISTEMA, TERRITORIO, TIPO_CERT, TERMINAL FROM " + DB.SQLDatabaseReal(cBdFactucert, "ANFACTUVEN") + 
                        @"
                        WHERE SISTEMA!=0 OR TERRITORIO!=0 OR TIPO_CERT!=0 OR TERMINAL!=''");

            DataTable dtAux = new DataTable();
            lbReturn = DB.SQLExec(sSql.ToString(), ref dtAux, 0, false);
            if (!lbReturn)
            {
                // Salimos porque hubo un error, se añade el mensaje por detras del que ya esta montado.
                NotificarProgreso(errorInicio + " en la consulta que detecta si ya se ha ejecutado el proceso con anterioridad." + Environment.NewLine + DB.Error_Message);
                return false;
            }
            
            // A single non-default row is enough to skip the whole copy.
            if (dtAux.Rows.Count > 0)
            {
                // Salimos porque ya se ha ejecutado este subproceso, ya que los campos contine valor en algun registro
                dtAux = null;
                return true;
            }
            
            
            
            sSql.Clear();
            // Rows with an empty key part are skipped. Rows with a NULL key part are skipped too,
            // because a comparison with NULL is not true. The ORDER BY only sets the processing
            // order.
            sSql.Append(@"
                        SELECT EMPRESA, EJERCICIO, FACTURA FROM " + DB.SQLDatabaseReal(cBdFactucert, "ANFACTUVEN") + 
                        @"
                        WHERE EMPRESA!='' AND EJERCICIO!='' AND FACTURA!=''
                        ORDER BY EJERCICIO, EMPRESA, FACTURA");

            DataTable dtDatos = new DataTable();
            lbReturn = DB.SQLExec(sSql.ToString(), ref dtDatos, 0, false);
            if (!lbReturn)
            {
                dtDatos = null;
                NotificarProgreso(errorInicio + " en la consulta que obtiene los registros de ANFACTUVEN a actualizar." + Environment.NewLine + DB.Error_Message);
                return false;
            }
            
            
            DataTable dtFCFACTUVEN = new DataTable();
            string cEmpresa = string.Empty;
            string cEjercicio = string.Empty;
            string cFactura = string.Empty;
            int nSistema = 0;
            int nTerritorio = 0;
            int nTipo_cert = 0;
            string cTerminal = string.Empty;
            // For each ANFACTUVEN row this runs one SELECT on FCFACTUVEN and, when a match exists,
            // one UPDATE. Rows without a match are left as they are.
            foreach (DataRow drDatos in dtDatos.Rows)
            {
                cEmpresa   = Convert.ToString(drDatos["empresa"]);
                cEjercicio = Convert.ToString(drDatos["ejercicio"]);
                cFactura   = Convert.ToString(drDatos["factura"]);
                
                sSqlAux.Clear();;
                // FCFACTUVEN keeps the invoice number in NUMERO, which is matched against the
                // FACTURA value of ANFACTUVEN. Every value is escaped with SqlLiteral before being
                // placed between quotes.
                sSqlAux.Append(@"
                        SELECT EMPRESA, EJERCICIO, NUMERO, SISTEMA, TERRITORIO, TIPO_CERT, TERMINAL FROM " + DB.SQLDatabaseReal(cBdFactucert, "FCFACTUVEN") + 
                        @"
                        WHERE EMPRESA='"+ SqlLiteral(cEmpresa) + @"' AND EJERCICIO='" + SqlLiteral(cEjercicio) + @"' AND NUMERO='"+ SqlLiteral(cFactura) + @"'");
                
                lbReturn = DB.SQLExec(sSqlAux.ToString(), ref dtFCFACTUVEN, 0, false);
                // A failed lookup is reported and the loop moves on to the next row.
                if (!lbReturn)
                {
                    NotificarProgreso(errorInicio + " en la consulta que obtiene el registro de FCFACTUVEN." + Environment.NewLine + DB.Error_Message);
                }
                else if (dtFCFACTUVEN.Rows.Count > 0)
                {
                    // Only the first matching FCFACTUVEN row is used.
                    nSistema   = Convert.ToInt32(dtFCFACTUVEN.Rows[0]["sistema"]);
                    nTerritorio= Convert.ToInt32(dtFCFACTUVEN.Rows[0]["territorio"]);
                    nTipo_cert = Convert.ToInt32(dtFCFACTUVEN.Rows[0]["tipo_cert"]);
                    cTerminal  = Convert.ToString(dtFCFACTUVEN.Rows[0]["terminal"]);
                    
                    sSqlAux.Clear();
                    // The three numbers are written into the SQL as integer text, and only
                    // TERMINAL and the key values need quoting.
                    sSqlAux.Append($@"
                        UPDATE {DB.SQLDatabaseReal(cBdFactucert, "ANFACTUVEN")}
                        SET SISTEMA={nSistema}, TERRITORIO={nTerritorio}, TIPO_CERT={nTipo_cert}, TERMINAL='{SqlLiteral(cTerminal)}' 
                        WHERE EMPRESA='{SqlLiteral(cEmpresa)}' AND EJERCICIO='{SqlLiteral(cEjercicio)}' AND FACTURA='{SqlLiteral(cFactura)}'");
                    
                    lbReturn = DB.SQLExec(sSqlAux.ToString());
                    if (!lbReturn)
                    {
                        NotificarProgreso(errorInicio + " en la sentencia update que actualiza el registro de ANFACTUVEN." + Environment.NewLine + DB.Error_Message);
                    }
                }
            }

            dtDatos = null;
            dtFCFACTUVEN = null;
            
            // lbReturn is overwritten by every statement, so the value returned comes from the
            // last SELECT or UPDATE executed. With no rows to process it stays true from the
            // second query.
            return lbReturn;
        }

        // Escapa las comillas simples de un valor que se incluye como literal en una sentencia SQL.
        private static string SqlLiteral(string tcValor)
        {
            // Doubles each single quote so the value stays inside its SQL literal; for example A'B
            // becomes A''B. A null value becomes an empty string.
            return (tcValor ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Mira si se ha instalado el servicio de Services y devuelve el nombre de la base de datos.
        /// </summary>
        private bool InstalacionConServicios()
        {
            // Only the first active, installed SERVICES row of MODULOS is considered.
            string sSql = "SELECT TOP (1) * FROM " + DB.SQLDatabase("COMUNES", "MODULOS") + " WHERE NOMBRE = 'SERVICES' AND ACTIVO = 1 AND INSTALADO = 1 ";
            DataTable dtbModules = new DataTable();
            bool hay_datos = DB.SQLExec(sSql, ref dtbModules, 0, false);
            
            if (hay_datos && dtbModules.Rows.Count > 0)
            {
                // The database name is stored in bdServices as a side effect; the return value
                // only says whether such a row was found.
                bdServices = Convert.ToString(dtbModules.Rows[0]["NOM_CONEX"]);
                return true;
            }
            return false;
        }

        
        private void FechaDocumentoHistSeriesServicios()
        {
            // Runs only when SERVICES is installed and has a database name. The UPDATE...FROM
            // joins HISSERIE to C_SERVICIOS on company, series and NUMERO concatenated with LETRA.
            // It fills FECHADOC only where it is NULL and DOCUMENTO equals the value DB.SQLString
            // builds from "SERVICE", so rows already dated are kept.
            if (_servicesInstalados && !string.IsNullOrWhiteSpace(_bdServices))
            {
                // INICIO: Se actualiza el HISSERIE para que el campo FECHADOC toqme el valor de la tabla C_SERVICIOS en FECHA.
                if (!DB.SQLExec($@"UPDATE {DB.SQLDatabaseReal(_cDataBaseComunesDestino, "HISSERIE")} 
                                    SET FECHADOC=C_SERVICIOS.FECHA 
                                    FROM {DB.SQLDatabaseReal(_bdServices, "C_SERVICIOS")} 
                                    WHERE HISSERIE.FECHADOC is null and HISSERIE.EMPRESA=C_SERVICIOS.EMPRESA AND HISSERIE.SERIE=C_SERVICIOS.SERIE AND HISSERIE.NUMERO=C_SERVICIOS.NUMERO + C_SERVICIOS.LETRA AND HISSERIE.DOCUMENTO={DB.SQLString("SERVICE", 0, ' ', false)} "))
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'FechaDocumentoHistSeriesServicios'." + Environment.NewLine + DB.Error_Message);
                }
                // FIN: Se actualiza el HISSERIE para que el campo FECHADOC toqme el valor de la tabla C_SERVICIOS en FECHA.
            }
        }

        /// <summary>
        /// Propagates user news settings from the group whose USRHELP was modified most recently to
        /// every other group: confnot in usuarios, then the usrnotrem and usrhelp rows.
        /// </summary>
        private void UpdateUserNews()
        {
            // Stops unless _EsComunesPripal returns true for the current common database.
            if (!_EsComunesPripal(_cDataBaseComunesDestino))
            {
                return;
            }

            // With one group or none there is nothing to copy between groups.
            if (Params._GruposDetalle.Count <= 1)
            {
                return;
            }

            // An empty result means no group had any dated USRHELP row, so there is no source to
            // copy from.
            string pal_comunes = this.UpdateUserNewsGetGroup();
            if (string.IsNullOrEmpty(pal_comunes))
            {
                return;
            }

            foreach (GrupoDetalle grupoDetalle in Params._GruposDetalle)
            {
                // The source group is not copied onto itself.
                if (grupoDetalle._comunes == pal_comunes)
                {
                    continue;
                }

                // Actualiza el campo confnot
                if (!DB.SQLExec(
                        $@"
                                update {DB.SQLDatabaseReal(grupoDetalle._comunes, "usuarios")} set confnot = origen.confnot 
                                       from {DB.SQLDatabaseReal(grupoDetalle._comunes, "usuarios")} destino 
                                       inner join {DB.SQLDatabaseReal(pal_comunes, "usuarios")} origen on destino.codigo = origen.codigo"))
                {
                    this.NotificarProgreso($"(ERROR)    Se ha producido un error en el subproceso 'UpdateUserNews' al actualizar la tabla 'usuarios' en {grupoDetalle._comunes}." +
                                           Environment.NewLine + DB.Error_Message);
                }

                // Whatever the outcome of the confnot update, which only touches users whose
                // codigo exists in both groups, the two tables below are still copied.
                this.UpdateUserNewsTable(pal_comunes, grupoDetalle._comunes, "usrnotrem");
                this.UpdateUserNewsTable(pal_comunes, grupoDetalle._comunes, "usrhelp");
            }
        }

        /// <summary>
        /// Replaces, in the destination group, the rows of tcTabla that belong to users present in
        /// both groups with the source group's rows for those same users. Rows of other users are
        /// not touched.
        /// </summary>
        private void UpdateUserNewsTable(string tcComunesOrigen, string tcComunesDestino, string tcTabla)
        {
            // GUID_ID is left out of the copied column list, so inserted rows do not take the
            // source's GUID_ID value.
            List<string> lcColumnasExcluir = new List<string> { "GUID_ID" };
            List<Columna> lcColumnasCompatibles = new List<Columna> { };
            string lcCampos = String.Empty;

            // _GetFielsTable receives both databases, the table and the excluded columns, and
            // fills lcCampos with the column list used by the INSERT...SELECT.
            _GetFielsTable(tcComunesOrigen, tcComunesDestino, tcTabla, lcColumnasExcluir, ref lcColumnasCompatibles, ref lcCampos);

            // An empty column list means nothing is deleted or inserted.
            if (!string.IsNullOrWhiteSpace(lcCampos))
            {
                // Sólo se obtendrán los registros según los usuarios comunes.
                var lcWhere = $@" where usuario in
                                        (select origen.codigo from {DB.SQLDatabaseReal(tcComunesOrigen, "usuarios")} origen
                                                inner join {DB.SQLDatabaseReal(tcComunesDestino, "usuarios")} destino on origen.CODIGO = destino.codigo)";

                // Primero se eliminan los registros segun los usuarios comunes.
                if (!DB.SQLExec($@"
                                delete from {DB.SQLDatabaseReal(tcComunesDestino, tcTabla)} 
                                {lcWhere}"))
                {
                    // A failed delete is only reported, and the insert below still runs.
                    this.NotificarProgreso($@"(ERROR)    Se ha producido un error en el subproceso 'UpdateUserNews' al eliminar los registros de la tabla '{tcTabla}' en {tcComunesDestino}." +
                                           Environment.NewLine + DB.Error_Message);
                }

                // Luego se insertan los nuevos en función del origen
                if (!DB.SQLExec($@"
                         insert into {DB.SQLDatabaseReal(tcComunesDestino, tcTabla)} ({lcCampos}) 
                         select {lcCampos} from {DB.SQLDatabaseReal(tcComunesOrigen, tcTabla)} 
                         {lcWhere}"))
                {
                    this.NotificarProgreso($@"(ERROR)    Se ha producido un error en el subproceso 'UpdateUserNews' al insertar los registros de la tabla '{tcTabla}' en {tcComunesDestino}." +
                                           Environment.NewLine + DB.Error_Message);
                }
            }
        }

        /// <summary>
        /// Devuelve el grupo que ha sido modificado más recientemente
        /// </summary>
        private string UpdateUserNewsGetGroup()
        {
            // busca la fecha más grande de la tabla USRHELP en todos los grupos
            DateTime dtMaxUserNews = DateTime.MinValue;
            // Starting from DateTime.MinValue, any group with at least one dated USRHELP row beats
            // the initial value.
            string pal_comunes = string.Empty;
            foreach (GrupoDetalle grupoDetalle in Params._GruposDetalle)
            {
                // The top row of a descending sort is the latest modified value in that group.
                string lcQuery = $"SELECT TOP 1 modified FROM {DB.SQLDatabaseReal(grupoDetalle._comunes, "USRHELP")} order by modified desc";

                DataTable dt = new DataTable();
                // The result of SQLExec is not checked; the row count below decides whether the
                // group is taken into account.
                DB.SQLExec(lcQuery, ref dt, 0, false);

                if (dt != null && dt.Rows.Count > 0)
                {
                    DateTime actual = Convert.ToDateTime(dt.Rows[0]["modified"]);
                    // The strict comparison keeps the earlier group when two have the same latest
                    // date. A group only replaces the current choice when its latest row is
                    // strictly newer.
                    if (actual > dtMaxUserNews)
                    {
                        dtMaxUserNews = actual;
                        pal_comunes = grupoDetalle._comunes;
                    }
                }
            }

            return pal_comunes;
        }
        
        // Actualiza la tabla CONFIG borrando la fila que haria referencia a la TRANSAC que se elimina.
        private void UpdateTableConfig()
        {
            // Sólo si no existe la TRANSAC.
            if (!DB._SQLExisteTabla("TRANSAC", _cDataBaseComunesDestino))
            {
                // All three values are passed as VarChar parameters instead of being placed in the
                // SQL text.
                List<DB.QueryParams> loParams = new List<DB.QueryParams>();
                loParams.Add(new DB.QueryParams("@clave", "CUENTAS", SqlDbType.VarChar));
                loParams.Add(new DB.QueryParams("@db", "COMUNES", SqlDbType.VarChar));
                loParams.Add(new DB.QueryParams("@fichero", "TRANSAC", SqlDbType.VarChar));
                
                // UPPER on the stored columns makes the match case-insensitive against the
                // uppercase parameters.
                string lcQuery = $@"DELETE FROM {DB.SQLDatabaseReal(_cDataBaseComunesDestino, "CONFIG")} 
                                  WHERE UPPER(clave)   = @clave and 
                                        UPPER(db)      = @db and 
                                        UPPER(fichero) = @fichero";
                
                // The query and its parameters go to _EjecutarConsultaParams together with the
                // error text to use if the delete fails.
                _EjecutarConsultaParams(lcQuery, "Error al eliminiar de la tabla CONFIG", loParams);
            }
        }

    }
}
