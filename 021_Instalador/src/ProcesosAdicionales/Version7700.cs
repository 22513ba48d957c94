/*
 * Depending on the action passed to _Execute, this process either recalculates the opening stock
 * of serial-numbered articles for the current exercise from the previous one, or converts char
 * columns to the Modern_Spanish_CS_AI collation. The columns converted are nine fixed ones in the
 * gestión database and every char column of the 'amortiza' add-on database. _Execute stores the
 * InfoGrupo in a field that the database-name properties and every later step read, so it must run
 * first. Collation steps are looked up by name in a dictionary and invoked through reflection;
 * each column change drops and recreates its default constraint around an ALTER COLUMN. The stock
 * step sends one SQL batch that fills temporary tables and then STOCKINI, INICIALSER and HISSERIE.
 */
using Instalador.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Instalador.ProcesosAdicionales
{
    /// <summary>
    /// Its state lives in _oInfoGrupo and the inherited _oAction, and both are overwritten on each
    /// _Execute call.
    /// </summary>
    public class Version7700 : Instalador.Clases.ProcesoAdicionalBase
    {
        /// <summary>
        /// Both properties are read from _oInfoGrupo on each access, so they throw
        /// NullReferenceException until _Execute has assigned that field.
        /// </summary>
        private string _cDataBaseGestionDestino { get => _oInfoGrupo._EjercicioActual._bd; }
        private string _cDataBaseComunesDestino { get => _oInfoGrupo._ComunesInfo._bd; }

        public override string _Descripcion { get => "Procesos actualización versión 7700"; }
        public override bool _EjecutarSiempre { get => false; }
        public override TipoProcesoAdicional _TipoProceso { get => TipoProcesoAdicional.PostProceso; }

        /// <summary>
        /// Set only by _Execute. It supplies the exercises (_dicEjer), the add-on databases
        /// (_dicAddons), and the current exercise and comunes database names read by the steps
        /// below.
        /// </summary>
        private Instalador.Clases.InfoGrupo _oInfoGrupo;

        /// <summary>
        /// Builds a new list on each read, naming the three actions in the order Comunes, Gestion,
        /// Addon; _Execute has one case for each of them.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                var loAccion = new List<AccionProcesoAdicional>();
                loAccion.Add(AccionProcesoAdicional.Comunes);
                loAccion.Add(AccionProcesoAdicional.Gestion);
                loAccion.Add(AccionProcesoAdicional.Addon);
                return loAccion;
            }
        }

        /// <summary>
        /// Records the group and the action, then dispatches to exactly one handler. An action
        /// outside the three cases leaves lbSuccess false.
        /// </summary>
        public override bool _Execute(Instalador.Clases.InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;

            bool lbSuccess = false;

            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    lbSuccess = ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    lbSuccess = ExecuteProcesosGestion();
                    break;
                case AccionProcesoAdicional.Addon:
                    lbSuccess = ExecuteProcesosAddon();
                    break;
            }

            return lbSuccess;
        }

        /// <summary>
        /// Returns true whatever the stock step does, because CalcularStockInicialSeries reports
        /// its own outcome through NotificarProgreso rather than through a return value.
        /// </summary>
        private bool ExecuteProcesosComunes()
        {
            bool lbSuccess = true;

            CalcularStockInicialSeries();

            return lbSuccess;
        }

        private bool ExecuteProcesosGestion()
        {
            bool lbSuccess = true;

            // Each entry maps a label, shown in progress messages after 'Proceso actualizacion',
            // to the name of a method of this class that Execute calls by reflection. Renaming the
            // method means changing this string too.
            var loProcesos = new Dictionary<string, string>
            {
                { " tablas gestión", "ActualizarCollation" }
            };

            lbSuccess = Execute(loProcesos);

            return (lbSuccess);
        }

        private bool ExecuteProcesosAddon()
        {
            bool lbSuccess = true;

            // Uses the same scheme as the gestión step; the value must keep matching the method
            // name ActualizarCollationAddons.
            var loProcesos = new Dictionary<string, string>
            {
                { " tablas add-ons", "ActualizarCollationAddons" }
            };

            lbSuccess = Execute(loProcesos);

            return (lbSuccess);
        }

        /// <summary>
        /// Runs the dictionary entries in enumeration order. It looks each method up by name among
        /// this type's non-public instance methods, which include the protected internal ones here,
        /// and invokes it with no arguments. The invoked method's bool result is discarded: only an
        /// exception marks an entry as failed, and a failure does not stop the entries after it.
        /// </summary>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            bool lbSuccess = true;

            var loType = GetType();

            foreach (KeyValuePair<string, string> loPair in toDictProcesos)
            {
                try
                {
                    // When no method has the given name, GetMethod returns null and the ?.
                    // operator skips the call; the success notice on the next line is then still
                    // sent.
                    loType.GetMethod(loPair.Value, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.Invoke(this, null);
                    NotificarProgreso($"   El subproceso 'Proceso actualizacion {loPair.Key}' se ha ejecutado correctamente.");
                }
                catch (Exception ex)
                {
                    lbSuccess = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso " +
                        $"'Proceso actualización {loPair.Key}'.{Environment.NewLine}{ex.Message}");
                }
            }

            return lbSuccess;
        }

        /// <summary>
        /// Reads the COLUMNS metadata of the six tables involved once, and the default-constraint
        /// data once. It then passes both to ActualizarCollationColumn for each fixed table/column
        /// pair. Every path returns true; failures on single columns are only notified.
        /// </summary>
        protected internal bool ActualizarCollation()
        {
            string lcSql = string.Empty;

            DataTable loTables = new DataTable();

            // If the query fails or finds no column of these tables in the current exercise's
            // database, the method changes nothing.
            if (DB.SQLExec($"select * from [{_cDataBaseGestionDestino}].INFORMATION_SCHEMA.COLUMNS " + Environment.NewLine +
                            " where TABLE_NAME in ('iva_exen','ivasopor','ivareper','cuentas','nivel3','conirpf')",
                            ref loTables) && loTables != null && loTables.Rows.Count > 0)
            {
                // Without default-constraint data, the method stops before altering any column,
                // including columns that have no default.
                DataTable loValoresDefecto = ObtenerValoresDefecto(_cDataBaseGestionDestino);

                if (loValoresDefecto == null || loValoresDefecto.Rows.Count == 0)
                {
                    return true;
                }

                // Each call filters loTables again by table and column, and a pair missing from
                // the database is skipped inside the call. No pair depends on another, so the
                // order of these calls does not matter.
                ActualizarCollationColumn(loTables, loValoresDefecto, "iva_exen", "siidualc", _cDataBaseGestionDestino);
                ActualizarCollationColumn(loTables, loValoresDefecto, "iva_exen", "sii412jus", _cDataBaseGestionDestino);
                ActualizarCollationColumn(loTables, loValoresDefecto, "ivasopor", "siidualc", _cDataBaseGestionDestino);
                ActualizarCollationColumn(loTables, loValoresDefecto, "ivasopor", "sii412jus", _cDataBaseGestionDestino);
                ActualizarCollationColumn(loTables, loValoresDefecto, "ivareper", "siidualc", _cDataBaseGestionDestino);
                ActualizarCollationColumn(loTables, loValoresDefecto, "ivareper", "sii412jus", _cDataBaseGestionDestino);
                ActualizarCollationColumn(loTables, loValoresDefecto, "cuentas", "conirpf", _cDataBaseGestionDestino);
                ActualizarCollationColumn(loTables, loValoresDefecto, "nivel3", "conirpf", _cDataBaseGestionDestino);
                ActualizarCollationColumn(loTables, loValoresDefecto, "conirpf", "guid", _cDataBaseGestionDestino);

                // The tables are released only on this path; the early return above leaves them to
                // the garbage collector.
                Functions._DisposeDatatable(loTables);
                Functions._DisposeDatatable(loValoresDefecto);

            }

            return true;
        }

        /// <summary>
        /// Only the add-on keyed 'amortiza' is processed. Its result is ignored and true is
        /// returned.
        /// </summary>
        protected internal bool ActualizarCollationAddons()
        {

            ActualizarCollationAddon("amortiza");

            return true;
        }

        /// <summary>
        /// Converts every char column of one add-on database whose collation differs from
        /// Modern_Spanish_CS_AI. The add-on is looked up in _dicAddons under its lowercased name;
        /// when the group does not have it, the method returns true without touching anything.
        /// </summary>
        protected internal bool ActualizarCollationAddon(string tcAddon)
        {
            InfoBd loAddonInfo = null;
            _oInfoGrupo._dicAddons.TryGetValue(tcAddon.ToLower(), out loAddonInfo);

            if (loAddonInfo == null)
            {
                return true;
            }

            // The filter already excludes columns in the target collation.
            // ActualizarCollationColumn checks the collation again anyway, and does nothing for a
            // column that is already converted.
            string cSql = "select * from [" + loAddonInfo._bd + "].INFORMATION_SCHEMA.COLUMNS " + Environment.NewLine +
                            " where data_type='char' and COLLATION_NAME != 'Modern_Spanish_CS_AI'";

            DataTable loTables = new DataTable();

            if (DB.SQLExec(cSql, ref loTables) && loTables != null && loTables.Rows.Count > 0)
            {
                DataTable loValoresDefecto = ObtenerValoresDefecto(loAddonInfo._bd);

                if (loValoresDefecto == null || loValoresDefecto.Rows.Count == 0)
                {
                    return true;
                }

                // Each column gets its own script and SQLExec call. A failing column is notified,
                // and the loop goes on with the next one.
                foreach (DataRow loRow in loTables.Rows)
                {
                    string lcTabla = Convert.ToString(loRow["table_name"]);
                    string lcColumn = Convert.ToString(loRow["column_name"]);

                    ActualizarCollationColumn(loTables, loValoresDefecto, lcTabla, lcColumn, loAddonInfo._bd);
                }
            }
            return true;
        }

        /// <summary>
        /// Changes one char column to Modern_Spanish_CS_AI while keeping its length, nullability
        /// and default. ldtColumns must hold INFORMATION_SCHEMA.COLUMNS rows, and ldtValoresDef the
        /// rows from ObtenerValoresDefecto. It returns true when the column is missing or already
        /// converted; otherwise it returns the result of running the script.
        /// </summary>
        protected internal bool ActualizarCollationColumn(DataTable ldtColumns, DataTable ldtValoresDef, string tcTabla, string tcColumn, string tcBd)
        {
            string lcSql = string.Empty;

            // DataTable.Select compares strings without regard to case unless the table's
            // CaseSensitive property is set. Only the first matching row is used.
            DataRow loTable = ldtColumns.Select("table_name='" + tcTabla + "' and column_name='" + tcColumn + "'").FirstOrDefault();

            if (loTable == null)
            {
                return true;
            }

            // The value is trimmed and lowercased, so the target collation written in any case
            // counts as already converted.
            string lcCollation = Convert.ToString(loTable["COLLATION_NAME"]).Trim().ToLower();

            if (lcCollation == "modern_spanish_cs_ai")
            {
                return true;
            }

            string cCollationTarget = "Modern_Spanish_CS_AI";

            // This is the name under which the default is recreated, and it can differ from the
            // name of the constraint being dropped. For example, database 'GES', table 'cuentas'
            // and column 'ConIrpf' give [df__GES__cuentas__conirpf].
            string cDropName = DefinicioConstraint(tcBd, tcTabla, tcColumn);

            // CHARACTER_MAXIMUM_LENGTH is inserted as it stands, so 10 gives char(10). The new
            // definition is always char(n).
            string cChartLength = Convert.ToString(loTable["CHARACTER_MAXIMUM_LENGTH"]);
            string cIsNullable = Convert.ToString(loTable["IS_NULLABLE"]);

            // ALTER COLUMN restates the column's nullability, so the current setting is carried
            // over explicitly. 'YES' becomes NULL, and any other value becomes NOT NULL.
            cIsNullable = cIsNullable.ToLower() == "yes" ? " NULL " : " NOT NULL";
            // COLUMN_DEFAULT holds the default's definition as SQL Server stores it, already in
            // parentheses, such as (''). It is reused verbatim inside DEFAULT ( ... ) below.
            var coldefault = Convert.ToString(loTable["COLUMN_DEFAULT"]).Trim();


            lcSql = "";

            // si tiene un constraint default debemos destruirlo y volverlo a crear, en caso contrario lanzará una excepción

            var cConstraintDelete = ObtenerConstraintDelete(ldtValoresDef, tcTabla, tcColumn);
            if (!string.IsNullOrWhiteSpace(cConstraintDelete))
            {
                // The drop, alter and add statements are concatenated into one string and sent in
                // one SQLExec call. They therefore run in this order: drop first, then alter, then
                // re-add.
                lcSql = "ALTER TABLE [" + tcBd + "].[dbo].[" + tcTabla + "]  DROP CONSTRAINT " + "[" + cConstraintDelete + "];" + Environment.NewLine;
            }

            lcSql = lcSql + "ALTER TABLE [" + tcBd + "].[dbo].[" + tcTabla + "] ALTER COLUMN " + tcColumn + " char(" + cChartLength + ") COLLATE " + cCollationTarget +
                            " " + cIsNullable + ";" + Environment.NewLine;

            // A default is re-added whenever the metadata row shows one, whether or not a
            // constraint was found to drop.
            if (!string.IsNullOrWhiteSpace(coldefault))
            {
                lcSql = lcSql + "ALTER TABLE [" + tcBd + "].[dbo].[" + tcTabla + "]    ADD CONSTRAINT " + cDropName + "  DEFAULT (" + coldefault + ") FOR [" + tcColumn + "]";
            }

            bool cExec = DB.SQLExec(lcSql);

            if (!cExec)
            {

                // The message names the subprocess 'ActualizarCollation' on both the gestión path
                // and the add-on path, and appends DB.Error_Message.
                NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'ActualizarCollation'." +
                    $"{Environment.NewLine}{DB.Error_Message}");
            }
            return cExec;
        }

        /// <summary>
        /// Finds the default constraint bound to the column by matching the 'tabla' and 'campo'
        /// columns of the rows from ObtenerValoresDefecto. It returns an empty string when there is
        /// none, which makes the caller leave out the DROP.
        /// </summary>
        protected internal string ObtenerConstraintDelete(DataTable ldtValoresDef, string tcTabla, string tcColumn)
        {
            var loRow = ldtValoresDef.Select("tabla='" + tcTabla + "' and campo='" + tcColumn + "'").FirstOrDefault();

            if (loRow == null)
            {
                return "";
            }
            return Convert.ToString(loRow["constr_nombre"]);
        }

        /// <summary>
        /// Never returns null: a failed DB._DbValoresDefectoCampos call or a null table yields a
        /// new, empty DataTable, and callers treat zero rows as nothing to do. tcBdOrigen is passed
        /// through and is empty by default.
        /// </summary>
        protected internal DataTable ObtenerValoresDefecto(string tcBd, string tcBdOrigen = "")
        {
            DataTable ldt = new DataTable();

            if (!DB._DbValoresDefectoCampos(tcBd, tcBdOrigen, ref ldt) || ldt == null)
            {
                return new DataTable();
            }

            return ldt;
        }

        /// <summary>
        /// Only the column name is lowercased; the database and table names keep their case.
        /// </summary>
        protected internal string DefinicioConstraint(string tcBd, string tcTabla, string tcCampo)
        {
            return $"[df__{tcBd}__{tcTabla}__{tcCampo.ToLower()}]";
        }

        /// <summary>
        /// Caches the list of exercises from the COMUNES EJERCICI table: code, start date, end date
        /// and previous code. The list is kept as one lazily built shared instance. Instancia
        /// rebuilds it when there is none yet, or when the trimmed DB.DbComunes or DB.Ejercicio_EW
        /// differ from the values stored at the last build. Switching database or exercise
        /// therefore reloads the data.
        /// </summary>
        private sealed class Periodos
        {
            private IEnumerable<PeriodoItem> _periodos;
            /// <summary>
            /// These fields are static and shared by every use. The two names record the values for
            /// which _oPeriodos was loaded.
            /// </summary>
            private static Periodos _oPeriodos = null;
            private static string _nombreComunes = string.Empty;
            private static string _nombreEjercicio = string.Empty;

            public static Periodos Instancia
            {
                get
                {
                    // The instance is built before the names are stored, so if the constructor
                    // throws, the stored names keep their old values.
                    if (_oPeriodos == null || DistintoComunes() || DistintoEjercicio())
                    {
                        _oPeriodos = new Periodos();
                        _nombreComunes = DB.DbComunes.Trim();
                        _nombreEjercicio = DB.Ejercicio_EW.Trim();
                    }

                    return _oPeriodos;
                }
            }

            /// <summary>
            /// Forces a reload on the next Instancia access, because a null _oPeriodos alone
            /// triggers the rebuild.
            /// </summary>
            public static void _Refresh()
            {
                _oPeriodos = null;
                _nombreComunes = string.Empty;
                _nombreEjercicio = string.Empty;
            }

            private Periodos()
            {
                CargarDatosDePeriodos();
            }

            /// <summary>
            /// String.Compare here is culture-sensitive and case-sensitive. Only the current value
            /// is trimmed here; the stored one was trimmed when it was saved.
            /// </summary>
            private static bool DistintoComunes()
            {
                return String.Compare(DB.DbComunes.Trim(), _nombreComunes) != 0;
            }

            private static bool DistintoEjercicio()
            {
                return String.Compare(DB.Ejercicio_EW.Trim(), _nombreEjercicio) != 0;
            }


            /// <summary>
            /// Reads column [any] as ejer, together with periodoini, periodofin and anterior. If
            /// the query fails, the list stays empty, so every lookup returns null and both Existe*
            /// checks return false.
            /// </summary>
            private void CargarDatosDePeriodos()
            {
                var loPeriodos = new List<PeriodoItem>();

                DataTable loTabla = new DataTable();

                if (DB.SQLExec($"SELECT [any] AS ejer, periodoini, periodofin, anterior FROM {DB.SQLDatabase("COMUNES", "EJERCICI")}",
                    ref loTabla))
                {
                    loTabla.AsEnumerable().Cast<DataRow>().ToList().ForEach(loRow =>
                    {
                        loPeriodos.Add(new PeriodoItem(loRow.Field<string>("ejer")
                                                     , loRow.Field<DateTime>("periodoini")
                                                     , loRow.Field<DateTime>("periodofin")
                                                     , loRow.Field<string>("anterior")));
                    });
                }

                // The list is assigned once per instance, and every lookup reads this snapshot
                // until Instancia builds a new instance.
                _periodos = loPeriodos;
            }

            /// <summary>
            /// Trims the end of the argument and compares it with the stored codes, which
            /// PeriodoItem also trimmed, so 'A  ' finds 'A'. The match is exact and case-sensitive;
            /// the result is null when no exercise matches.
            /// </summary>
            public PeriodoItem GetPeriodo(string tcEjercicio)
            {
                return _periodos.Where(p => p.Ejercicio == tcEjercicio.TrimEnd()).FirstOrDefault();
            }

            /// <summary>
            /// Yields lazily from the cached list, so each enumeration walks the list again.
            /// </summary>
            public IEnumerable<PeriodoItem> GetPeriodos()
            {
                foreach (var p in _periodos)
                {
                    yield return p;
                }
            }

            /// <summary>
            /// Follows the Anterior link: for exercise B whose Anterior is A, it returns A's item.
            /// It returns null when the exercise is unknown or its predecessor is not in the list.
            /// </summary>
            public PeriodoItem GetPeriodoAnteriorAl(string tcEjercicio)
            {
                var loPeriodo = GetPeriodo(tcEjercicio);

                if (loPeriodo != null)
                {
                    return _periodos.Where(p => p.Ejercicio == loPeriodo.Anterior).FirstOrDefault();
                }

                return null;
            }

            /// <summary>
            /// Follows the link the other way: it returns the first exercise whose Anterior is the
            /// given one, so it returns B when given A.
            /// </summary>
            public PeriodoItem GetPeriodoPosteriorAl(string tcEjercicio)
            {
                var loPeriodo = GetPeriodo(tcEjercicio);

                if (loPeriodo != null)
                {
                    return _periodos.Where(p => p.Anterior == loPeriodo.Ejercicio).FirstOrDefault();
                }

                return null;
            }

            /// <summary>
            /// Does the same lookup as GetPeriodoAnteriorAl, reduced to yes or no.
            /// ValidacionesPrevias uses it to stop the stock step when no previous exercise is
            /// loaded.
            /// </summary>
            public bool ExisteEjercicioAnteriorAl(string tcEjercicio)
            {
                var loPeriodo = GetPeriodo(tcEjercicio);

                return loPeriodo != null && _periodos.Count(p => p.Ejercicio == loPeriodo.Anterior) > 0;
            }

            public bool ExisteEjercicioPosteriorAl(string tcEjercicio)
            {
                var loPeriodo = GetPeriodo(tcEjercicio);

                return loPeriodo != null && _periodos.Count(p => p.Anterior == loPeriodo.Ejercicio) > 0;
            }
        }
        /// <summary>
        /// Holds one exercise row. The constructor trims trailing blanks from both codes so that
        /// the comparisons in Periodos ignore padding.
        /// </summary>
        private class PeriodoItem
        {
            public string Ejercicio { get; set; }
            public DateTime PeriodoIni { get; set; }
            public DateTime PeriodoFin { get; set; }
            public string Anterior { get; set; }

            public PeriodoItem(string tcEjecicio, DateTime tdPeriodoIni, DateTime tdPeriodoFin, string tcAnterior)
            {
                Ejercicio = tcEjecicio.TrimEnd();
                PeriodoIni = tdPeriodoIni;
                PeriodoFin = tdPeriodoFin;
                Anterior = tcAnterior.TrimEnd();
            }

            /// <summary>
            /// Builds an inclusive range filter by plain concatenation, so tcAlias must carry its
            /// own separator. For example, alias 'A.' and field 'FECHA' give 'A.FECHA &gt;= start
            /// AND A.FECHA &lt;= end', with both dates formatted by DB.SQLString.
            /// </summary>
            public string ToFilterString(string tcAlias, string tcCampo)
            {
                return tcAlias + tcCampo + " >= " + DB.SQLString(PeriodoIni) + " AND " +
                    tcAlias + tcCampo + " <= " + DB.SQLString(PeriodoFin);
            }

            /// <summary>
            /// Inclusive at both ends. DateTime.CompareTo compares full values, including the time
            /// of day.
            /// </summary>
            public bool PerteneceAlPeriodo(DateTime tdFecha)
            {
                return tdFecha.CompareTo(PeriodoIni) >= 0 && tdFecha.CompareTo(PeriodoFin) <= 0;
            }
        }


        /// <summary>
        /// Runs only for one value of Params._TipoAplicacionActualizacion; for any other value it
        /// returns without a message. It builds the process for the highest key in _dicEjer and
        /// reports the outcome. Exceptions are notified and logged through DB.Registrar_Error
        /// instead of propagating.
        /// </summary>
        private void CalcularStockInicialSeries()
        {
            if (Params._TipoAplicacionActualizacion != TipoAplicacionActualizacion.Sage50)
                return;

            try
            {
                // Max compares the dictionary keys, so the process targets the highest exercise
                // key. The constructor falls back to the highest loaded period when that key is
                // not one.
                var loProcessStockInicial = new StockInicialProcesoActualizacion(_oInfoGrupo._dicEjer.Max(e => e.Key));
                loProcessStockInicial.Execute();

                // Restultado is also true when ValidacionesPrevias stopped early with nothing to
                // do, so those cases are reported as success; the reason kept in Mensaje is not
                // shown.
                if (loProcessStockInicial.Restultado)
                {
                    NotificarProgreso("   El subproceso 'Cálculo stock inicial de series' se ha ejecutado correctamente.");
                }
                else
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Cálculo stock inicial de series'." +
                        $"{Environment.NewLine}{DB.Error_Message}");
                }

            }
            catch (Exception ex)
            {
                NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Cálculo stock inicial de series'." +
                    $"{Environment.NewLine}{ex.Message}");

                DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Calcula el stock inicial de series en el ejercicio actual en base al ejercicio anterior.
        /// </summary>
        private class StockInicialProcesoActualizacion
        {
            /// <summary>
            /// Restultado starts false. Execute sets it to true when ValidacionesPrevias stops
            /// early, and otherwise to the result of the single SQL batch. Mensaje holds the reason
            /// for an early stop.
            /// </summary>
            public string Mensaje { get; private set; } = string.Empty;
            public string EjercicioAnterior { get => _Anterior.Ejercicio; }
            public string Ejercicio { get => _Actual.Ejercicio; }
            public bool Restultado { get; private set; }

            #region const_variables

            private const string TEMPCOMPRAS = "#TMPCOMPRAS";
            private const string TEMPSTOCKINI = "#TMPSTOCKINI";
            private const string TEMPINICIALSER = "#TMPINICIALSER";
            private const string TEMPTRASP = "#TMPTRASP";

            #endregion

            #region private_variables
            /// <summary>
            /// _Actual is the exercise being opened and _Anterior the one before it. Both are
            /// resolved once, in the constructor, from Periodos.Instancia.
            /// </summary>
            private PeriodoItem _Anterior;
            private PeriodoItem _Actual;

            /// <summary>
            /// Set to true here and never reassigned in this class. It decides whether every
            /// movement query adds the HISSERIE columns and join, and the UNION ALL in
            /// MovimientosSeriesEjercicioActual needs all branches to agree.
            /// </summary>
            private bool _usarDatosHisserie = true;

            /// <summary>
            /// Connection names of the two service modules. They are filled as a side effect of
            /// InstalacionConServiciosFOX and InstalacionConServicios, and read by the service
            /// movement queries built right after those checks.
            /// </summary>
            private string _bdServeis = string.Empty;
            private string _bdServices = string.Empty;
            #endregion

            #region Constructores

            private StockInicialProcesoActualizacion() { }

            /// <summary>
            /// A null exercise leaves both periods unset, and an unknown exercise makes GetPeriodo
            /// return null. In both cases the highest exercise code, by string comparison, is used
            /// instead when any period exists; with no periods loaded, _Actual stays null.
            /// </summary>
            public StockInicialProcesoActualizacion(string ejercicio) : this()
            {
                if (ejercicio == null)
                {
                    ejercicio = string.Empty;
                }
                else
                {
                    _Actual = Periodos.Instancia.GetPeriodo(ejercicio);
                    _Anterior = Periodos.Instancia.GetPeriodoAnteriorAl(ejercicio);
                }

                if (_Actual == null)
                {
                    var loPeriodos = Periodos.Instancia.GetPeriodos();

                    if (loPeriodos.Any())
                    {
                        ejercicio = loPeriodos.Max(p => p.Ejercicio);

                        _Actual = Periodos.Instancia.GetPeriodo(ejercicio);
                        _Anterior = Periodos.Instancia.GetPeriodoAnteriorAl(ejercicio);
                    }
                }
            }

            #endregion

            #region Execute Routines

            /// <summary>
            /// Builds the whole job as one SQL string and runs it in a single SQLExec call, so each
            /// statement can use the #temporary tables created by earlier statements in the same
            /// call. The order is: drop leftovers, clear the target rows, build the working tables,
            /// insert, and drop the temporaries again.
            /// </summary>
            public void Execute()
            {
                if (!ValidacionesPrevias())
                {
                    return;
                }

                string lcSql = string.Empty;
                // The first drop clears temporaries left over by an earlier run in the same
                // session. SELECT ... INTO fails when its target table already exists.
                lcSql = lcSql + GetQuery_BorrarTablasTemporales();

                // Deletes the STOCKINI rows of articles flagged for serials in the previous
                // exercise's article table, then every INICIALSER row. The article filter is the
                // same one GetQuery_ArticulosDeSeries uses, so the later read of STOCKINI for
                // these articles finds only the lines this batch inserts.
                lcSql = lcSql + GetQuery_BorrarArticulosDeSeriesDeStockIni();
                lcSql = lcSql + GetQuery_BorrarArticulosDeSeriesDeInicialser();

                lcSql = lcSql + GetQuery_CrearOrigenesDeDatos();

                lcSql = lcSql + GetQuery_InsertarRegistros();

                lcSql = lcSql + GetQuery_BorrarTablasTemporales();

                Restultado = DB.SQLExec(lcSql);
            }

            #endregion

            #region Querys

            /// <summary>
            /// Each drop is guarded by an existence check in tempdb, so the statements succeed
            /// whether or not the temporaries exist.
            /// </summary>
            private string GetQuery_BorrarTablasTemporales()
            {
                return "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#TMPCOMPRAS')) BEGIN DROP TABLE #TMPCOMPRAS END; " + Environment.NewLine +
                        "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#TMPSTOCKINI')) BEGIN DROP TABLE #TMPSTOCKINI END; " + Environment.NewLine +
                        "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#TMPINICIALSER')) BEGIN DROP TABLE #TMPINICIALSER END; " + Environment.NewLine +
                        "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#TMPTRASP')) BEGIN DROP TABLE #TMPTRASP END; " + Environment.NewLine;
            }
            #endregion

            #region Comprobaciones previas

            /// <summary>
            /// Three checks stop the process before any change, each setting Restultado to true and
            /// a reason in Mensaje: no previous exercise, no matching CONTADOR row, or INICIALSER
            /// already holding rows. The article comparison in between only raises a warning. A
            /// failed INICIALSER count query does not stop the process.
            /// </summary>
            private bool ValidacionesPrevias()
            {

                // _Actual must be set at this point; the constructor leaves it null only when no
                // periods were loaded.
                if (!Periodos.Instancia.ExisteEjercicioAnteriorAl(_Actual.Ejercicio))
                {
                    Restultado = true;
                    Mensaje = "No existe ejercicio anterior.";
                    return false;
                }

                if (!InstalacionConSeries())
                {
                    Restultado = true;
                    Mensaje = "La instalación no trabaja con series.";
                    return false;
                }
                // This is a warning only: it neither changes Restultado nor stops the process.
                ComprobarArticulosEjerciciosAnterioresPresentesEnActual();

                var lcSqlComprobarInicialser = "SELECT count(*) as total FROM " + DB.SQLDatabase("GESTION", "INICIALSER");

                var loInfo1 = new DataTable();

                if (DB.SQLExec(lcSqlComprobarInicialser, ref loInfo1) && loInfo1.Rows.Count > 0 && Convert.ToInt32(loInfo1.Rows[0]["total"]) > 0)
                {
                    Restultado = true;
                    Mensaje = "La tabla de gestión INICIALSER ya contiene datos.";
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Lists the codes present in the previous exercise's ARTICULO but missing from the
            /// current one, using LEFT JOIN and IS NULL. lnTotal is 0, so the test reduces to "at
            /// least one such row", which adds a single non-permanent warning notification.
            /// </summary>
            private void ComprobarArticulosEjerciciosAnterioresPresentesEnActual()
            {
                var lcSql = string.Empty;
                var lnTotal = 0;
                var loInfo = new DataTable();

                if (DB.SQLExec("SELECT PPAL.CODIGO FROM " + DB.SQLDatabase("GESTION-1", "ARTICULO") + " PPAL LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " SEC ON PPAL.CODIGO = SEC.CODIGO WHERE SEC.CODIGO Is null ", ref loInfo) && loInfo.Rows.Count > Math.Abs(lnTotal))
                {
                    main_s50._AddNotificacion(new Notificacion { _Categoria = "Comprobaciones actualización", _Nombre = "Faltan artículos de años anteriores", _Descrip = $"Existen artículos en el ejercicio anterior que no están en el actual.", _Icono = "warning", _Permanente = false, _Visto = false, _Presentar = false, _Usuario = "" }, "");
                }
            }

            #endregion

            #region Creación de registros en #TMPINICIALSER, #TMPSTOCKINI e INICIALSER
            /// <summary>
            /// Emits four statements that read the temporaries built earlier. They add one STOCKINI
            /// line per company, warehouse and article, expand those lines into one #TMPINICIALSER
            /// row per serial, copy that table into INICIALSER, and write an 'INICIAL' entry for
            /// each serial to HISSERIE. Each statement reads what the one before it wrote, so the
            /// order must stay.
            /// </summary>
            private string GetQuery_InsertarRegistros()
            {
                var lcSql = string.Empty;

                // New lines are dated at the start of the current period. LINIA continues after
                // the highest line already stored for the same company, warehouse and date, using
                // NUMLIN as the offset. With an existing maximum of 3, NUMLIN 1 and 2 give 4 and
                // 5; with no existing lines, NUMLIN is used as it is. STR(...,5) renders the
                // number right-aligned in 5 characters.
                lcSql = lcSql + "INSERT INTO " + DB.SQLDatabase("GESTION", "STOCKINI") + " (EMPRESA, ALMACEN, FECHA, ARTICULO, UNIDADES, LINIA, PMCOM, DEPCOM) " + Environment.NewLine +
                            "(" + Environment.NewLine +
                            "  SELECT STOCKINI.EMPRESA, STOCKINI.ALMACEN, " + DB.SQLString(_Actual.PeriodoIni) + " as FECHA, STOCKINI.ARTICULO, STOCKINI.SERIES as UNIDADES, " + Environment.NewLine +
                            "       (SELECT STR(COALESCE(MAX(NUMLINEA.LINIA) + STOCKINI.NUMLIN, STOCKINI.NUMLIN), 5) AS NUMERO " + Environment.NewLine +
                            "      FROM " + DB.SQLDatabase("GESTION", "STOCKINI") + " NUMLINEA " + Environment.NewLine +
                            "       WHERE NUMLINEA.EMPRESA = STOCKINI.EMPRESA " + Environment.NewLine +
                            "         AND NUMLINEA.ALMACEN = STOCKINI.ALMACEN " + Environment.NewLine +
                            "        AND NUMLINEA.FECHA = " + DB.SQLString(_Actual.PeriodoIni) + " " + Environment.NewLine +
                            "       ) as LINIA, STOCKINI.COSTE AS PMCOM, STOCKINI.DEPOSITO AS DEPCOM " + Environment.NewLine +
                            "  FROM #TMPSTOCKINI as STOCKINI" + Environment.NewLine +
                            "); " + Environment.NewLine;

                // Pairs each STOCKINI line of a serial article with its serials from #TMPCOMPRAS
                // by company, warehouse and article. ROW_NUMBER numbers the serials 1 to n within
                // each group, and that number becomes NUMERO. Because of the LEFT JOIN, a line
                // with no matching serial still yields one row, with NULL serial data. STOCKINI is
                // not filtered by date here.
                lcSql = lcSql + "SELECT STOCKINI.EMPRESA, STOCKINI.ALMACEN, STOCKINI.FECHA, STOCKINI.LINIA as LINEA, STOCKINI.ARTICULO, COMPRAS.SERIE, " + Environment.NewLine +
                            "       COMPRAS.LINEA as NUMERO, Cast(0 as bit) as BAJA, Cast(0 as bit) as MODELO, " + Environment.NewLine +
                            "       (CASE COMPRAS.DEPOSITO WHEN 'D' THEN Cast(1 as bit) ELSE Cast(0 as bit) END) as DEPOSITO " + Environment.NewLine +
                            "INTO #TMPINICIALSER " + Environment.NewLine +
                            "FROM (" + Environment.NewLine +
                            "         SELECT STOCKINI.EMPRESA, STOCKINI.ALMACEN, STOCKINI.FECHA, STOCKINI.ARTICULO, STOCKINI.LINIA " + Environment.NewLine +
                            "         FROM " + DB.SQLDatabase("GESTION", "STOCKINI") + " " + Environment.NewLine +
                            "         INNER JOIN(" + GetQuery_ArticulosDeSeries(_Anterior.Ejercicio) + ") ARTICULO ON STOCKINI.ARTICULO = ARTICULO.ARTICULO " + Environment.NewLine +
                            "     ) STOCKINI " + Environment.NewLine +
                            "LEFT JOIN( " + Environment.NewLine +
                            "             SELECT EMPRESA, ARTICULO, ALMACEN, SERIE, DEPOSITO, ROW_NUMBER() OVER(PARTITION BY EMPRESA, ALMACEN, ARTICULO order by EMPRESA, ALMACEN, ARTICULO) as LINEA " + Environment.NewLine +
                            "             FROM #TMPCOMPRAS " + Environment.NewLine +
                            "         ) COMPRAS ON COMPRAS.ARTICULO = STOCKINI.ARTICULO AND COMPRAS.ALMACEN = STOCKINI.ALMACEN AND COMPRAS.EMPRESA = STOCKINI.EMPRESA ; " + Environment.NewLine;


                // Copies the rows one for one. The two column lists must stay aligned by position.
                lcSql = lcSql + "INSERT " + DB.SQLDatabase("GESTION", "INICIALSER") + " (EMPRESA, ALMACEN, FECHA, LINEA, ARTICULO, SERIE, NUMERO, BAJA, MODELO, DEPOSITO) " + Environment.NewLine +
                                "       (SELECT EMPRESA, ALMACEN, FECHA, LINEA, ARTICULO, SERIE, NUMERO, BAJA, MODELO, DEPOSITO FROM #TMPINICIALSER) ;" + Environment.NewLine;

                // FECHA and HORA come from the installer machine's clock, formatted with the
                // current culture's short date ('d') and long time ('T') patterns, so their text
                // depends on that machine's regional settings. FECHADOC is the period start. Each
                // row is tagged with DOCUMENTO 'INICIAL', movement 'A', user 'ACTUALIZACION' and
                // the upper-cased machine name.
                lcSql = lcSql + "INSERT INTO " + DB.SQLDatabase("COMUNES", "HISSERIE") + " (SERIE,FECHA,HORA,DOCUMENTO,NUMERO,CUENTA,MOVIMIENTO,USUARIO,COSTE,PRECIO,OBSERVA,ORDENADOR,EMPRESA,ALMACEN,MODELO, IGNORAR, FECHADOC) " + Environment.NewLine +
                "(SELECT SERIE," + DB.SQLString(System.DateTime.Now.ToString("d")) + ", " + DB.SQLString(System.DateTime.Now.ToString("T")) + ", 'INICIAL', '' , 'INICIAL', 'A', 'ACTUALIZACION', 0, 0, '', " + DB.SQLString(Environment.MachineName.Trim().ToUpper()) + ", EMPRESA, ALMACEN, '',  CAST(0 as BIT), " + DB.SQLString(_Actual.PeriodoIni) + " FROM #TMPINICIALSER ) ;" + Environment.NewLine;

                return lcSql;
            }

            /// <summary>
            /// Creates the three working tables in order. #TMPCOMPRAS gets one row per serial taken
            /// as in stock at the period start, and #TMPTRASP gets each serial's earliest transfer.
            /// #TMPSTOCKINI then aggregates #TMPCOMPRAS after the transfer update has been applied.
            /// </summary>
            private string GetQuery_CrearOrigenesDeDatos()
            {
                var lcSqlCompras = string.Empty;
                var lcSqlStockInicial = string.Empty;
                var lcSqlDatosCompra = string.Empty;

                lcSqlDatosCompra = GetQuery_ObtenerSeriesDeCompras();

                lcSqlStockInicial = GetQuery_ObtenerSeriesDeStockInSer();

                // UNION, unlike UNION ALL, drops rows that are identical in every column, so a
                // serial found by both sources with the same data appears only once.
                lcSqlCompras = Environment.NewLine + lcSqlDatosCompra + Environment.NewLine +
                              " UNION " + Environment.NewLine +
                              lcSqlStockInicial;

                lcSqlCompras = "SELECT DATOS.* " + Environment.NewLine +
                              "INTO #TMPCOMPRAS " + Environment.NewLine +
                              "FROM (" + lcSqlCompras + ") AS DATOS; ";

                lcSqlCompras = lcSqlCompras + QueryCrearTablaTemporal_TraspasosAlmacen() + "; ";

                // Serials with a transfer take the ALMACEN of #TMPTRASP, which holds the
                // transfer's origin warehouse (ALMORIG). Serials without a transfer keep the
                // warehouse from the purchase.
                lcSqlCompras = lcSqlCompras +
                    "UPDATE A set A.ALMACEN = B.ALMACEN " + Environment.NewLine +
                    "FROM  #TMPCOMPRAS  AS A," + Environment.NewLine +
                    "(" + Environment.NewLine +
                    "   SELECT x.SERIE, x.ALMACEN FROM #TMPTRASP x " + Environment.NewLine +
                    ") AS B" + Environment.NewLine +
                    "WHERE A.SERIE = B.SERIE; ";

                // Aggregates per company, warehouse and article. SERIES counts serials, and COSTE
                // is the average cost rounded to 2 decimals, so costs 10, 20 and 30 give 20.
                // DEPOSITO counts serials marked 'D', and NUMLIN numbers the articles 1 to n
                // within each company and warehouse, in article order.
                lcSqlCompras = lcSqlCompras + "SELECT EMPRESA, ALMACEN, ARTICULO, COUNT(*) AS SERIES, " + Environment.NewLine +
                                           "       ROUND(SUM(COSTE)/COUNT(*),2) AS COSTE, " + Environment.NewLine +
                                           "       SUM(CASE DEPOSITO WHEN 'D' THEN 1 ELSE 0 END) AS DEPOSITO, " + Environment.NewLine +
                                           "       ROW_NUMBER() OVER(PARTITION BY EMPRESA, ALMACEN order by EMPRESA, ALMACEN, ARTICULO) as NUMLIN " + Environment.NewLine +
                                           "INTO #TMPSTOCKINI FROM #TMPCOMPRAS " + Environment.NewLine +
                                           "GROUP BY EMPRESA, ALMACEN, ARTICULO ; " + Environment.NewLine + Environment.NewLine;

                return lcSqlCompras;
            }

            /// <summary>
            /// Query para obtener los datos a insertar en la tabla temporal de compras (#TMPCOMPRAS) a partir de la tabla de compras histórica de Sage50 (COMPRAS).
            /// </summary>
            /// <returns></returns>
            private string GetQuery_ObtenerSeriesDeCompras()
            {
                // First part: serials not written off (BAJA empty), bought before the period start
                // or recorded as an 'INICIAL' entry on that day. The LEFT JOIN matches only
                // movements with APERTURA 'BAJA', which are 'ALTA' movements. Requiring APERTURA
                // to be NULL or 'ALTA' therefore keeps only serials with no entry movement in the
                // movement sources.
                var lcSql = "SELECT COMPRAS.CODEMPCOM as EMPRESA, COMPRAS.ALMACEN, COMPRAS.SERIE, COMPRAS.ARTICULO, ARTICULO.NOMBRE, COMPRAS.COSTE, COMPRAS.DEPOSITO, " + Environment.NewLine +
                          "       COMPRAS.GARANTIA, COMPRAS.BAJA, COMPRAS.FECHA, COMPRAS.CODEMPCOM, COMPRAS.EMPRESA as CAMPOEMPRESA " + Environment.NewLine +
                          "FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS " + Environment.NewLine +
                          "INNER JOIN (" + GetQuery_ArticulosDeSeries(_Anterior.Ejercicio) + ") AS ARTICULO ON ARTICULO.ARTICULO = COMPRAS.ARTICULO " + Environment.NewLine +
                          "LEFT JOIN (" + MovimientosSeriesEjercicioActual() + ") AS MOVIMIENTOS " +
                          "    ON MOVIMIENTOS.SERIE = COMPRAS.SERIE AND MOVIMIENTOS.APERTURA = 'BAJA' " + Environment.NewLine +
                          "WHERE COMPRAS.BAJA = '' AND (MOVIMIENTOS.APERTURA IS NULL OR MOVIMIENTOS.APERTURA = 'ALTA') " + Environment.NewLine +
                          "      AND (COMPRAS.FECHA < " + DB.SQLString(_Actual.PeriodoIni) + " OR (COMPRAS.FECHA = " + DB.SQLString(_Actual.PeriodoIni) + " AND COMPRAS.EMPRESA = 'INICIAL'))" ;

                // Second part: serials bought before the period start and written off on or after
                // it, that have a movement whose APERTURA is 'ALTA', which means an outgoing
                // ('BAJA') movement.
                string lcSql2 ="SELECT COMPRAS.CODEMPCOM as EMPRESA, COMPRAS.ALMACEN, COMPRAS.SERIE, COMPRAS.ARTICULO, ARTICULO.NOMBRE, COMPRAS.COSTE, COMPRAS.DEPOSITO, " + Environment.NewLine +
                          "       COMPRAS.GARANTIA, COMPRAS.BAJA, COMPRAS.FECHA, COMPRAS.CODEMPCOM, COMPRAS.EMPRESA as CAMPOEMPRESA " + Environment.NewLine +
                          "FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS " + Environment.NewLine +
                          "INNER JOIN (" + GetQuery_ArticulosDeSeries(_Anterior.Ejercicio) + ") AS ARTICULO ON ARTICULO.ARTICULO = COMPRAS.ARTICULO " + Environment.NewLine +
                          "INNER JOIN (" + MovimientosSeriesEjercicioActual() + ") AS MOVIMIENTOS ON MOVIMIENTOS.SERIE = COMPRAS.SERIE AND MOVIMIENTOS.APERTURA = 'ALTA' " + Environment.NewLine +
                          "WHERE COMPRAS.BAJA = 'S' AND COMPRAS.FBAJA >= " + DB.SQLString(_Actual.PeriodoIni) + " " + Environment.NewLine +
                          "      AND COMPRAS.FECHA < " + DB.SQLString(_Actual.PeriodoIni) + " " + Environment.NewLine +
                          "      AND MOVIMIENTOS.APERTURA = 'ALTA' ";

                // UNION removes rows that are exact duplicates across the two parts.
                return lcSql + Environment.NewLine + " UNION " + Environment.NewLine + lcSql2;
            }

            /// <summary>
            /// Takes the serials listed in STOCKINSER, with their purchase data from COMPRAS, and
            /// keeps those not written off or written off on or after the period start. The
            /// warehouse comes from COMPRAS, not from STOCKINSER. GetQuery_StockInser receives the
            /// current exercise, so it reads the GESTION database.
            /// </summary>
            private string GetQuery_ObtenerSeriesDeStockInSer()
            {

                var lcSql = "SELECT COMPRAS.CODEMPCOM as EMPRESA, COMPRAS.ALMACEN, STOCKINSER.SERIE, STOCKINSER.ARTICULO, ARTICULO.NOMBRE, COMPRAS.COSTE, COMPRAS.DEPOSITO, " + Environment.NewLine +
                          "       COMPRAS.GARANTIA, COMPRAS.BAJA, COMPRAS.FECHA, COMPRAS.CODEMPCOM, COMPRAS.EMPRESA as CAMPOEMPRESA  " + Environment.NewLine +
                          "FROM (" + GetQuery_StockInser(_Actual.Ejercicio) + ") STOCKINSER " + Environment.NewLine +
                          "INNER JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS on STOCKINSER.SERIE = COMPRAS.SERIE " + Environment.NewLine +
                          "INNER JOIN (" + GetQuery_ArticulosDeSeries(_Anterior.Ejercicio) + ") AS ARTICULO ON ARTICULO.ARTICULO = COMPRAS.ARTICULO " + Environment.NewLine +
                          "WHERE (COMPRAS.BAJA = '' OR (COMPRAS.BAJA = 'S' AND COMPRAS.FBAJA >= " + DB.SQLString(_Actual.PeriodoIni) + " )) " + Environment.NewLine;

                return lcSql;
            }
            #endregion

            #region Borrado de registros en #TMPINICIALSER y #TMPSTOCKINI
            /// <summary>
            /// Limited to serial articles as defined in the previous exercise (GESTION-1), the same
            /// filter used when the new STOCKINI lines are read back.
            /// </summary>
            private string GetQuery_BorrarArticulosDeSeriesDeStockIni()
            {
                return "DELETE FROM " + DB.SQLDatabase("GESTION", "STOCKINI") +
                       " WHERE ARTICULO IN(SELECT CODIGO AS ARTICULO FROM " + DB.SQLDatabase("GESTION-1", "ARTICULO") + " WHERE VENSERIE = 1 AND MODELO = ''); " + Environment.NewLine;
            }
            /// <summary>
            /// Clears the whole table with no filter. ValidacionesPrevias has already stopped the
            /// process whenever the count query found rows.
            /// </summary>
            private string GetQuery_BorrarArticulosDeSeriesDeInicialser()
            {
                return "DELETE FROM " + DB.SQLDatabase("GESTION", "INICIALSER") + "; " + Environment.NewLine;
            }

            #endregion

            #region Querys de obtención de datos

            /// <summary>
            /// Query para obtener los artículos que controlan números de serie.
            /// </summary>
            /// <param name="ejercicio"></param>
            /// <returns></returns>
            private string GetQuery_ArticulosDeSeries(string ejercicio)
            {
                // Any exercise other than _Actual's maps to GESTION-1, and every caller here
                // passes _Anterior's. VENSERIE = 1 together with an empty MODELO selects the
                // serial-controlled articles.
                string base_ = ejercicio.Equals(_Actual.Ejercicio) ? "GESTION" : "GESTION-1";
                return "SELECT CODIGO AS ARTICULO, NOMBRE FROM " + DB.SQLDatabase(base_, "ARTICULO") + " WHERE VENSERIE = 1 AND MODELO = '' ";
            }

            /// <summary>
            /// Query para obtener un listado con las series que todavía tiene el ejercicio anterior.
            /// </summary>
            /// <param name="ejercicio"></param>
            /// <returns></returns>
            private string GetQuery_StockInser(string ejercicio)
            {
                // Uses the same database mapping as GetQuery_ArticulosDeSeries, and returns the
                // article, serial and warehouse of every STOCKINSER row without filtering.
                string base_ = ejercicio.Equals(_Actual.Ejercicio) ? "GESTION" : "GESTION-1";
                return "SELECT ARTICULO, SERIE, ALMACEN FROM " + DB.SQLDatabase(base_, "STOCKINSER") + " ";
            }

            /// <summary>
            /// Query para traer los movimientos de altas/bajas en el ejercicio actual.
            /// </summary>
            /// <returns></returns>
            private string MovimientosSeriesEjercicioActual()
            {
                // Returns a derived table of serial movements gathered from the document tables
                // with UNION ALL. Every branch yields SERIE, ARTICULO, FECHA, MOV, PRIORIDAD and
                // TIPOMOV, then the HISSERIE columns, in that order, since UNION ALL matches
                // columns by position. APERTURA is the opposite of MOV: 'ALTA' becomes 'BAJA', and
                // anything else becomes 'ALTA'.
                var sql = "";

                sql = "SELECT DATOS.ARTICULO, DATOS.SERIE, DATOS.FECHA, DATOS.MOV, (CASE WHEN DATOS.MOV = 'ALTA' THEN 'BAJA' ELSE 'ALTA' END) AS APERTURA, " +
                       "       DATOS.PRIORIDAD, DATOS.TIPOMOV " + (_usarDatosHisserie ? ", FECHAMOV, MOVIMIENTO " : "") + " " + Environment.NewLine +
                       "FROM (" + Environment.NewLine;
                sql = sql + QueryMovimientos_InventarioRegularizacion();
                sql = sql + Environment.NewLine + "UNION ALL " + Environment.NewLine + QueryMovimientos_AlbaranesRegularizacion();
                sql = sql + Environment.NewLine + "UNION ALL " + Environment.NewLine + QueryMovimientos_AlbaranesCompra();
                sql = sql + Environment.NewLine + "UNION ALL " + Environment.NewLine + QueryMovimientos_DepositosCompra();
                sql = sql + Environment.NewLine + "UNION ALL " + Environment.NewLine + QueryMovimientos_DepositosVenta();
                sql = sql + Environment.NewLine + "UNION ALL " + Environment.NewLine + QueryMovimientos_AlbaranesVenta();
                sql = sql + Environment.NewLine + "UNION ALL " + Environment.NewLine + QueryMovimientos_ConsumoEnMontajes();
                sql = sql + Environment.NewLine + "UNION ALL " + Environment.NewLine + QueryMovimientos_ConsumoEnProducciones();
                sql = sql + Environment.NewLine + "UNION ALL " + Environment.NewLine + QueryMovimientos_StocksInicialesAnteriores();
                sql = sql + Environment.NewLine + "UNION ALL " + Environment.NewLine + QueryMovimientos_ConsumoEnTransformaciones();
                sql = sql + Environment.NewLine + "UNION ALL " + Environment.NewLine + QueryMovimientos_CreacionEnTransformaciones();


                // Each module check runs its own query and, on success, stores the module's
                // connection name before the branches that use it are built. Without the module,
                // its branches are left out.
                if (InstalacionConServiciosFOX())
                {
                    sql = sql + Environment.NewLine + "UNION ALL " + Environment.NewLine + QueryMovimientos_EntragadasTecnicos();
                    sql = sql + Environment.NewLine + "UNION ALL " + Environment.NewLine + QueryMovimientos_MaterialParaOrdenes();
                }

                if (InstalacionConServicios())
                {
                    sql = sql + Environment.NewLine + "UNION ALL " + Environment.NewLine + QueryMovimientos_MaterialParaServicios();
                }

                sql = sql + Environment.NewLine + ") AS DATOS";

                return sql;
            }

            /// <summary>
            /// Looks for an active, installed 'SERVEIS' module in COMUNES MODULOS and keeps only
            /// the first row's NOM_CONEX. The query runs again on every call of
            /// MovimientosSeriesEjercicioActual.
            /// </summary>
            private bool InstalacionConServiciosFOX()
            {
                string lcSql = "SELECT TOP (1) * FROM " + DB.SQLDatabase("COMUNES", "MODULOS") + " WHERE NOMBRE = 'SERVEIS' AND ACTIVO = 1 AND INSTALADO = 1 ";

                var loInfo = new DataTable();

                if (DB.SQLExec(lcSql, ref loInfo) && loInfo.Rows.Count > 0)
                {
                    _bdServeis = Convert.ToString(loInfo.Rows[0]["NOM_CONEX"]);
                    return true;
                }

                return false;
            }

            private bool InstalacionConServicios()
            {
                string lcSql = "SELECT TOP (1) * FROM " + DB.SQLDatabase("COMUNES", "MODULOS") + " WHERE NOMBRE = 'SERVICES' AND ACTIVO = 1 AND INSTALADO = 1 ";

                var loInfo = new DataTable();

                if (DB.SQLExec(lcSql, ref loInfo) && loInfo.Rows.Count > 0)
                {
                    _bdServices = Convert.ToString(loInfo.Rows[0]["NOM_CONEX"]);
                    return true;
                }

                return false;
            }

            /// <summary>
            /// True when the current GESTION CONTADOR table has a row whose SERIES column equals
            /// either value in the filter. A failed query counts as false.
            /// </summary>
            private bool InstalacionConSeries()
            {
                string lcSql = "SELECT TOP (1) * FROM " + DB.SQLDatabase("GESTION", "CONTADOR") + " WHERE SERIES = 8758 OR SERIES = 8578 ";

                var loInfo = new DataTable();

                if (DB.SQLExec(lcSql, ref loInfo) && loInfo.Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Query para obtener los movimientos de altas/bajas de inventarios regularizados.
            /// </summary>
            /// <returns></returns>
            private string QueryMovimientos_InventarioRegularizacion()
            {
                // Covers each REGULARISER serial row with its document line. SERIE.BAJA = 1 gives
                // 'BAJA', and anything else gives 'ALTA'. This is the only source with PRIORIDAD
                // '2'.
                return "SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN SERIE.BAJA = 1 THEN 'BAJA' ELSE 'ALTA' END) AS MOV, '2' AS PRIORIDAD, 'REGULARI' as TIPOMOV, " + CamposHisserie() + Environment.NewLine +
                       "FROM " + DB.SQLDatabase("GESTION", "REGULARISER") + " SERIE " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", "REGULARI") + " DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA " +
                       "                            AND DOCUMENTO.DOCUMENTO = SERIE.DOCUMENTO " +
                       "                            AND DOCUMENTO.LINIA = SERIE.LINEA " + LeftJoinHisserie("REGULARI");
            }
            /// <summary>
            /// Query para obtener los moviientos de altas/bajas de albaranes de regularización.
            /// </summary>
            /// <returns></returns>
            private string QueryMovimientos_AlbaranesRegularizacion()
            {
                // Units below zero on the line count as an entry ('ALTA'); zero or more count as
                // an exit.
                return "SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DETALLE.UNIDADES < 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD, 'ALBAREGU' as TIPOMOV, " + CamposHisserie() + Environment.NewLine +
                        "FROM " + DB.SQLDatabase("GESTION", "REGUSER") + " SERIE " + Environment.NewLine +
                        "INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBARE") + " DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.ALBARAN " + Environment.NewLine +
                        "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBARE") + " DETALLE ON DETALLE.EMPRESA = SERIE.EMPRESA AND DETALLE.NUMERO = SERIE.ALBARAN AND DETALLE.LINIA = SERIE.LINEA AND DETALLE.ARTICULO = SERIE.ARTICULO" + Environment.NewLine +
                        LeftJoinHisserie("ALBAREGU");
            }
            /// <summary>
            /// Query para obtener los movimientos de altas/bajas de depósitos de compra.
            /// </summary>
            /// <returns></returns>
            private string QueryMovimientos_DepositosCompra()
            {
                // Here the sign reads the other way: positive units are entries, and zero or
                // negative units are exits.
                return "SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DETALLE.UNIDADES > 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD, 'DEPCOM' as TIPOMOV, " + Environment.NewLine +
                       CamposHisserie() + "FROM " + DB.SQLDatabase("GESTION", "DEPCSER") + " SERIE " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", "C_DEPCOM") + " DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.ALBARAN " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", "D_DEPCOM") + " DETALLE ON DETALLE.EMPRESA = SERIE.EMPRESA AND DETALLE.NUMERO = SERIE.ALBARAN AND DETALLE.LINIA = SERIE.LINEA AND DETALLE.ARTICULO = SERIE.ARTICULO" + Environment.NewLine +
                       LeftJoinHisserie("DEPCOM");
            }
            /// <summary>
            /// Query para obtener los movimientos de altas/bajas de albaranes de venta de depósitos.
            /// </summary>
            /// <returns></returns>
            private string QueryMovimientos_DepositosVenta()
            {
                // Deposit documents are keyed by number and LETRA, so both joins include the
                // letter. Negative units count as entries.
                return "SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DETALLE.UNIDADES < 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD, " +
                       "       'DEPOSITO' as TIPOMOV, " + Environment.NewLine + CamposHisserie() +
                       "FROM " + DB.SQLDatabase("GESTION", "DEPSER") + " SERIE " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBDEP") + " DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.DEPOSITO AND DOCUMENTO.LETRA = SERIE.LETRA " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBDEP") + " DETALLE ON DETALLE.EMPRESA = SERIE.EMPRESA AND DETALLE.NUMERO = SERIE.DEPOSITO AND DETALLE.LETRA = SERIE.LETRA AND DETALLE.LINIA = SERIE.LINEA AND DETALLE.ARTICULO = SERIE.ARTICULO" + Environment.NewLine +
                       LeftJoinHisserie("DEPOSITO");
            }
            /// <summary>
            /// Query para obtener los movimientos de altas/bajas de albaranes de compra.
            /// </summary>
            /// <returns></returns>
            private string QueryMovimientos_AlbaranesCompra()
            {
                // Purchase delivery notes are also matched on the supplier. Positive units are
                // entries.
                return "SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DETALLE.UNIDADES > 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD, " +
                       "       'COMPRA' as TIPOMOV, " + Environment.NewLine + CamposHisserie() +
                       "FROM " + DB.SQLDatabase("GESTION", "COMSER") + "  SERIE " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBCOM") + "  DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.ALBARAN AND DOCUMENTO.PROVEEDOR = SERIE.PROVEEDOR " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + "  DETALLE ON DETALLE.EMPRESA = SERIE.EMPRESA AND DETALLE.NUMERO = SERIE.ALBARAN AND DETALLE.LINIA = SERIE.LINEA AND DETALLE.ARTICULO = SERIE.ARTICULO" + Environment.NewLine +
                       LeftJoinHisserie("COMPRA");
            }
            /// <summary>
            /// Query para obtener los movimientos de altas/bajas de albaranes de venta.
            /// </summary>
            /// <returns></returns>
            private string QueryMovimientos_AlbaranesVenta()
            {
                return "SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DETALLE.UNIDADES < 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD, " +
                       "       'VENTA' as TIPOMOV, " + Environment.NewLine + CamposHisserie() +
                       "FROM " + DB.SQLDatabase("GESTION", "VENSER") + " SERIE " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.ALBARAN AND DOCUMENTO.LETRA = SERIE.LETRA " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " DETALLE ON DETALLE.EMPRESA = SERIE.EMPRESA AND DETALLE.NUMERO = SERIE.ALBARAN AND DETALLE.LETRA = SERIE.LETRA AND DETALLE.LINIA = SERIE.LINEA AND DETALLE.ARTICULO = SERIE.ARTICULO " + Environment.NewLine +
                       LeftJoinHisserie("VENTA");
            }
            /// <summary>
            /// Query para obtener los movimientos de altas/bajas de stocks iniciales del ejercicio anterior.
            /// </summary>
            /// <returns></returns>
            private string QueryMovimientos_StocksInicialesAnteriores()
            {
                // Reads the 'INICIAL' rows of COMUNES COMPRAS dated at the current period start,
                // where BAJA 'S' marks an exit. ROW_NUMBER per serial, ordered by
                // HISSERIE.FECHAMOV descending, keeps only the latest history match, so each
                // serial appears once. The outer select names FECHAMOV and MOVIMIENTO directly, so
                // it needs _usarDatosHisserie to be true.
                return "SELECT DATOS.SERIE, DATOS.ARTICULO, DATOS.FECHA, DATOS.MOV, DATOS.PRIORIDAD, DATOS.TIPOMOV, DATOS.FECHAMOV, DATOS.MOVIMIENTO FROM (" +
                       "SELECT SERIE.SERIE, SERIE.ARTICULO, SERIE.FECHA, (CASE WHEN SERIE.BAJA = 'S' THEN 'BAJA' ELSE 'ALTA' END) AS MOV, '1' AS PRIORIDAD, " +
                       "       'INICIAL' as TIPOMOV, " + Environment.NewLine + CamposHisserie() + ", ROW_NUMBER() OVER(PARTITION BY SERIE.SERIE ORDER BY HISSERIE.FECHAMOV DESC ) AS fila" + Environment.NewLine +
                       "FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " SERIE " + Environment.NewLine +
                       LeftJoinHisserie("INICIAL") +
                       "WHERE SERIE.EMPRESA = 'INICIAL' AND SERIE.FECHA = " + DB.SQLString(_Actual.PeriodoIni) + " ) DATOS WHERE DATOS.fila = 1";
            }
            /// <summary>
            /// Query para obtener los movimientos de altas/bajas de albaranes de consumo en producciones.
            /// </summary>
            /// <returns></returns>
            private string QueryMovimientos_ConsumoEnProducciones()
            {
                // SALIDA below zero counts as an entry; zero or more counts as an exit.
                return "SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DOCUMENTO.SALIDA < 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD, 'PRODUC' as TIPOMOV, " +
                       CamposHisserie() + Environment.NewLine +
                       "FROM " + DB.SQLDatabase("GESTION", "PRODUSER") + " SERIE " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", "D_PROD") + " DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA " +
                       "                            AND DOCUMENTO.NUMERO = SERIE.ALBARAN " +
                       "                            AND DOCUMENTO.LINEA = SERIE.LINEA " + LeftJoinHisserie("PRODUC");
            }

            /// <summary>
            /// Query para obtener los movimientos de altas/bajas debido al consumo en transformaciones.
            /// </summary>
            /// <returns></returns>
            private string QueryMovimientos_ConsumoEnTransformaciones()
            {
                return "SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DOCUMENTO.SALIDA < 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD, 'TRANSFORM' as TIPOMOV, " +
                       CamposHisserie() + Environment.NewLine +
                       "FROM " + DB.SQLDatabase("GESTION", "TRANSSER") + " SERIE " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", "C_TRANS") + " DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA " +
                       "                            AND DOCUMENTO.NUMERO = SERIE.ALBARAN " + LeftJoinHisserie("TRANSFORM");
            }

            /// <summary>
            /// Query para obtener los movimientos de altas/bajas por la creación en transformaciones.
            /// </summary>
            /// <returns></returns>
            private string QueryMovimientos_CreacionEnTransformaciones()
            {
                return "SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DOCUMENTO.ENTRADA > 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD, 'TRANSFORMA' as TIPOMOV, " +
                       CamposHisserie() + Environment.NewLine +
                       "FROM " + DB.SQLDatabase("GESTION", "TRANSER") + " SERIE " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", "D_TRANS") + " DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA " +
                       "                            AND DOCUMENTO.NUMERO = SERIE.ALBARAN " +
                       "                            AND DOCUMENTO.LINEA = SERIE.LINEA " + LeftJoinHisserie("TRANSFORMA");
            }

            /// <summary>
            /// Query para obtener los movimientos de altas/bajas de entregadas de técnicos siempre y cuando no estén cerrados sus documentos.
            /// </summary>
            /// <returns></returns>
            private string QueryMovimientos_EntragadasTecnicos()
            {
                // Material handed to technicians counts as an exit only for services with ACABADO
                // = 1, dated at the service's FECHA_FI. The tables come from the connection in
                // _bdServeis, and the rows are limited to serial articles of the previous
                // exercise.
                return "SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA_FI as FECHA, 'BAJA' AS MOV, '1' AS PRIORIDAD, 'SERVICIO' as TIPOMOV, " + Environment.NewLine +
                       CamposHisserie() + "FROM " + DB.SQLDatabaseReal(_bdServeis, "MATERSER") + " SERIE " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabaseReal(_bdServeis, "SERVEIS") + " DOCUMENTO ON DOCUMENTO.CODIGO = SERIE.SERVEI AND DOCUMENTO.ACABADO = 1 " + Environment.NewLine +
                       "INNER JOIN (" + GetQuery_ArticulosDeSeries(_Anterior.Ejercicio) + ") AS ARTICULO " +
                       "    ON ARTICULO.ARTICULO = SERIE.ARTICULO " + Environment.NewLine + LeftJoinHisserie("SERVICIO");
            }
            /// <summary>
            /// Query para obtener los movimientos de altas/bajas de material de técnico en órdenes de servicio.
            /// </summary>
            /// <returns></returns>
            private string QueryMovimientos_MaterialParaOrdenes()
            {
                // Material on service orders is always an exit, dated at SERIE.APLICADA and
                // limited to serial articles of the previous exercise.
                return "SELECT SERIE.SERIE, SERIE.ARTICULO, SERIE.APLICADA as FECHA, 'BAJA' AS MOV, '1' AS PRIORIDAD, 'ORDENES' as TIPOMOV, " + Environment.NewLine +
                       CamposHisserie() + "FROM " + DB.SQLDatabaseReal(_bdServeis, "MATERIAL") + " SERIE " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabaseReal(_bdServeis, "ORDRES") + " DOCUMENTO ON DOCUMENTO.CODIGO = SERIE.ORDRE " + Environment.NewLine +
                       "INNER JOIN (" + GetQuery_ArticulosDeSeries(_Anterior.Ejercicio) + ") AS ARTICULO " +
                       "    ON ARTICULO.ARTICULO = SERIE.ARTICULO " + Environment.NewLine + LeftJoinHisserie("ORDENES");
            }
            /// <summary>
            /// Query para obtener los movimientos de altas/bajas de material de servicios.
            /// </summary>
            /// <returns></returns>
            private string QueryMovimientos_MaterialParaServicios()
            {
                // Reads from the 'SERVICES' module database held in _bdServices. Every row is an
                // exit dated at the service document.
                return "SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, 'BAJA' AS MOV, '1' AS PRIORIDAD, 'SERVICEMATERIAL' as TIPOMOV, " + Environment.NewLine +
                       CamposHisserie() + "FROM " + DB.SQLDatabaseReal(_bdServices, "SERSER") + " SERIE " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabaseReal(_bdServices, "C_SERVICIOS") + " DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.ALBARAN AND DOCUMENTO.LETRA = SERIE.LETRA " + Environment.NewLine +
                       "INNER JOIN (" + GetQuery_ArticulosDeSeries(_Anterior.Ejercicio) + ") AS ARTICULO " +
                       "    ON ARTICULO.ARTICULO = SERIE.ARTICULO " + Environment.NewLine + LeftJoinHisserie("SERVICEMATERIAL");
            }
            /// <summary>
            /// Query para obtener los movimientos de bajas en montajes.
            /// </summary>
            /// <returns></returns>
            private string QueryMovimientos_ConsumoEnMontajes()
            {

                // Covers components used in assemblies: COSTEMOD rows joined to their MODELO and
                // limited to serial articles with a non-empty serial. Each row is an exit dated at
                // SERIE.MONTAJE.
                return $"SELECT SERIE.SERIE, SERIE.ARTICULO, SERIE.MONTAJE AS FECHA, 'BAJA' AS MOV, '1' AS PRIORIDAD, 'MONTAJE' as TIPOMOV, " + CamposHisserie() + Environment.NewLine +
                       $"FROM " + DB.SQLDatabase("COMUNES", "COSTEMOD") + " SERIE " + Environment.NewLine +
                       $"INNER JOIN " + DB.SQLDatabase("COMUNES", "MODELO") + " DOCUMENTO ON DOCUMENTO.CODIGO = SERIE.MODELO " +
                       "INNER JOIN (" + GetQuery_ArticulosDeSeries(_Anterior.Ejercicio) + ") AS ARTICULO " +
                       "    ON ARTICULO.ARTICULO = SERIE.ARTICULO AND SERIE.SERIE != '' " + Environment.NewLine + LeftJoinHisserie("MONTAJE");
            }

            /// <summary>
            /// Query para obtener los movimientos de altas/bajas debidos a traspasos entre almacenes.
            /// En este caso solo interesan el almacén de procedencia de cada número de serie y el almacén destino.
            /// Al ser este movimiento intermedio no incremento ni reduzco nada en el inventario, por eso creo una
            /// tabla temporal con estos datos 
            /// (donde almorig vendria a ser el campo que cojo para el almacen en #TMPCOMPRAS y almdest para la tabla #TMPTRASP donde 
            /// actualizo sus datos en la tabla #TMPCOMPRAS en el query GetQuery_CrearOrigenesDeDatos()
            /// </summary>
            /// <returns></returns>
            private string QueryCrearTablaTemporal_TraspasosAlmacen()
            {

                // Keeps one row per serial, the one for its earliest transfer by document date
                // (fila = 1), and exposes that transfer's origin warehouse as ALMACEN.
                return "SELECT DATOS.* INTO #TMPTRASP FROM (" + Environment.NewLine +
                     "SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, DOCUMENTO.ALMORIG AS ALMACEN, DOCUMENTO.ALMDEST, 'TRASPASO' as TIPOMOV, " + Environment.NewLine +
                       CamposHisserie() + ", ROW_NUMBER() OVER(PARTITION BY SERIE.SERIE ORDER BY DOCUMENTO.Fecha ASC ) AS fila" + Environment.NewLine +
                       "FROM " + DB.SQLDatabase("GESTION", "TRASPSER") + " SERIE " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBATR") + " DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.ALBARAN " + Environment.NewLine +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBATR") + " DETALLE ON DETALLE.EMPRESA = SERIE.EMPRESA AND DETALLE.NUMERO = SERIE.ALBARAN AND DETALLE.LINIA = SERIE.LINEA AND DETALLE.ARTICULO = SERIE.ARTICULO " + Environment.NewLine +
                       LeftJoinHisserie("TRASPASO") + " " + Environment.NewLine +
                       ") DATOS WHERE DATOS.FILA = 1 " + Environment.NewLine;
            }

            /// <summary>
            /// Query para obtener los campos de hissérie. Solo se usará si en el origen de datos se ha requerido y está join.
            /// </summary>
            /// <returns></returns>
            private string CamposHisserie()
            {
                // Returns the two history columns with no leading comma and with a trailing line
                // break, or an empty string when _usarDatosHisserie is false. Callers write the
                // comma before this text.
                string lcCampos = "";

                if (_usarDatosHisserie)
                {
                    lcCampos = "HISSERIE.FECHAMOV, HISSERIE.MOVIMIENTO " + Environment.NewLine;
                }

                return lcCampos;
            }

            /// <summary>
            /// Query para obtener los datos del último movimiento de una serie.
            /// </summary>
            /// <param name="documento"></param>
            /// <returns></returns>
            private string LeftJoinHisserie(string documento)
            {
                // Joins each serial row to its HISSERIE history for the given document label. The
                // subquery keeps rows whose DOCUMENTO equals the label, whose MOVIMIENTO is 'A' or
                // 'B' ('M' for transfers) and whose IGNORAR is 0, grouped by serial, number and
                // date. The ON clause matches the serial plus, per label, the document number: for
                // VENTA, ALBARAN '125' with LETRA 'A' must equal NUMERO '125A'. Because the
                // grouping includes FECHA, one serial can match several history rows.
                string lcLeftJoin = "";

                if (_usarDatosHisserie)
                {
                    string lcTipoMov = "(MOVIMIENTO = 'A' OR MOVIMIENTO = 'B')";
                    string lcConditions = "SERIE.SERIE = HISSERIE.SERIE ";
                    switch (documento)
                    {
                        case "VENTA":
                            lcConditions = lcConditions + " AND RTRIM(SERIE.ALBARAN) +LTRIM(RTRIM(SERIE.LETRA)) = RTRIM(HISSERIE.NUMERO) ";
                            break;
                        case "DEPOSITO":
                            lcConditions = lcConditions + " AND RTRIM(SERIE.DEPOSITO) +LTRIM(RTRIM(SERIE.LETRA)) = RTRIM(HISSERIE.NUMERO) ";
                            break;
                        case "REGULARI":
                        case "MODELO":
                            lcConditions = lcConditions + " AND RTRIM(SERIE.DOCUMENTO) = RTRIM(HISSERIE.NUMERO) ";
                            break;
                        case "ALBAREGU":
                        case "PRODUC":
                        case "DEPCOM":
                        case "PRODUCCION":
                        case "TRANSFORMA":
                        case "TRANSFORM":
                            lcConditions = lcConditions + " AND RTRIM(SERIE.ALBARAN) = RTRIM(HISSERIE.NUMERO) ";
                            break;
                        case "TRASPASO":
                            lcTipoMov = "MOVIMIENTO = 'M' ";
                            lcConditions = lcConditions + " AND RTRIM(SERIE.ALBARAN) = RTRIM(HISSERIE.NUMERO) ";
                            break;
                        case "SERVICIO":
                            lcConditions = lcConditions + " AND RTRIM(SERIE.SERVEI) = RTRIM(HISSERIE.NUMERO) ";
                            break;
                        case "ORDENES":
                            lcConditions = lcConditions + " AND RTRIM(SERIE.ORDRE) = RTRIM(HISSERIE.NUMERO) ";
                            break;
                        case "SERVICEMATERIAL":
                            lcConditions = lcConditions + " AND (RTRIM(SERIE.ALBARAN) + RTRIM(SERIE.LETRA)) = RTRIM(HISSERIE.NUMERO) ";
                            break;
                        case "MONTAJE":
                            // Assemblies have no document number, so history rows are matched on
                            // an empty CUENTA and NUMERO instead.
                            lcConditions = lcConditions + " AND HISSERIE.CUENTA = '' AND HISSERIE.NUMERO = '' ";
                            break;
                        case "COMPRA":
                            lcConditions = lcConditions + " AND RTRIM(SERIE.ALBARAN) = RTRIM(HISSERIE.NUMERO) AND SERIE.PROVEEDOR = HISSERIE.CUENTA ";
                            break;
                        case "INICIAL":
                            // Together with the subquery's filter on DOCUMENTO, this matches
                            // COMPRAS rows whose EMPRESA is 'INICIAL'.
                            lcConditions = lcConditions + " AND RTRIM(SERIE.EMPRESA) = RTRIM(HISSERIE.DOCUMENTO) ";
                            break;
                    }
                    // The label is written into the SQL as a literal. A label with no case above
                    // joins on the serial alone.
                    lcLeftJoin = "LEFT JOIN ( " + Environment.NewLine +
                        "   SELECT SERIE, MAX(FECHA +HORA) AS FECHAMOV, NUMERO, MAX(MOVIMIENTO) AS MOVIMIENTO, MAX(DOCUMENTO) AS DOCUMENTO, MAX(CUENTA) AS CUENTA " + Environment.NewLine +
                        "  FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " " + Environment.NewLine + "  WHERE DOCUMENTO = '" + documento + "' AND " + lcTipoMov + " AND IGNORAR = 0 " + Environment.NewLine +
                        "   GROUP BY SERIE, NUMERO, FECHA " + Environment.NewLine +
                        ") HISSERIE ON " + lcConditions;

                }

                return lcLeftJoin;

            }
            #endregion
        }

    }
}
