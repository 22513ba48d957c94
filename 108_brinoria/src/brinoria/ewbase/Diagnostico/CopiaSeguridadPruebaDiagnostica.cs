/*
 * Runs a diagnostic over the company groups of the current common database and returns one result
 * saying whether every checked group has complete backup settings and a writable backup folder.
 * Ejecutar resets the shared state and calls ComprobarGrupoEmpresas. That method loads each group
 * into _oGrupoEmp and calls ComprobarGrupo, which records one row per group through Resultado.
 * Resultado raises _ExisteError on failure and appends a SELECT to _SqlResult, which becomes the
 * result's Query. DataBasePruebaDiagnosticaBase is a separate helper that collects each group's
 * common, ejercicio and addon databases into _listaBds and builds results and runs queries.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;

using brinoria.db;
using brinoria.@global;
using brinoria.functions;

using brinoria.DiagnosticoAutomatico;
using brinoria.DiagnosticoAutomatico.Diagnosticos;

namespace brinoria.ewbase.Diagnostico
{
    #region Pruebas diagnósticas a nivel de base de datos.

    #region Comprobar las copias de seguridad
    public class CopiaSeguridadPruebaDiagnostica : PruebaDiagnostica
    {
        /// <summary>
        /// Rebuilt on every Ejecutar call; Ejecutar ends up returning a single summary result in
        /// it.
        /// </summary>
        private List<IResultadoPruebaDiagnostica> _Resultados;
        private string _DescResult = string.Empty;
        private string _MsgError = string.Empty;
        private TipoResultadoPruebaDiagnostica _TipoResultado;
        private TipoCategoriaPruebaDiagnostica _Categoria = TipoCategoriaPruebaDiagnostica.Configuracion;
        /// <summary>
        /// Upper bound for progress, set to the number of group rows before the loop starts.
        /// </summary>
        private int _ProgressMax;
        /// <summary>
        /// Pre-incremented by ActuaProgress, so the first group is reported as step 1.
        /// </summary>
        private int _ProgresCont;
        /// <summary>
        /// Set by Resultado on any failed group; Ejecutar reads it to choose Correcto or Warning.
        /// </summary>
        private bool _ExisteError;
        /// <summary>
        /// Group currently being checked; ComprobarGrupo and Resultado read it, so it must be set
        /// before either is called.
        /// </summary>
        private GrupoEmpresa _oGrupoEmp;
        /// <summary>
        /// Accumulates one SELECT per checked group, joined with UNION, so the rows can be listed
        /// by running the query.
        /// </summary>
        private string _SqlResult = string.Empty;

        /// <summary>
        /// Comprueba las copias de seguridad
        /// </summary>
        public CopiaSeguridadPruebaDiagnostica() : base(TipoCategoriaPruebaDiagnostica.Configuracion, "Validaciones de copias de seguridad", "Comprueba la configuración de las copias de seguridad.")
        {
        }

        /// <summary>
        /// Ejecuta la comprobación de las copias de seguridad de los grupos.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            this._Resultados = new List<IResultadoPruebaDiagnostica>();
            _SqlResult = string.Empty;
            // Both must be cleared here, otherwise a second run would keep the first run's rows
            // and error flag.
            _ExisteError = false;

            ComprobarGrupoEmpresas();


            if (!_ExisteError)
            {
                _DescResult = "Todos los grupos tienen configuradas las copias de seguridad correctamente.";
                _TipoResultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
            {
                _DescResult = "Existen grupos que no tienen configuradas las copias de seguridad.";
                _TipoResultado = TipoResultadoPruebaDiagnostica.Warning;
            }
            ResultadoPruebaDiagnostica loR = new ResultadoPruebaDiagnostica
            {
                Categoria = _Categoria,
                Nombre = "Comprobación configuración de la copia de seguridad",
                Descripcion = _DescResult,
                Resultado = _TipoResultado,
                Query = _SqlResult
            };
            _Resultados.AddRange(new List<IResultadoPruebaDiagnostica>() { loR });
            // Sets the counter one below the maximum so the pre-increment in ActuaProgress reports
            // the bar as full (max of max).
            _ProgresCont = _ProgressMax - 1;
            ActuaProgress("Prueba finalizada");

            return _Resultados;
        }

        #region Comprobar que los grupos de empresa estén configurados para copia de seguridad correctamente.
        private void ComprobarGrupoEmpresas()
        {
            // Takes the four characters after the first four of the trimmed common database name,
            // for example "COMU1234" gives "1234"; names shorter than eight characters make
            // Substring throw.
            string lcRaiz = GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4));
            DataTable ldt = GrupoempTools.ObtenerTodosLosGrupos(lcRaiz);
            
            _ProgressMax = ldt.Rows.Count;
            _ProgresCont = 0;
            _oGrupoEmp = new GrupoEmpresa(lcRaiz);
            // The root group is always checked first, before any other row.
            ComprobarGrupo();

            // When the root group has _CopiaTodos set, only the root is checked and the other
            // groups are skipped.
            if (!_oGrupoEmp._CopiaTodos)
            {
                foreach (DataRow ldr in ldt.Rows)
                {
                    string lcCodigo = Convert.ToString(ldr["codigo"]).Trim();
                    // Skips the root so it is not checked and reported twice.
                    if (lcCodigo != lcRaiz)
                    {
                        _oGrupoEmp = new GrupoEmpresa(lcCodigo);
                        ComprobarGrupo();
                    }
                }
            }

            // Cleared so no stale group remains after the walk.
            _oGrupoEmp = null;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, so each group gets exactly
        /// one row in _SqlResult: either its first missing setting or "Configurado correctamente".
        /// </summary>
        private bool ComprobarGrupo()
        {
            ActuaProgress("Grupo: " + _oGrupoEmp._Codigo + " " + _oGrupoEmp._Nombre);

            // Passes if either _Copia or _CopiaTodos is set.
            if (!_oGrupoEmp._Copia && !_oGrupoEmp._CopiaTodos)
            {
                Resultado(false, "No está configurada la copia de seguridad.");
                return false;
            }

            if (_oGrupoEmp._CopiaNumCopias == 0)
            {
                Resultado(false, "No está configurado el número de copias de seguridad.");
                return false;
            }

            if (_oGrupoEmp._CopiaNumCopias == 0 || string.IsNullOrWhiteSpace(_oGrupoEmp._CopiaHora))
            {
                Resultado(false, "No está configurada la hora de la copia de seguridad.");
                return false;
            }

            // At least one weekday flag must be set.
            if (!(_oGrupoEmp._CopiaLunes || _oGrupoEmp._CopiaMartes || _oGrupoEmp._CopiaMiercoles || _oGrupoEmp._CopiaJueves || _oGrupoEmp._CopiaViernes || _oGrupoEmp._CopiaSabado || _oGrupoEmp._CopiaDomingo))
            {
                Resultado(false, "No está configurado el dia de la semana a realizar la copia de seguridad.");
                return false;
            }

            // Runs last because it touches the file system; a failure here means the folder is
            // empty or could not be written to.
            if (!ComprobarGrupoRuta(_oGrupoEmp._RutaLocalCopia))
            {
                Resultado(false, "La ruta de la copia no es correcta.");
                return false;
            }

            Resultado(true);
            return true;
        }

        /// <summary>
        /// Tests the folder by creating a timestamped file (pattern yyyyMMdd_HHmmss) and then
        /// deleting it. Returns false for a blank path or when creating the file throws or leaves
        /// no file.
        /// </summary>
        private bool ComprobarGrupoRuta(string tcRuta)
        {
            bool lbError = false;
            if (string.IsNullOrWhiteSpace(tcRuta))
                return false;

            string lcRutaCopy = Path.Combine(tcRuta, "_CopiaTest" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt");
            try
            {
                //Comprobamos crear archivo.
                StreamWriter sw = new StreamWriter(lcRutaCopy, true);
                lbError = !File.Exists(lcRutaCopy);
                sw.Close();
            }
            catch
            {
                lbError = true;
            }

            try
            {
                //Comprobamos borrar.
                File.Delete(lcRutaCopy);
            }
            catch
            {

            }
            //si no existe el archivo hay un error.
            return !lbError;
        }
        #endregion

        #region Actualización del progreso.
        /// <summary>
        /// Adds one literal row to _SqlResult for the current group. On success the message is
        /// replaced with "Configurado correctamente". A failure also sets _ExisteError.
        /// </summary>
        private void Resultado(bool llOk, string tcMessage = "")
        {
            // UNION is added only from the second row on; for two groups the text is "SELECT ...
            // UNION" followed by "SELECT ...".
            if (!string.IsNullOrWhiteSpace(_SqlResult))
            {
                _SqlResult = _SqlResult + " UNION " + Environment.NewLine;
            }
            tcMessage = llOk ? "Configurado correctamente" : tcMessage;
            _SqlResult = _SqlResult + "SELECT '" + EscaparSql(_oGrupoEmp._Codigo) + "' as 'Grupo Empresa', '" + EscaparSql(_oGrupoEmp._Nombre) + "' as 'Nombre', '" + EscaparSql(tcMessage) + "' as 'Resultado prueba'" + Environment.NewLine;
            if (!llOk)
            {
                _ExisteError = true;
            }
           
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL literal; O'Neil becomes O''Neil,
        /// and null becomes an empty string.
        /// </summary>
        private static string EscaparSql(string tcValor)
        {
            return (tcValor ?? string.Empty).Replace("'", "''");
        }

        private void ActuaProgress(string tcMsg)
        {
            _ActuaProgress(++_ProgresCont, _ProgressMax, tcMsg);
        }
        #endregion
    }
    #endregion
    #endregion

    /// <summary>
    /// Shared helper for database-level diagnostics; _CargarGrupos must run before _listaBds is
    /// read.
    /// </summary>
    public class DataBasePruebaDiagnosticaBase
    {
        public enum TipoBd { vacio, comunes, ejercicio, addon};
        public List<InfoGrupos> _listaBds;
        public TipoCategoriaPruebaDiagnostica _Categoria = TipoCategoriaPruebaDiagnostica.Basededatos;
        public string _NombreResult = string.Empty;

        public DataBasePruebaDiagnosticaBase()
        {
            
        }

        /// <summary>
        /// Fills _listaBds with the databases of every group under the root and always returns
        /// true.
        /// </summary>
        public bool _CargarGrupos()
        {
            _listaBds = new List<InfoGrupos>();
            DataTable ltGruposRes;
            var lcRaiz = GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4));
            ltGruposRes = GrupoempTools.ObtenerTodosLosGrupos(lcRaiz);

            foreach (DataRow loRow in ltGruposRes.Rows)
            {
                CargarInfoGrupo(Convert.ToString(loRow["codigo"]), Convert.ToString(loRow["nombre"]));
            }
            FUNCTIONS._DisposeDatatable(ltGruposRes);

            return true;
        }

        public ResultadoPruebaDiagnostica _CrearResultado(string tcDesc, TipoResultadoPruebaDiagnostica toResultado, string tcQuery = "")
        {
            return new ResultadoPruebaDiagnostica()
            {
                Categoria = _Categoria,
                Nombre = _NombreResult,
                Descripcion = tcDesc,
                Resultado = toResultado,
                Query = tcQuery
            };
        }

        /// <summary>
        /// Resolves the main common database name by trying wc_ComunesPripal, then
        /// wc_ComunesActual, then "COMU" plus the root code taken from DB.DbComunes. Returns ""
        /// when none of these is available.
        /// </summary>
        public string _ObtenerComunesPripal()
        {
            string lcDatabase = "";
            string lcComunesPripal = Convert.ToString(EW_GLOBAL._GetVariable("wc_ComunesPripal"));
            if (string.IsNullOrWhiteSpace(lcComunesPripal))
            {
                lcComunesPripal = Convert.ToString(EW_GLOBAL._GetVariable("wc_ComunesActual"));
            }
            if (!string.IsNullOrWhiteSpace(lcComunesPripal))
            {
                return lcComunesPripal;
            }
            if (!string.IsNullOrWhiteSpace(DB.DbComunes))
            {
                lcDatabase = GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4));

                // If the root code is blank, no prefix is added and that code is returned as it
                // is.
                if (!string.IsNullOrEmpty(lcDatabase.Trim()))
                {
                    lcDatabase = "COMU" + lcDatabase;
                }
            }
            else
            {
                return "";
            }
            return lcDatabase;
        }

        /// <summary>
        /// Returns true only when the query succeeds and yields at least one row; tdTemp always
        /// receives a new table first, so callers never see old rows.
        /// </summary>
        public bool _EjecutarConsulta(string tcSql, ref DataTable tdTemp)
        {
            tdTemp = new DataTable();
            if (DB.SQLExec(tcSql, ref tdTemp) && tdTemp != null && tdTemp.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Groups whose COMU database does not exist are skipped. When the EJERCICI and MODULOS
        /// query returns rows, it adds one comunes entry followed by one entry per row. Always
        /// returns true.
        /// </summary>
        private bool CargarInfoGrupo(string tcCodigo, string tcNombre)
        {
            string lcDb = "COMU" + tcCodigo.Trim();
            if (!DB.SQLDatabaseExist(lcDb)) { return true; }
            // Quotes are doubled because code and name are spliced into the SQL as literals.
            string lcCodigoSql = tcCodigo.Replace("'", "''");
            string lcNombreSql = (tcNombre ?? string.Empty).Replace("'", "''");
            DataTable ltModulos = new DataTable();
            if (DB.SQLExec(@"
                           select '" + lcCodigoSql + "' as grupo, '" + lcNombreSql + @"' as nombregrupo, 'ejercicio' as tipo, conexion as bd, 
                                   '' as addon, predet as predeterminado, [any] as ejercicio 
                                   from " + DB.SQLDatabase(lcDb, "EJERCICI") + @"
                           union
                           select '" + lcCodigoSql + "' as grupo, '" + lcNombreSql + @"' as nombregrupo,  'addon' as tipo, nom_conex as bd, 
                                   nombre as addon, 0 as predeterminado, '' as ejercicio 
                                   from " + DB.SQLDatabase(lcDb, "MODULOS"), ref ltModulos) && ltModulos != null && ltModulos.Rows.Count > 0)
            {
                _listaBds.Add(new InfoGrupos(tcCodigo, tcNombre, TipoBd.comunes, lcDb));
                foreach (DataRow ldRow in ltModulos.Rows)
                {
                    _listaBds.Add(new InfoGrupos(ldRow));
                }
            }

            FUNCTIONS._DisposeDatatable(ltModulos);

            return true;
        }
    }

}
