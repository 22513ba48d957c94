/*
 * Copies service orders from the SERVEIS source database into the SERVICES database, one
 * destination table per call, and then corrects what the copy could not resolve. _Import builds
 * each INSERT ... SELECT from a list of TraspasColumn pairs, where the origin expression is read
 * with _ColumnNameOri and the target column with _ColumnNameDest. _DataChanges runs UPDATE
 * statements on rows already in SERVICES, such as delivery-note fields and article codes. Both
 * methods pass their statements to _SQLExec and return its result. Both read the series-letter
 * expression from _GetCaseLetras, keyed on LETRA_SERV in toParams.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;

namespace gardenix.services.Negocio.DTS
{
    /// <summary>
    /// Transfer step for services, built on BaseDTS. Through _UsaSeries, the service's serial
    /// number goes either into SERIE or into ARTICULO.
    /// </summary>
    public class DTSServicios : BaseDTS
    {
        public override string _NombreProceso()
        {
            return "servicios";
        }
        /// <summary>
        /// Each name selects a case in _Import and _DataChanges. MULTICA2 and D_SERVICIOS have no
        /// case in _DataChanges, and MULTICA2 has none in _Import either.
        /// </summary>
        protected override List<string> _Tables => new List<string> { "C_SERVICIOS", "D_SERVICIOS", "SERV_MAT", "SERSER", "MULTICA2" };
        /// <summary>
        /// For a table with no case here, lcSqlInsert stays empty and that empty string is what
        /// goes to _SQLExec.
        /// </summary>
        protected override bool _Import(string tcTable, Dictionary<string, object> toParams)
        {
            var lcSerieLetras = "";
            string lcSqlInsert = "";
            List<TraspasColumn> laColumns = new List<TraspasColumn>();
            List<string> laSql = new List<string>();
            switch (tcTable)
            {
                case "C_SERVICIOS":
                    {
                        // The third argument is empty here because this SELECT reads a single
                        // unaliased table. The other cases pass an aliased EMPRESA column instead.
                        lcSerieLetras = _GetCaseLetras(toParams, "LETRA_SERV", "", "LETRA");
                        laColumns = new List<TraspasColumn>();
                        // Every header row is stamped with the constant user 'DTS-SERVICIO' rather
                        // than a source column.
                        laColumns.Add(new TraspasColumn("'DTS-SERVICIO'", "USUARIO"));
                        // A source EJERCICIO of 0 is replaced by the year of FECHA_INI, so a row
                        // with no fiscal year still gets one.
                        laColumns.Add(new TraspasColumn(DB.SQLIif("EJERCICIO = 0 ", "YEAR(CAST(FECHA_INI AS DATETIME))", "EJERCICIO"), "EJERCICIO"));
                        laColumns.Add(new TraspasColumn("EMPRESA"));
                        laColumns.Add(new TraspasColumn(lcSerieLetras, "LETRA"));
                        laColumns.Add(new TraspasColumn("CODIGO", "NUMERO"));
                        laColumns.Add(new TraspasColumn("CLIENTE"));
                        laColumns.Add(new TraspasColumn("'01'", "TIPOSERV"));
                        // Adding two DATETIME values in SQL Server joins a date with a time: a day
                        // at midnight plus a HORA_INI of 09:15 gives that day at 09:15. An
                        // unparsable hour adds 00:00, which keeps only the date.
                        laColumns.Add(new TraspasColumn(string.Format("CAST(FECHA_INI AS DATETIME) + {0}", DB.SQLIif("ISDATE(HORA_INI) = 1", "CAST(HORA_INI AS DATETIME)", "CAST('00:00' AS DATETIME)")), "FECHA"));
                        laColumns.Add(new TraspasColumn(string.Format("CAST(FECHA_FIN AS DATETIME) + {0}", DB.SQLIif("ISDATE(HORA_FIN) = 1", "CAST(HORA_FIN AS DATETIME)", "CAST('00:00' AS DATETIME)")), "FECH_OUT"));
                        // The planned date is built from exactly the same expression as the exit
                        // date, so both hold FECHA_FIN plus HORA_FIN.
                        laColumns.Add(new TraspasColumn(string.Format("CAST(FECHA_FIN AS DATETIME) + {0}", DB.SQLIif("ISDATE(HORA_FIN) = 1", "CAST(HORA_FIN AS DATETIME)", "CAST('00:00' AS DATETIME)")), "FECH_PREVI"));
                        laColumns.Add(new TraspasColumn("SERVI", "PROBLEMA"));
                        laColumns.Add(new TraspasColumn("ISNULL(SOLUCIO, '')", "SOLUCION"));
                        laColumns.Add(new TraspasColumn("ISNULL(OBSERVA, '')", "OBSERVA"));
                        laColumns.Add(new TraspasColumn("TEC_AVISO", "TEC_IN"));
                        laColumns.Add(new TraspasColumn("TEC_DEST", "TEC_OUT"));
                        laColumns.Add(new TraspasColumn("ACABADO"));
                        laColumns.Add(new TraspasColumn("ENV_CLI", "ENV_CLI"));
                        laColumns.Add(new TraspasColumn("FECHA_FI", "FECH_END"));
                        laColumns.Add(new TraspasColumn("RUTA"));
                        laColumns.Add(new TraspasColumn("MODELO"));
                        laColumns.Add(new TraspasColumn("OBRA"));
                        // The single source SERIE column feeds a different destination column
                        // depending on _UsaSeries.
                        laColumns.Add(new TraspasColumn("SERIE", _UsaSeries ? "SERIE" : "ARTICULO"));
                        // Finished services (ACABADO = 1) get state '03' and all others '01'.
                        laColumns.Add(new TraspasColumn(DB.SQLIif("ACABADO = 1", "'03'", "'01'"), "ESTADOSERV"));
                        laColumns.Add(new TraspasColumn("TIPO", "CLASIFICA"));
                        // Both column lists come from the same laColumns in the same order, so
                        // each origin expression lines up with its destination column by position.
                        lcSqlInsert = string.Format("INSERT INTO {0} ({2}) SELECT {3} FROM  {1};", new object[] { DB.SQLDatabase("SERVICES", tcTable), DB.SQLDatabase("SERVEIS", "SERVEIS"), string.Join(",", laColumns.Select(f => f._ColumnNameDest)), string.Join(",", laColumns.Select(f => f._ColumnNameOri)) });
                    }
                    break;
                case "D_SERVICIOS":
                    {
                        // The expression is built on a.EMPRESA because each SELECT below joins
                        // several aliased tables.
                        lcSerieLetras = string.Format("{0} as LETRA",_GetCaseLetras(toParams, "LETRA_SERV","a.EMPRESA", "LETRA"));
                        var laColumnsComunes = new List<TraspasColumn>();
                        laColumnsComunes.Add(new TraspasColumn("a.EMPRESA", "EMPRESA"));
                        // Each origin expression carries its own alias. The three SELECTs become
                        // the derived table g, and the outer query reads them back as
                        // g.<destination name>.
                        laColumnsComunes.Add(new TraspasColumn("a.CODIGO as NUMERO","NUMERO"));
                        laColumnsComunes.Add(new TraspasColumn(lcSerieLetras, "LETRA"));
                        laColumnsComunes.Add(new TraspasColumn(string.Format("{0} as EJERCICIO", DB.SQLIif(" a.EJERCICIO = 0 ", "YEAR(CAST(a.FECHA_INI AS DATETIME))", "EJERCICIO") ), "EJERCICIO"));
                        laColumnsComunes.Add(new TraspasColumn("b.TECNICO", "TECNICO"));
                        // A cost line with no date of its own takes the service's start date.
                        laColumnsComunes.Add(new TraspasColumn("ISNULL(b.FECHA, a.FECHA_INI) as FECHA ", "FECHA"));
                        laColumnsComunes.Add(new TraspasColumn(string.Format("{0} as HORA_INI", _TrataFecha("b.HORA_ENT")), "HORA_INI"));
                        laColumnsComunes.Add(new TraspasColumn(string.Format("{0} as HORA_FIN", _TrataFecha("b.HORA_SAL")), "HORA_FIN"));
                        // TIEMPO is the whole hours of the exit-minus-entry difference, plus
                        // minutes/60.0 when minutes are above zero. Entry 08:00 and exit 10:30
                        // give 2 + 30/60.0, which is 2.5.
                        laColumnsComunes.Add(new TraspasColumn(string.Format("{0} as TIEMPO", string.Format("DATEPART(hour, (CAST({0} AS DATETIME) - CAST({1} AS DATETIME))) + ",_TrataFecha("b.HORA_SAL"), _TrataFecha("b.HORA_ENT") ) + DB.SQLIif(string.Format("DATEPART(MINUTE, (CAST({0} AS DATETIME) - CAST({1} AS DATETIME))) > 0 ", _TrataFecha("b.HORA_SAL"), _TrataFecha("b.HORA_ENT")), string.Format("(DATEPART(MINUTE, (CAST({0} AS DATETIME) - CAST({1} AS DATETIME))))/60.0", _TrataFecha("b.HORA_SAL"), _TrataFecha("b.HORA_ENT")), "0")), "TIEMPO"));
                        laColumnsComunes.Add(new TraspasColumn("ISNULL(t.CODIGO, '') as TIPOGASTO", "TIPOGASTO"));
                        laColumnsComunes.Add(new TraspasColumn("1 as FACTURABLE", "FACTURABLE"));
                        // When both hours parse as dates and contain no spaces, the prefix is
                        // empty and NOTAS is just the solution text. Otherwise a warning quoting
                        // both raw hours comes first. COLLATE gives the CASE result an explicit
                        // collation for CONCAT, and LTRIM drops the leading space left when the
                        // prefix is empty.
                        laColumnsComunes.Add(new TraspasColumn(string.Format("LTRIM(CONCAT({0} COLLATE Modern_Spanish_CS_AI,' ', ISNULL(CAST(b.SOLUCION as varchar),''))) as NOTAS",DB.SQLIif("ISDATE(b.HORA_ENT) = 1 AND ISDATE(b.HORA_SAL) = 1 AND REPLACE(b.HORA_ENT,' ', '0') = b.HORA_ENT AND REPLACE(b.HORA_SAL,' ', '0') = b.HORA_SAL ","''","'Detectado formato incorrecto en las horas de origen, hora inicio:' + b.HORA_ENT + ' hora fin:' + + b.HORA_SAL ")), "NOTAS"));
                        var laColumnsTipos = new List<TraspasColumn>();
                        laColumnsTipos.AddRange(laColumnsComunes);
                        laColumnsTipos.Add(new TraspasColumn("b.TIEMPO as UNIDADES", "UNIDADES"));
                        laColumnsTipos.Add(new TraspasColumn("b.PRECIO_HO as COSTE","COSTE"));
                        laColumnsTipos.Add(new TraspasColumn("b.TIEMPO * b.PRECIO_HO as COSTETOTAL", "COSTETOTAL"));
                        // Hours lines: units are b.TIEMPO and cost is the hourly price, so 3 hours
                        // at 20 give a COSTETOTAL of 60. TIPOGASTO comes from the company's ART_HO
                        // article in CONFIGSE. Because all the joins are INNER, a company with no
                        // CONFIGSE row, or whose article is missing from TIPOGASTOS, yields no
                        // hours lines.
                        laSql.Add(string.Format(" SELECT {0} FROM {1} a INNER JOIN {2} b ON a.EMPRESA = b.EMPRESA AND a.CODIGO = b.SERVICIO INNER JOIN {3} e ON e.EMPRESA = a.EMPRESA INNER JOIN {4} t ON t.ARTICULO = e.ART_HO WHERE b.TIEMPO <> 0 ",
                            new object[] { string.Join(",", laColumnsTipos.Select(f => f._ColumnNameOri)),
                                DB.SQLDatabase("SERVEIS", "SERVEIS"),
                                DB.SQLDatabase("SERVEIS", "SERVCON"),
                                DB.SQLDatabase("SERVEIS", "CONFIGSE"),
                                DB.SQLDatabase("SERVICES", "TIPOGASTOS")})); 
                        laColumnsTipos = new List<TraspasColumn>();
                        laColumnsTipos.AddRange(laColumnsComunes);
                        // Kilometre lines follow the same pattern, priced by PRECIO_KM and typed
                        // by the company's ART_KM article. Only rows with a non-zero KM are kept.
                        laColumnsTipos.Add(new TraspasColumn("b.KM as UNIDADES", "UNIDADES"));
                        laColumnsTipos.Add(new TraspasColumn("b.PRECIO_KM as COSTE", "COSTE"));
                        laColumnsTipos.Add(new TraspasColumn("b.KM * b.PRECIO_KM as COSTETOTAL", "COSTETOTAL"));
                        // UNION, not UNION ALL, so identical rows coming from different SELECTs
                        // are merged into one.
                        laSql.Add("UNION ");
                        laSql.Add(string.Format(" SELECT {0} FROM {1} a INNER JOIN {2} b ON a.EMPRESA = b.EMPRESA AND a.CODIGO = b.SERVICIO INNER JOIN {3} e ON e.EMPRESA = a.EMPRESA INNER JOIN {4} t ON t.ARTICULO = e.ART_KM WHERE b.KM  <> 0",
                           new object[] { string.Join(",", laColumnsTipos.Select(f => f._ColumnNameOri)),
                                DB.SQLDatabase("SERVEIS", "SERVEIS"),
                                DB.SQLDatabase("SERVEIS", "SERVCON"),
                                DB.SQLDatabase("SERVEIS", "CONFIGSE"),
                                DB.SQLDatabase("SERVICES", "TIPOGASTOS")}));
                        laColumnsTipos = new List<TraspasColumn>();
                        laColumnsTipos.AddRange(laColumnsComunes);
                        // Allowance lines always count one unit when DIETAS is positive, with the
                        // allowance amount as both unit cost and total. A negative amount gives 0
                        // units but still keeps its cost.
                        laColumnsTipos.Add(new TraspasColumn(string.Format("{0} as UNIDADES", DB.SQLIif("b.DIETAS > 0", "1", "0")), "UNIDADES"));
                        laColumnsTipos.Add(new TraspasColumn("b.DIETAS as COSTE", "COSTE"));
                        laColumnsTipos.Add(new TraspasColumn("b.DIETAS  as COSTETOTAL", "COSTETOTAL"));
                        laSql.Add("UNION ");
                        laSql.Add(string.Format(" SELECT {0} FROM {1} a INNER JOIN {2} b ON a.EMPRESA = b.EMPRESA AND a.CODIGO = b.SERVICIO INNER JOIN {3} e ON e.EMPRESA = a.EMPRESA INNER JOIN {4} t ON t.ARTICULO = e.ART_DIETAS WHERE b.DIETAS <> 0 ",
                            new object[] { string.Join(",", laColumnsTipos.Select(f => f._ColumnNameOri)),
                                DB.SQLDatabase("SERVEIS", "SERVEIS"),
                                DB.SQLDatabase("SERVEIS", "SERVCON"),
                                DB.SQLDatabase("SERVEIS", "CONFIGSE"),
                                DB.SQLDatabase("SERVICES", "TIPOGASTOS")}));

                        lcSqlInsert = string.Join(Environment.NewLine, laSql);
                        // ROW_NUMBER restarts at 1 for each service key (EMPRESA, NUMERO, LETRA,
                        // EJERCICIO), so a service with hours, kilometres and allowances gets
                        // LINEA 1 to 3. The destination names are taken from the allowance list,
                        // which works because all three lists share the same destination names in
                        // the same order.
                        lcSqlInsert = string.Format("INSERT INTO {0} (LINEA, {1}) SELECT ROW_NUMBER() OVER(PARTITION BY g.EMPRESA, g.NUMERO, g.LETRA, g.EJERCICIO ORDER BY g.EMPRESA, g.NUMERO, g.LETRA, g.EJERCICIO) as LINEA, {2} FROM ({3}) as g ",
                            DB.SQLDatabase("SERVICES", tcTable),
                            string.Join(",", laColumnsTipos.Select(f => f._ColumnNameDest)),
                            string.Join(",", laColumnsTipos.Select(f => string.Format("g.{0}", f._ColumnNameDest))),
                            lcSqlInsert);
                    }
                    break;
                case "SERV_MAT":
                    // Materials come from MATERSER joined to their service header, one row per
                    // material line. LINIA becomes LINEA directly, with no renumbering.
                    lcSerieLetras = string.Format("{0} as LETRA", _GetCaseLetras(toParams, "LETRA_SERV", "a.EMPRESA", "LETRA")); 
                    laColumns = new List<TraspasColumn>();
                    laColumns.Add(new TraspasColumn("a.EMPRESA", "EMPRESA"));
                    laColumns.Add(new TraspasColumn("a.CODIGO as NUMERO", "NUMERO"));
                    laColumns.Add(new TraspasColumn(lcSerieLetras, "LETRA"));
                    laColumns.Add(new TraspasColumn(string.Format("{0} as EJERCICIO", DB.SQLIif(" a.EJERCICIO = 0 ", "YEAR(CAST(a.FECHA_INI AS DATETIME))", "EJERCICIO")), "EJERCICIO"));
                    laColumns.Add(new TraspasColumn("m.ARTICULO", "ARTICULO"));
                    laColumns.Add(new TraspasColumn("ISNULL(m.FECHA, m.APLICADA)", "FECHA"));
                    laColumns.Add(new TraspasColumn("m.LINIA", "LINEA"));
                    laColumns.Add(new TraspasColumn("m.UNIDADES", "UNIDADES"));
                    laColumns.Add(new TraspasColumn("m.PRECIO", "PRECIO"));
                    laColumns.Add(new TraspasColumn("m.DTO", "DTO1"));
                    // The amount applies the percentage discount to the price: 3 units at 10 with
                    // DTO 20 give 3 × 10 × 0.8 = 24.
                    laColumns.Add(new TraspasColumn("UNIDADES * (m.PRECIO * (1 - m.DTO/100))", "IMPORTE"));
                    laColumns.Add(new TraspasColumn("ISNULL(art.NOMBRE, '')", "NOMBRE"));
                    lcSqlInsert = string.Format("SELECT {1} FROM {0} a ", DB.SQLDatabase("SERVEIS", "SERVEIS"), string.Join(",", laColumns.Select(f => f._ColumnNameOri)));
                    lcSqlInsert += string.Format("INNER JOIN {0} m ON a.EMPRESA = m.EMPRESA AND a.CODIGO = m.SERVEI ", DB.SQLDatabase("SERVEIS", "MATERSER"));
                    // LEFT JOIN keeps materials whose article is missing from GESTION.ARTICULO,
                    // with an empty NOMBRE. _DataChanges later fills that name in where it can.
                    lcSqlInsert += string.Format("LEFT JOIN {0} art ON art.CODIGO = m.ARTICULO ", DB.SQLDatabase("GESTION", "ARTICULO"));
                    lcSqlInsert = string.Format("INSERT INTO {0} ({1}) {2}", DB.SQLDatabase("SERVICES", tcTable), string.Join(",", laColumns.Select(f => f._ColumnNameDest)), lcSqlInsert);
                    break;
                // Serial-number lines: each MATERSER row is tied to its service through ALBARAN,
                // which holds the service code. NUMERO is the constant 1.
                case "SERSER":
                    lcSerieLetras = _GetCaseLetras(toParams, "LETRA_SERV", "m.EMPRESA", "LETRA");
                    laColumns = new List<TraspasColumn>();
                    laColumns.Add(new TraspasColumn("m.EMPRESA", "EMPRESA"));
                    laColumns.Add(new TraspasColumn("ARTICULO"));
                    laColumns.Add(new TraspasColumn("m.SERIE", "SERIE"));
                    laColumns.Add(new TraspasColumn("s.CODIGO as NUMERO", "ALBARAN"));
                    laColumns.Add(new TraspasColumn(lcSerieLetras, "LETRA"));
                    laColumns.Add(new TraspasColumn("m.LINIA", "LINEA"));
                    laColumns.Add(new TraspasColumn("1", "NUMERO"));
                    lcSqlInsert = string.Format("SELECT {0} FROM {1} m {2}", string.Join(",", laColumns.Select(f => f._ColumnNameOri)), DB.SQLDatabase("SERVEIS", "MATERSER"), Environment.NewLine);
                    // Serials beginning with 'C-' are left out here. For SERV_MAT, _DataChanges
                    // turns such a serial into an article code.
                    lcSqlInsert += string.Format(" INNER JOIN {0} s ON m.EMPRESA = s.EMPRESA AND m.SERVEI = s.CODIGO WHERE SUBSTRING(m.SERIE, 1, 2) <> 'C-' ", DB.SQLDatabase("SERVEIS", "SERVEIS"));
                    lcSqlInsert = string.Format("INSERT INTO {0} ({2}) {1} ", DB.SQLDatabase("SERVICES", tcTable), lcSqlInsert, string.Join(",", laColumns.Select(f => f._ColumnNameDest)));
                    break;
            }
            return _SQLExec(lcSqlInsert);
        }
        /// <summary>
        /// Each table's statements are gathered into laSql and handed to _SQLExec as one list.
        /// D_SERVICIOS and MULTICA2 have no case, so an empty list is passed for them.
        /// </summary>
        protected override bool _DataChanges(string tcTable, Dictionary<string, object> toParams)
        {
            string lcSql = "";
            var laColumns = new List<TraspasColumn>();
            var laSql = new List<string>();
            switch (tcTable)
            {
                case "C_SERVICIOS":
                    var lcTableSE = DB.SQLDatabase("SERVEIS", "SERVEIS");
                    var lcTableCSE = DB.SQLDatabase("SERVICES", "C_SERVICIOS");
                    var lcLetra = "";
                    laSql = new List<string>();
                    // toParams must hold a DataTable under "LETRAS". A missing key or another type
                    // throws, and an empty table adds no statements.
                    System.Data.DataTable laLetras = (System.Data.DataTable)toParams["LETRAS"];
                    foreach(DataRow row in laLetras.Rows)
                    {
                        lcLetra = Convert.ToString(row["LETRA_SERV"]);
                        // Splits the source ALBARAN: the first 10 characters become ALBARAN and
                        // the rest become ALB_LET, padded with a space and cut to 2. '0000001234A'
                        // gives '0000001234' and 'A '. Only headers with this row's letter and a
                        // non-blank source ALBARAN are touched.
                        laSql.Add(string.Format("UPDATE a SET " +
                            "a.ALBARAN = SUBSTRING(b.ALBARAN, 1,  10), " +
                            "a.ALB_EJER = b.EJERCICIO, " +
                            "a.ALB_LET = LEFT(SUBSTRING(b.ALBARAN, 11, LEN(b.ALBARAN)) + space(1), 2) " +
                            "FROM {0} a " +
                            "INNER JOIN {1} b ON a.EMPRESA = b.EMPRESA AND a.NUMERO = b.CODIGO AND a.LETRA = {2} AND RTRIM(b.ALBARAN) <> '';", lcTableCSE, lcTableSE, DB.SQLString(lcLetra)));

                        // This statement does not use the letter. It fills a blank ARTICULO from
                        // COMPRAS by serial and company.
                        if (_UsaSeries)
                        {
                            laSql.Add(string.Format("UPDATE c SET c.ARTICULO = s.ARTICULO FROM {0} c INNER JOIN {1} s ON c.SERIE = s.SERIE AND c.EMPRESA = s.CODEMP " +
                                "WHERE RTRIM(c.ARTICULO) = '' AND RTRIM(c.SERIE) <> '' ", lcTableCSE, DB.SQLDatabase("COMUNES", "COMPRAS")));
                        }
                    }
                    break;
                case "SERV_MAT":
                    var lcLetrasCase =_GetCaseLetras(toParams, "LETRA_SERV", "a.EMPRESA", "LETRA");
                    // First pass, for material lines whose article code is missing from
                    // GESTION.ARTICULO. A 'C-' serial is turned into the article by removing the
                    // prefix, so 'C-ABC' becomes 'ABC'. Rows whose serial is exactly 'C-' plus the
                    // article are left alone.
                    laSql.Add(string.Format("UPDATE se" +
                                " SET se.ARTICULO = SUBSTRING(a.SERIE, 3, LEN(a.SERIE)) FROM {0} se" +
                                " INNER JOIN {1} a ON se.EMPRESA = a.EMPRESA AND se.NUMERO = a.SERVEI AND se.LETRA = {2} AND se.LINEA = a.LINIA " +
                                " LEFT JOIN {3} b ON a.ARTICULO = b.CODIGO WHERE b.CODIGO is NULL AND SUBSTRING(a.SERIE, 1, 2) = 'C-' AND 'C-' + a.ARTICULO <> SERIE; ",
                                 DB.SQLDatabase("SERVICES", "SERV_MAT"), DB.SQLDatabase("SERVEIS", "MATERSER"), lcLetrasCase , DB.SQLDatabase("GESTION", "ARTICULO")));
                    // Second pass: a line whose source article is still unknown takes the article
                    // recorded in COMPRAS for its serial and company. Where this matches, it
                    // overwrites the result of the first pass.
                    laSql.Add(string.Format("UPDATE se" +
                                " SET se.ARTICULO = co.ARTICULO FROM {0}"+
                                " se INNER JOIN {1} a ON se.EMPRESA = a.EMPRESA AND se.NUMERO = a.SERVEI AND se.LETRA = {2} AND se.LINEA = a.LINIA " +
                                 "INNER JOIN {3} co ON co.SERIE = a.SERIE AND a.EMPRESA = co.CODEMP LEFT JOIN {4} b ON a.ARTICULO = b.CODIGO WHERE b.CODIGO is NULL;",
                           DB.SQLDatabase("SERVICES", "SERV_MAT"), DB.SQLDatabase("SERVEIS", "MATERSER"), lcLetrasCase, DB.SQLDatabase("COMUNES", "COMPRAS"), DB.SQLDatabase("GESTION", "ARTICULO")));
                    // Runs last so that article codes set by the two passes above also get their
                    // names. Only blank names are filled.
                    laSql.Add(string.Format("UPDATE se SET se.NOMBRE = a.NOMBRE FROM {0} se INNER JOIN {1} a ON se.ARTICULO = a.CODIGO WHERE RTRIM(se.NOMBRE) = ''; ",
                           DB.SQLDatabase("SERVICES", "SERV_MAT"), DB.SQLDatabase("GESTION", "ARTICULO")));
                    break;
                case "SERSER":
                    lcLetrasCase = _GetCaseLetras(toParams, "LETRA_SERV", "a.EMPRESA", "LETRA");
                    // The same COMPRAS lookup as for SERV_MAT, but matched through ALBARAN, which
                    // holds the service code in this table.
                    laSql.Add(string.Format("UPDATE se" +
                        " SET se.ARTICULO = co.ARTICULO FROM {0} se INNER JOIN {1} a ON se.EMPRESA = a.EMPRESA AND se.ALBARAN = a.SERVEI AND se.LETRA = {2} AND se.LINEA = a.LINIA" +
                        " INNER JOIN {3} co ON co.SERIE = a.SERIE AND a.EMPRESA = co.CODEMP LEFT JOIN {4} b ON a.ARTICULO = b.CODIGO WHERE b.CODIGO is NULL; ",
                         DB.SQLDatabase("SERVICES", "SERSER"), DB.SQLDatabase("SERVEIS", "MATERSER"), lcLetrasCase, DB.SQLDatabase("COMUNES", "COMPRAS"), DB.SQLDatabase("GESTION", "ARTICULO")));
                    break;
            }
            return _SQLExec(laSql);
        }
    }
}
