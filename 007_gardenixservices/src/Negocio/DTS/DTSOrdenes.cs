/*
 * Copies service orders from the SERVEIS tables into the SERVICES tables: order headers,
 * per-technician cost lines, material lines and serial numbers. It then corrects the copied rows.
 * The class overrides members of BaseDTS. These supply the process name, the ordered table list
 * and a truncate flag. _Import builds one INSERT ... SELECT per table and _DataChanges builds a
 * list of UPDATE statements, and both are handed to _SQLExec. Every statement maps the order
 * letter through _GetCaseLetras with the LETRA_ORDRES parameter. Because of that, the LETRA values
 * written at import can be matched again by the later joins.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Linq;

namespace gardenix.services.Negocio.DTS
{
    public class DTSOrdenes : BaseDTS 
    {
        public override string _NombreProceso() { return "ordenes"; }
        /// <summary>
        /// Returns true for every table name, whatever tcTable holds.
        /// </summary>
        protected override bool _TruncateTable(string tcTable) { return true; }
        /// <summary>
        /// The four target tables listed in a fixed order. The detail, material and serial tables
        /// key back to the header columns EMPRESA, NUMERO and LETRA.
        /// </summary>
        protected override List<string> _Tables { get { return new List<string> { "C_SERVICIOS", "D_SERVICIOS", "SERV_MAT", "SERSER" }; } }

        /// <summary>
        /// Builds a single SQL string for the requested table and executes it with _SQLExec,
        /// returning its result. Each TraspasColumn pairs a source expression with a destination
        /// column. The two lists are joined in the same order, so the nth destination column
        /// receives the nth expression.
        /// </summary>
        protected override bool _Import(string tcTable, Dictionary<string, object> toParams)
        {
            string lcCase;
            string lcSQL = "";
            List<string> lcSQLquerys = new List<string>();
            List<TraspasColumn> loColumnsSelect = new List<TraspasColumn>();
            List<TraspasColumn> loColumnsSelect2 = new List<TraspasColumn>();
            
            switch (tcTable)
            {
                case "C_SERVICIOS":
                    // Returns a SQL expression built from the LETRA_ORDRES parameter and the
                    // CODEMP/LETRA columns. The expression is used as the LETRA value instead of
                    // copying LETRA directly.
                    lcCase = _GetCaseLetras(toParams, "LETRA_ORDRES", "CODEMP", "LETRA");
                    // Constant text written into USUARIO on every imported header.
                    loColumnsSelect.Add(new TraspasColumn("'DTS-ORDEN'", "USUARIO"));
                    loColumnsSelect.Add(new TraspasColumn("CODEMP", "EMPRESA"));
                    // The exercise year comes from the entry date, so an order entered during a
                    // given year is filed under that year.
                    loColumnsSelect.Add(new TraspasColumn("YEAR(CAST(DATAENTRA AS DATETIME))", "EJERCICIO"));
                    loColumnsSelect.Add(new TraspasColumn(lcCase, "LETRA"));
                    loColumnsSelect.Add(new TraspasColumn("CODIGO", "NUMERO"));
                    loColumnsSelect.Add(new TraspasColumn("CLIENTE"));
                    // TIPOSERV is a fixed literal for all imported orders. No source column feeds
                    // it.
                    loColumnsSelect.Add(new TraspasColumn("'02'", "TIPOSERV"));
                    loColumnsSelect.Add(new TraspasColumn("DATAENTRA", "FECHA"));
                    loColumnsSelect.Add(new TraspasColumn("BULTOS"));
                    loColumnsSelect.Add(new TraspasColumn("ISNULL(PROBLEMA, '')", "PROBLEMA"));
                    loColumnsSelect.Add(new TraspasColumn("ISNULL(SOLUCIO, '')", "SOLUCION"));
                    loColumnsSelect.Add(new TraspasColumn("OBSERVACIO", "OBSERVA"));
                    loColumnsSelect.Add(new TraspasColumn("CAST(DATASURT AS DATETIME) ", "FECH_OUT"));
                    loColumnsSelect.Add(new TraspasColumn("CAST(PREVIS_ENT AS DATETIME)", "FECH_PREVI"));
                    loColumnsSelect.Add(new TraspasColumn("CENTRA", "TEC_IN"));
                    loColumnsSelect.Add(new TraspasColumn("CSURT", "TEC_OUT"));
                    loColumnsSelect.Add(new TraspasColumn("AENTRA", "AGEN_IN"));
                    loColumnsSelect.Add(new TraspasColumn("ASURT", "AGEN_OUT"));
                    loColumnsSelect.Add(new TraspasColumn("MODELO"));
                    // The source SERIE lands in SERIE when _UsaSeries is set and in ARTICULO
                    // otherwise. _DataChanges later fills a blank ARTICULO from the purchases
                    // table.
                    loColumnsSelect.Add(new TraspasColumn("SERIE", _UsaSeries ? "SERIE" : "ARTICULO"));
                    loColumnsSelect.Add(new TraspasColumn("OBRA"));
                    loColumnsSelect.Add(new TraspasColumn("SERATTEC", "SAT"));
                    // REP_ACA = 1 gives state '03'. Any other value, NULL included, gives '01'.
                    loColumnsSelect.Add(new TraspasColumn(DB.SQLIif("REP_ACA = 1", "'03'", "'01'"), "ESTADOSERV"));
                    loColumnsSelect.Add(new TraspasColumn("REP_ACA", "ACABADO"));

                    lcSQL = string.Format("INSERT INTO {0} ({2}) SELECT {3} FROM  {1} ;",
                        DB.SQLDatabase("SERVICES", tcTable),
                        DB.SQLDatabase("SERVEIS", "ORDRES"),
                        string.Join(",", loColumnsSelect.Select(f => f._ColumnNameDest)),
                        string.Join(",", loColumnsSelect.Select(f => f._ColumnNameOri)));
                    break;
                case "D_SERVICIOS":

                    // *** Tecnicos
                    lcCase = string.Format("{0} as LETRA", _GetCaseLetras(toParams, "LETRA_ORDRES", "a.CODEMP", "a.LETRA"));

                    // Common columns shared by the three cost branches. Each branch copies this
                    // list and then appends UNIDADES, COSTE and COSTETOTAL in that order, so all
                    // three SELECTs line up column for column.
                    loColumnsSelect = new List<TraspasColumn>();
                    loColumnsSelect.Add(new TraspasColumn("a.CODEMP as EMPRESA", "EMPRESA"));
                    loColumnsSelect.Add(new TraspasColumn("b.ORDRE as NUMERO", "NUMERO"));
                    loColumnsSelect.Add(new TraspasColumn(lcCase, "LETRA"));
                    loColumnsSelect.Add(new TraspasColumn(string.Format("YEAR(CAST(DATAENTRA AS DATETIME)) as EJERCICIO"), "EJERCICIO"));
                    loColumnsSelect.Add(new TraspasColumn("b.OPERARIO as TECNICO", "TECNICO"));
                    // A technician line with no date takes the order's entry date.
                    loColumnsSelect.Add(new TraspasColumn("ISNULL(b.FECHA, a.DATAENTRA) as FECHA", "FECHA"));
                    loColumnsSelect.Add(new TraspasColumn(string.Format("{0} as HORA_INI", _TrataFecha("b.HOR_INI")), "HORA_INI"));
                    loColumnsSelect.Add(new TraspasColumn(string.Format("{0} as HORA_FIN", _TrataFecha("b.HOR_FIN")), "HORA_FIN"));
                    loColumnsSelect.Add(new TraspasColumn("b.TIEMPO", "TIEMPO"));
                    loColumnsSelect.Add(new TraspasColumn("ISNULL(t.CODIGO, '') as TIPOGASTO", "TIPOGASTO"));
                    loColumnsSelect.Add(new TraspasColumn("1 as FACTURABLE", "FACTURABLE"));
                    // NOTAS stays empty only when both times pass ISDATE and contain no spaces.
                    // Replacing spaces with '0' leaves the text unchanged only if it had none.
                    // Otherwise NOTAS records the raw source times.
                    loColumnsSelect.Add(new TraspasColumn(string.Format("{0} as NOTAS", DB.SQLIif($"ISDATE(b.HOR_INI) = 1 AND ISDATE(b.HOR_FIN) = 1 AND REPLACE(b.HOR_INI,' ', '0') = b.HOR_INI AND " +
                                                                                           $"REPLACE(b.HOR_FIN,' ', '0') = b.HOR_FIN ", "''",
                                                                                           $"'Detectado formato incorrecto en las horas de origen, hora inicio:' + b.HOR_INI + ' hora fin:' + " +
                                                                                           $"+ b.HOR_FIN ")), "NOTAS"));

                    // Hours branch. With TIEMPO 2 and PRECIO_HO 30, the line gets UNIDADES 2,
                    // COSTE 30 and COSTETOTAL 60.
                    loColumnsSelect2 = new List<TraspasColumn>();
                    loColumnsSelect2.AddRange(loColumnsSelect);
                    loColumnsSelect2.Add(new TraspasColumn("b.TIEMPO as UNIDADES", "UNIDADES"));
                    loColumnsSelect2.Add(new TraspasColumn("b.PRECIO_HO as COSTE", "COSTE"));
                    loColumnsSelect2.Add(new TraspasColumn("b.TIEMPO * b.PRECIO_HO as COSTETOTAL", "COSTETOTAL"));

                    // Joins each order to its technician rows on company, order code and letter.
                    // CONFIGSE gives the company's configured article for hours, and TIPOGASTOS
                    // turns that article into the expense type. An order with no CONFIGSE row or
                    // no matching expense type yields no line here.
                    lcSQLquerys.Add(string.Format($" SELECT {string.Join(",", loColumnsSelect2.Select(f => f._ColumnNameOri))} FROM {DB.SQLDatabase("SERVEIS", "ORDRES")} a " +
                                                  $" INNER JOIN {DB.SQLDatabase("SERVEIS", "OPERARIS")} b ON a.CODEMP = b.EMPRESA AND a.CODIGO = b.ORDRE AND a.LETRA = b.LETRA " +
                                                  $" INNER JOIN {DB.SQLDatabase("SERVEIS", "CONFIGSE")} e ON e.EMPRESA = a.CODEMP " +
                                                  $" INNER JOIN {DB.SQLDatabase("SERVICES", "TIPOGASTOS")} t ON t.ARTICULO = e.ART_HO WHERE b.TIEMPO <> 0  "));

                    loColumnsSelect2 = new List<TraspasColumn>();
                    loColumnsSelect2.AddRange(loColumnsSelect);
                    // Kilometre branch. KM_INI 100, KM_FIN 150 and PRECIO_KM 0.5 give UNIDADES 50,
                    // COSTE 0.5 and COSTETOTAL 25. Rows qualify only when KM_INI is above zero and
                    // KM_FIN is non-zero.
                    loColumnsSelect2.Add(new TraspasColumn("b.KM_FIN - b.KM_INI as UNIDADES", "UNIDADES"));
                    loColumnsSelect2.Add(new TraspasColumn("b.PRECIO_KM as COSTE", "COSTE"));
                    loColumnsSelect2.Add(new TraspasColumn("(b.KM_FIN - b.KM_INI) * b.PRECIO_KM as COSTETOTAL", "COSTETOTAL"));
                    // UNION, not UNION ALL: rows identical in every column collapse into one line.
                    lcSQLquerys.Add("UNION ");
                    lcSQLquerys.Add(string.Format($" SELECT {string.Join(",", loColumnsSelect2.Select(f => f._ColumnNameOri))} FROM {DB.SQLDatabase("SERVEIS", "ORDRES")} a " +
                                                  $" INNER JOIN {DB.SQLDatabase("SERVEIS", "OPERARIS")} b ON a.CODEMP = b.EMPRESA AND a.CODIGO = b.ORDRE AND a.LETRA = b.LETRA " +
                                                  $" INNER JOIN {DB.SQLDatabase("SERVEIS", "CONFIGSE")} e ON e.EMPRESA = a.CODEMP " +
                                                  $" INNER JOIN {DB.SQLDatabase("SERVICES", "TIPOGASTOS")} t ON t.ARTICULO = e.ART_KM WHERE b.KM_INI > 0 AND b.KM_FIN <> 0  "));

                    // Allowance branch. Any positive DIETAS counts as one unit, and COSTE and
                    // COSTETOTAL both equal the amount. A negative amount still qualifies through
                    // DIETAS <> 0, with 0 units.
                    loColumnsSelect2 = new List<TraspasColumn>();
                    loColumnsSelect2.AddRange(loColumnsSelect);
                    loColumnsSelect2.Add(new TraspasColumn($"{DB.SQLIif("b.DIETAS > 0", "1", "0")} as UNIDADES", "UNIDADES"));
                    loColumnsSelect2.Add(new TraspasColumn("b.DIETAS as COSTE", "COSTE"));
                    loColumnsSelect2.Add(new TraspasColumn("b.DIETAS  as COSTETOTAL", "COSTETOTAL"));
                    lcSQLquerys.Add("UNION ");
                    lcSQLquerys.Add(string.Format($" SELECT {string.Join(",", loColumnsSelect2.Select(f => f._ColumnNameOri))} FROM {DB.SQLDatabase("SERVEIS", "ORDRES")} a " +
                                                  $" INNER JOIN {DB.SQLDatabase("SERVEIS", "OPERARIS")} b ON a.CODEMP = b.EMPRESA AND a.CODIGO = b.ORDRE AND a.LETRA = b.LETRA " +
                                                  $" INNER JOIN {DB.SQLDatabase("SERVEIS", "CONFIGSE")} e ON e.EMPRESA = a.CODEMP " +
                                                  $" INNER JOIN {DB.SQLDatabase("SERVICES", "TIPOGASTOS")} t ON t.ARTICULO = e.ART_DIETAS WHERE b.DIETAS <> 0 "));


                    lcSQL = string.Join(Environment.NewLine, lcSQLquerys);
                    // LINEA is numbered from 1 within each company, order, letter and year. The
                    // ORDER BY repeats only the partition keys, so which cost line gets which
                    // number is left to the engine. The destination list is taken from the last
                    // branch's columns, whose names match the other two branches.
                    lcSQL = string.Format("INSERT INTO {0} (LINEA, {1}) SELECT ROW_NUMBER() OVER(PARTITION BY g.EMPRESA, g.NUMERO, g.LETRA, g.EJERCICIO ORDER BY g.EMPRESA, g.NUMERO, g.LETRA, g.EJERCICIO) as LINEA, {2} FROM ({3}) as g ",
                            DB.SQLDatabase("SERVICES", tcTable),
                            string.Join(",", loColumnsSelect2.Select(f => f._ColumnNameDest)),
                            string.Join(",", loColumnsSelect2.Select(f => string.Format("g.{0}", f._ColumnNameDest))),
                            lcSQL);
                    break;
                case "SERV_MAT":
                    // Material lines keep their source line number LINIA as LINEA. They are not
                    // renumbered.
                    lcCase = string.Format("{0} as LETRA", _GetCaseLetras(toParams, "LETRA_ORDRES", "a.CODEMP", "a.LETRA"));

                    loColumnsSelect2 = new List<TraspasColumn>();
                    loColumnsSelect2.Add(new TraspasColumn("a.CODEMP", "EMPRESA"));
                    loColumnsSelect2.Add(new TraspasColumn("YEAR(CAST(a.DATAENTRA AS DATETIME))", "EJERCICIO"));
                    loColumnsSelect2.Add(new TraspasColumn("a.CODIGO as NUMERO", "NUMERO"));
                    loColumnsSelect2.Add(new TraspasColumn(lcCase, "LETRA"));
                    loColumnsSelect2.Add(new TraspasColumn("m.ARTICULO", "ARTICULO"));
                    // A line with no FECHA takes its APLICADA value.
                    loColumnsSelect2.Add(new TraspasColumn("ISNULL(m.FECHA, m.APLICADA)", "FECHA"));
                    loColumnsSelect2.Add(new TraspasColumn("m.LINIA", "LINEA"));
                    loColumnsSelect2.Add(new TraspasColumn("m.UNIDADES", "UNIDADES"));
                    loColumnsSelect2.Add(new TraspasColumn("m.PRECIO", "PRECIO"));
                    loColumnsSelect2.Add(new TraspasColumn("m.DTO1", "DTO1"));
                    loColumnsSelect2.Add(new TraspasColumn("m.DTO2", "DTO2"));
                    // Net amount after two successive percentage discounts. UNIDADES 3, PRECIO 10,
                    // DTO1 10 and DTO2 5 give 3 × 10 × 0.9 × 0.95 = 25.65.
                    loColumnsSelect2.Add(new TraspasColumn("UNIDADES * (m.PRECIO * ((1 - m.DTO1/100) * (1 - m.DTO2/100)))", "IMPORTE"));
                    // Articles missing from GESTION.ARTICULO get an empty name. _DataChanges fills
                    // blank names once ARTICULO has been corrected.
                    loColumnsSelect2.Add(new TraspasColumn("ISNULL(art.NOMBRE, '')", "NOMBRE"));

                    lcSQL = string.Format("SELECT {2} FROM {0} a INNER JOIN {1} m ON a.CODEMP = m.EMPRESA AND a.CODIGO = m.ORDRE AND a.LETRA = m.LETRA ",
                            DB.SQLDatabase("SERVEIS", "ORDRES"),
                            DB.SQLDatabase("SERVEIS", "MATERIAL"),
                            string.Join(",", loColumnsSelect2.Select(f => f._ColumnNameOri)));

                    // The article LEFT JOIN is appended to the SELECT before the text is wrapped
                    // in the INSERT. Appending it afterwards would not be valid.
                    lcSQL += string.Format("LEFT JOIN {0} art ON art.CODIGO = m.ARTICULO  ",
                         DB.SQLDatabase("GESTION", "ARTICULO"));

                    lcSQL = string.Format("INSERT INTO {0} ({1}) {2}",
                            DB.SQLDatabase("SERVICES", tcTable),
                            string.Join(",", loColumnsSelect2.Select(f => f._ColumnNameDest)),
                            lcSQL);
                    break;
                case "SERSER":
                    // Serial numbers are read from the material lines themselves. The letter
                    // expression therefore uses m's company and letter columns.
                    lcCase = string.Format("{0} as LETRA", _GetCaseLetras(toParams, "LETRA_ORDRES", "m.EMPRESA", "m.LETRA"));

                    loColumnsSelect2 = new List<TraspasColumn>();
                    loColumnsSelect2.Add(new TraspasColumn("m.EMPRESA", "EMPRESA"));
                    loColumnsSelect2.Add(new TraspasColumn("ARTICULO"));
                    loColumnsSelect2.Add(new TraspasColumn("m.SERIE", "SERIE"));
                    // The order code goes into ALBARAN, and NUMERO is set to the constant 1.
                    // _DataChanges for SERSER matches on ALBARAN = ORDRE for this reason.
                    loColumnsSelect2.Add(new TraspasColumn("s.CODIGO as NUMERO", "ALBARAN"));
                    loColumnsSelect2.Add(new TraspasColumn(lcCase, "LETRA"));
                    loColumnsSelect2.Add(new TraspasColumn("m.LINIA", "LINEA"));
                    loColumnsSelect2.Add(new TraspasColumn("1", "NUMERO"));

                    lcSQL = string.Format("SELECT {0} FROM {1} m {2}",
                         string.Join(",", loColumnsSelect2.Select(f => f._ColumnNameOri)),
                         DB.SQLDatabase("SERVEIS", "MATERIAL"), Environment.NewLine);

                    // Series starting with 'C-' are left out. A NULL SERIE is also excluded,
                    // because the comparison on NULL is not true.
                    lcSQL += string.Format("INNER JOIN {0} s ON m.EMPRESA = s.CODEMP AND m.ORDRE = s.CODIGO AND m.LETRA = s.LETRA WHERE SUBSTRING(m.SERIE, 1, 2) <> 'C-' ",
                        DB.SQLDatabase("SERVEIS", "ORDRES"));

                    lcSQL = string.Format("INSERT INTO {0} ({2}) {1} ",
                            DB.SQLDatabase("SERVICES", tcTable), lcSQL, string.Join(",", loColumnsSelect2.Select(f => f._ColumnNameDest)));
                     break;
            }
            
            // For a table outside the four cases, lcSQL is still the empty string when it is
            // passed to _SQLExec.
            return _SQLExec(lcSQL);
        }

        /// <summary>
        /// Queues follow-up UPDATE statements for the table just imported and runs them together
        /// through _SQLExec. The header, material and serial tables get corrections. D_SERVICIOS
        /// and any other name produce an empty list.
        /// </summary>
        protected override bool _DataChanges(string tcTable, Dictionary<string, object> toParams)
        {
            List<string> loQuerys = new List<string>();
            string lcCase;
            string lcServeisDB, lcServicesDB;
            switch (tcTable)
            {
                case "C_SERVICIOS":

                    // Same letter mapping as at import, applied to the source row b. This lets
                    // a.LETRA = {2} pair each imported header with its source order.
                    lcCase = _GetCaseLetras(toParams, "LETRA_ORDRES", "b.CODEMP", "b.LETRA");
                    lcServeisDB = DB.SQLDatabase("SERVEIS", "ORDRES");
                    lcServicesDB = DB.SQLDatabase("SERVICES", "C_SERVICIOS");
                     // The first 10 characters of ALBARA become the number. The remainder, padded
                     // with a space and cut to 2, becomes the letter. For example, "0000001234A"
                     // gives ALBARAN "0000001234" and ALB_LET "A ". Blank ALBARA values are
                     // skipped.
                     loQuerys.Add(string.Format("UPDATE a SET a.ALBARAN = SUBSTRING(b.ALBARA, 1,  10), a.ALB_EJER = b.EJERCICIO, a.ALB_LET = LEFT(SUBSTRING(b.ALBARA, 11, LEN(b.ALBARA)) + space(1), 2) " +
                        "FROM {0} a INNER JOIN {1} b ON a.EMPRESA = b.CODEMP AND a.NUMERO = b.CODIGO AND a.LETRA = {2} AND RTRIM(b.ALBARA) <> '';", lcServicesDB, lcServeisDB, lcCase));
                    // Same split as above, applied to the budget reference PRESUVEN.
                    loQuerys.Add(string.Format("UPDATE a SET a.PTO = SUBSTRING(b.PRESUVEN, 1,  10), a.PTO_EJER = b.EJERCICIO, a.PTOLETRA = LEFT(SUBSTRING(b.PRESUVEN, 11, LEN(b.PRESUVEN)) + space(1), 2) " +
                        "FROM {0} a INNER JOIN {1} b ON a.EMPRESA = b.CODEMP AND a.NUMERO = b.CODIGO AND a.LETRA = {2} AND RTRIM(b.PRESUVEN) <> '';", lcServicesDB, lcServeisDB, lcCase));

                    // Fills a blank ARTICULO from the purchases record with the same series,
                    // matched on series alone.
                    loQuerys.Add(string.Format("UPDATE c SET c.ARTICULO = s.ARTICULO " +
                                               " FROM {0} c INNER JOIN {1} s ON c.SERIE = s.SERIE WHERE RTRIM(c.ARTICULO) = '' AND RTRIM(c.SERIE) <> '' ",
                        lcServicesDB, DB.SQLDatabase("COMUNES", "COMPRAS"), Environment.NewLine));

                    // Applies only where ARTICULO is still blank after the previous update and the
                    // purchase row has a valid GARANTIA. It prefixes PROBLEMA with the warranty
                    // date in style 105. When the concatenation is NULL, ISNULL keeps the existing
                    // text, or '' when that is NULL.
                    loQuerys.Add(string.Format("UPDATE c SET c.PROBLEMA = ISNULL('Fecha garantía serie:' + CONVERT(char(10), s.GARANTIA , 105) + {2} + CAST(c.PROBLEMA as  NVARCHAR(MAX)), ISNULL(c.PROBLEMA, ''))" +
                        "  FROM {0} c INNER JOIN {1} s ON c.SERIE = s.SERIE AND c.EMPRESA = s.CODEMP WHERE RTRIM(c.ARTICULO) = '' AND RTRIM(c.SERIE) <> '' AND ISDATE(s.GARANTIA) = 1 ",
                        lcServicesDB, DB.SQLDatabase("COMUNES", "COMPRAS"), Environment.NewLine));
                        break;
                    case "SERV_MAT":

                    // Letter mapping on the MATERIAL side, matched against the imported SERV_MAT
                    // letter.
                    lcCase = _GetCaseLetras(toParams, "LETRA_ORDRES", "a.EMPRESA", "a.LETRA");

                    // For lines whose article does not exist in GESTION.ARTICULO and whose series
                    // begins 'C-', the article becomes the series minus its prefix. For example,
                    // "C-ABC" gives ARTICULO "ABC". Series equal to 'C-' plus the existing article
                    // are left alone.
                    loQuerys.Add(string.Format("UPDATE se SET se.ARTICULO = SUBSTRING(a.SERIE, 3, LEN(a.SERIE)) " +
                        "FROM {0} se INNER JOIN {1} a ON se.EMPRESA = a.EMPRESA AND se.NUMERO = a.ORDRE AND se.LETRA = {2} AND se.LINEA = a.LINIA " +
                        "LEFT JOIN {3} b ON a.ARTICULO = b.CODIGO " +
                        "WHERE b.CODIGO is NULL AND SUBSTRING(a.SERIE, 1, 2) = 'C-' AND 'C-' + a.ARTICULO <> SERIE; ",
                        DB.SQLDatabase("SERVICES", "SERV_MAT"), DB.SQLDatabase("SERVEIS", "MATERIAL"), lcCase, DB.SQLDatabase("GESTION", "ARTICULO")));

                    // Lines whose source article is unknown but whose series appears in the
                    // company's purchases take the purchased article. This condition reads the
                    // source row, so a line changed by the previous statement can be set again
                    // here.
                    loQuerys.Add(string.Format("UPDATE se SET se.ARTICULO = co.ARTICULO " +
                        "FROM {0} se INNER JOIN {1} a ON se.EMPRESA = a.EMPRESA AND se.NUMERO = a.ORDRE AND se.LETRA = {2} AND se.LINEA = a.LINIA " +
                        "INNER JOIN {3} co ON co.SERIE = a.SERIE AND a.EMPRESA = co.CODEMP " +
                        "LEFT JOIN {4} b ON a.ARTICULO = b.CODIGO " +
                        "WHERE b.CODIGO is NULL;",
                        DB.SQLDatabase("SERVICES", "SERV_MAT"), DB.SQLDatabase("SERVEIS", "MATERIAL"), lcCase, DB.SQLDatabase("COMUNES", "COMPRAS"), DB.SQLDatabase("GESTION", "ARTICULO")));

                    // Fills blank names from the article master. This catches lines whose ARTICULO
                    // was set by the two statements above.
                    loQuerys.Add(string.Format("UPDATE se SET se.NOMBRE = a.NOMBRE " +
                        "FROM {0} se INNER JOIN {1} a ON se.ARTICULO = a.CODIGO WHERE RTRIM(se.NOMBRE) = ''; ",
                        DB.SQLDatabase("SERVICES", "SERV_MAT"), DB.SQLDatabase("GESTION", "ARTICULO")));

                    break;
                case "SERSER":
                    lcCase = _GetCaseLetras(toParams, "LETRA_ORDRES", "a.EMPRESA", "a.LETRA");
                     // Same purchases lookup for serial rows, joined through ALBARAN. Import
                     // stored the order code there.
                     loQuerys.Add(string.Format("UPDATE se SET se.ARTICULO = co.ARTICULO " +
                        "FROM {0} se INNER JOIN {1} a ON se.EMPRESA = a.EMPRESA AND se.ALBARAN = a.ORDRE AND se.LETRA = {2} AND se.LINEA = a.LINIA " +
                        "INNER JOIN {3} co ON co.SERIE = a.SERIE AND a.EMPRESA = co.CODEMP " +
                        "LEFT JOIN {4} b ON a.ARTICULO = b.CODIGO WHERE b.CODIGO is NULL; ",
                        DB.SQLDatabase("SERVICES", "SERSER"), DB.SQLDatabase("SERVEIS", "MATERIAL"), lcCase, DB.SQLDatabase("COMUNES", "COMPRAS"), DB.SQLDatabase("GESTION", "ARTICULO")));

                    break;
            }
            return _SQLExec(loQuerys);
        }
    }
}
