/*
 * Rebuilds the current exercise's opening stock of serial-tracked articles from the serials
 * recorded in its STOCKINSER table, and logs each serial's opening in the shared HISSERIE history.
 * Execute first checks that a previous exercise exists and that the installation works with
 * serials. It then joins every step into one SQL batch and runs it with a single DB.SQLExec call.
 * The batch clears leftover temporary tables and old opening rows, fills session temporary tables
 * with purchases, first transfers and per-article totals, inserts into STOCKINI, INICIALSER and
 * HISSERIE, and drops the temporary tables again. The pair of periods chosen in the constructor
 * drives every database name and date.
 */
using brinoria.db;
using brinoria.ewbase;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.serie.Clases
{
    public class StockInicialProcesoMigracion
    {
        #region Constantes
        private const string TEMPCOMPRAS = "#TMPCOMPRAS";
        private const string TEMPSTOCKINI = "#TMPSTOCKINI";
        private const string TEMPINICIALSER = "#TMPINICIALSER";
        private const string TEMPTRASP = "#TMPTRASP";
        #endregion

        #region Parámetros
        /// <summary>
        /// Resolved once in the constructor. _Actual supplies the target database and the
        /// PeriodoIni date stamped on new rows. _Anterior supplies the database whose ARTICULO
        /// table decides which articles are serial-tracked.
        /// </summary>
        private PeriodoItem _Anterior;
        private PeriodoItem _Actual;
        public string EjercicioAnterior { get { return _Anterior.Ejercicio; } }
        public string Ejercicio { get { return _Actual.Ejercicio; } }
        #endregion

        #region campos
        /// <summary>
        /// Stays empty after a run that reaches the SQL batch; it is set only when a pre-check
        /// skips the migration.
        /// </summary>
        public string Mensaje { get; private set; } = string.Empty;
        /// <summary>
        /// True when the batch succeeded and also when a pre-check skipped the run, so callers must
        /// read Mensaje to tell a skip from a migration; false only when DB.SQLExec reports
        /// failure.
        /// </summary>
        public bool Restultado { get; private set; }
        /// <summary>
        /// Nothing in this class changes it, so the HISSERIE columns FECHAMOV and MOVIMIENTO and
        /// the matching LEFT JOIN are always added to the transfer query.
        /// </summary>
        private bool _usarDatosHisserie = true;
        #endregion

        #region constructores
        /// <summary>
        /// Reached only through the public constructor, so an instance cannot be built without an
        /// exercise.
        /// </summary>
        private StockInicialProcesoMigracion() { }
        public StockInicialProcesoMigracion(string ejercicio) : this()
        {
            // Both lookups go through the shared Periodos instance. The properties and query
            // builders then read _Actual.Ejercicio and _Anterior.Ejercicio without further checks.
            _Actual = Periodos.Instancia.GetPeriodo(ejercicio);
            _Anterior = Periodos.Instancia.GetPeriodoAnteriorAl(ejercicio);
        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// The order matters. Temporary tables are dropped first because SELECT ... INTO fails if a
        /// table of that name already exists in the session. Old serial-article rows are deleted
        /// before the inserts, so the line-number subquery and the INICIALSER join see only fresh
        /// rows. The final drop leaves the connection without the temporary tables.
        /// </summary>
        public void Execute()
        {
            //Comprobar si el ejercicio anterior existe
            if (!ValidacionesPrevias())
            {
                // Restultado and Mensaje were already set by ValidacionesPrevias, and no SQL runs.
                return;
            }

            //Ejecutar el proceso de migración
            string sql = string.Empty;
            sql += GetQuery_BorrarTablasTemporales();
            sql += GetQuery_BorrarArticulosDeSeriesDeStockIni();
            sql += GetQuery_BorrarArticulosDeSeriesDeInicialser();

            sql += GetQuery_CrearOrigenesDeDatos();
            sql += GetQuery_InsertarRegistros();
            sql += GetQuery_BorrarTablasTemporales();
            // The whole batch is sent as one string, so Restultado reflects the batch as a whole
            // rather than any single statement.
            Restultado = DB.SQLExec(sql);
        }
        /// <summary>
        /// Each DROP is guarded by OBJECT_ID on tempdb, so it runs only when the session holds that
        /// table; this lets the same text run both before and after the work.
        /// </summary>
        private string GetQuery_BorrarTablasTemporales()
        {
            string sql = string.Empty +
                "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#TMPCOMPRAS')) BEGIN DROP TABLE #TMPCOMPRAS END; " + Environment.NewLine +
                "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#TMPSTOCKINI')) BEGIN DROP TABLE #TMPSTOCKINI END; " + Environment.NewLine +
                "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#TMPINICIALSER')) BEGIN DROP TABLE #TMPINICIALSER END; " + Environment.NewLine +
                "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#TMPTRASP')) BEGIN DROP TABLE #TMPTRASP END; " + Environment.NewLine;

            return sql;
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Comprobar si existe el ejercicio anterior
        /// Comprobar que la instalación este configurada con series
        /// </summary>
        /// <returns></returns>
        private bool ValidacionesPrevias()
        {
            // Both skips set Restultado to true, so an exercise with nothing to migrate counts as
            // a successful run.
            if (!Periodos.Instancia.ExisteEjercicioAnteriorAl(_Actual.Ejercicio))
            {
                Restultado = true;
                Mensaje = "No existe ejercicio anterior.";
                return false;
            }
            // Checked second, so when no previous exercise exists the CONTADOR query never runs.
            if (!InstalacionConSeries())
            {
                Restultado = true;
                this.Mensaje = "La instalación no trabaja con series.";
                return false;
            }

            return true;
        }
        private bool InstalacionConSeries()
        {
            // Looks for any CONTADOR row of the current exercise whose SERIES column holds either
            // of two fixed codes. One row is enough, and a failed query counts as no serials.
            string sql = "SELECT TOP (1) * FROM " + DB.SQLDatabase(_Actual.Ejercicio, "CONTADOR") + " WHERE SERIES = 8758 OR SERIES = 8578 ";
            DataTable dt = new DataTable();
            if (DB.SQLExec(sql, ref dt) && dt.Rows.Count > 0)
                return true;
            else
                return false;
        }
        private string GetQuery_InsertarRegistros()
        {
            string sql = string.Empty;
            // LINIA continues after the highest line already stored for the same company,
            // warehouse and start date. With an existing maximum of 3, NUMLIN 1 and 2 give 4 and
            // 5; with none, COALESCE falls back to NUMLIN. STR pads the result to five characters.
            // UNIDADES is the serial count and PMCOM the average cost, both taken from
            // #TMPSTOCKINI.
            sql += "INSERT INTO " + DB.SQLDatabase(_Actual.Ejercicio, "STOCKINI") + " (EMPRESA, ALMACEN, FECHA, ARTICULO, UNIDADES, LINIA, PMCOM, DEPCOM) " + Environment.NewLine +
                "(" + Environment.NewLine +
                "  SELECT STOCKINI.EMPRESA, STOCKINI.ALMACEN, " + DB.SQLString(_Actual.PeriodoIni) + " as FECHA, STOCKINI.ARTICULO, STOCKINI.SERIES as UNIDADES, " + Environment.NewLine +
                "       (SELECT STR(COALESCE(MAX(NUMLINEA.LINIA) + STOCKINI.NUMLIN, STOCKINI.NUMLIN), 5) AS NUMERO " + Environment.NewLine +
                "      FROM " + DB.SQLDatabase(_Actual.Ejercicio, "STOCKINI") + " NUMLINEA " + Environment.NewLine +
                "       WHERE NUMLINEA.EMPRESA = STOCKINI.EMPRESA " + Environment.NewLine +
                "         AND NUMLINEA.ALMACEN = STOCKINI.ALMACEN " + Environment.NewLine +
                "        AND NUMLINEA.FECHA = " + DB.SQLString(_Actual.PeriodoIni) + " " + Environment.NewLine +
                "       ) as LINIA, STOCKINI.COSTE AS PMCOM, STOCKINI.DEPOSITO AS DEPCOM " + Environment.NewLine +
                "  FROM #TMPSTOCKINI as STOCKINI" + Environment.NewLine +
                "); " + Environment.NewLine;

            // Builds one INICIALSER row per serial. The STOCKINI rows of serial-tracked articles
            // are joined to purchases numbered 1, 2, 3… within each company, warehouse and
            // article, and that number becomes NUMERO. Only the rows just inserted remain, because
            // the batch deleted the older ones. The LEFT JOIN keeps a stock row even when no
            // purchase matches, leaving SERIE null. A purchase DEPOSITO of 'D' becomes bit 1.
            sql += "SELECT STOCKINI.EMPRESA, STOCKINI.ALMACEN, STOCKINI.FECHA, STOCKINI.LINIA as LINEA, STOCKINI.ARTICULO, COMPRAS.SERIE, " + Environment.NewLine +
                "       COMPRAS.LINEA as NUMERO, Cast(0 as bit) as BAJA, Cast(0 as bit) as MODELO, " + Environment.NewLine +
                "       (CASE COMPRAS.DEPOSITO WHEN 'D' THEN Cast(1 as bit) ELSE Cast(0 as bit) END) as DEPOSITO " + Environment.NewLine +
                "INTO #TMPINICIALSER " + Environment.NewLine +
                "FROM (" + Environment.NewLine +
                "         SELECT STOCKINI.EMPRESA, STOCKINI.ALMACEN, STOCKINI.FECHA, STOCKINI.ARTICULO, STOCKINI.LINIA " + Environment.NewLine +
                "         FROM " + DB.SQLDatabase(_Actual.Ejercicio, "STOCKINI") + " " + Environment.NewLine +
                "         INNER JOIN(" + GetQuery_ArticulosDeSeries(_Anterior.Ejercicio) + ") ARTICULO ON STOCKINI.ARTICULO = ARTICULO.ARTICULO " + Environment.NewLine +
                "     ) STOCKINI " + Environment.NewLine +
                "LEFT JOIN( " + Environment.NewLine +
                "             SELECT EMPRESA, ARTICULO, ALMACEN, SERIE, DEPOSITO, ROW_NUMBER() OVER(PARTITION BY EMPRESA, ALMACEN, ARTICULO order by EMPRESA, ALMACEN, ARTICULO) as LINEA " + Environment.NewLine +
                "             FROM #TMPCOMPRAS " + Environment.NewLine +
                "         ) COMPRAS ON COMPRAS.ARTICULO = STOCKINI.ARTICULO AND COMPRAS.ALMACEN = STOCKINI.ALMACEN AND COMPRAS.EMPRESA = STOCKINI.EMPRESA ; " + Environment.NewLine;

            // Copies the staged rows column for column into the current exercise's INICIALSER
            // table.
            sql += "INSERT " + DB.SQLDatabase(_Actual.Ejercicio, "INICIALSER") + " (EMPRESA, ALMACEN, FECHA, LINEA, ARTICULO, SERIE, NUMERO, BAJA, MODELO, DEPOSITO) " + Environment.NewLine +
                "       (SELECT EMPRESA, ALMACEN, FECHA, LINEA, ARTICULO, SERIE, NUMERO, BAJA, MODELO, DEPOSITO FROM #TMPINICIALSER) ;" + Environment.NewLine;

            // Writes one 'INICIAL' history row per staged serial into the shared COMUNES database.
            // FECHA and HORA come from the client clock, formatted with the current culture's
            // short date and long time patterns. ORDENADOR is the machine name trimmed and
            // upper-cased, and FECHADOC is the period start.
            sql += "INSERT INTO " + DB.SQLDatabase("COMUNES", "HISSERIE") + " (SERIE,FECHA,HORA,DOCUMENTO,NUMERO,CUENTA,MOVIMIENTO,USUARIO,COSTE,PRECIO,OBSERVA,ORDENADOR,EMPRESA,ALMACEN,MODELO, IGNORAR, FECHADOC) " + Environment.NewLine +
                "(SELECT SERIE," + DB.SQLString(DateTime.Now.ToString("d")) + ", " + DB.SQLString(DateTime.Now.ToString("T")) + ", 'INICIAL', '' , 'INICIAL', 'A', 'ACTUALIZACION', 0, 0, '', " + DB.SQLString(Environment.MachineName.Trim().ToUpper()) + ", EMPRESA, ALMACEN, '',  CAST(0 as BIT), " + DB.SQLString(_Actual.PeriodoIni) + " FROM #TMPINICIALSER ) ;" + Environment.NewLine;

            return sql;
        }


        /// <summary>
        /// Creates three temporary tables in order: #TMPCOMPRAS, #TMPTRASP, then #TMPSTOCKINI. The
        /// UPDATE on #TMPCOMPRAS must run before the summary, so the totals land in the corrected
        /// warehouse.
        /// </summary>
        private string GetQuery_CrearOrigenesDeDatos()
        {
            //Crear tabla temporal para las compras
            string sqlCompras = GetQuery_ObtenerSeriesDeStockInSer();
            // The derived table lets SELECT INTO create #TMPCOMPRAS with the purchase query's
            // columns. Its ALMACEN comes from COMPRAS. The following UPDATE replaces that value
            // with the origin warehouse of the serial's #TMPTRASP row, when one exists, so the
            // serial counts where it stood before its first transfer of the exercise.
            sqlCompras = "SELECT DATOS.* " + Environment.NewLine +
                "INTO #TMPCOMPRAS " + Environment.NewLine +
                "FROM (" + sqlCompras + ") AS DATOS; " + Environment.NewLine;

            //Crear tabla temporal para los traspasos de almacen
            sqlCompras += QueryCrearTablaTemporal_TraspasosAlmacen() + "; ";
            //Modificar los posibles almacenes de origen por los almacenes de traspaso.
            sqlCompras += "UPDATE A set A.ALMACEN = B.ALMACEN " + Environment.NewLine +
                "FROM  #TMPCOMPRAS  AS A," + Environment.NewLine +
                "(" + Environment.NewLine +
                "   SELECT x.SERIE, x.ALMACEN FROM #TMPTRASP x " + Environment.NewLine +
                ") AS B" + Environment.NewLine +
                "WHERE A.SERIE = B.SERIE; " + Environment.NewLine;

            // Produces one row per company, warehouse and article. SERIES counts the serials and
            // COSTE is their average cost rounded to two decimals: costs of 10, 10 and 11 give
            // 10.33. DEPOSITO counts those marked 'D', and NUMLIN numbers the articles 1, 2, 3…
            // within each company and warehouse in article order.
            sqlCompras += "SELECT EMPRESA, ALMACEN, ARTICULO, COUNT(*) AS SERIES, " + Environment.NewLine +
                          "       ROUND(SUM(COSTE)/COUNT(*),2) AS COSTE, " + Environment.NewLine +
                          "       SUM(CASE DEPOSITO WHEN 'D' THEN 1 ELSE 0 END) AS DEPOSITO, " + Environment.NewLine +
                          "       ROW_NUMBER() OVER(PARTITION BY EMPRESA, ALMACEN order by EMPRESA, ALMACEN, ARTICULO) as NUMLIN " + Environment.NewLine +
                          "INTO #TMPSTOCKINI FROM #TMPCOMPRAS " + Environment.NewLine +
                          "GROUP BY EMPRESA, ALMACEN, ARTICULO ; " + Environment.NewLine + Environment.NewLine;
            return sqlCompras;
        }
        private string QueryCrearTablaTemporal_TraspasosAlmacen()
        {
            // Keeps, for each serial, only its earliest transfer in the current exercise: FILA = 1
            // after numbering by date ascending. The origin warehouse ALMORIG is exposed as
            // ALMACEN. Header C_ALBATR and detail D_ALBATR must both match on company, number,
            // line and article, or the serial is dropped.
            return "SELECT DATOS.* INTO #TMPTRASP FROM (" + Environment.NewLine +
                        "SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, DOCUMENTO.ALMORIG AS ALMACEN, DOCUMENTO.ALMDEST, 'TRASPASO' as TIPOMOV, " + Environment.NewLine +
                        CamposHisserie() + ", ROW_NUMBER() OVER(PARTITION BY SERIE.SERIE ORDER BY DOCUMENTO.Fecha ASC ) AS fila" + Environment.NewLine +
                        "FROM " + DB.SQLDatabase(_Actual.Ejercicio, "TRASPSER") + " SERIE " + Environment.NewLine +
                        "INNER JOIN " + DB.SQLDatabase(_Actual.Ejercicio, "C_ALBATR") + " DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.ALBARAN " + Environment.NewLine +
                        "INNER JOIN " + DB.SQLDatabase(_Actual.Ejercicio, "D_ALBATR") + " DETALLE ON DETALLE.EMPRESA = SERIE.EMPRESA AND DETALLE.NUMERO = SERIE.ALBARAN AND DETALLE.LINIA = SERIE.LINEA AND DETALLE.ARTICULO = SERIE.ARTICULO " + Environment.NewLine +
                        LeftJoinHisserie("TRASPASO") + " " + Environment.NewLine +
                        ") DATOS WHERE DATOS.FILA = 1 " + Environment.NewLine;
        }
        private string CamposHisserie()
        {
            // Returns the HISSERIE columns only when the flag is set. This must agree with
            // LeftJoinHisserie, which adds the table those columns come from.
            string campos = "";
            if (_usarDatosHisserie)
            {
                campos = "HISSERIE.FECHAMOV, HISSERIE.MOVIMIENTO " + Environment.NewLine;
            }
            return campos;
        }
        private string LeftJoinHisserie(string documento)
        {
            // Builds a LEFT JOIN to HISSERIE rows with IGNORAR = 0 whose DOCUMENTO equals the
            // given text, placed verbatim in the SQL literal. Rows are grouped by serial, number
            // and date, and FECHAMOV is the latest FECHA + HORA in each group. Movements A or B
            // are kept, except for TRASPASO, which keeps only M.
            string leftJoin = "";
            if (_usarDatosHisserie)
            {
                string movimiento = "(MOVIMIENTO = 'A' OR MOVIMIENTO = 'B')";
                string join = "SERIE.SERIE = HISSERIE.SERIE ";
                // Each document type adds the column that links the serial row to HISSERIE.NUMERO.
                // VENTA and DEPOSITO append the trimmed letter to the number, and an unrecognised
                // type joins on the serial alone.
                switch (documento)
                {
                    case "VENTA":
                        join += " AND RTRIM(SERIE.ALBARAN) +LTRIM(RTRIM(SERIE.LETRA)) = RTRIM(HISSERIE.NUMERO) ";
                        break;
                    case "DEPOSITO":
                        join += " AND RTRIM(SERIE.DEPOSITO) +LTRIM(RTRIM(SERIE.LETRA)) = RTRIM(HISSERIE.NUMERO) ";
                        break;
                    case "REGULARI":
                    case "MODELO":
                        join += " AND RTRIM(SERIE.DOCUMENTO) = RTRIM(HISSERIE.NUMERO) ";
                        break;
                    case "ALBAREGU":  //PRODUCCION
                    case "PRODUC":     //PRODUCCION
                    case "DEPCOM":     //PRODUCCION
                    case "PRODUCCION": //PRODUCCION
                    case "TRANSFORMA":
                    case "TRANSFORM":
                        join += " AND RTRIM(SERIE.ALBARAN) = RTRIM(HISSERIE.NUMERO) ";
                        break;
                    case "TRASPASO":
                        movimiento = "MOVIMIENTO = 'M' ";
                        join += " AND RTRIM(SERIE.ALBARAN) = RTRIM(HISSERIE.NUMERO) ";
                        break;
                    case "SERVICIO":
                        join += " AND RTRIM(SERIE.SERVEI) = RTRIM(HISSERIE.NUMERO) ";
                        break;
                    case "ORDENES":
                        join += " AND RTRIM(SERIE.ORDRE) = RTRIM(HISSERIE.NUMERO) ";
                        break;
                    case "MONTAJE":
                        // MONTAJE matches only history rows whose CUENTA and NUMERO are empty.
                        join += " AND HISSERIE.CUENTA = '' AND HISSERIE.NUMERO = '' ";
                        break;
                    case "COMPRA":
                        join += " AND RTRIM(SERIE.ALBARAN) = RTRIM(HISSERIE.NUMERO) AND SERIE.PROVEEDOR = HISSERIE.CUENTA ";
                        break;
                    case "INICIAL":
                        join += " AND RTRIM(SERIE.EMPRESA) = RTRIM(HISSERIE.DOCUMENTO) ";
                        break;
                    default:
                        break;
                }
                leftJoin = "LEFT JOIN ( " + Environment.NewLine +
                "   SELECT SERIE, MAX(FECHA +HORA) AS FECHAMOV, NUMERO, MAX(MOVIMIENTO) AS MOVIMIENTO, MAX(DOCUMENTO) AS DOCUMENTO, MAX(CUENTA) AS CUENTA " + Environment.NewLine +
                "  FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " " + Environment.NewLine +
                "  WHERE DOCUMENTO = '" + documento + "' AND " + movimiento + " AND IGNORAR = 0 " + Environment.NewLine +
                "   GROUP BY SERIE, NUMERO, FECHA " + Environment.NewLine +
                ") HISSERIE ON " + join;
            }

            return leftJoin;
        }

        /// <summary>
        /// Obtiene el almacén de las series
        /// </summary>
        /// <returns></returns>
        private string GetQuery_ObtenerSeriesDeStockInSer()
        {
            // Takes the serials listed in the current exercise's STOCKINSER, finds their purchase
            // in COMUNES.COMPRAS, and keeps only articles that are serial-tracked in the previous
            // exercise. A withdrawn serial (BAJA 'S') still counts if its FBAJA is on or after the
            // period start. EMPRESA comes from CODEMPCOM, and the warehouse comes from the
            // purchase, not from STOCKINSER.
            string sql = "SELECT COMPRAS.CODEMPCOM AS EMPRESA, COMPRAS.ALMACEN, STOCKINSER.SERIE, STOCKINSER.ARTICULO, ARTICULO.NOMBRE, COMPRAS.COSTE, COMPRAS.DEPOSITO, " + Environment.NewLine +
                "       COMPRAS.GARANTIA, COMPRAS.BAJA, COMPRAS.FECHA, COMPRAS.CODEMPCOM, COMPRAS.EMPRESA as CAMPOEMPRESA " + Environment.NewLine +
                "FROM (" + GetQuery_StockInser(_Actual.Ejercicio) + ") STOCKINSER " + Environment.NewLine +
                "INNER JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS on STOCKINSER.SERIE = COMPRAS.SERIE " + Environment.NewLine +
                "INNER JOIN (" + GetQuery_ArticulosDeSeries(_Anterior.Ejercicio) + ") AS ARTICULO ON ARTICULO.ARTICULO = COMPRAS.ARTICULO " + Environment.NewLine +
                "WHERE (COMPRAS.BAJA = '' OR (COMPRAS.BAJA = 'S' AND COMPRAS.FBAJA >= " + DB.SQLString(_Actual.PeriodoIni) + " )) " + Environment.NewLine;
            return sql;
        }
        private string GetQuery_ArticulosDeSeries(string ejercicio)
        {
            // Serial-tracked means VENSERIE = 1 with an empty MODELO; the STOCKINI delete repeats
            // the same condition inline.
            string sql = "SELECT CODIGO AS ARTICULO, NOMBRE FROM " + DB.SQLDatabase(ejercicio, "ARTICULO") + " WHERE VENSERIE = 1 AND MODELO = '' ";
            return sql;
        }
        private string GetQuery_StockInser(string ejercicio)
        {
            string sql = "SELECT ARTICULO, SERIE, ALMACEN FROM " + DB.SQLDatabase(ejercicio, "STOCKINSER") + " ";
            return sql;
        }
        private string GetQuery_BorrarArticulosDeSeriesDeStockIni()
        {
            // Removes every STOCKINI row, of any date, for articles that are serial-tracked in the
            // previous exercise, so a rerun does not add them twice.
            string sql = "DELETE FROM " + DB.SQLDatabase(_Actual.Ejercicio, "STOCKINI") + " WHERE ARTICULO IN(SELECT CODIGO AS ARTICULO FROM " + DB.SQLDatabase(_Anterior.Ejercicio, "ARTICULO") + " WHERE VENSERIE = 1 AND MODELO = ''); " + Environment.NewLine;
            return sql;
        }
        private string GetQuery_BorrarArticulosDeSeriesDeInicialser()
        {
            // Empties INICIALSER entirely, not only the rows for serial-tracked articles, before
            // the batch refills it.
            string sql = "DELETE FROM " + DB.SQLDatabase(_Actual.Ejercicio, "INICIALSER") + "; " + Environment.NewLine;
            return sql;
        }
        #endregion
    }
}
