/*
 * Runs a fixed series of SQL Server health checks over the databases of the installed company
 * groups and returns one diagnostic result per check. Ejecutar first loads the group and database
 * list into a lazily created helper (_PruebaBase), then calls each check in turn; every check
 * reads that shared list, runs SQL through the helper, the data-access object or DB, and wraps its
 * verdict in a result built by _CrearResultado. Each assignment to _NombrePrueba records the step
 * name and advances a progress counter reported through the base class. Database names are quoted
 * with SQL string literals or bracketed identifiers before being placed in the SQL text.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.DiagnosticoAutomatico;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.ewbase.DataAccess;
using brinoria.db;
using brinoria.functions;
using System.Text;

namespace brinoria.ewbase.Diagnostico
{
    /// <summary>
    /// Diagnostic for the database category; its checks depend on the database list loaded in
    /// Ejecutar, so they must not run before _CargarGrupos.
    /// </summary>
    public class DataBasePruebaDiagnostica : PruebaDiagnostica
    {
        /// <summary>
        /// Backing field for _PruebaBase; stays null until first access.
        /// </summary>
        private DataBasePruebaDiagnosticaBase _oPruebaBase;

        /// <summary>
        /// Total number of progress steps that Ejecutar reports; set to 11 at the start of each
        /// run.
        /// </summary>
        private int _ProgressMax;
        /// <summary>
        /// Current progress step; ActuaProgress pre-increments it before each report.
        /// </summary>
        private int _ProgresCont;

        #region ===========  Atributos  ==========
        /// <summary>
        /// Creates the helper on first use and returns the same instance afterwards, so the
        /// database list loaded by _CargarGrupos is shared by every check in the run.
        /// </summary>
        private DataBasePruebaDiagnosticaBase _PruebaBase
        {
            get
            {
                if (this._oPruebaBase == null)
                {
                    this._oPruebaBase = new DataBasePruebaDiagnosticaBase();
                }
                return this._oPruebaBase;
            }
        }

        /// <summary>
        /// Write-only: assigning a step name stores it as the helper's current result name and
        /// immediately reports progress, so each assignment counts as one step.
        /// </summary>
        private string _NombrePrueba
        {
            set
            {
                _PruebaBase._NombreResult = value;
                ActuaProgress();
            }
        }
        #endregion

        #region ===========  Objetos  ==========
        /// <summary>
        /// Data-access object used for the field-collation check; replaced by the injected instance
        /// in the test constructor.
        /// </summary>
        private IPruebaDiagnosticaDA accesoDatos = new PruebaDiagnosticaDA();
        #endregion

        public DataBasePruebaDiagnostica() :
            base(TipoCategoriaPruebaDiagnostica.Basededatos, "Validaciones de la base de datos", "Comprueba el estado y se realizan optimizaciones sobre todas las bases de datos.")
        {
            // Reassigns the same concrete type that the field initializer already created.
            accesoDatos = new PruebaDiagnosticaDA();
        }

        //used only in unit testing
        public DataBasePruebaDiagnostica(IPruebaDiagnosticaDA toAccesoDatos) :
            base(TipoCategoriaPruebaDiagnostica.Basededatos, "Validaciones de la base de datos", "Comprueba el estado y se realizan optimizaciones sobre todas las bases de datos.")
        {
            // Uses the supplied data-access object instead of the default one, so the
            // field-collation query can be replaced.
            accesoDatos = toAccesoDatos;
        }

        #region PrivAddon Validacion 

        /// <summary>
        /// Order matters: the loading step must come first because every later check reads
        /// _listaBds. With _ProgressMax = 11, the loading step plus ten checks raise the counter to
        /// 11; it is then reset to 10 so the final "Prueba finalizada" assignment reports 11 of 11
        /// again.
        /// </summary>
        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            _ProgressMax = 11;
            _ProgresCont = 0;
            List<IResultadoPruebaDiagnostica> loListaResultados = new List<IResultadoPruebaDiagnostica>();

            _NombrePrueba = "Cargando información";
            _PruebaBase._CargarGrupos();

            _NombrePrueba = "Comprobación del collation de SQL Server del servidor";
            loListaResultados.AddRange(ComprobarCollationsServer());

            _NombrePrueba = "Comprobación de los collations de SQL Server de las bases de datos";
            loListaResultados.AddRange(ComprobarCollationsBaseDatos());

            _NombrePrueba = "Comprobación de los collations de SQL Server de los campos de las tablas";
            loListaResultados.AddRange(ComprobarCollationsCampos());

            _NombrePrueba = "Comprobación de la utilización del grupo de empresa DEMO"; 
            loListaResultados.AddRange(ComprobarEmpresaDemo());

            _NombrePrueba = "Comprobación de la existencia de las bases de datos";
            loListaResultados.AddRange(ComprobarBasesDatos());

            _NombrePrueba = "Comprobación estado de las bases de datos";
            loListaResultados.AddRange(ComprobarStatusGruposEmpresa());

            _NombrePrueba = "Comprobación número de grupos de empresa";
            loListaResultados.AddRange(ComprobarNumeroGruposEmpresa());

            _NombrePrueba = "Comprobación del tamaño de las bases de datos";
            loListaResultados.AddRange(ComprobarTamañoBasesDatos());

            _NombrePrueba = "Comprobación del índice primario de las tablas";
            loListaResultados.AddRange(ComprobarClavePrimaria());

            _NombrePrueba = "Comprobación si la tabla C_ALBVEN del add-on TPV tiene los mismos registros en gestión";
            loListaResultados.AddRange(ComprobarTablasTpv());

            // Moves the counter back one step so that the increment in the following assignment
            // lands on _ProgressMax.
            _ProgresCont = _ProgressMax-1;
            _NombrePrueba = "Prueba finalizada";
            return loListaResultados;
        }

        /// <summary>
        /// Reads the server collation and returns Correcto only when it equals
        /// SQL_Latin1_General_CP1_CI_AI after trimming.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> ComprobarCollationsServer()
        {
            DataTable loDatos = new DataTable();
            string lcSql = @"
                           select SERVERPROPERTY('collation') as 'Collation servidor'";
            bool lbOk = _PruebaBase._EjecutarConsulta(lcSql, ref loDatos);
            // If the query call reports failure, the collation becomes an empty string, which
            // differs from the expected value and so yields Error.
            string lcCollation = lbOk ? Convert.ToString(loDatos.Rows[0]["Collation servidor"]).Trim() : "";
            FUNCTIONS._DisposeDatatable(loDatos);

            TipoResultadoPruebaDiagnostica lnResultado = lcCollation != "SQL_Latin1_General_CP1_CI_AI" ? TipoResultadoPruebaDiagnostica.Error : TipoResultadoPruebaDiagnostica.Correcto;
            var lcMensaje = "El collation de SQL Server del servidor es correcto (SQL_Latin1_General_CP1_CI_AI).";
            if (lnResultado != TipoResultadoPruebaDiagnostica.Correcto)
            {
                lcMensaje = $"El collation de SQL Server del servidor no es correcto, debería se SQL_Latin1_General_CP1_CI_AI.";
            }
            // The SQL text is attached to the result alongside the message and verdict.
            var loPrbResult = _PruebaBase._CrearResultado(lcMensaje, lnResultado, lcSql);

            return new List<IResultadoPruebaDiagnostica> { loPrbResult };
        }

        /// <summary>
        /// Queries sys.databases for the existing group databases whose collation differs from
        /// Modern_Spanish_CI_AI. The rows are never read: the verdict comes only from the boolean
        /// returned by _EjecutarConsulta, with true mapped to Error and false to Correcto.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> ComprobarCollationsBaseDatos()
        {
            TipoResultadoPruebaDiagnostica lnResultado = TipoResultadoPruebaDiagnostica.Correcto;

            DataTable loDatos = new DataTable();
            // The IN list is built from the existing databases in _listaBds by
            // ComprobarCollationsBaseDatosCondicion.
            string lcSql = @"
                           SELECT name as 'Base de datos', collation_name as 'Collation'
                                  FROM sys.databases
                                  WHERE name " + ComprobarCollationsBaseDatosCondicion() + @" AND collation_name!='Modern_Spanish_CI_AI';";
            bool lbOk = _PruebaBase._EjecutarConsulta(lcSql, ref loDatos);
            FUNCTIONS._DisposeDatatable(loDatos);

            lnResultado = lbOk ? TipoResultadoPruebaDiagnostica.Error : TipoResultadoPruebaDiagnostica.Correcto;
            
            var lcMensaje = "Los collations de SQL Server a nivel de base de datos son correctos (Modern_Spanish_CI_AI).";
            if (lnResultado != TipoResultadoPruebaDiagnostica.Correcto)
            {
                lcMensaje = $"Se han detectado collations de base de datos incorrectos, debería ser Modern_Spanish_CI_AI.";
            }
            var loPrbResult = _PruebaBase._CrearResultado(lcMensaje, lnResultado, lcSql);

            return new List<IResultadoPruebaDiagnostica> { loPrbResult };
        }

        /// <summary>
        /// Builds the IN clause from every database flagged _Existe, each as a SQL string literal
        /// separated by ", "; for databases a and b this yields " in ('a', 'b')". If no database
        /// exists, the list is empty and the result is " in ()".
        /// </summary>
        private string ComprobarCollationsBaseDatosCondicion()
        {
            string lcWhere = string.Empty;
            foreach (var item in _PruebaBase._listaBds)
            {
                if (item._Existe)
                {
                    // A separator is added only once lcWhere already holds a name, so the first
                    // entry has no leading comma.
                    lcWhere = lcWhere + (!string.IsNullOrWhiteSpace(lcWhere) ? ", " : "") + DB.SQLString(item._Bd);
                }
            }
            lcWhere = " in (" + lcWhere + ")";
            return lcWhere;
        }

        /// <summary>
        /// Field-level collation check: the data-access object both builds the SQL and runs it
        /// against the helper. As in the database-level check, the verdict depends only on the
        /// returned boolean, with true giving Error.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> ComprobarCollationsCampos()
        {
            TipoResultadoPruebaDiagnostica lnResultado = TipoResultadoPruebaDiagnostica.Correcto;

            DataTable loDatos = new DataTable();
            var lcSql = ComprobarCollationsCamposCondicion();
            bool lbOk = accesoDatos.EjecutarConsultaPrueba(_PruebaBase, lcSql.ToString(), ref loDatos);
            FUNCTIONS._DisposeDatatable(loDatos);

            lnResultado = lbOk ? TipoResultadoPruebaDiagnostica.Error : TipoResultadoPruebaDiagnostica.Correcto;

            var lcMensaje = "Los collations de SQL Server a nivel de campos son correctos.";
            if (lnResultado != TipoResultadoPruebaDiagnostica.Correcto)
            {
                lcMensaje = "Se han detectado collations a nivel de campos incorrectos, debería ser Modern_Spanish_CS_AI para tipo char y Modern_Spanish_CI_AI para tipo text.";
            }
            var loPrbResult = _PruebaBase._CrearResultado(lcMensaje, lnResultado, lcSql.ToString());

            return new List<IResultadoPruebaDiagnostica> { loPrbResult };
        }

        /// <summary>
        /// Delegates SQL construction to the data-access object, which receives the helper and its
        /// database list.
        /// </summary>
        private string ComprobarCollationsCamposCondicion()
        {
            return accesoDatos.ComprobarCollationsCamposCondicion(_PruebaBase);
        }

        /// <summary>
        /// Looks for groups named "GRUPO DEMO" (case-insensitive, trimmed). With none, the result
        /// is Correcto with a "no DEMO group" message. Otherwise, if both the exercise check and
        /// the user check find no activity within 90 days for any DEMO group, the result becomes
        /// Warning saying the group is unused. If neither finding applies, the initial "used in the
        /// last 3 months" message stays with Correcto.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> ComprobarEmpresaDemo()
        {
            TipoResultadoPruebaDiagnostica lnResultado = TipoResultadoPruebaDiagnostica.Correcto;
            string lcMensaje = "Se ha detectado la utilización del grupo DEMO en los últimos 3 meses.";

            List<InfoGrupos> ltInfoGrupos = _PruebaBase._listaBds.Where(x => x._NombreGrupo.ToUpper().Trim() == "GRUPO DEMO").ToList();
            if (ltInfoGrupos.Count == 0)
            {
                lcMensaje = "No existe grupo DEMO en esta instalación.";
            }

            foreach (var loInfoGrupo in ltInfoGrupos)
            {
                // Both checks must return true; && skips the user check when the exercise check
                // fails.
                if (ComprobarEmpresaDemoEjercicio(loInfoGrupo) && ComprobarEmpresaDemoUsuario(loInfoGrupo))
                {
                    lcMensaje = "El grupo DEMO no se ha utilizado durante los últimos 3 meses.";
                    lnResultado = TipoResultadoPruebaDiagnostica.Warning;
                }
            }

            var loPrbResult = _PruebaBase._CrearResultado(lcMensaje, lnResultado);

            return new List<IResultadoPruebaDiagnostica> { loPrbResult };
        }

        //comprueba si las tablas no se han modificado en los últimos 3 meses
        private bool ComprobarEmpresaDemoEjercicio(InfoGrupos toInfoGrupo)
        {
            // Starts false, so a failed query counts as recent activity.
            bool lbOk = false;
            // Uses the group's default database (the first one with _Predeterminado set); with
            // none found the check returns false.
            string lcBd = _PruebaBase._listaBds.Where(x => x._Grupo == toInfoGrupo._Grupo && x._Predeterminado == true).Select(y=> y._Bd).FirstOrDefault()?.ToString().Trim();
            if (string.IsNullOrWhiteSpace(lcBd))
            {
                return false;
            }

            DataTable loDatos = new DataTable();
            // Takes the most recent modification date among the user tables (type 'U') of that
            // database; the name is bracket-quoted because it goes in as an identifier.
            var lcSql = "select top 1 modify_date from " + BdEntreCorchetes(lcBd) + ".sys.objects WHERE type = 'U' order by modify_date desc";
            bool lbRtn = _PruebaBase._EjecutarConsulta(lcSql, ref loDatos);
            if (lbRtn)
            {
                DateTime ldFecha = Convert.ToDateTime(loDatos.Rows[0]["modify_date"]);
                // More than 90 days since the latest table change counts as unused; for example, a
                // modification 100 days ago gives true.
                lbOk = (DateTime.Now - ldFecha).TotalDays > 90;
            }
            FUNCTIONS._DisposeDatatable(loDatos);

            return lbOk;
        }
        //comprueba si los usuarios no han trabajado en esta base de datos en los últimos 3 meses
        private bool ComprobarEmpresaDemoUsuario(InfoGrupos toInfoGrupo)
        {
            // Uses the group's database of type comunes, where the usuarios table is read; with
            // none found the check returns false.
            string lcBd = _PruebaBase._listaBds.Where(x => x._Grupo == toInfoGrupo._Grupo && x._Tipo == DataBasePruebaDiagnosticaBase.TipoBd.comunes).Select(y => y._Bd).FirstOrDefault()?.ToString().Trim();
            if (string.IsNullOrWhiteSpace(lcBd))
            {
                return false;
            }

            // Starts true, unlike the exercise check, so if the query call fails this check counts
            // as inactive.
            bool lbOk = true;
            DataTable loDatos = new DataTable();
            // Takes the latest non-null ult_fecha from the usuarios table; DB.SQLDatabaseReal
            // supplies the qualified table name for that database.
            var lcSql = "select top 1 ult_fecha from " + DB.SQLDatabaseReal(lcBd, "usuarios") + @" 
                              where ult_fecha is not null 
                              order by ult_fecha desc";
            bool lbRtn = _PruebaBase._EjecutarConsulta(lcSql, ref loDatos);
            if (lbRtn)
            {
                DateTime ldFecha = Convert.ToDateTime(loDatos.Rows[0]["ult_fecha"]);
                // Same 90-day threshold as the table-modification check.
                lbOk = (DateTime.Now - ldFecha).TotalDays > 90;
            }
            FUNCTIONS._DisposeDatatable(loDatos);

            return lbOk;
        }

        /// <summary>
        /// Reports Error when any database in the loaded list has _Existe false, naming at most
        /// five of them.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> ComprobarBasesDatos()
        {
            var ltBd = _PruebaBase._listaBds.Where(x => !x._Existe).ToList();
            // ToList never returns null, so in practice the count alone decides the verdict.
            TipoResultadoPruebaDiagnostica lnResultado = ltBd != null && ltBd.Count > 0 ? TipoResultadoPruebaDiagnostica.Error : TipoResultadoPruebaDiagnostica.Correcto;

            var lcMensaje = "No se han detectado bases de datos inexistentes.";
            if (lnResultado != TipoResultadoPruebaDiagnostica.Correcto)
            {
                string lcBd = string.Empty;
                int lnCont = 0;
                // Loop shared with the other checks: names are appended until a sixth is reached,
                // which appends " ... " instead and stops; for seven missing databases the message
                // lists five names followed by " ... ".
                foreach (var item in ltBd)
                {
                    lnCont++;
                    if (lnCont > 5)
                    {
                        lcBd = lcBd + " ... ";
                        break;
                    }
                    // Here the first name is preceded by a single space, because the list is
                    // appended directly after the colon in the message.
                    lcBd = lcBd + (!string.IsNullOrWhiteSpace(lcBd) ? ", " : " ") + item._Bd;
                }
                lcMensaje = $"Las siguientes bases de datos no existen: " + lcBd;
            }
            var loPrbResult = _PruebaBase._CrearResultado(lcMensaje, lnResultado);

            return new List<IResultadoPruebaDiagnostica> { loPrbResult };
        }

        /// <summary>
        /// Runs sp_helpdb through DB directly, so it inspects every database on the server, not
        /// only those in the group list. Any database whose status text does not begin with the
        /// ONLINE / READ_WRITE / MULTI_USER prefix is listed, at most five names, as a Warning.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> ComprobarStatusGruposEmpresa()
        {
            IResultadoPruebaDiagnostica loPrbResult = new ResultadoPruebaDiagnostica();
            string lcMensaje = string.Empty;
            DataTable ldt = new DataTable();
            string sp = "sp_helpdb";
            // A failed call, a null table or an empty result all take the else branch, which
            // reports the DB error message as a Warning.
            if (DB.SQLExec(sp, ref ldt) && ldt != null && ldt.Rows.Count > 0)
            {  
                //NOTA: seleccionamos todas aquellas bds que su campo STATUS no comience por:
                //Status=ONLINE, Updateability=READ_WRITE, UserAccess=MULTI_USER
                List<string> lcBds = ldt.AsEnumerable().Where(x => !x.Field<string>("status").StartsWith("Status=ONLINE, Updateability=READ_WRITE, UserAccess=MULTI_USER")).Select(y => y.Field<string>("name")).ToList();
                string lcBd = string.Empty;
                int lnCont = 0;
                foreach (var item in lcBds)
                {
                    lnCont++; 
                    if (lnCont > 5)
                    {
                        lcBd = lcBd + " ... ";
                        break;
                    }
                    lcBd = lcBd + (!string.IsNullOrWhiteSpace(lcBd) ? ", " : "") + item;
                }
                // An empty name list means every database matched the expected status prefix.
                if (string.IsNullOrWhiteSpace(lcBd))
                {
                    lcMensaje = "El estado de las bases de datos es correcto.";
                    loPrbResult = _PruebaBase._CrearResultado(lcMensaje, TipoResultadoPruebaDiagnostica.Correcto, sp);
                }
                else
                {
                    lcMensaje = "El estado de las siguientes bases de datos no está correcto : " + lcBd;
                    loPrbResult = _PruebaBase._CrearResultado(lcMensaje, TipoResultadoPruebaDiagnostica.Warning, sp);
                }
            }
            else 
            {
                lcMensaje = "Se ha producido un error en la consulta " + DB.Error_Message;
                loPrbResult = _PruebaBase._CrearResultado(lcMensaje, TipoResultadoPruebaDiagnostica.Warning, sp);
            }
          

            
            return new List<IResultadoPruebaDiagnostica> { loPrbResult };
        }

        /// <summary>
        /// Counts distinct _Grupo values in the database list; 30 or fewer is Correcto, and 31 or
        /// more gives a Warning.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> ComprobarNumeroGruposEmpresa()
        {
            IResultadoPruebaDiagnostica loPrbResult = new ResultadoPruebaDiagnostica();
            string lcMensaje = string.Empty;
            int lnGrupos = _PruebaBase._listaBds.GroupBy(x => x._Grupo).ToList().Count;

            if (lnGrupos > 30)
            {
                lcMensaje = "Se han detectado " + lnGrupos.ToString().Trim() + " grupos de empresa. La cantidad de grupos de empresa puede afectar al rendimiento de la aplicación.";
                loPrbResult = _PruebaBase._CrearResultado(lcMensaje, TipoResultadoPruebaDiagnostica.Warning);
            }
            else
            {
                lcMensaje = "La cantidad de grupos de empresa es correcta (" + lnGrupos.ToString().Trim()+ ").";
                loPrbResult = _PruebaBase._CrearResultado(lcMensaje, TipoResultadoPruebaDiagnostica.Correcto);
            }
            
            return new List<IResultadoPruebaDiagnostica> { loPrbResult };
        }


        /// <summary>
        /// Only runs the size query when SqlServer_Express returns true; otherwise it returns a
        /// single Warning saying the check applies to Express editions only.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> ComprobarTamañoBasesDatos()
        {
            IResultadoPruebaDiagnostica loPrbResult = new ResultadoPruebaDiagnostica();
            string lcMensaje = string.Empty;

            if (!SqlServer_Express())
            {
                lcMensaje = "Esta prueba solamente se realiza en una versión EXPRESS de SQLSERVER";
                loPrbResult = _PruebaBase._CrearResultado(lcMensaje, TipoResultadoPruebaDiagnostica.Warning);
                return new List<IResultadoPruebaDiagnostica> { loPrbResult };
            }

            StringBuilder lcSql = new StringBuilder();
            DataTable ldt = new DataTable();         

            // The SQL is rebuilt from scratch inside the helper, which allocates a new
            // StringBuilder through the ref parameter.
            ComprobarTamañoBasesDatosCondicion(ref lcSql);
            if (_PruebaBase._EjecutarConsulta(lcSql.ToString(), ref ldt))
            {
                // Flags databases whose summed size is above 7, that is 8 GB or more after integer
                // truncation; the names are capped at five as in the other checks.
                List<string> lcBds = ldt.AsEnumerable().Where(x => x.Field<int>("Tamaño GB") > 7).Select(y => y.Field<string>("Base de datos")).ToList();
                string lcBd = string.Empty;
                int lnCont = 0;
                foreach (var item in lcBds)
                {
                    lnCont++;
                    if (lnCont > 5)
                    {
                        lcBd = lcBd + " ... ";
                        break;
                    }
                    lcBd = lcBd + (!string.IsNullOrWhiteSpace(lcBd) ? ", " : "") + item;
                }
                if (string.IsNullOrWhiteSpace(lcBd))
                {
                    lcMensaje = "El tamaño de las bases de datos es correcto.";
                    loPrbResult = _PruebaBase._CrearResultado(lcMensaje, TipoResultadoPruebaDiagnostica.Correcto, lcSql.ToString());
                }
                else
                {
                    lcMensaje = "El tamaño de las siguientes bases de datos está cerca del límite (10Gb) : " + lcBd;
                    loPrbResult = _PruebaBase._CrearResultado(lcMensaje, TipoResultadoPruebaDiagnostica.Warning, lcSql.ToString());
                }
            }
            else
            {
                lcMensaje = "Se ha producido un error en la consulta " + DB.Error_Message;
                loPrbResult = _PruebaBase._CrearResultado(lcMensaje, TipoResultadoPruebaDiagnostica.Warning, lcSql.ToString());
            }

            return new List<IResultadoPruebaDiagnostica> { loPrbResult };
        }

        /// <summary>
        /// Reads the server's EditionID and returns false only when the query succeeds and the
        /// value differs from the fixed identifier string; if the query call fails, it returns
        /// true.
        /// </summary>
        private bool SqlServer_Express()
        {
            DataTable ldt = new DataTable();
            string lcSql = "select serverproperty('EditionID') as edition";
            if (_PruebaBase._EjecutarConsulta(lcSql, ref ldt))
            {
                if (Convert.ToString(ldt.Rows[0]["edition"]).Trim() != "-1592396055")
                {
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Emits one SELECT per existing database, joined by UNION, each summing data and log file
        /// sizes from that database's sys.database_files. size is in 8 KB pages, so
        /// size*8/1024/1024 converts to whole GB; the division is done per file before summing, so
        /// 1,000,000 pages gives 7 and 1,048,576 pages gives 8.
        /// </summary>
        private void ComprobarTamañoBasesDatosCondicion(ref StringBuilder tcWhere)
        {
            tcWhere = new StringBuilder();

            foreach (var item in _PruebaBase._listaBds)
            {
                if(item._Existe)
                {
                    // UNION is placed before every SELECT except the first, detected by the
                    // builder still being blank.
                    tcWhere.Append($@"
                                    {(!string.IsNullOrWhiteSpace(tcWhere.ToString()) ? " UNION " : "")}
                                    SELECT {DB.SQLString(item._Bd)} as 'Base de datos', sum(size*8/1024/1024) AS 'Tamaño GB'
                                    FROM {BdEntreCorchetes(item._Bd)}.sys.database_files
                                    where LOWER(name) like '%_log' or LOWER(name) like '%_dat'
                                    ");
                }
            }

        }

        /// <summary>
        /// Lists tables without a primary key across all existing databases as "database!table", at
        /// most five, as a Warning; an empty result is Correcto, and a failed query is reported as
        /// a Warning with the DB error.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> ComprobarClavePrimaria()
        {
            IResultadoPruebaDiagnostica loPrbResult = new ResultadoPruebaDiagnostica();
            string lcMensaje = string.Empty;

            StringBuilder lcSql = new StringBuilder();
            DataTable ldt = new DataTable();

            ComprobarClavePrimariaCondicion(ref lcSql);
            if (_PruebaBase._EjecutarConsulta(lcSql.ToString(), ref ldt))
            {
                List<string> lcBds = ldt.AsEnumerable().Select(y => y.Field<string>("Tabla")).ToList();
                string lcBd = string.Empty;
                int lnCont = 0;
                foreach (var item in lcBds)
                {
                    lnCont++;
                    if (lnCont > 5)
                    {
                        lcBd = lcBd + " ... ";
                        break;
                    }
                    lcBd = lcBd + (!string.IsNullOrWhiteSpace(lcBd) ? ", " : "") + item;
                }
                if (string.IsNullOrWhiteSpace(lcBd))
                {
                    lcMensaje = "Todas las tablas tiene índice primario.";
                    loPrbResult = _PruebaBase._CrearResultado(lcMensaje, TipoResultadoPruebaDiagnostica.Correcto, lcSql.ToString());
                }
                else
                {
                    lcMensaje = "Las siguientes tablas no tienen índice primario: " + lcBd;
                    loPrbResult = _PruebaBase._CrearResultado(lcMensaje, TipoResultadoPruebaDiagnostica.Warning, lcSql.ToString());
                }
            }
            else
            {
                lcMensaje = "Se ha producido un error en la consulta " + DB.Error_Message;
                loPrbResult = _PruebaBase._CrearResultado(lcMensaje, TipoResultadoPruebaDiagnostica.Warning, lcSql.ToString());
            }

            return new List<IResultadoPruebaDiagnostica> { loPrbResult };
        }

        /// <summary>
        /// One SELECT per existing database, joined by UNION: tables from sys.tables are
        /// left-joined to the primary-key indexes of the same database, and those with no match are
        /// returned.
        /// </summary>
        private void ComprobarClavePrimariaCondicion(ref StringBuilder tcWhere)
        {
            tcWhere = new StringBuilder();


            foreach (var item in _PruebaBase._listaBds)
            {
                if (item._Existe)
                {
                    // The COLLATE clauses give every branch's name column one collation, so the
                    // name join and the UNION across databases compare values consistently.
                    tcWhere.Append($@"
                                    {(!string.IsNullOrWhiteSpace(tcWhere.ToString()) ? " UNION " : "")}
                                        select {DB.SQLString(item._Bd + "!")}+tab.name COLLATE Modern_Spanish_CS_AI as 'Tabla' from {BdEntreCorchetes(item._Bd)}.sys.tables tab 
                                        left join (
                                        SELECT t.name COLLATE Modern_Spanish_CS_AI as tabla, i.name COLLATE Modern_Spanish_CS_AI as indice 
                                                                   FROM  {BdEntreCorchetes(item._Bd)}.sys.indexes i 
                                                                   INNER JOIN  {BdEntreCorchetes(item._Bd)}.sys.tables t ON t.object_id = i.object_id 
                                                                   WHERE i.is_primary_key = 1) as pk
                                        on tab.name = pk.tabla
                                        where pk.indice is null
                                    ");
                }
            }

        }

        /// <summary>
        /// Runs the TPV comparison once for each group that has a comunes database; the per-group
        /// calls append to a shared row list and to a combined SQL text by reference. Any listed
        /// row gives a Warning, otherwise Correcto.
        /// </summary>
        private IEnumerable<IResultadoPruebaDiagnostica> ComprobarTablasTpv()
        {
            IResultadoPruebaDiagnostica loPrbResult = new ResultadoPruebaDiagnostica();
            string lcMensaje = string.Empty;
            string lcLista = string.Empty;
            string lcSql = string.Empty;

            var ltGrupos = _PruebaBase._listaBds.Where(x => x._Tipo == DataBasePruebaDiagnosticaBase.TipoBd.comunes).Select(y => y._Grupo).ToList();
            foreach (var item in ltGrupos)
            {
                ComprobarTablasTpvGrupo(item, ref lcLista, ref lcSql);
            }

            if (string.IsNullOrWhiteSpace(lcLista))
            {
                lcMensaje = "No se han encontrado incoherencias en la tabla C_ALBVEN del add-on de TPV.";
                loPrbResult = _PruebaBase._CrearResultado(lcMensaje, TipoResultadoPruebaDiagnostica.Correcto, lcSql);
            }
            else
            {
                lcMensaje = "Se han encontrado incoherencias en la tabla C_ALBVEN del add-on de TPV.";
                loPrbResult = _PruebaBase._CrearResultado(lcMensaje, TipoResultadoPruebaDiagnostica.Warning, lcSql);
            }

            return new List<IResultadoPruebaDiagnostica> { loPrbResult };
        }

        /// <summary>
        /// For one group, compares the C_ALBVEN table of the TPV add-on database with c_albven in
        /// the group's default exercise database and collects TPV rows of that exercise with no
        /// matching empresa/numero/letra in the latter. It is skipped when either database is not
        /// found in the list.
        /// </summary>
        private void ComprobarTablasTpvGrupo(string tcGrupo, ref string tcLista, ref string tcSql)
        {
            string lcSql = string.Empty;
            // The exercise database and its exercise value come from the same filter (type
            // ejercicio, default flag set), so both refer to the same entry.
            var lcBdGestion = _PruebaBase._listaBds.Where(x => x._Grupo == tcGrupo && x._Tipo == DataBasePruebaDiagnosticaBase.TipoBd.ejercicio && x._Predeterminado == true)
                                    .Select(y => y._Bd).FirstOrDefault()?.ToString().Trim();
            var lcEjercicioGestion = _PruebaBase._listaBds.Where(x => x._Grupo == tcGrupo && x._Tipo == DataBasePruebaDiagnosticaBase.TipoBd.ejercicio && x._Predeterminado == true)
                                    .Select(y => y._Ejercicio).FirstOrDefault()?.ToString().Trim();
            var lcBdTpv = _PruebaBase._listaBds.Where(x => x._Grupo == tcGrupo && x._Tipo == DataBasePruebaDiagnosticaBase.TipoBd.addon && x._Addon == "TPV")
                                    .Select(y => y._Bd).FirstOrDefault()?.ToString().Trim();
            if (!string.IsNullOrWhiteSpace(lcBdGestion) && !string.IsNullOrWhiteSpace(lcBdTpv))
            {
                DataTable ldt = new DataTable();
                lcSql = $@"
                          select {DB.SQLString(tcGrupo)} as 'Grupo Empresa', tpv.ejercicio as 'Ejercicio', tpv.empresa as 'Empresa', tpv.numero as 'Numero', tpv.letra as 'Letra'
                          from{BdEntreCorchetes(lcBdTpv)}.DBO.C_ALBVEN tpv
                          left join {BdEntreCorchetes(lcBdGestion)}.DBO.c_albven ges ON tpv.EMPRESA = ges.EMPRESA and tpv.NUMERO = ges.numero and tpv.letra = ges.letra
                          where ejercicio = {DB.SQLString(lcEjercicioGestion)} and ges.numero is null";
                // Only successful queries are added to the combined SQL, chained with UNION
                // between groups.
                if (_PruebaBase._EjecutarConsulta(lcSql, ref ldt))
                {
                    if (string.IsNullOrWhiteSpace(tcSql))
                    {
                        tcSql = lcSql;
                    }
                    else
                    {
                        tcSql = tcSql + Environment.NewLine + " UNION " + Environment.NewLine + lcSql;
                    }

                    // The counter restarts for each group, so up to five rows per group are added
                    // before " ..." is appended.
                    int lnCont = 0;
                    foreach (DataRow item in ldt.Rows)
                    {
                        lnCont++;
                        if (lnCont > 5)
                        {
                            tcLista = tcLista + " ...";
                            break;
                        }
                        // When the list is still blank, the row adds "Grupo: " followed by the
                        // group, exercise, company, letter and number; once the list holds text,
                        // each later row adds only ", ".
                        tcLista = tcLista + (!string.IsNullOrWhiteSpace(tcLista) ? ", " : "Grupo: " + tcGrupo + Convert.ToString(item["Ejercicio"]).Trim() + " " + Convert.ToString(item["Empresa"]).Trim() + Convert.ToString(item["Letra"]).Trim() + " " + Convert.ToString(item["Numero"]).Trim());
                    }
                }
            }
        }

        #endregion

        #region PrivAddon Utility

        /// <summary>
        /// Reports the pre-incremented step, the total and the current step name to the base
        /// class's progress callback.
        /// </summary>
        private void ActuaProgress()
        {
            _ActuaProgress(++_ProgresCont, _ProgressMax, _PruebaBase._NombreResult);
        }

        /// <summary>
        /// Quotes a name as a bracketed SQL Server identifier, doubling any closing bracket; "a]b"
        /// becomes "[a]]b]".
        /// </summary>
        private static string BdEntreCorchetes(string tcBd)
        {
            return "[" + tcBd.Replace("]", "]]") + "]";
        }

        #endregion#
    }
}
