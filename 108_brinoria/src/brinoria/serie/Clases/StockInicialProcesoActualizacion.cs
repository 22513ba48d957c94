/*
 * Rebuilds the opening stock of serial-numbered articles for the current exercise from the
 * previous exercise's data by composing one large SQL batch and running it through DB.SQLExec.
 * Execute first runs ValidacionesPrevias, which can stop the run and leave a message. Otherwise
 * the batch drops temporary tables, clears the series rows of STOCKINI and all of INICIALSER, and
 * collects the series in stock at the period start into temporary tables. It then inserts the
 * results into STOCKINI, INICIALSER and HISSERIE. The series are chosen from purchases, the
 * current STOCKINSER table and a union of document movements, each of which can be tied to its
 * HISSERIE history through LeftJoinHisserie. _Actual and _Anterior are set once in the constructor
 * and decide the dates and the database alias that each fragment reads.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;

namespace brinoria.serie.Clases
{
  public class StockInicialProcesoActualizacion
  {
    #region Campos

    /// <summary>
    /// Names of the local temporary tables that the batch creates with SELECT INTO;
    /// GetQuery_BorrarTablasTemporales drops all four before and after the work.
    /// </summary>
    private const string TEMPCOMPRAS = "#TMPCOMPRAS";
    private const string TEMPSTOCKINI = "#TMPSTOCKINI";
    private const string TEMPINICIALSER = "#TMPINICIALSER";
    private const string TEMPTRASP = "#TMPTRASP";

    /// <summary>
    /// Previous and current periods, looked up once in the constructor; _Actual.PeriodoIni is the
    /// date of the new opening stock, and _Anterior.Ejercicio selects the GESTION-1 article list.
    /// </summary>
    private PeriodoItem _Anterior;
    private  PeriodoItem _Actual;

    public string EjercicioAnterior
    {
      get { return _Anterior.Ejercicio; }
    }

    public string Ejercicio
    {
      get { return _Actual.Ejercicio; }
    }

    /// <summary>
    /// Set to true when Execute stops early on a validation that means there is nothing to do;
    /// otherwise it holds the outcome of the single DB.SQLExec call. It stays false until Execute
    /// runs.
    /// </summary>
    public bool Restultado
    {
      get;
      private set;
    }

    /// <summary>
    /// Holds an explanation only when a validation stops the run; it is empty after a full run.
    /// </summary>
    public string Mensaje
    {
      get; private set;
    } = string.Empty;


    /// <summary>
    /// Switches the HISSERIE history columns and joins in the movement queries; it is never
    /// reassigned in this class, so history is always included.
    /// </summary>
    private bool _usarDatosHisserie = true;

    #endregion

    #region Constructores

    /// <summary>
    /// Kept private so that every instance carries its two periods.
    /// </summary>
    private StockInicialProcesoActualizacion()
    {

    }

    /// <summary>
    /// Both lookups go through the Periodos singleton; the argument is the current exercise, and
    /// the previous period is whatever Periodos reports as preceding it.
    /// </summary>
    public StockInicialProcesoActualizacion(string ejercicio)
    {
      _Actual = Periodos.Instancia.GetPeriodo(ejercicio);
      _Anterior = Periodos.Instancia.GetPeriodoAnteriorAl(ejercicio);
    }

    #endregion

    #region Methods

    /// <summary>
    /// When validation fails, only Restultado and Mensaje change. Otherwise everything is sent as
    /// one batch, so the temporary tables created by SELECT INTO stay visible to the later
    /// statements of the same session.
    /// </summary>
    public void Execute()
    {
      if (!ValidacionesPrevias())
      {
        return;
      }

      // Order matters. Leftover temporary tables go first because SELECT INTO fails on an existing
      // table. Old series rows are deleted before the inserts, the data sources must exist before
      // GetQuery_InsertarRegistros reads them, and the final drop releases the tables.
      string query = string.Empty;
      query += GetQuery_BorrarTablasTemporales();
      query += GetQuery_BorrarArticulosDeSeriesDeStockIni();
      query += GetQuery_BorrarArticulosDeSeriesDeInicialser();
      query += GetQuery_CrearOrigenesDeDatos();
      query += GetQuery_InsertarRegistros();
      query += GetQuery_BorrarTablasTemporales();

      Restultado = DB.SQLExec(query);
    }

    /// <summary>
    /// Each table is dropped only if tempdb holds an object with its name, so these statements do
    /// nothing on a fresh session.
    /// </summary>
    private string GetQuery_BorrarTablasTemporales()
    {
      return string.Empty +
      $@"IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..{TEMPCOMPRAS}')) BEGIN DROP TABLE {TEMPCOMPRAS} END; " + Environment.NewLine +
      $@"IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..{TEMPSTOCKINI}')) BEGIN DROP TABLE {TEMPSTOCKINI} END; " + Environment.NewLine +
      $@"IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..{TEMPINICIALSER}')) BEGIN DROP TABLE {TEMPINICIALSER} END; " + Environment.NewLine +
      $@"IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..{TEMPTRASP}')) BEGIN DROP TABLE {TEMPTRASP} END; " + Environment.NewLine;
    }

    /// <summary>
    /// Returns false to stop Execute. In all three stop cases Restultado is set to true, so a
    /// skipped run still reports success and Mensaje says why.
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

      // Can only raise a warning notification; it does not affect the return value.
      ComprobarArticulosEjerciciosAnterioresPresentesEnActual();

      // Counts the rows already in the current INICIALSER.
      string sqlComprobarCantidadArticulos = "SELECT count(*) as total FROM " + DB.SQLDatabase("GESTION", "INICIALSER");
      DataTable dtComprobarCantidadArticulos = new DataTable();

      // If this count query fails, the check is passed over and validation returns true.
      if (DB.SQLExec(sqlComprobarCantidadArticulos, ref dtComprobarCantidadArticulos))
      {
        if (dtComprobarCantidadArticulos.Rows.Count > 0 && Convert.ToInt32(dtComprobarCantidadArticulos.Rows[0]["total"]) > 0)
        {
          Restultado = true;
          Mensaje = "La tabla de gestión INICIALSER ya contiene datos.";
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Finds article codes present in the previous exercise's ARTICULO but missing from the current
    /// one; the LEFT JOIN leaves SEC.CODIGO null exactly for those codes.
    /// </summary>
    private void ComprobarArticulosEjerciciosAnterioresPresentesEnActual()
    {
      int articulosEjAnteriores = 0;

      string sqlComprobacion =
        "SELECT PPAL.CODIGO " +
        $"FROM { DB.SQLDatabase("GESTION-1", "ARTICULO")} PPAL " +
        $"LEFT JOIN { DB.SQLDatabase("GESTION", "ARTICULO")} SEC ON PPAL.CODIGO = SEC.CODIGO " +
        "WHERE SEC.CODIGO Is null ";

      DataTable dtComprobacion = new DataTable();
      if (DB.SQLExec(sqlComprobacion, ref dtComprobacion))
      {
        // articulosEjAnteriores is 0 here, so a single missing code is enough to add the
        // notification; a failed query adds none.
        if (dtComprobacion.Rows.Count > Math.Abs(articulosEjAnteriores))
        {
          Notificacion notif = new Notificacion
          {
            _Categoria = "Comprobaciones actualización",
            _Nombre = "Faltan artículos de años anteriores",
            _Descrip = "Existen artículos en el ejercicio anterior que no están en el actual.",
            _Icono = "warning",
            _Permanente = false,
            _Visto = false,
            _Usuario = ""
          };

          // The notification is handed to Notifica for the user; validation continues regardless.
          Notifica._This._Add(notif);
        }
      }
    }

    /// <summary>
    /// Builds four statements that turn #TMPSTOCKINI and #TMPCOMPRAS into rows of STOCKINI,
    /// INICIALSER and HISSERIE, each statement reading what the previous one produced.
    /// </summary>
    private string GetQuery_InsertarRegistros()
    {
      string query = string.Empty;

      // Writes one STOCKINI row per company, warehouse and article, dated at the current period
      // start, with the series count as units. LINIA continues after the highest existing line for
      // that company, warehouse and date: with an existing maximum of 3 and NUMLIN 1, 2 and 3, the
      // new lines are 4, 5 and 6, right-aligned by STR to five characters. With no existing line,
      // LINIA is just NUMLIN. SQL Server evaluates the subquery against the table as it was before
      // this statement.
      query += $"INSERT INTO {DB.SQLDatabase("GESTION", "STOCKINI")} (EMPRESA, ALMACEN, FECHA, ARTICULO, UNIDADES, LINIA, PMCOM, DEPCOM) " + Environment.NewLine +
              "(" + Environment.NewLine +
              "  SELECT STOCKINI.EMPRESA, STOCKINI.ALMACEN, " + DB.SQLString(_Actual.PeriodoIni) + " as FECHA, STOCKINI.ARTICULO, STOCKINI.SERIES as UNIDADES, " + Environment.NewLine +
              $"       (SELECT STR(COALESCE(MAX(NUMLINEA.LINIA) + STOCKINI.NUMLIN, STOCKINI.NUMLIN), 5) AS NUMERO " + Environment.NewLine +
              $"      FROM {DB.SQLDatabase("GESTION", "STOCKINI")} NUMLINEA " + Environment.NewLine +
              "       WHERE NUMLINEA.EMPRESA = STOCKINI.EMPRESA " + Environment.NewLine +
              "         AND NUMLINEA.ALMACEN = STOCKINI.ALMACEN " + Environment.NewLine +
              $"        AND NUMLINEA.FECHA = { DB.SQLString(_Actual.PeriodoIni)} " + Environment.NewLine +
              "       ) as LINIA, STOCKINI.COSTE AS PMCOM, STOCKINI.DEPOSITO AS DEPCOM " + Environment.NewLine +
              $"  FROM {TEMPSTOCKINI} as STOCKINI" + Environment.NewLine +
              "); " + Environment.NewLine;

      // Expands each STOCKINI row of a series article back into one row per series. STOCKINI is
      // not filtered by date here, but the earlier delete removed every row of these articles, so
      // only the rows just inserted remain. ROW_NUMBER numbers the series of each company,
      // warehouse and article from 1 to give NUMERO, and a DEPOSITO of 'D' becomes the bit 1.
      query += "SELECT STOCKINI.EMPRESA, STOCKINI.ALMACEN, STOCKINI.FECHA, STOCKINI.LINIA as LINEA, STOCKINI.ARTICULO, COMPRAS.SERIE, " + Environment.NewLine +
               "       COMPRAS.LINEA as NUMERO, Cast(0 as bit) as BAJA, Cast(0 as bit) as MODELO, " + Environment.NewLine +
               "       (CASE COMPRAS.DEPOSITO WHEN 'D' THEN Cast(1 as bit) ELSE Cast(0 as bit) END) as DEPOSITO " + Environment.NewLine +
               $"INTO {TEMPINICIALSER} " + Environment.NewLine +
               "FROM (" + Environment.NewLine +
               "         SELECT STOCKINI.EMPRESA, STOCKINI.ALMACEN, STOCKINI.FECHA, STOCKINI.ARTICULO, STOCKINI.LINIA " + Environment.NewLine +
               $"         FROM {DB.SQLDatabase("GESTION", "STOCKINI")} " + Environment.NewLine +
               $"         INNER JOIN({GetQuery_ArticulosDeSeries(_Anterior.Ejercicio)}) ARTICULO ON STOCKINI.ARTICULO = ARTICULO.ARTICULO " + Environment.NewLine +
               "     ) STOCKINI " + Environment.NewLine +
               "LEFT JOIN( " + Environment.NewLine +
               $"             SELECT EMPRESA, ARTICULO, ALMACEN, SERIE, DEPOSITO, ROW_NUMBER() OVER(PARTITION BY EMPRESA, ALMACEN, ARTICULO order by EMPRESA, ALMACEN, ARTICULO) as LINEA " + Environment.NewLine +
               $"             FROM {TEMPCOMPRAS} " + Environment.NewLine +
               "         ) COMPRAS ON COMPRAS.ARTICULO = STOCKINI.ARTICULO AND COMPRAS.ALMACEN = STOCKINI.ALMACEN AND COMPRAS.EMPRESA = STOCKINI.EMPRESA ; " + Environment.NewLine;

      // Copies the expanded rows into INICIALSER column for column.
      query += "INSERT " + DB.SQLDatabase("GESTION", "INICIALSER") + " (EMPRESA, ALMACEN, FECHA, LINEA, ARTICULO, SERIE, NUMERO, BAJA, MODELO, DEPOSITO) " + Environment.NewLine +
               $"       (SELECT EMPRESA, ALMACEN, FECHA, LINEA, ARTICULO, SERIE, NUMERO, BAJA, MODELO, DEPOSITO FROM {TEMPINICIALSER}) ;" + Environment.NewLine;

      // Writes one history row per series. The current local date and time are written as text in
      // the running culture's "d" and "T" formats. DOCUMENTO and CUENTA are 'INICIAL' and the
      // movement is 'A'. The machine name is upper-cased and the period start is the document
      // date. DOCUMENTO 'INICIAL' with movement 'A' is what the INICIAL history join filters on.
      query += $"INSERT INTO {DB.SQLDatabase("COMUNES", "HISSERIE")} (SERIE,FECHA,HORA,DOCUMENTO,NUMERO,CUENTA,MOVIMIENTO,USUARIO,COSTE,PRECIO,OBSERVA,ORDENADOR,EMPRESA,ALMACEN,MODELO, IGNORAR, FECHADOC) " + Environment.NewLine +
              $"(SELECT SERIE,{DB.SQLString(DateTime.Now.ToString("d"))}, {DB.SQLString(DateTime.Now.ToString("T"))}, 'INICIAL', '' , 'INICIAL', 'A', 'ACTUALIZACION', 0, 0, '', {DB.SQLString(Environment.MachineName.Trim().ToUpper())}, EMPRESA, ALMACEN, '',  CAST(0 as BIT), {DB.SQLString(_Actual.PeriodoIni)} FROM #TMPINICIALSER ) ;" + Environment.NewLine;

      return query;
    }

    /// <summary>
    /// Builds the working tables. #TMPCOMPRAS holds the series considered in stock at the period
    /// start, and #TMPTRASP holds the first recorded transfer of each series. #TMPSTOCKINI holds
    /// per-article totals taken from #TMPCOMPRAS after the warehouse correction.
    /// </summary>
    private string GetQuery_CrearOrigenesDeDatos()
    {
      string query = string.Empty;

      string c_compras_de = GetQuery_ObtenerSeriesDeCompras();
      string c_stock_insert = GetQuery_ObtenerSeriesDeStockInSer();

      // UNION rather than UNION ALL, so a series found both by its purchase and in STOCKINSER with
      // identical column values appears once; rows that differ in any column are both kept.
      query = Environment.NewLine + c_compras_de + Environment.NewLine +
              " UNION " + Environment.NewLine +
              c_stock_insert;

      query = $@"SELECT DATOS.* " + Environment.NewLine +
                       $@"INTO #TMPCOMPRAS " + Environment.NewLine +
                       $@"FROM ({query}) AS DATOS; ";

      // #TMPTRASP must exist before the UPDATE below reads it.
      query += $"{QueryCrearTablaTemporal_TraspasosAlmacen()}; ";

      // A series with a transfer takes the origin warehouse of its earliest transfer in GESTION,
      // where it stood before moving; series without transfers keep the purchase warehouse.
      query += $@"UPDATE A set A.ALMACEN = B.ALMACEN " + Environment.NewLine +
               $"FROM  {TEMPCOMPRAS}  AS A," + Environment.NewLine +
               "(" + Environment.NewLine +
               $"   SELECT x.SERIE, x.ALMACEN FROM #TMPTRASP x " + Environment.NewLine +
               ") AS B" + Environment.NewLine +
               $"WHERE A.SERIE = B.SERIE; ";

      // Groups the series by company, warehouse and article. COSTE is the average cost rounded to
      // two decimals; for example, decimal costs 10, 20 and 25 give 55/3 = 18.33. DEPOSITO counts
      // the series marked 'D'. NUMLIN numbers the articles of each company and warehouse in
      // article order and feeds the LINIA calculation.
      query += "SELECT EMPRESA, ALMACEN, ARTICULO, COUNT(*) AS SERIES, " + Environment.NewLine +
               "       ROUND(SUM(COSTE)/COUNT(*),2) AS COSTE, " + Environment.NewLine +
               "       SUM(CASE DEPOSITO WHEN 'D' THEN 1 ELSE 0 END) AS DEPOSITO, " + Environment.NewLine +
               "       ROW_NUMBER() OVER(PARTITION BY EMPRESA, ALMACEN order by EMPRESA, ALMACEN, ARTICULO) as NUMLIN " + Environment.NewLine +
               $"INTO {TEMPSTOCKINI} FROM {TEMPCOMPRAS} " + Environment.NewLine +
               "GROUP BY EMPRESA, ALMACEN, ARTICULO ; " + Environment.NewLine + Environment.NewLine;

      return query;
    }

    /// <summary>
    /// Unites the purchases of series articles that count as in stock at the current period start:
    /// those still live and those dropped only from that date on. MovimientosSeriesEjercicioActual
    /// is built twice here, and each build repeats the module lookups.
    /// </summary>
    internal string GetQuery_ObtenerSeriesDeCompras()
    {
      // Takes live purchases (BAJA empty) bought before the period start, or on it when EMPRESA is
      // 'INICIAL'. The join accepts only movements whose APERTURA is 'BAJA', meaning an entry this
      // exercise, so the WHERE keeps a purchase only when no such movement matched.
      string c_compras_de = "SELECT COMPRAS.CODEMPCOM AS EMPRESA, COMPRAS.ALMACEN, COMPRAS.SERIE, COMPRAS.ARTICULO, ARTICULO.NOMBRE, COMPRAS.COSTE, COMPRAS.DEPOSITO, " + Environment.NewLine +
                           "       COMPRAS.GARANTIA, COMPRAS.BAJA, COMPRAS.FECHA, COMPRAS.CODEMPCOM, COMPRAS.EMPRESA as CAMPOEMPRESA " + Environment.NewLine +
                           $"FROM { DB.SQLDatabase("COMUNES", "COMPRAS")} COMPRAS " + Environment.NewLine +
                           $"INNER JOIN ({GetQuery_ArticulosDeSeries(_Anterior.Ejercicio)}) AS ARTICULO ON ARTICULO.ARTICULO = COMPRAS.ARTICULO " + Environment.NewLine +
                           $"LEFT JOIN ({MovimientosSeriesEjercicioActual()}) AS MOVIMIENTOS     ON MOVIMIENTOS.SERIE = COMPRAS.SERIE AND MOVIMIENTOS.APERTURA = 'BAJA' " + Environment.NewLine +
                           $"WHERE COMPRAS.BAJA = '' AND (MOVIMIENTOS.APERTURA IS NULL OR MOVIMIENTOS.APERTURA = 'ALTA') " + Environment.NewLine +
                           $"      AND (COMPRAS.FECHA < {DB.SQLString(_Actual.PeriodoIni)} OR (COMPRAS.FECHA = {DB.SQLString(_Actual.PeriodoIni)} AND COMPRAS.EMPRESA = 'INICIAL'))";

      // Takes purchases dropped ('S') on or after the period start and bought before it. They are
      // kept only when an exit movement (APERTURA 'ALTA') exists for the series, so the series was
      // still held when the period opened.
      string c_compras_a = "SELECT COMPRAS.CODEMPCOM AS EMPRESA, COMPRAS.ALMACEN, COMPRAS.SERIE, COMPRAS.ARTICULO, ARTICULO.NOMBRE, COMPRAS.COSTE, COMPRAS.DEPOSITO, " + Environment.NewLine +
                           "       COMPRAS.GARANTIA, COMPRAS.BAJA, COMPRAS.FECHA, COMPRAS.CODEMPCOM, COMPRAS.EMPRESA  as CAMPOEMPRESA" + Environment.NewLine +
                           $"FROM {DB.SQLDatabase("COMUNES", "COMPRAS")} COMPRAS " + Environment.NewLine +
                           $"INNER JOIN ({GetQuery_ArticulosDeSeries(_Anterior.Ejercicio)}) AS ARTICULO ON ARTICULO.ARTICULO = COMPRAS.ARTICULO " + Environment.NewLine +
                           $"INNER JOIN ({MovimientosSeriesEjercicioActual()}) AS MOVIMIENTOS ON MOVIMIENTOS.SERIE = COMPRAS.SERIE AND MOVIMIENTOS.APERTURA = 'ALTA' " + Environment.NewLine +
                           $"WHERE COMPRAS.BAJA = 'S' AND COMPRAS.FBAJA >= { DB.SQLString(_Actual.PeriodoIni)} " + Environment.NewLine +
                           $"      AND COMPRAS.FECHA < { DB.SQLString(_Actual.PeriodoIni)} " + Environment.NewLine +
                           $"      AND MOVIMIENTOS.APERTURA = 'ALTA' ";

      return c_compras_de + Environment.NewLine + " UNION " + Environment.NewLine + c_compras_a;
    }

    /// <summary>
    /// Adds series listed in the current STOCKINSER, taking company, warehouse, cost and deposit
    /// from their purchase in COMPRAS. A series is left out if it has no purchase row, if its
    /// article is not a series article of the previous exercise, or if it was dropped before the
    /// period start.
    /// </summary>
    private string GetQuery_ObtenerSeriesDeStockInSer()
    {
      string query = "SELECT COMPRAS.CODEMPCOM AS EMPRESA, COMPRAS.ALMACEN, STOCKINSER.SERIE, STOCKINSER.ARTICULO, ARTICULO.NOMBRE, COMPRAS.COSTE, COMPRAS.DEPOSITO, " + Environment.NewLine +
                     "       COMPRAS.GARANTIA, COMPRAS.BAJA, COMPRAS.FECHA, COMPRAS.CODEMPCOM, COMPRAS.EMPRESA as CAMPOEMPRESA " + Environment.NewLine +
                     "FROM (" + GetQuery_StockInser(_Actual.Ejercicio) + ") STOCKINSER " + Environment.NewLine +
                     $"INNER JOIN {DB.SQLDatabase("COMUNES", "COMPRAS")} COMPRAS on STOCKINSER.SERIE = COMPRAS.SERIE " + Environment.NewLine +
                     $"INNER JOIN ({GetQuery_ArticulosDeSeries(_Anterior.Ejercicio)}) AS ARTICULO ON ARTICULO.ARTICULO = COMPRAS.ARTICULO " + Environment.NewLine +
                     $"WHERE (COMPRAS.BAJA = '' OR (COMPRAS.BAJA = 'S' AND COMPRAS.FBAJA >= { DB.SQLString(_Actual.PeriodoIni)} )) " + Environment.NewLine;

      return query;

    }

    /// <summary>
    /// Deletes the current STOCKINI rows of every article flagged as a series article (VENSERIE 1,
    /// empty MODELO) in the previous exercise, whatever their date. GetQuery_InsertarRegistros
    /// relies on this when it reads STOCKINI back without a date filter.
    /// </summary>
    private string GetQuery_BorrarArticulosDeSeriesDeStockIni()
    {
      return $"DELETE FROM { DB.SQLDatabase("GESTION", "STOCKINI")} WHERE ARTICULO IN(SELECT CODIGO AS ARTICULO FROM { DB.SQLDatabase("GESTION-1", "ARTICULO")} WHERE VENSERIE = 1 AND MODELO = ''); " + Environment.NewLine;
    }

    /// <summary>
    /// Empties INICIALSER entirely before it is refilled.
    /// </summary>
    private string GetQuery_BorrarArticulosDeSeriesDeInicialser()
    {
      return $"DELETE FROM {DB.SQLDatabase("GESTION", "INICIALSER")}; " + Environment.NewLine;
    }

    /// <summary>
    /// Uses GESTION for the current exercise and GESTION-1 for any other; every call in this class
    /// passes _Anterior.Ejercicio, so the list comes from GESTION-1.
    /// </summary>
    private string GetQuery_ArticulosDeSeries(string ejercicio)
    {
      string gestion = (ejercicio.Equals(_Actual.Ejercicio) ? "GESTION" : "GESTION-1");
      return $"SELECT CODIGO AS ARTICULO, NOMBRE FROM { DB.SQLDatabase(gestion, "ARTICULO")} WHERE VENSERIE = 1 AND MODELO = '' ";
    }

    /// <summary>
    /// Makes the same alias choice as GetQuery_ArticulosDeSeries; it is called here with the
    /// current exercise, so it reads GESTION.
    /// </summary>
    private string GetQuery_StockInser(string ejercicio)
    {
      string gestion = (ejercicio.Equals(_Actual.Ejercicio) ? "GESTION" : "GESTION-1");
      return $"SELECT ARTICULO, SERIE, ALMACEN FROM {DB.SQLDatabase(gestion, "STOCKINSER")} ";
    }

    /// <summary>
    /// Gathers series movements from the document tables into one derived table, DATOS. Each branch
    /// yields SERIE, ARTICULO, FECHA, MOV, PRIORIDAD and TIPOMOV, plus FECHAMOV and MOVIMIENTO when
    /// history is used, in that order, because UNION ALL matches columns by position. APERTURA
    /// inverts MOV: a series that entered was absent at the opening, and one that left was present.
    /// </summary>
    private string MovimientosSeriesEjercicioActual()
    {
      string query = "";

      query = "SELECT DATOS.ARTICULO, DATOS.SERIE, DATOS.FECHA, DATOS.MOV, (CASE WHEN DATOS.MOV = 'ALTA' THEN 'BAJA' ELSE 'ALTA' END) AS APERTURA," +
              "        DATOS.PRIORIDAD, DATOS.TIPOMOV " + (_usarDatosHisserie ? ", FECHAMOV, MOVIMIENTO " : "") + " " + Environment.NewLine +
              $"FROM (" + Environment.NewLine;

      query += QueryMovimientos_InventarioRegularizacion();
      query += $"{Environment.NewLine}UNION ALL {Environment.NewLine}{QueryMovimientos_AlbaranesRegularizacion()}";
      query += $"{Environment.NewLine}UNION ALL {Environment.NewLine}{QueryMovimientos_AlbaranesCompra()}";
      query += $"{Environment.NewLine}UNION ALL {Environment.NewLine}{QueryMovimientos_DepositosCompra()}";
      query += $"{Environment.NewLine}UNION ALL {Environment.NewLine}{QueryMovimientos_DepositosVenta()}";
      query += $"{Environment.NewLine}UNION ALL {Environment.NewLine}{QueryMovimientos_AlbaranesVenta()}";
      query += $"{Environment.NewLine}UNION ALL {Environment.NewLine}{QueryMovimientos_ConsumoEnMontajes()}";
      query += $"{Environment.NewLine}UNION ALL {Environment.NewLine}{QueryMovimientos_ConsumoEnProducciones()}";
      query += $"{Environment.NewLine}UNION ALL {Environment.NewLine}{QueryMovimientos_StocksInicialesAnteriores()}";
      query += $"{Environment.NewLine}UNION ALL {Environment.NewLine}{QueryMovimientos_ConsumoEnTransformaciones()}";
      query += $"{Environment.NewLine}UNION ALL {Environment.NewLine}{QueryMovimientos_CreacionEnTransformaciones()}";

      // Branches for the service modules are added only when ComprobarAddonActivo finds the module
      // active and installed.
      if (InstalacionConServiciosFOX())
      {
        query += $"{Environment.NewLine}UNION ALL {Environment.NewLine}{QueryMovimientos_EntragadasTecnicos()}";
        query += $"{Environment.NewLine}UNION ALL {Environment.NewLine}{QueryMovimientos_MaterialParaOrdenes()}";
      }

      if (InstalacionConServicios())
      {
        query += $"{Environment.NewLine}UNION ALL {Environment.NewLine}{QueryMovimientos_MaterialParaServicios()}";
      }

      query += Environment.NewLine + ") AS DATOS";

      return query;
    }

    /// <summary>
    /// Looks up the SERVEIS module entry.
    /// </summary>
    private bool InstalacionConServiciosFOX()
    {
      return ComprobarAddonActivo("SERVEIS");
    }

    /// <summary>
    /// Looks up the SERVICES module entry.
    /// </summary>
    private bool InstalacionConServicios()
    {
      return ComprobarAddonActivo("SERVICES");
    }

    /// <summary>
    /// True only when the query succeeds and MODULOS has a row with this name that is both active
    /// and installed; a failed query counts as not installed.
    /// </summary>
    private bool ComprobarAddonActivo(string nombreAddon)
    {
      string comprobarInstalacionConServicios = $@"SELECT TOP (1) * FROM {DB.SQLDatabase("COMUNES", "MODULOS")} WHERE NOMBRE = {DB.SQLString(nombreAddon)} AND ACTIVO = 1 AND INSTALADO = 1 ";

      DataTable dtInstalacionConServicios = new DataTable();
      if(DB.SQLExec(comprobarInstalacionConServicios,ref dtInstalacionConServicios))
      {
        if(dtInstalacionConServicios.Rows.Count > 0)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// True when the query succeeds and CONTADOR has a row whose SERIES holds one of the two listed
    /// values. A failed query gives false, which ValidacionesPrevias reports as an installation
    /// without series.
    /// </summary>
    private bool InstalacionConSeries()
    {
      string comprobarInstalacionConSeries = $@"SELECT TOP (1) * FROM {DB.SQLDatabase("GESTION", "CONTADOR")} WHERE SERIES = 8758 OR SERIES = 8578 ";

      DataTable dtInstalacionConSeries = new DataTable();
      if(DB.SQLExec(comprobarInstalacionConSeries, ref dtInstalacionConSeries))
      {
        if(dtInstalacionConSeries.Rows.Count > 0)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Covers inventory regularisation lines: a line with BAJA = 1 is an exit and anything else is
    /// an entry. This is the only branch with PRIORIDAD '2'.
    /// </summary>
    private string QueryMovimientos_InventarioRegularizacion()
    {
      return $"SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN SERIE.BAJA = 1 THEN 'BAJA' ELSE 'ALTA' END) AS MOV, '2' AS PRIORIDAD, 'REGULARI' as TIPOMOV, " + CamposHisserie() + Environment.NewLine +
             $"FROM {DB.SQLDatabase("GESTION", "REGULARISER")} SERIE " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "REGULARI")} DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA " +
             "                            AND DOCUMENTO.DOCUMENTO = SERIE.DOCUMENTO " +
             "                            AND DOCUMENTO.LINIA = SERIE.LINEA " + LeftJoinHisserie("REGULARI");
    }

    /// <summary>
    /// Covers regularisation delivery notes: negative units are an entry, and zero or positive
    /// units are an exit.
    /// </summary>
    private string QueryMovimientos_AlbaranesRegularizacion()
    {
      return $"SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DETALLE.UNIDADES < 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD, 'ALBAREGU' as TIPOMOV, " + CamposHisserie() + Environment.NewLine +
             $"FROM {DB.SQLDatabase("GESTION", "REGUSER")} SERIE " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "C_ALBARE")} DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.ALBARAN " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "D_ALBARE")} DETALLE ON DETALLE.EMPRESA = SERIE.EMPRESA AND DETALLE.NUMERO = SERIE.ALBARAN AND DETALLE.LINIA = SERIE.LINEA AND DETALLE.ARTICULO = SERIE.ARTICULO" + Environment.NewLine +
             LeftJoinHisserie("ALBAREGU");
    }

    /// <summary>
    /// Covers purchase deposits: positive units are an entry, and zero or negative units are an
    /// exit.
    /// </summary>
    private string QueryMovimientos_DepositosCompra()
    {
      return $"SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DETALLE.UNIDADES > 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD, 'DEPCOM' as TIPOMOV, " + Environment.NewLine +
             CamposHisserie() +
             $"FROM {DB.SQLDatabase("GESTION", "DEPCSER")} SERIE " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "C_DEPCOM")} DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.ALBARAN " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "D_DEPCOM")} DETALLE ON DETALLE.EMPRESA = SERIE.EMPRESA AND DETALLE.NUMERO = SERIE.ALBARAN AND DETALLE.LINIA = SERIE.LINEA AND DETALLE.ARTICULO = SERIE.ARTICULO" + Environment.NewLine +
             LeftJoinHisserie("DEPCOM");
    }

    /// <summary>
    /// Covers sale deposits, matched on number and letter: negative units are an entry and all
    /// others an exit.
    /// </summary>
    private string QueryMovimientos_DepositosVenta()
    {
      return $"SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DETALLE.UNIDADES < 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD,"+
             $"        'DEPOSITO' as TIPOMOV, " + Environment.NewLine +
             CamposHisserie() +
             $"FROM {DB.SQLDatabase("GESTION", "DEPSER")} SERIE " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "C_ALBDEP")} DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.DEPOSITO AND DOCUMENTO.LETRA = SERIE.LETRA " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "D_ALBDEP")} DETALLE ON DETALLE.EMPRESA = SERIE.EMPRESA AND DETALLE.NUMERO = SERIE.DEPOSITO AND DETALLE.LETRA = SERIE.LETRA AND DETALLE.LINIA = SERIE.LINEA AND DETALLE.ARTICULO = SERIE.ARTICULO" + Environment.NewLine +
             LeftJoinHisserie("DEPOSITO");
    }

    /// <summary>
    /// Covers purchase delivery notes, matched also on supplier: positive units are an entry and
    /// all others an exit.
    /// </summary>
    private string QueryMovimientos_AlbaranesCompra()
    {
      return $"SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DETALLE.UNIDADES > 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD,"+
              "        'COMPRA' as TIPOMOV, " + Environment.NewLine +
             $"{CamposHisserie()}"+
             $"FROM {DB.SQLDatabase("GESTION", "COMSER")}  SERIE " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "C_ALBCOM")}  DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.ALBARAN AND DOCUMENTO.PROVEEDOR = SERIE.PROVEEDOR " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "D_ALBCOM")}  DETALLE ON DETALLE.EMPRESA = SERIE.EMPRESA AND DETALLE.NUMERO = SERIE.ALBARAN AND DETALLE.LINIA = SERIE.LINEA AND DETALLE.ARTICULO = SERIE.ARTICULO" + Environment.NewLine +
             LeftJoinHisserie("COMPRA");
    }

    /// <summary>
    /// Covers sale delivery notes, matched on number and letter: negative units are an entry and
    /// all others an exit.
    /// </summary>
    private string QueryMovimientos_AlbaranesVenta()
    {
      return $"SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DETALLE.UNIDADES < 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD," +
              "        'VENTA' as TIPOMOV, " + Environment.NewLine +
             $"{CamposHisserie()}" +
             $"FROM {DB.SQLDatabase("GESTION", "VENSER")} SERIE " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "C_ALBVEN")} DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.ALBARAN AND DOCUMENTO.LETRA = SERIE.LETRA " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "D_ALBVEN")} DETALLE ON DETALLE.EMPRESA = SERIE.EMPRESA AND DETALLE.NUMERO = SERIE.ALBARAN AND DETALLE.LETRA = SERIE.LETRA AND DETALLE.LINIA = SERIE.LINEA AND DETALLE.ARTICULO = SERIE.ARTICULO " + Environment.NewLine +
             LeftJoinHisserie("VENTA");
    }

    /// <summary>
    /// Covers opening-stock purchases with EMPRESA 'INICIAL' dated at the current period start.
    /// ROW_NUMBER keeps one row per series, the one with the latest history timestamp. SQL Server
    /// sorts nulls lowest, so a row without a history match is kept only when no matched row
    /// exists.
    /// </summary>
    private string QueryMovimientos_StocksInicialesAnteriores()
    {
      return "SELECT DATOS.SERIE, DATOS.ARTICULO, DATOS.FECHA, DATOS.MOV, DATOS.PRIORIDAD, DATOS.TIPOMOV, DATOS.FECHAMOV, DATOS.MOVIMIENTO FROM " +
             "(SELECT SERIE.SERIE, SERIE.ARTICULO, SERIE.FECHA, (CASE WHEN SERIE.BAJA = 'S' THEN 'BAJA' ELSE 'ALTA' END) AS MOV, '1' AS PRIORIDAD," +
             "        'INICIAL' as TIPOMOV, " + Environment.NewLine +
             $"{CamposHisserie()}, ROW_NUMBER() OVER(PARTITION BY SERIE.SERIE ORDER BY HISSERIE.FECHAMOV DESC ) AS fila" + Environment.NewLine +
             $"FROM {DB.SQLDatabase("COMUNES", "COMPRAS")} SERIE " + Environment.NewLine +
             LeftJoinHisserie("INICIAL") +
             "WHERE SERIE.EMPRESA = 'INICIAL' AND SERIE.FECHA = " + DB.SQLString(_Actual.PeriodoIni) + " " +
             ") DATOS WHERE DATOS.fila = 1";
    }

    /// <summary>
    /// Covers production lines: a negative SALIDA is an entry; otherwise the series is consumed.
    /// </summary>
    private string QueryMovimientos_ConsumoEnProducciones()
    {
      return $"SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DOCUMENTO.SALIDA < 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD, 'PRODUC' as TIPOMOV, " + CamposHisserie() + Environment.NewLine +
             $"FROM {DB.SQLDatabase("GESTION", "PRODUSER")} SERIE " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "D_PROD")} DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA "+
             $"                            AND DOCUMENTO.NUMERO = SERIE.ALBARAN "+
             $"                            AND DOCUMENTO.LINEA = SERIE.LINEA " + LeftJoinHisserie("PRODUC");
    }

    private string QueryMovimientos_CreacionEnProducciones()
    {
      return "";
    }

    /// <summary>
    /// Covers transformation consumption, joined to the header only: a negative SALIDA is an entry
    /// and all others an exit.
    /// </summary>
    private string QueryMovimientos_ConsumoEnTransformaciones()
    {
      return $"SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DOCUMENTO.SALIDA < 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD, 'TRANSFORM' as TIPOMOV, " + CamposHisserie() + Environment.NewLine +
             $"FROM {DB.SQLDatabase("GESTION", "TRANSSER")} SERIE " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "C_TRANS")} DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA " +
             $"                            AND DOCUMENTO.NUMERO = SERIE.ALBARAN " + LeftJoinHisserie("TRANSFORM");
    }

    /// <summary>
    /// Covers items created by transformations: a positive ENTRADA is an entry and all others an
    /// exit.
    /// </summary>
    private string QueryMovimientos_CreacionEnTransformaciones()
    {
      return $"SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, (CASE WHEN DOCUMENTO.ENTRADA > 0 THEN 'ALTA' ELSE 'BAJA' END) AS MOV, '1' AS PRIORIDAD, 'TRANSFORMA' as TIPOMOV, " + CamposHisserie() + Environment.NewLine +
             $"FROM {DB.SQLDatabase("GESTION", "TRANSER")} SERIE " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "D_TRANS")} DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA " +
             $"                            AND DOCUMENTO.NUMERO = SERIE.ALBARAN " +
             $"                            AND DOCUMENTO.LINEA = SERIE.LINEA " + LeftJoinHisserie("TRANSFORMA");
    }

    /// <summary>
    /// Covers material in finished services (ACABADO = 1), dated at FECHA_FI and always an exit,
    /// limited to series articles of the previous exercise.
    /// </summary>
    private string QueryMovimientos_EntragadasTecnicos()
    {
      return $"SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA_FI as FECHA, 'BAJA' AS MOV, '1' AS PRIORIDAD, 'SERVICIO' as TIPOMOV, " + Environment.NewLine +
             $"{CamposHisserie()}" +
             $"FROM {DB.SQLDatabase("SERVEIS", "MATERSER")} SERIE " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("SERVEIS", "SERVEIS")} DOCUMENTO ON DOCUMENTO.CODIGO = SERIE.SERVEI AND DOCUMENTO.ACABADO = 1 " + Environment.NewLine +
             $"INNER JOIN ({GetQuery_ArticulosDeSeries(_Anterior.Ejercicio)}) AS ARTICULO " +
             $"    ON ARTICULO.ARTICULO = SERIE.ARTICULO " + Environment.NewLine +
             $"{LeftJoinHisserie("SERVICIO")}";
    }

    /// <summary>
    /// Covers material applied to orders, dated at APLICADA and always an exit, limited to series
    /// articles of the previous exercise.
    /// </summary>
    private string QueryMovimientos_MaterialParaOrdenes()
    {
      return $"SELECT SERIE.SERIE, SERIE.ARTICULO, SERIE.APLICADA as FECHA, 'BAJA' AS MOV, '1' AS PRIORIDAD, 'ORDENES' as TIPOMOV, " + Environment.NewLine +
             $"{CamposHisserie()}" +
             $"FROM {DB.SQLDatabase("SERVEIS", "MATERIAL")} SERIE " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("SERVEIS", "ORDRES")} DOCUMENTO ON DOCUMENTO.CODIGO = SERIE.ORDRE " + Environment.NewLine +
             $"INNER JOIN ({GetQuery_ArticulosDeSeries(_Anterior.Ejercicio)}) AS ARTICULO " +
             $"    ON ARTICULO.ARTICULO = SERIE.ARTICULO " + Environment.NewLine +
             $"{LeftJoinHisserie("ORDENES")}";
    }

    /// <summary>
    /// Covers service material, matched on number and letter and always an exit.
    /// </summary>
    private string QueryMovimientos_MaterialParaServicios()
    {
      return $"SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, 'BAJA' AS MOV, '1' AS PRIORIDAD, 'SERVICEMATERIAL' as TIPOMOV, " + Environment.NewLine +
             $"{CamposHisserie()}" +
             $"FROM {DB.SQLDatabase("SERVICES", "SERSER")} SERIE " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("SERVICES", "C_SERVICIOS")} DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.ALBARAN AND DOCUMENTO.LETRA = SERIE.LETRA " + Environment.NewLine +
             $"INNER JOIN ({GetQuery_ArticulosDeSeries(_Anterior.Ejercicio)}) AS ARTICULO " +
             $"    ON ARTICULO.ARTICULO = SERIE.ARTICULO " + Environment.NewLine +
             $"{LeftJoinHisserie("SERVICEMATERIAL")}";
    }

    /// <summary>
    /// Covers components used in assemblies, dated at MONTAJE and always an exit; rows with an
    /// empty SERIE are dropped by the join condition.
    /// </summary>
    private string QueryMovimientos_ConsumoEnMontajes()
    {
      return $"SELECT SERIE.SERIE, SERIE.ARTICULO, SERIE.MONTAJE AS FECHA, 'BAJA' AS MOV, '1' AS PRIORIDAD, 'MONTAJE' as TIPOMOV, " + CamposHisserie() + Environment.NewLine +
             $"FROM {DB.SQLDatabase("COMUNES", "COSTEMOD")} SERIE " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("COMUNES", "MODELO")} DOCUMENTO ON DOCUMENTO.CODIGO = SERIE.MODELO "+
             $"INNER JOIN ({GetQuery_ArticulosDeSeries(_Anterior.Ejercicio)}) AS ARTICULO " +
             $"    ON ARTICULO.ARTICULO = SERIE.ARTICULO AND SERIE.SERIE != '' " + Environment.NewLine +
             $"{LeftJoinHisserie("MONTAJE")}";
    }

    /// <summary>
    /// Creates #TMPTRASP with one row per transferred series. ROW_NUMBER ordered by ascending
    /// document date keeps the earliest transfer, and its origin warehouse becomes ALMACEN for the
    /// UPDATE in GetQuery_CrearOrigenesDeDatos.
    /// </summary>
    private string QueryCrearTablaTemporal_TraspasosAlmacen()
    {
      return $"SELECT DATOS.* INTO #TMPTRASP FROM ("+  Environment.NewLine +
             $"SELECT SERIE.SERIE, SERIE.ARTICULO, DOCUMENTO.FECHA, DOCUMENTO.ALMORIG AS ALMACEN, DOCUMENTO.ALMDEST, 'TRASPASO' as TIPOMOV, " + Environment.NewLine +
             $"{CamposHisserie()}, ROW_NUMBER() OVER(PARTITION BY SERIE.SERIE ORDER BY DOCUMENTO.Fecha ASC ) AS fila" + Environment.NewLine +
             $"FROM {DB.SQLDatabase("GESTION", "TRASPSER")} SERIE " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "C_ALBATR")} DOCUMENTO ON DOCUMENTO.EMPRESA = SERIE.EMPRESA AND DOCUMENTO.NUMERO = SERIE.ALBARAN " + Environment.NewLine +
             $"INNER JOIN {DB.SQLDatabase("GESTION", "D_ALBATR")} DETALLE ON DETALLE.EMPRESA = SERIE.EMPRESA AND DETALLE.NUMERO = SERIE.ALBARAN AND DETALLE.LINIA = SERIE.LINEA AND DETALLE.ARTICULO = SERIE.ARTICULO " + Environment.NewLine +
             LeftJoinHisserie("TRASPASO") +
             $" {Environment.NewLine}" +
             ") DATOS WHERE DATOS.FILA = 1 " + Environment.NewLine;
    }

    /// <summary>
    /// Returns the two history columns, followed by a line break, only when _usarDatosHisserie is
    /// set; otherwise it returns an empty string.
    /// </summary>
    private string CamposHisserie()
    {
      string camposHisserie = "";

      if (_usarDatosHisserie)
      {
        camposHisserie = "HISSERIE.FECHAMOV, HISSERIE.MOVIMIENTO " + Environment.NewLine;
      }

      return camposHisserie;
    }

    /// <summary>
    /// Builds a LEFT JOIN to the HISSERIE rows of one document type, so a movement can carry its
    /// latest history timestamp and movement code; it returns an empty string when history is off.
    /// The documento argument is both the HISSERIE.DOCUMENTO filter and the key for how document
    /// numbers are matched.
    /// </summary>
    private string LeftJoinHisserie(string documento)
    {
      string LeftJoinHisserie = "";

      if (_usarDatosHisserie)
      {
        // By default, history rows with movement 'A' or 'B' count; transfers switch to 'M'.
        string condicionUno = "(MOVIMIENTO = 'A' OR MOVIMIENTO = 'B')";
        string condicionDos = "SERIE.SERIE = HISSERIE.SERIE ";

        // A documento not listed below is joined on the series alone.
        switch (documento)
        {
          case "VENTA":
            // For example, ALBARAN '123  ' and LETRA ' A' become '123' + 'A' = '123A', which is
            // compared with the trimmed HISSERIE.NUMERO.
            condicionDos += " AND RTRIM(SERIE.ALBARAN) +LTRIM(RTRIM(SERIE.LETRA)) = RTRIM(HISSERIE.NUMERO) ";
            break;
          case "DEPOSITO":
            condicionDos += " AND RTRIM(SERIE.DEPOSITO) +LTRIM(RTRIM(SERIE.LETRA)) = RTRIM(HISSERIE.NUMERO) ";
            break;
          case "REGULARI":
          case "MODELO":
            condicionDos += " AND RTRIM(SERIE.DOCUMENTO) = RTRIM(HISSERIE.NUMERO) ";
            break;
          case "ALBAREGU":
          case "PRODUC":
          case "DEPCOM":
          case "PRODUCCION":
          case "TRANSFORMA":
          case "TRANSFORM":
            condicionDos += " AND RTRIM(SERIE.ALBARAN) = RTRIM(HISSERIE.NUMERO) ";
            break;
          case "TRASPASO":
            condicionUno = "MOVIMIENTO = 'M' ";
            condicionDos += " AND RTRIM(SERIE.ALBARAN) = RTRIM(HISSERIE.NUMERO) ";
            break;
          case "SERVICIO":
            condicionDos += " AND RTRIM(SERIE.SERVEI) = RTRIM(HISSERIE.NUMERO) ";
            break;
          case "ORDENES":
            condicionDos += " AND RTRIM(SERIE.ORDRE) = RTRIM(HISSERIE.NUMERO) ";
            break;
          case "SERVICEMATERIAL":
            condicionDos += " AND (RTRIM(SERIE.ALBARAN) + RTRIM(SERIE.LETRA)) = RTRIM(HISSERIE.NUMERO) ";
            break;
          case "MONTAJE":
            // Assembly rows carry no document number, so only history rows with empty CUENTA and
            // NUMERO match.
            condicionDos += " AND HISSERIE.CUENTA = '' AND HISSERIE.NUMERO = '' ";
            break;
          case "COMPRA":
            // Purchases also require the supplier to equal the history account.
            condicionDos += " AND RTRIM(SERIE.ALBARAN) = RTRIM(HISSERIE.NUMERO) AND SERIE.PROVEEDOR = HISSERIE.CUENTA ";
            break;
          case "INICIAL":
            // Opening rows match when the purchase EMPRESA equals the history DOCUMENTO, which the
            // filter below already fixes to 'INICIAL'.
            condicionDos += " AND RTRIM(SERIE.EMPRESA) = RTRIM(HISSERIE.DOCUMENTO) ";
            break;
        }

        // Groups history per series, number and date, taking the latest FECHA + HORA and the
        // highest MOVIMIENTO, DOCUMENTO and CUENTA of each group; rows whose IGNORAR is not 0 are
        // left out.
        LeftJoinHisserie = "LEFT JOIN ( " + Environment.NewLine +
          "   SELECT SERIE, MAX(FECHA +HORA) AS FECHAMOV, NUMERO, MAX(MOVIMIENTO) AS MOVIMIENTO, MAX(DOCUMENTO) AS DOCUMENTO, MAX(CUENTA) AS CUENTA " + Environment.NewLine +
          "  FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " " + Environment.NewLine +
          "  WHERE DOCUMENTO = '" + documento + "' AND " + condicionUno + " AND IGNORAR = 0 " + Environment.NewLine +
          "   GROUP BY SERIE, NUMERO, FECHA " + Environment.NewLine +
          ") HISSERIE ON " + condicionDos;
      }

      return LeftJoinHisserie;
    }
    #endregion
  }
}
