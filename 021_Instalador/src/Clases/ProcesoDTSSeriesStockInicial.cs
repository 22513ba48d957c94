/*
 * Rebuilds the opening stock of serial-numbered articles for the current exercise when it runs as
 * a post-process for the Gestion action. _Execute finds the exercise code for the group, and
 * StockInicialSeriesProcesoMigracion looks up that exercise and the one before it through the
 * cached Periodos table. After validation it builds one T-SQL batch. The batch clears earlier
 * results, gathers the serials listed in STOCKINSER with their purchase data into temporary
 * tables, and moves each serial to the origin warehouse of its first transfer. It then writes
 * grouped STOCKINI lines, one INICIALSER row per serial, and a history row per serial in HISSERIE.
 * Outcome is exposed through Restultado and Mensaje, while _Execute logs exceptions and always
 * returns true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Instalador.Clases
{
    /// <summary>
    /// Post-process step that the installer runs on every pass, because _EjecutarSiempre is true,
    /// and that acts only for the Gestion action.
    /// </summary>
    public class ProcesoDTSSeriesStockInicial : ProcesoDTSPostBase
    {
        /// <summary>
        /// Set at the start of each _Execute call. The two database-name properties below read it,
        /// so they are only valid after _Execute has run.
        /// </summary>
        private InfoGrupo _oInfoGrupo;

        private readonly string _descripcionProceso = "Informar stock inicial de series ";

        private string _cDataBaseGestion
        {
            get
            {
                return _oInfoGrupo._EjercicioActual._bd;
            }
        }

        private string _cDataBaseComunes
        {
            get
            {
                return _oInfoGrupo._ComunesInfo._bd;
            }
        }

        /// <summary>
        /// Exercise code resolved in _Execute. It stays empty until then, so _Descripcion shows
        /// only the fixed text before the first run.
        /// </summary>
        private string _ejercicio = string.Empty;

        public override TipoProcesoAdicional _TipoProceso => TipoProcesoAdicional.PostProceso;

        /// <summary>
        /// Builds a new list on each read that holds only Gestion, so callers cannot change a
        /// shared instance.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional {
            get
            {
                List<AccionProcesoAdicional> listAccios = new List<AccionProcesoAdicional>();
                listAccios.Add(AccionProcesoAdicional.Gestion);
                return listAccios;
            }
        }

        public override string _Descripcion
        { 
            get
            {
                return _descripcionProceso + _ejercicio;
            }
        }

        public override bool _EjecutarSiempre { get { return true; } }

        public ProcesoDTSSeriesStockInicial()
        {
        }

        /// <summary>
        /// Always returns true, even when the action is skipped or the migration throws, so this
        /// step never reports failure to its caller. The outcome of the migration itself is not
        /// passed back.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {

            _oInfoGrupo = toInfoGrupo;
            if (toAction != AccionProcesoAdicional.Gestion)
            {
                return true;
            }
            // Reverse lookup in _dicEjer: the key whose value is the current exercise object. With
            // no match FirstOrDefault yields a default pair whose key is null, and the check below
            // then skips the migration.
            _ejercicio = toInfoGrupo._dicEjer.FirstOrDefault(ejer => ejer.Value == toInfoGrupo._EjercicioActual).Key;

            try
            {
                if (!string.IsNullOrWhiteSpace(_ejercicio))
                {
                    StockInicialSeriesProcesoMigracion process = new StockInicialSeriesProcesoMigracion(_ejercicio);
                    process.Execute();
                }
            }
            catch (Exception ex)
            {
                // Any exception from building the periods or running the SQL batch is logged here
                // and swallowed.
                DB.Registrar_Error(ex);
            }

            return true;
        }



        /// <summary>
        /// Process-wide cache of the rows in COMUNES.EJERCICI. It is rebuilt lazily whenever the
        /// commons database name or the current exercise name in DB changes, or after _Refresh.
        /// </summary>
        private sealed class Periodos
        {
            private static Periodos _oPeriodos = null;
            private static string _nombreComunes = string.Empty;
            private static string _nombreEjercicio = string.Empty;
            IEnumerable<PeriodoItem> _periodos;

            public static Periodos Instancia { get 
                {
                    // Compares trimmed current names with the names stored at the last load.
                    // Example: if DB.Ejercicio_EW changes from "A" to "B", DistintoEjercicio is
                    // true and the next access reloads the table.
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
            /// Clears the cache so the next Instancia access reloads it. The names are cleared too,
            /// so no stale comparison survives.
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

            private static bool DistintoComunes()
            {
                return string.Compare(DB.DbComunes.Trim(), _nombreComunes) != 0;
            }
            private static bool DistintoEjercicio()
            {
                return string.Compare(DB.Ejercicio_EW.Trim(), _nombreEjercicio) != 0;
            }


            /// <summary>
            /// Loads every exercise with its start date, end date and preceding exercise code. If
            /// the query fails, _periodos is an empty list, and every lookup below then returns
            /// null or false.
            /// </summary>
            private void CargarDatosDePeriodos()
            {
                List<PeriodoItem> periodos = new List<PeriodoItem>();
                DataTable oTable = new DataTable();
                if (DB.SQLExec("SELECT [any] AS ejer, periodoini, periodofin, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI"), ref oTable, 0, false))
                {
                    oTable.AsEnumerable().Cast<DataRow>().ToList().ForEach(loRow =>
                    {
                        periodos.Add(new PeriodoItem(loRow.Field<string>("ejer"), loRow.Field<DateTime>("periodoini"), loRow.Field<DateTime>("periodofin"), loRow.Field<string>("anterior")));
                    });

                }
                _periodos = periodos;
            }

            /// <summary>
            /// Busca un periodo por Ejercicio
            /// </summary>
            public PeriodoItem GetPeriodo(string tcEjercicio)
            {
                // Stored codes are end-trimmed in PeriodoItem, so the argument is end-trimmed too
                // before the exact comparison. The first match wins if codes repeat.
                return _periodos.Where(p => p.Ejercicio == tcEjercicio.TrimEnd()).FirstOrDefault();
            }

            /// <summary>
            /// Yields the cached items lazily. Each enumeration reads the same list loaded at
            /// construction.
            /// </summary>
            public IEnumerable<PeriodoItem> GetPeriodos()
            {
                foreach (PeriodoItem periodo in _periodos)
                {
                    yield return periodo;
                }
            }

            /// <summary>
            /// Si el ejercicio pasado pertenece a un periodo, devuelve el periodo anterior al pasado, o null si no existe.
            /// </summary>
            public PeriodoItem GetPeriodoAnteriorAl(string tcEjercicio)
            {
                PeriodoItem periodo = GetPeriodo(tcEjercicio);
                if (periodo != null)
                {
                    return _periodos.Where(p => p.Ejercicio == periodo.Anterior).FirstOrDefault();
                }
                return null;
            }
            /// <summary>
            /// Searches the opposite way, for the exercise whose Anterior equals the given code. If
            /// several rows name the same predecessor, only the first is returned.
            /// </summary>
            public PeriodoItem GetPeriodoPosteriorAl(string tcEjercicio)
            {
                PeriodoItem periodo = GetPeriodo(tcEjercicio);
                if (periodo != null)
                {
                    return _periodos.Where(p => p.Anterior == periodo.Ejercicio).FirstOrDefault();
                }
                return null;
            }

            /// <summary>
            /// Same link as GetPeriodoAnteriorAl, but it reports only whether the linked row
            /// exists. StockInicialSeriesProcesoMigracion uses it as a precondition.
            /// </summary>
            public bool ExisteEjercicioAnteriorAl(string tcEjercicio)
            {
                PeriodoItem periodo = GetPeriodo(tcEjercicio);
                if (periodo != null)
                {
                    return _periodos.Count(p => p.Ejercicio == periodo.Anterior) > 0;
                }
                return false;
            }
            public bool ExisteEjercicioPosteriorAl(string tcEjercicio)
            {
                PeriodoItem periodo = GetPeriodo(tcEjercicio);
                if (periodo != null)
                {
                    return _periodos.Count(p => p.Anterior == periodo.Ejercicio) > 0;
                }
                return false;
            }
        }

        /// <summary>
        /// One row of EJERCICI: the exercise code, its inclusive date range, and the code of the
        /// exercise before it.
        /// </summary>
        private class PeriodoItem
        {
            public string Ejercicio { get; set; }
            public DateTime PeriodoIni { get; set; }
            public DateTime PeriodoFin { get; set; }
            public string Anterior { get; set; }

            /// <summary>
            /// Both codes are end-trimmed so they compare equal to trimmed lookups. The date fields
            /// are stored as given.
            /// </summary>
            public PeriodoItem(string tcEjecicio, DateTime tdPeriodoIni, DateTime tdPeriodoFin, string tcAnterior)
            {
                Ejercicio = tcEjecicio.TrimEnd();
                PeriodoIni = tdPeriodoIni;
                PeriodoFin = tdPeriodoFin;
                Anterior = tcAnterior.TrimEnd();
            }

            /// <summary>
            /// genera una cadena para filtrar por el campo fecha
            /// </summary>
            /// <param name="tcAlias">Alias de la tabla donde se usa el campo filtro</param>
            /// <param name="tcCampo">Nombre del campo</param>
            public string ToFilterString(string tcAlias, string tcCampo)
            {
                // The alias is joined directly to the field name, so it must include its own dot.
                // For example "A." and "FECHA" give "A.FECHA >= start AND A.FECHA <= end", with
                // both bounds inclusive.
                return tcAlias + tcCampo + " >= " + DB.SQLString(this.PeriodoIni)
                    + " AND " + tcAlias + tcCampo + " <= " + DB.SQLString(this.PeriodoFin);
            }


            /// <summary>
            /// True si la fecha esta entre el periodo del ejercicio
            /// </summary>
            public bool PerteneceAlPeriodo(DateTime tdFecha)
            {
                // Inclusive at both ends. A date equal to PeriodoIni or PeriodoFin belongs to the
                // period, including any time-of-day part the stored values carry.
                return tdFecha.CompareTo(this.PeriodoIni) >= 0 && tdFecha.CompareTo(this.PeriodoFin) <= 0;
            }

        }


        /// <summary>
        /// Builds and runs the batch that recomputes the opening serial stock of one exercise from
        /// data of that exercise and its predecessor. The constructor resolves both periods, and
        /// Execute must be called to do the work.
        /// </summary>
        public class StockInicialSeriesProcesoMigracion
        {
            /// <summary>
            /// Names of the session temporary tables used by the batch. The SQL strings below spell
            /// the same names out literally.
            /// </summary>
            private const string TEMPCOMPRAS = "#TMPCOMPRAS";
            private const string TEMPSTOCKINI = "#TMPSTOCKINI";
            private const string TEMPINICIALSER = "#TMPINICIALSER";
            private const string TEMPTRASP = "#TMPTRASP";

            public string Mensaje { get; private set; } = string.Empty;
            private PeriodoItem _Anterior;
            private PeriodoItem _Actual;
            public string EjercicioAnterior => _Anterior.Ejercicio;
            public string Ejercicio => _Actual.Ejercicio;

            /// <summary>
            /// Stays false until Execute runs. It is also set to true when validation stops the run
            /// on purpose, with the reason in Mensaje.
            /// </summary>
            public bool Restultado { get; private set; }
            /// <summary>
            /// Always true here. It makes CamposHisserie and LeftJoinHisserie add the history
            /// columns and join that the transfer query selects.
            /// </summary>
            private readonly bool _usarDatosHisserie = true;

            private StockInicialSeriesProcesoMigracion()
            {
            }

            /// <summary>
            /// Both lookups go through the cached Periodos. _Anterior follows the Anterior link of
            /// the given exercise, so it can be null when no predecessor row exists.
            /// </summary>
            public StockInicialSeriesProcesoMigracion(string ejercicio) : this()
            {
                _Actual = Periodos.Instancia.GetPeriodo(ejercicio);
                _Anterior = Periodos.Instancia.GetPeriodoAnteriorAl(ejercicio);
            }


            /// <summary>
            /// Order matters. Temp tables are dropped first in case a previous run left them in the
            /// session. Old serial rows are deleted before new ones are inserted, the sources are
            /// built before the inserts read them, and the temp tables are dropped again at the
            /// end.
            /// </summary>
            public void Execute()
            {
                if (!ValidacionesPrevias())
                {
                    return;
                }

                string n = string.Empty;
                n += GetQuery_BorrarTablasTemporales();
                n += GetQuery_BorrarArticulosDeSeriesDeStockIni();
                n += GetQuery_BorrarArticulosDeSeriesDeInicialser();
                n += GetQuery_CrearOrigenesDeDatos();
                n += GetQuery_InsertarRegistros();
                n += GetQuery_BorrarTablasTemporales();

                // The whole script is sent in one DB.SQLExec call, so temporary tables created by
                // one step are still visible to the later steps. Its return value becomes
                // Restultado.
                Restultado = DB.SQLExec(n);
            }

            /// <summary>
            /// Each DROP is guarded by an existence check in tempdb, so the script works whether or
            /// not the tables exist.
            /// </summary>
            private string GetQuery_BorrarTablasTemporales()
            {
                string n = string.Empty;
                n += "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#TMPCOMPRAS')) BEGIN DROP TABLE #TMPCOMPRAS END; " + Environment.NewLine;
                n += "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#TMPSTOCKINI')) BEGIN DROP TABLE #TMPSTOCKINI END; " + Environment.NewLine;
                n += "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#TMPINICIALSER')) BEGIN DROP TABLE #TMPINICIALSER END; " + Environment.NewLine;
                n += "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#TMPTRASP')) BEGIN DROP TABLE #TMPTRASP END; " + Environment.NewLine;

                return n;
            }
            /// <summary>
            /// Stops the run without error in two cases: the exercise has no predecessor, or the
            /// installation does not use series. This check also guarantees _Anterior is set before
            /// the query builders read _Anterior.Ejercicio.
            /// </summary>
            private bool ValidacionesPrevias()
            {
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
                return true;
            }

            private bool InstalacionConSeries()
            {
                // Any CONTADOR row of the current exercise whose SERIES column holds one of these
                // two fixed values counts as working with series.
                string zcSQL = "SELECT TOP (1) * FROM " + DB.SQLDatabase(_Actual.Ejercicio, "CONTADOR") + " WHERE SERIES = 8758 OR SERIES = 8578 ";
                DataTable zdtTabla = new DataTable();
                if (DB.SQLExec(zcSQL, ref zdtTabla, 0) && zdtTabla.Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }

            private string GetQuery_InsertarRegistros()
            {
                string zcQuery = string.Empty;
                zcQuery += "INSERT INTO " + DB.SQLDatabase(_Actual.Ejercicio, "STOCKINI") + " (EMPRESA, ALMACEN, FECHA, ARTICULO, UNIDADES, LINIA, PMCOM, DEPCOM) " + Environment.NewLine;
                zcQuery += "(" + Environment.NewLine;
                // Each grouped row in #TMPSTOCKINI becomes one STOCKINI line dated at the period
                // start. The serial count goes into UNIDADES, the average cost into PMCOM and the
                // count on deposit into DEPCOM.
                zcQuery += "  SELECT STOCKINI.EMPRESA, STOCKINI.ALMACEN, " + DB.SQLString(this._Actual.PeriodoIni) + " as FECHA, STOCKINI.ARTICULO, STOCKINI.SERIES as UNIDADES, " + Environment.NewLine;
                // Line numbers continue after the highest LINIA already stored for the same
                // company, warehouse and start date. For example, a highest line of 3 and NUMLIN 2
                // give 5, which STR writes as a right-aligned five-character value. With no
                // existing lines, NUMLIN is used alone.
                zcQuery += "       (SELECT STR(COALESCE(MAX(NUMLINEA.LINIA) + STOCKINI.NUMLIN, STOCKINI.NUMLIN), 5) AS NUMERO " + Environment.NewLine;
                zcQuery += "      FROM " + DB.SQLDatabase(_Actual.Ejercicio, "STOCKINI") + " NUMLINEA " + Environment.NewLine;
                zcQuery += "       WHERE NUMLINEA.EMPRESA = STOCKINI.EMPRESA " + Environment.NewLine;
                zcQuery += "         AND NUMLINEA.ALMACEN = STOCKINI.ALMACEN " + Environment.NewLine;
                zcQuery += "        AND NUMLINEA.FECHA = " + DB.SQLString(this._Actual.PeriodoIni) + " " + Environment.NewLine;
                zcQuery += "       ) as LINIA, STOCKINI.COSTE AS PMCOM, STOCKINI.DEPOSITO AS DEPCOM " + Environment.NewLine;
                zcQuery += "  FROM #TMPSTOCKINI as STOCKINI" + Environment.NewLine;
                zcQuery += "); " + Environment.NewLine;

                // Expands each new STOCKINI line back into one row per serial. Every line came
                // from a #TMPCOMPRAS group with at least one serial, so the left join finds
                // matches. NUMERO is the serial's position within its company, warehouse and
                // article.
                zcQuery += "SELECT STOCKINI.EMPRESA, STOCKINI.ALMACEN, STOCKINI.FECHA, STOCKINI.LINIA as LINEA, STOCKINI.ARTICULO, COMPRAS.SERIE, " + Environment.NewLine;
                zcQuery += "       COMPRAS.LINEA as NUMERO, Cast(0 as bit) as BAJA, Cast(0 as bit) as MODELO, " + Environment.NewLine;
                // A purchase with DEPOSITO 'D' becomes a true bit. Every other value becomes
                // false.
                zcQuery += "       (CASE COMPRAS.DEPOSITO WHEN 'D' THEN Cast(1 as bit) ELSE Cast(0 as bit) END) as DEPOSITO " + Environment.NewLine;
                zcQuery += "INTO #TMPINICIALSER " + Environment.NewLine;
                zcQuery += "FROM (" + Environment.NewLine;
                // Reads STOCKINI without a date filter. This is correct only because the earlier
                // delete removed every row for these articles, so only the rows just inserted
                // remain.
                zcQuery += "         SELECT STOCKINI.EMPRESA, STOCKINI.ALMACEN, STOCKINI.FECHA, STOCKINI.ARTICULO, STOCKINI.LINIA " + Environment.NewLine;
                zcQuery += "         FROM " + DB.SQLDatabase(_Actual.Ejercicio, "STOCKINI") + " " + Environment.NewLine;
                zcQuery += "         INNER JOIN(" + GetQuery_ArticulosDeSeries(_Anterior.Ejercicio) + ") ARTICULO ON STOCKINI.ARTICULO = ARTICULO.ARTICULO " + Environment.NewLine;
                zcQuery += "     ) STOCKINI " + Environment.NewLine;
                zcQuery += "LEFT JOIN( " + Environment.NewLine;
                // The partition and the join below both use EMPRESA, article and warehouse. The
                // ORDER BY repeats the partition keys, so the order of NUMERO within a group is not
                // fixed.
                zcQuery += "             SELECT EMPRESA, ARTICULO, ALMACEN, SERIE, DEPOSITO, ROW_NUMBER() OVER(PARTITION BY EMPRESA, ALMACEN, ARTICULO order by EMPRESA, ALMACEN, ARTICULO) as LINEA " + Environment.NewLine;
                zcQuery += "             FROM #TMPCOMPRAS " + Environment.NewLine;
                zcQuery += "         ) COMPRAS ON COMPRAS.ARTICULO = STOCKINI.ARTICULO AND COMPRAS.ALMACEN = STOCKINI.ALMACEN AND COMPRAS.EMPRESA = STOCKINI.EMPRESA ; " + Environment.NewLine;

                zcQuery += "INSERT " + DB.SQLDatabase(_Actual.Ejercicio, "INICIALSER") + " (EMPRESA, ALMACEN, FECHA, LINEA, ARTICULO, SERIE, NUMERO, BAJA, MODELO, DEPOSITO) " + Environment.NewLine;
                zcQuery += "       (SELECT EMPRESA, ALMACEN, FECHA, LINEA, ARTICULO, SERIE, NUMERO, BAJA, MODELO, DEPOSITO FROM #TMPINICIALSER) ;" + Environment.NewLine;

                //Historico
                zcQuery += "INSERT INTO " + DB.SQLDatabase("COMUNES", "HISSERIE") + " (SERIE,FECHA,HORA,DOCUMENTO,NUMERO,CUENTA,MOVIMIENTO,USUARIO,COSTE,PRECIO,OBSERVA,ORDENADOR,EMPRESA,ALMACEN,MODELO, IGNORAR, FECHADOC) " + Environment.NewLine;
                // Writes one history row per serial. FECHA and HORA are the run time in the
                // machine's culture-dependent short-date and long-time formats. FECHADOC is the
                // period start, and ORDENADOR is the upper-cased machine name.
                zcQuery += "(SELECT SERIE," + DB.SQLString(DateTime.Now.ToString("d")) + ", " + DB.SQLString(DateTime.Now.ToString("T")) + ", 'INICIAL', '' , 'INICIAL', 'A', 'ACTUALIZACION', 0, 0, '', " + DB.SQLString(System.Environment.MachineName.Trim().ToUpper()) + ", EMPRESA, ALMACEN, '',  CAST(0 as BIT), " + DB.SQLString(this._Actual.PeriodoIni) + " FROM #TMPINICIALSER ) ;" + Environment.NewLine;

                return zcQuery;
            }
            /// <summary>
            /// Builds #TMPCOMPRAS from the serials in stock, relocates them by transfer, and then
            /// groups them into #TMPSTOCKINI. The UPDATE has to run before the grouping so that
            /// counts go to the corrected warehouses.
            /// </summary>
            private string GetQuery_CrearOrigenesDeDatos()
            {
                string zcQueryOrigenCompras = GetQuery_ObtenerSeriesDeStockInSer();
                zcQueryOrigenCompras = "SELECT DATOS.* " + Environment.NewLine
                    + "INTO #TMPCOMPRAS " + Environment.NewLine
                    + "FROM (" + zcQueryOrigenCompras + ") AS DATOS; " + Environment.NewLine;

                // Crear una tabla temporal con la información de los traspasos de almacén del ejercicio anterior
                zcQueryOrigenCompras = zcQueryOrigenCompras + QueryCrearTablaTemporal_TraspasosAlmacen() + "; ";

                //Actualizar el almacén con el almácen del origen Traspaso
                zcQueryOrigenCompras = zcQueryOrigenCompras + "UPDATE A set A.ALMACEN = B.ALMACEN " + Environment.NewLine;
                // The old-style comma join with a WHERE on SERIE updates only serials that have a
                // transfer. Others keep the warehouse taken from COMPRAS.
                zcQueryOrigenCompras = zcQueryOrigenCompras + "FROM  #TMPCOMPRAS  AS A," + Environment.NewLine;
                zcQueryOrigenCompras = zcQueryOrigenCompras + "(" + Environment.NewLine;
                zcQueryOrigenCompras = zcQueryOrigenCompras + "   SELECT x.SERIE, x.ALMACEN FROM #TMPTRASP x " + Environment.NewLine;
                zcQueryOrigenCompras = zcQueryOrigenCompras + ") AS B" + Environment.NewLine;
                zcQueryOrigenCompras = zcQueryOrigenCompras + "WHERE A.SERIE = B.SERIE; " + Environment.NewLine;

                zcQueryOrigenCompras = zcQueryOrigenCompras + "SELECT EMPRESA, ALMACEN, ARTICULO, COUNT(*) AS SERIES, " + Environment.NewLine;
                // Average cost per serial, rounded to two decimals. For example, costs 10, 10 and
                // 11 give 31/3 = 10.33.
                zcQueryOrigenCompras = zcQueryOrigenCompras + "       ROUND(SUM(COSTE)/COUNT(*),2) AS COSTE, " + Environment.NewLine;
                zcQueryOrigenCompras = zcQueryOrigenCompras + "       SUM(CASE DEPOSITO WHEN 'D' THEN 1 ELSE 0 END) AS DEPOSITO, " + Environment.NewLine;
                // Numbers the articles 1, 2, 3… within each company and warehouse in article
                // order. GetQuery_InsertarRegistros adds this number to the existing highest line.
                zcQueryOrigenCompras = zcQueryOrigenCompras + "       ROW_NUMBER() OVER(PARTITION BY EMPRESA, ALMACEN order by EMPRESA, ALMACEN, ARTICULO) as NUMLIN " + Environment.NewLine;
                zcQueryOrigenCompras = zcQueryOrigenCompras + "INTO #TMPSTOCKINI FROM #TMPCOMPRAS " + Environment.NewLine;
                zcQueryOrigenCompras = zcQueryOrigenCompras + "GROUP BY EMPRESA, ALMACEN, ARTICULO ; " + Environment.NewLine + Environment.NewLine;

                return zcQueryOrigenCompras;
            }

            /// <summary>
            /// Keeps, for each serial, only its earliest transfer in the current exercise (fila = 1
            /// under date ascending order). Its origin warehouse is exposed as ALMACEN for the
            /// update that follows.
            /// </summary>
            private string QueryCrearTablaTemporal_TraspasosAlmacen()
            {
                return "SELECT DATOS.* INTO #TMPTRASP FROM (" + Environment.NewLine +
                    "SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, DOCUMENTO.ALMORIG AS ALMACEN, DOCUMENTO.ALMDEST, 'TRASPASO' as TIPOMOV, " + Environment.NewLine +
                    CamposHisserie() + ", ROW_NUMBER() OVER(PARTITION BY SERIE.SERIE ORDER BY DOCUMENTO.Fecha ASC ) AS fila" + Environment.NewLine +
                    "FROM " + DB.SQLDatabase(_Actual.Ejercicio, "TRASPSER") + " SERIE " + Environment.NewLine +
                    "INNER JOIN " + DB.SQLDatabase(_Actual.Ejercicio, "C_ALBATR") + " DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.ALBARAN " + Environment.NewLine +
                    "INNER JOIN " + DB.SQLDatabase(_Actual.Ejercicio, "D_ALBATR") + " DETALLE ON DETALLE.EMPRESA = SERIE.EMPRESA AND DETALLE.NUMERO = SERIE.ALBARAN AND DETALLE.LINIA = SERIE.LINEA AND DETALLE.ARTICULO = SERIE.ARTICULO " + Environment.NewLine +
                    LeftJoinHisserie("TRASPASO") + " " + Environment.NewLine +
                    ") DATOS WHERE DATOS.FILA = 1 " + Environment.NewLine;
            }

            /// <summary>
            /// Returns the two columns that the HISSERIE alias from LeftJoinHisserie provides. The
            /// two methods share the flag and have to change together.
            /// </summary>
            private string CamposHisserie()
            {
                string lcQueryHisserieCents = "";
                if (this._usarDatosHisserie) { lcQueryHisserieCents = "HISSERIE.FECHAMOV, HISSERIE.MOVIMIENTO " + Environment.NewLine; }
                return lcQueryHisserieCents;

            }

            /// <summary>
            /// Builds a left join to COMUNES.HISSERIE, limited to the given document type, to
            /// non-ignored entries and by default to movements A or B. Rows are grouped per serial,
            /// number and date, with the latest date plus time as FECHAMOV. Here it is called with
            /// TRASPASO, which switches to movement M and matches on the transfer note number.
            /// </summary>
            private string LeftJoinHisserie(string documento)
            {
                string lcLeftJoin = "";
                if (this._usarDatosHisserie)
                {
                    string lcDatosJoinMov = "(MOVIMIENTO = 'A' OR MOVIMIENTO = 'B')";
                    string lcQueryHisserieCents = "SERIE.SERIE = HISSERIE.SERIE ";
                    // Each document type adds its own match between the serial row and
                    // HISSERIE.NUMERO. An unlisted type keeps only the serial match.
                    switch (documento)
                    {
                        case "VENTA":
                            lcQueryHisserieCents += " AND RTRIM(SERIE.ALBARAN) +LTRIM(RTRIM(SERIE.LETRA)) = RTRIM(HISSERIE.NUMERO) ";
                            break;

                        case "DEPOSITO":
                            lcQueryHisserieCents += " AND RTRIM(SERIE.DEPOSITO) +LTRIM(RTRIM(SERIE.LETRA)) = RTRIM(HISSERIE.NUMERO) ";
                            break;

                        case "REGULARI":
                        case "MODELO":
                            lcQueryHisserieCents += " AND RTRIM(SERIE.DOCUMENTO) = RTRIM(HISSERIE.NUMERO) ";
                            break;

                        case "ALBAREGU":
                        case "PRODUC":
                        case "DEPCOM":
                        case "PRODUCCION":
                        case "TRANSFORMA":
                        case "TRANSFORM":
                            lcQueryHisserieCents += " AND RTRIM(SERIE.ALBARAN) = RTRIM(HISSERIE.NUMERO) ";
                            break;

                        case "TRASPASO":
                            lcDatosJoinMov = "MOVIMIENTO = 'M' ";
                            lcQueryHisserieCents += " AND RTRIM(SERIE.ALBARAN) = RTRIM(HISSERIE.NUMERO) ";
                            break;

                        case "SERVICIO":
                            lcQueryHisserieCents += " AND RTRIM(SERIE.SERVEI) = RTRIM(HISSERIE.NUMERO) ";
                            break;

                        case "ORDENES":
                            lcQueryHisserieCents += " AND RTRIM(SERIE.ORDRE) = RTRIM(HISSERIE.NUMERO) ";
                            break;

                        case "MONTAJE":
                            // Matches entries with empty CUENTA and NUMERO instead of comparing
                            // against a column of the serial row.
                            lcQueryHisserieCents += " AND HISSERIE.CUENTA = '' AND HISSERIE.NUMERO = '' ";
                            break;

                        case "COMPRA":
                            lcQueryHisserieCents += " AND RTRIM(SERIE.ALBARAN) = RTRIM(HISSERIE.NUMERO) AND SERIE.PROVEEDOR = HISSERIE.CUENTA ";
                            break;

                        case "INICIAL":
                            lcQueryHisserieCents += " AND RTRIM(SERIE.EMPRESA) = RTRIM(HISSERIE.DOCUMENTO) ";
                            break;
                    }

                    lcLeftJoin = "LEFT JOIN ( " + Environment.NewLine
                        + "   SELECT SERIE, MAX(FECHA +HORA) AS FECHAMOV, NUMERO, MAX(MOVIMIENTO) AS MOVIMIENTO, MAX(DOCUMENTO) AS DOCUMENTO, MAX(CUENTA) AS CUENTA " + Environment.NewLine
                        + "  FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " " + Environment.NewLine
                        + "  WHERE DOCUMENTO = '" + documento + "' AND " + lcDatosJoinMov + " AND IGNORAR = 0 " + Environment.NewLine
                        + "   GROUP BY SERIE, NUMERO, FECHA " + Environment.NewLine
                        + ") HISSERIE ON " + lcQueryHisserieCents;
                }

                return lcLeftJoin;
            }

            /// <summary>
            /// Serials in the current exercise's STOCKINSER, joined by serial number with their
            /// purchase records and limited to the serial articles of the previous exercise. A
            /// serial is kept if it has no write-off, or if its write-off date falls on or after
            /// the start of the current period.
            /// </summary>
            private string GetQuery_ObtenerSeriesDeStockInSer()
            {
                return "SELECT COMPRAS.CODEMPCOM AS EMPRESA, COMPRAS.ALMACEN, STOCKINSER.SERIE, STOCKINSER.ARTICULO, ARTICULO.NOMBRE, COMPRAS.COSTE, COMPRAS.DEPOSITO, " + Environment.NewLine +
                    "       COMPRAS.GARANTIA, COMPRAS.BAJA, COMPRAS.FECHA, COMPRAS.CODEMPCOM, COMPRAS.EMPRESA as CAMPOEMPRESA " + Environment.NewLine +
                    "FROM (" + GetQuery_StockInser(_Actual.Ejercicio) + ") STOCKINSER " + Environment.NewLine +
                    "INNER JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS on STOCKINSER.SERIE = COMPRAS.SERIE " + Environment.NewLine +
                    "INNER JOIN (" + GetQuery_ArticulosDeSeries(_Anterior.Ejercicio) + ") AS ARTICULO ON ARTICULO.ARTICULO = COMPRAS.ARTICULO " + Environment.NewLine +
                    "WHERE (COMPRAS.BAJA = '' OR (COMPRAS.BAJA = 'S' AND COMPRAS.FBAJA >= " + DB.SQLString(this._Actual.PeriodoIni) + " )) " + Environment.NewLine;
            }

            /// <summary>
            /// Serial-tracked articles (VENSERIE = 1 with an empty MODELO) of the given exercise.
            /// The builders here pass the previous exercise, so the article set comes from that
            /// database.
            /// </summary>
            private string GetQuery_ArticulosDeSeries(string ejercicio)
            {
                return "SELECT CODIGO AS ARTICULO, NOMBRE FROM " + DB.SQLDatabase(ejercicio, "ARTICULO") + " WHERE VENSERIE = 1 AND MODELO = '' ";
            }

            /// <summary>
            /// The article and warehouse come from STOCKINSER, but
            /// GetQuery_ObtenerSeriesDeStockInSer takes the warehouse from COMPRAS, not from here.
            /// </summary>
            private string GetQuery_StockInser(string ejercicio)
            {
                return "SELECT ARTICULO, SERIE, ALMACEN FROM " + DB.SQLDatabase(ejercicio, "STOCKINSER") + " ";
            }

            /// <summary>
            /// Removes every STOCKINI row, at any date, for the same article set the inserts use.
            /// Running the process again therefore replaces its lines instead of duplicating them.
            /// </summary>
            private string GetQuery_BorrarArticulosDeSeriesDeStockIni()
            {
                return "DELETE FROM " + DB.SQLDatabase(_Actual.Ejercicio, "STOCKINI")
                    + " WHERE ARTICULO IN(SELECT CODIGO AS ARTICULO FROM " + DB.SQLDatabase(_Anterior.Ejercicio, "ARTICULO")
                    + " WHERE VENSERIE = 1 AND MODELO = ''); " + Environment.NewLine;
            }

            /// <summary>
            /// Empties INICIALSER of the current exercise completely, not only the rows for serial
            /// articles. The inserts then rebuild it from #TMPINICIALSER.
            /// </summary>
            private string GetQuery_BorrarArticulosDeSeriesDeInicialser()
            {
                return "DELETE FROM " + DB.SQLDatabase(_Actual.Ejercicio, "INICIALSER") + "; " + Environment.NewLine;
            }

        }
    }
}
