/*
 * Builds a SQL Server database for one alias from per-table script files and records the created
 * tables in the group's bookkeeping. _CrearBaseDatos runs the steps in a fixed order: input
 * checks, loading each table's .sql and .insert files into per-table buffers, creating the
 * database, running the create and then the insert scripts table by table, and computing
 * checksums. Each loaded script ends with a separator and passes through FormatearSql, which fills
 * the {dbalias} and {LEN_...} placeholders, before it is split and executed through DB. Errors go
 * to NotificarError, and each step returns false to stop the sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using Instalador.Clases;
using static Instalador.Clases.VerificarGrupos;

namespace Instalador.Clases
{
    public class CreateBd : VerificarBase
    {

        #region DECLARACIONES
        /// <summary>
        /// Load-only mode: the check that the database does not yet exist and the call to create it
        /// are skipped, so scripts run against an existing database.
        /// </summary>
        bool _SoloCargarSql = false;

        private CreateBDChecksums _oCreateBDChecksums;
        /// <summary>
        /// Created lazily on first use, which is only when checksums are calculated at the end of
        /// the process.
        /// </summary>
        private CreateBDChecksums _CreateBDChecksums
        {
            get
            {
                if (_oCreateBDChecksums == null)
                    _oCreateBDChecksums = new CreateBDChecksums();
                return _oCreateBDChecksums;
            }
        }


        string _NombreBd = string.Empty;//Distribuciones
        string _NombreAlias = string.Empty;//Gestion
        List<Tabla> _lstTablas = new List<Tabla>();
        /// <summary>
        /// Set in Comprobaciones to the same list instance held by the group entry for this
        /// database, so tables added in CrearTablas are recorded in the group directly.
        /// </summary>
        List<Tabla> _lstTablasGrupo = new List<Tabla>();        
        Grupo _Grupo = new Grupo();
        /// <summary>
        /// Principal fields of the group, with one field kept per distinct _KeyLen; their lengths
        /// replace the {LEN_...} placeholders.
        /// </summary>
        List<Campo> _lstClaves = new List<Campo>();
        string _RutaFicheros = string.Empty;

        private StringBuilder _SqlCrear = new StringBuilder();
        private StringBuilder _SqlInsert = new StringBuilder();

        /// <summary>
        /// Appended after every loaded file so that EjecutarInstruccion can split the combined text
        /// and run each file as a separate command.
        /// </summary>
        private string _CadenaSep = "##!&!#!&#!&##";
        private GrupoTabla _GrupoTabla = new GrupoTabla();


        #endregion

        public CreateBd(string tcAlias, string tcNombreBd, List<Tabla> tstTablas, Grupo toGrupo, bool tlSoloCargarSql)
        {
            _NombreAlias = tcAlias;
            _NombreBd = tcNombreBd;
            _lstTablas = tstTablas;
            _Grupo = toGrupo;

            _SoloCargarSql = tlSoloCargarSql;
        }

        /// <summary>
        /// Función para crear las bases de datos
        /// </summary>
        /// <returns></returns>
        public Boolean _CrearBaseDatos()
        {
            // Comprobaciones must run first because it binds _lstTablasGrupo and _RutaFicheros,
            // which the later steps use.
            if (!this.Comprobaciones())
                return false;

            // GroupBy keeps the first principal field for each _KeyLen, so duplicated keys yield a
            // single substitution value.
            _lstClaves = (from Campo x in _Grupo._Campos where (x._Principal) select x).GroupBy(dr => dr._KeyLen).Select(g => g.First()).ToList();

            if (!CargarFicherosSql())
                return false;

            if (!Crear())
                return false;

            if (!CrearTablas(_NombreBd))
                return false;

            if (!CalcularChecksums())
                return false;


            return true;
        }


        /// <summary>
        /// Función de verificación de las variables de entrada
        /// </summary>
        /// <returns></returns>
        private Boolean Comprobaciones()
        {
            if (string.IsNullOrWhiteSpace(_NombreAlias))
            {
                NotificarError("El nombre del alias no está definido.");
                return false;
            }

            if (string.IsNullOrWhiteSpace(_NombreBd))
            {
                NotificarError("El nombre de la base de datos no está definido.");
                return false;
            }

            if (_lstTablas == null || _lstTablas.Count == 0)
            {
                NotificarError("No existen tablas a crear.");
                return false;
            }

            // Checks that the install path is set before it is combined into the script folder
            // path further down.
            if (string.IsNullOrWhiteSpace(Params._Rutainstall))
            {
                NotificarError("La ruta de instalación no está definida.");
                return false;
            }

            // Looks up the group entry whose database name matches exactly (case-sensitive). If
            // there is none, an empty one is created and registered so that created tables have
            // somewhere to be recorded.
            _GrupoTabla = _Grupo._BdsTablas.AsEnumerable().Where<GrupoTabla>(a => string.Compare(a._bd, _NombreBd) == 0).FirstOrDefault();
            if (_GrupoTabla == null)
            {
                _lstTablasGrupo = new List<Tabla>();
                _GrupoTabla = new GrupoTabla(_NombreBd, _lstTablasGrupo);
                _Grupo._BdsTablas.Add(_GrupoTabla);
            }
            else
                _lstTablasGrupo = _GrupoTabla._lstTablas;

            // In load-only mode the database is expected to exist, so its existence is not treated
            // as an error.
            if (!_SoloCargarSql && DB._SQLDatabaseExist(_NombreBd))
            {
                NotificarError("La base de datos ya existe.");
                return false;
            }

            // Scripts are read from <install>/version/sql/<alias>; the folder must exist or the
            // whole process stops here.
            _RutaFicheros = Path.Combine(Params._Rutainstall, "version", "sql", _NombreAlias);
            if (string.IsNullOrWhiteSpace(_RutaFicheros) || !Directory.Exists(_RutaFicheros))
            {
                NotificarError("La ruta de los ficheros no es correcta.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Función para cargar los ficheros de creación de tablas y registros
        /// insert
        /// </summary>
        /// <returns></returns>
        private Boolean CargarFicherosSql()
        {
            // Rebuilt on each call so that a repeated load does not accumulate text from a
            // previous run.
            _SqlCrear = new StringBuilder();
            _SqlInsert = new StringBuilder();

            foreach (Tabla lTabla in _lstTablas)
            {
                bool llCargadoInsert = false;

                // The codpos insert file is loaded only during a full install; in other process
                // types codpos keeps its existing rows.
                if (!(lTabla._Tabla.ToLower() == "codpos" && Params._AssemblyTipo != TipoProceso.Instalar))
                {
                    if (lTabla._EsNueva || lTabla._Contenido)
                    {
                        this.CargarFicheroSql(lTabla, false, ref this._SqlInsert);
                        llCargadoInsert = true;
                    }
                }

                // A create script is loaded when data was loaded, when the table is new, when
                // structure or indexes change, and always for codpos.
                if (llCargadoInsert || lTabla._EsNueva || lTabla._Estructura || lTabla._Indices ||
                    lTabla._Tabla.ToLower() == "codpos")
                {
                    this.CargarFicheroSql(lTabla, true, ref this._SqlCrear);
                }
            }

            // Fails only when neither a create nor an insert script could be loaded for any table;
            // missing files for individual tables do not stop the process.
            if (string.IsNullOrWhiteSpace(this._SqlCrear.ToString()) &&
                string.IsNullOrWhiteSpace(this._SqlInsert.ToString()))
            {
                NotificarError("No se han podido cargar los ficheros de la base de datos.");
                return false;
            }


            return true;
        }

        /// <summary>
        /// Función interna para cargar un fichero sql
        /// </summary>
        /// <param name="toTabla">Tabla a cargar</param>
        /// <param name="tlCrear">Si es de creación de tabla o insertar datos</param>
        /// <param name="tcSql">Sql a crear</param>
        private void CargarFicheroSql(Tabla toTabla, Boolean tlCrear, ref StringBuilder tcSql)
        {
            string lcFile;

            // For example, table "cuentas" maps to "cuentas.sql" for creation and "cuentas.insert"
            // for data.
            lcFile = Path.Combine(_RutaFicheros, toTabla._Tabla) + (tlCrear ? ".sql" : ".insert");

            // A missing insert file is silently skipped, since not every table has data; a missing
            // create file is reported but does not abort the load.
            if (!File.Exists(lcFile))
            {
                if (tlCrear)
                    NotificarError("No existe fichero " + lcFile + ".");

                return;
            }

            StringBuilder lSqlStr = new StringBuilder();
            // The per-table buffer is what CrearTablas executes later; the combined buffer is only
            // used for the emptiness check.
            lSqlStr.Append(CargarFicheroSqlCheck(toTabla, lcFile) + _CadenaSep);

            if (tlCrear)
                toTabla._SqlCrear = lSqlStr;
            else
                toTabla._SqlInsert = lSqlStr;

            tcSql.AppendLine();
            tcSql.Append(lSqlStr);
        }

        /// <summary>
        /// Validación del Sql cargado
        /// </summary>
        /// <param name="toTabla"></param>
        /// <param name="lcFile"></param>
        /// <returns></returns>
        private string CargarFicheroSqlCheck(Tabla toTabla, string lcFile)
        {
            // The file is read as UTF-8.
            string lcSql = Functions._ReadFile(lcFile, Encoding.UTF8);

            // For the gestion alias, table cuentas, four column definitions are swapped for
            // alternative default values. The match is on exact text, so any difference in spacing
            // leaves the line unchanged.
            if (_NombreAlias.ToLower() == "gestion" && toTabla._Tabla.ToLower() == "cuentas")
            {
                Dictionary<string, string> laSql = new Dictionary<string, string>();
                laSql.Add("[VISTA] BIT CONSTRAINT df__{dbalias}__cuentas__vista DEFAULT 0", "[VISTA] BIT CONSTRAINT df__{dbalias}__cuentas__vista DEFAULT 1");
                laSql.Add("[GUID_ID] CHAR(50) COLLATE Modern_Spanish_CS_AI  CONSTRAINT df__{dbalias}__cuentas__guid_id DEFAULT ''", "[GUID_ID] CHAR(50) COLLATE Modern_Spanish_CS_AI  CONSTRAINT df__{dbalias}__cuentas__guid_id DEFAULT NEWID()");
                laSql.Add("[PORCEN_RET] NUMERIC(20,6) CONSTRAINT df__{dbalias}__cuentas__porcen_ret DEFAULT 0  NOT NULL", "[PORCEN_RET] NUMERIC(20,6) CONSTRAINT df__{dbalias}__cuentas__porcen_ret DEFAULT 0.000000  NOT NULL");
                laSql.Add("[CSB] BIT CONSTRAINT df__{dbalias}__cuentas__csb DEFAULT 0", "[CSB] BIT CONSTRAINT df__{dbalias}__cuentas__csb DEFAULT 1");
                foreach (KeyValuePair<string, string> item in laSql)
                {
                    lcSql = lcSql.Replace(item.Key, item.Value); 
                }
            }

            return lcSql;
        }

        /// <summary>
        /// Formatea la cadena SQL porque cambia el dirtabla y los tamaños fijos de los caractres del idioma
        /// </summary>
        /// <param name="tcBd"></param>
        /// <param name="tcSql"></param>
        /// <returns></returns>
        private Boolean FormatearSql(String tcBd, ref StringBuilder tcSql)
        {
            String lcSql = tcSql.ToString();

            // The database name is lowercased before it replaces {dbalias}, and the match is
            // case-insensitive.
            tcBd = tcBd.ToLower();
            lcSql = Regex.Replace(lcSql, "{dbalias}", tcBd, RegexOptions.IgnoreCase);
            foreach (var item in _lstClaves)
            {
                // For example, a key "len_codigo" with length 10 turns "{LEN_CODIGO}" into "10".
                lcSql = Regex.Replace(lcSql, "{" + item._KeyLen.ToUpper().Trim() + "}", Convert.ToString(item._Longitud).Trim(), RegexOptions.IgnoreCase);
                // For these two keys, any other text starting with "{" plus the key name also has
                // that prefix replaced by the length, leaving whatever followed it.
                if (item._KeyLen.ToUpper().Trim() == "LEN_NOMBRE-ARTICULO" || item._KeyLen.ToUpper().Trim() == "LEN_NOMBRE-SUBFAMIL")
                    lcSql = Regex.Replace(lcSql, "{" + item._KeyLen.ToUpper().Trim(), Convert.ToString(item._Longitud).Trim(), RegexOptions.IgnoreCase);
            }

            // A "{LEN_" left over means a key had no matching principal field; the full SQL is
            // reported to help locate the placeholder.
            if (lcSql.IndexOf("{LEN_") > 0)
            {
                NotificarError("La instrucción SQL de creación de tablas no es correcta.");
                NotificarError(Environment.NewLine + lcSql);

                return false;
            }

            // The caller's builder is rewritten in place with the formatted text.
            tcSql.Clear();
            tcSql.Append(lcSql);

            return true;
        }

        /// <summary>
        /// Función que retorna la ruta de los ficheros sql correspondiente al alias que se está
        /// procesando
        /// </summary>
        /// <returns></returns>
        private String ObtenerRutaFicheros()
        {
            // Builds the same path that Comprobaciones stores in _RutaFicheros.
            return Path.Combine(Params._Rutainstall, "version", "sql", _NombreAlias);
        }

        /// <summary>
        /// Función que ejecuta la sentencia SQL son tatnta o tan poca tabla mediante un comando
        /// </summary>
        /// <param name="tcSql"></param>
        /// <returns></returns>
        private bool EjecutarInstruccion(string tcSql)
        {
            if (string.IsNullOrWhiteSpace(tcSql))
            {
                NotificarError("La instrucción SQL de creación/insert en las tablas no es correcta.");
                return false;
            }


            // Each piece between separators is one loaded file and runs as a single command; empty
            // pieces are dropped.
            var lcLineasInstruccion = tcSql.Split(new string[] { _CadenaSep }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
            foreach (var lcSqlExec in lcLineasInstruccion)
            {
                var lcSqlLimpio = lcSqlExec.Replace(_CadenaSep, "");
                // Stops at the first failing command, so the pieces after it are not run.
                if (!DB.SQLExec(lcSqlLimpio))
                {
                    NotificarError("La instrucción SQL " + Environment.NewLine + lcSqlLimpio + Environment.NewLine + "  ha producido un error " + DB.Error_Message);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Crea la base de datos
        /// </summary>
        /// <returns></returns>
        private Boolean Crear()
        {
            //Si no se tienen que crear es que ya existen
            if (_SoloCargarSql)
                return true;

            // Creation failure includes DB.Error_Message in the report.
            if (!DB._DBCreate(_NombreBd))
            {
                NotificarError("Error al crear la base de datos " + _NombreBd + ":  " + DB.Error_Message);
                return false;
            }

            // With no SQL password configured, ownership of the new database is changed to a fixed
            // login.
            if (string.IsNullOrWhiteSpace(Params._SqlPassword))
            {
                //Recurso de visual box por no autenticar correctamente un nuevo usuario a la bbdd 
                DB._SQLChangeOwnerBd(_NombreBd, "Sage50");
            }

            NotificarProgreso("Se ha creado la base de datos " + _NombreBd + ".");
            return true;
        }

        /// <summary>
        /// Función de creación de las tablas para una base de datos
        /// </summary>
        /// <param name="tcBd"></param>
        /// <returns></returns>
        private Boolean CrearTablas(String tcBd)
        {
            Boolean llResultado = false;
            Boolean llResultadoExecSql = true;
            // Each table gets fresh result flags. The value returned is the flag from the last
            // table processed, or true if every table was already recorded.
            foreach (Tabla lTabla in _lstTablas)
            {
                string lcTabla = lTabla._Tabla;
                // Tables already recorded for this database in the group are skipped (exact,
                // case-sensitive name match).
                Boolean llEncontrado = _lstTablasGrupo.Where(a => string.Compare(a._Tabla, lcTabla) == 0).Count() > 0;
                if (!llEncontrado)
                {
                    llResultado = false;
                    llResultadoExecSql = true;

                    // A copy of the stored script is formatted, so the table's own _SqlCrear and
                    // _SqlInsert keep their placeholders.
                    StringBuilder lSqlStr = new StringBuilder();
                    lSqlStr.Append(lTabla._SqlCrear);
                    if (!string.IsNullOrWhiteSpace(lSqlStr.ToString()))
                        llResultadoExecSql = this._EjecutarSql(tcBd, lSqlStr);
                    llResultado = llResultadoExecSql;

                    if (llResultado)
                    {
                        lSqlStr = new StringBuilder();
                        lSqlStr.Append(lTabla._SqlInsert);

                        lTabla._CreateBd = true;

                        // These two tables have insert files that EjecutarTabla runs in batches of
                        // INSERT statements rather than as one command.
                        if ((_NombreAlias.ToLower() == "gestion" && lcTabla == "codpos") ||
                            (_NombreAlias.ToLower() == "comunes" && lcTabla == "campos"))
                            llResultadoExecSql = this.EjecutarTabla(tcBd, lSqlStr);
                        else
                            llResultadoExecSql = this._EjecutarSql(tcBd, lSqlStr);
                    }

                    // The table is recorded once its create script succeeded, even if its inserts
                    // then failed.
                    if (!llEncontrado & llResultado)
                        _lstTablasGrupo.Add(lTabla);

                    // The loop stops early only when execution failed and incidences have been
                    // recorded.
                    if (!llResultadoExecSql && _Incidencias.Count() > 0)
                        break;
                }
            }

            return llResultadoExecSql;
        }

        /// <summary>
        /// Empty input counts as success, so tables without a script of this kind pass through.
        /// </summary>
        public Boolean _EjecutarSql(string tcBd, StringBuilder tcSql)
        {
            if (string.IsNullOrWhiteSpace(tcSql.ToString()))
                return true;

            // Formatting must come before execution because the scripts still contain
            // placeholders.
            if (!this.FormatearSql(tcBd, ref tcSql))
                return false;

            if (!this.EjecutarInstruccion(tcSql.ToString()))
                return false;

            return true;
        }
        /// <summary>
        /// Función que separa por codpos la inserción en la tabla SQL
        /// </summary>
        /// <param name="tcBd"></param>
        /// <param name="tcSql"></param>
        private Boolean EjecutarTabla(string tcBd, StringBuilder tcSql)
        {
            // The SQL is formatted once for the whole file before it is cut into statements.
            if (string.IsNullOrWhiteSpace(tcSql.ToString()))
                return true;

            if (!this.FormatearSql(tcBd, ref tcSql))
                return false;

            // The split is case-sensitive, so statements written in another case stay inside the
            // previous fragment.
            var lcSPlit = "INSERT INTO";

            StringBuilder lcSqlExec = new StringBuilder();
            int liLimit = 1000;
            int liAct = 0;
            // The text before the first INSERT INTO and any very short remnants are discarded by
            // the length check below.
            List<string> laSql = tcSql.ToString().Split(new string[] { lcSPlit }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
            foreach (var item in laSql)
            {
                // Fragments under 20 characters after trimming are treated as noise and skipped.
                if (item.Trim().Length >= 20)
                {
                    lcSqlExec.Append(lcSPlit + item + ";");
                    // The buffer is sent about every thousand statements, which keeps each command
                    // to a bounded size.
                    if (liAct == liLimit)
                    {
                        if (!this.EjecutarInstruccion(lcSqlExec.ToString()))
                            return false;
                        lcSqlExec.Clear();
                        liAct = 0;
                    }
                    liAct++;
                }
            }
            // Sends the statements left over after the last full batch.
            if (!string.IsNullOrWhiteSpace(lcSqlExec.ToString()))
            {
                if (!this.EjecutarInstruccion(lcSqlExec.ToString()))
                    return false;
            }
            return true;
        }



        /// <summary>
        /// Runs after all tables are processed and uses the same alias, database name and table
        /// list.
        /// </summary>
        bool CalcularChecksums()
        {
            return _CreateBDChecksums._CalcularChecksums(_NombreAlias, _NombreBd, _lstTablas);
        }
    }
}
