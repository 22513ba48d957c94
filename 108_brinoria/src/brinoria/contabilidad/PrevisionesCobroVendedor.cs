/*
 * Builds a per-agent report of expected collections: it queries amounts that fall due, with no
 * bank assigned, in the year of the period end and the year before. It pivots them into twelve
 * month columns, newest first, plus an "anterior" column, with one row per agent and currency.
 * _DataTable fills the cursor from CreateCursor and also fills aMeses with the month headers.
 * AddFilters and _SetColumnCaptions read those headers afterwards, so they only show real captions
 * once _DataTable has run. _Navigate opens the L_AUTOCARTERA listing filtered to the agent of a
 * detail row.
 */
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.contabilidad
{
    using brinoria;
    using System;
    using System.Data;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using brinoria.@global;
    using brinoria.db;
    using brinoria.interficies;
    using brinoria.ewbase;
    using brinoria.listados;
    using brinoria.listados.Clases;
    using brinoria.botones;
    using brinoria.botones.Clases;
    using brinoria.reports;

    public class PrevisionesCobroVendedor : Listados
    {
        /// <summary>
        /// Este es el tipo de listado que le indica la clase base.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
               return "list_PrevisionesCobroVendedor.report";
            }
        } //ReportFile

        /// <summary>
        /// Month number (1 to 12) mapped to its abbreviated name in the current culture. AddMeses
        /// fills it once per instance and the header loops in _DataTable read it.
        /// </summary>
        private Dictionary<int, string> meses = new Dictionary<int, string>();
        /// <summary>
        /// Twelve month headers, newest first: index 0 labels mes_12 and index 11 labels mes_1.
        /// _DataTable fills them, and AddFilters and _SetColumnCaptions read them by that index
        /// mapping.
        /// </summary>
        string[] aMeses = new string[12];
        /// <summary>
        /// Set in _DataTable to true when every currency is selected or the selected currency
        /// differs from the company currency.
        /// </summary>
        private bool lTotDiv;
        /// <summary>
        /// Upper bound for due dates, taken from the "FechaUnico" filter on each _DataTable call.
        /// </summary>
        private DateTime dFecha;

        private ewMascara _oMascaraImporte = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);

        /// <summary>
        /// Creamos el cursor y lo llenamos con los datos elegidos
        /// </summary>
        /// <returns></returns>
        public override DataTable _DataTable()
        {
            // Holds the raw grouped query result: one row per agent, currency, year and month.
            DataTable lodtResult = new DataTable();
            // The cursor that is returned, with the month and currency column pairs that the pivot
            // below indexes by position.
            DataTable lodtCursor = CreateCursor();

            string lcSQL = string.Empty;

            int nAnyoActual, nAnyoPasado;

            // Only the year of the period-end variable is used; it and the year before bound the
            // query.
            DateTime dtPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            nAnyoActual = dtPeriodoFin.Year;
            nAnyoPasado = nAnyoActual - 1;


            // Example: with all currencies selected this is true; with only the company currency
            // selected it is false.
            lTotDiv = _DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo;
            // The single-date filter is the cut-off: any due date after it is excluded in the SQL
            // below.
            dFecha = Convert.ToDateTime(_Filtros["FechaUnico"]);

            // Month names must be loaded before either header loop reads meses.
            AddMeses();

            // Joins agents with the receivables forecast table on agent code and sums the
            // base-currency and foreign-currency amounts per month and year. It keeps only the
            // consolidated companies and due dates on or before dFecha, written in the configured
            // date format.
            string SQLTemp = "SELECT a.CODIGO        as codigo, a.NOMBRE        as nombre, MONTH(b.VENCIM) as mes, max(b.Divisa)   as divisa, sum(b.IMPORTE)  as total, sum(b.importediv) as divisa_total, year(b.vencim)  as anyo  FROM "
            + DB.SQLDatabase("GESTION", "VENDEDOR") + " a  INNER JOIN " + DB.SQLDatabase("COMUNES", "PREVI_CL")
            + " b ON a.CODIGO=b.VENDEDOR  WHERE " + EW_GLOBAL._Consolida("b.Empresa", false) + " AND b.VENCIM<= '" + dFecha.ToString(EW_GLOBAL._CustomFormatDate).ToString() + "' ";

            // Adds the agent range filter on a.codigo and keeps only forecasts with no bank: a
            // null bank or a bank field of spaces.
            lcSQL += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Vendedor, "a", "codigo") + " AND ( " + DB._DBIsnull("b.banco") + " OR b.banco = '        ' ) ";

            // Sólo se mostrarán los datos del año en curso y el año pasado
            lcSQL += " AND (YEAR(b.VENCIM) = " + nAnyoActual + " OR YEAR(b.VENCIM) = " + nAnyoPasado + " )";

            // With a single currency selected, rows are restricted to that currency code; quotes
            // are doubled so the code cannot break the literal.
            if (!_DivisaConfig._DivisaTodas)
            {
                lcSQL += " AND b.DIVISA = '" + Convert.ToString(_DivisaConfig._DivisaCodigo).Replace("'", "''") + "' ";
            }

            SQLTemp += lcSQL;

            // Cambiado el orden del GROUP BY
            SQLTemp += " GROUP BY codigo, MONTH(b.VENCIM), year(b.vencim), nombre, b.Divisa " +
                       " ORDER BY nombre, year(b.vencim) DESC, MONTH(b.VENCIM) DESC";

            // boExec is false when the query fails; that case falls through to the else branch
            // together with an empty result.
            bool boExec = DB.SQLExec(SQLTemp, ref lodtResult);

            // limpieza del array (por si acaso...)
            for (int k = 0; k < 12; k++)
            {
                aMeses[k] = "";
            }

            // añadimos cabeceras a los datos que pasamos al report. 
            AddFilters();

            if (boExec && lodtResult.Rows.Count > 0)
            {
                // Column names of the cursor by position, so the pivot can step through mes_N
                // columns by index.
                ArrayList cols = new ArrayList();

                foreach (DataColumn col in lodtCursor.Columns)
                {
                    cols.Add(col.ColumnName);
                }

                string lcfechaUltimoVencimiento = string.Empty;
                int lnAnyoUltimoVencimiento = 0;

                //Obtenemos cual es la fecha del último mes a mostrar
                //Obtenemos el año del vencimiento más alto a mostrar.
                foreach (DataRow oDr in lodtResult.Rows)
                {

                    // The last four characters are taken as the year text, so a year value of 2024
                    // gives "2024".
                    string lcAnyo = Convert.ToString(oDr["anyo"]);
                    lcAnyo = lcAnyo.Substring(lcAnyo.Length - 4);

                    string lcMes = Convert.ToString(oDr["mes"]);
                    // The month is padded to two digits so the string compare below is
                    // chronological: month 3 gives "03".
                    lcMes = lcMes.Substring(Math.Max(lcMes.Length - 2, 0)).PadLeft(2, '0');


                    // Keeps the greater of the stored key and the new yyyyMM key. Example:
                    // "202403" against "202311" keeps "202403", because "202403" compares greater.
                    lcfechaUltimoVencimiento = (lcfechaUltimoVencimiento.CompareTo(lcAnyo + lcMes) > 0 ? lcfechaUltimoVencimiento : lcAnyo + lcMes);

                    // Highest year among the result rows. It starts the year count for both header
                    // and pivot loops, even when the latest month came from another row.
                    lnAnyoUltimoVencimiento = Math.Max(Convert.ToInt16(oDr["anyo"]), lnAnyoUltimoVencimiento);
                }


                //Obtenemos el mes del cual vamos a mostrar. Por defecto es el 12
                int lnStartMonth = Convert.ToInt16(lcfechaUltimoVencimiento.Substring(Math.Max(lcfechaUltimoVencimiento.Length - 2, 0)));

                // A month value of zero is treated as December.
                lnStartMonth = lnStartMonth != 0 ? lnStartMonth : 12;

                int lnActualIndex = 1; // 1 ==> MES


                // If no year above zero was found, the year is taken from the wc_any variable
                // instead.
                int yy = (lnAnyoUltimoVencimiento != 0 ? lnAnyoUltimoVencimiento : Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any")));
                string lcfechaString = string.Empty;
                for (int k = 0; k < 12; k++)
                {
                    // The year here is fixed; only the month is used, to look up its name.
                    DateTime fecha = new DateTime(1999, lnStartMonth, 1);

                    //él es el mes, convertimos el siguiente ejemplo SEP'13
                    lcfechaString = meses[fecha.Month].ToUpper().Substring(0, 3) + "'" + Convert.ToString(yy).Substring(2, 2).ToUpper();

                    // A currency symbol suffix is added only when one currency, other than the
                    // company currency, is selected.
                    aMeses[k] = lcfechaString + (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo ? "(" + _DivisaConfig.ObtenerSimboloDivisa() + ")" : "");

                    // Step back one month and wrap from January to December of the previous year.
                    lnStartMonth--;
                    if (lnStartMonth == 0)
                    {
                        yy = yy - 1;
                        lnStartMonth = 12;
                    }


                }
                //añadimos las cabeceras de nuevo
                AddFilters();

                // The pivot restarts from the same newest year and month that the header loop
                // started from, so column k lines up with header k.
                yy = (lnAnyoUltimoVencimiento != 0 ? lnAnyoUltimoVencimiento : Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any")));
                int nMes = Convert.ToInt16(lcfechaUltimoVencimiento.Substring(Math.Max(lcfechaUltimoVencimiento.Length - 2, 0)));

                // Index 5 is mes_12 in the CreateCursor layout. Each step of 2 skips the paired
                // divisa_ column, so k = 12 lands on index 27, mes_1.
                lnActualIndex = 5; // 5 ==> MES_12 (Recorre descendiente)

                // vamos poniendo los titulos...
                for (int k = 1; k <= 12; k++)
                {

                    string tcMes = cols[lnActualIndex].ToString();
                    string tcMesAux = cols[lnActualIndex + 1].ToString();

                    // Selects the result rows for year yy and month nMes by comparing concatenated
                    // text. Example: year 2024 and month 3 match on "20243".
                    var datosTotales = from curTEMP in lodtResult.AsEnumerable()
                                       where curTEMP.Field<int>("anyo").ToString() + curTEMP.Field<int>("mes").ToString() == yy.ToString() + nMes.ToString()
                                       select new
                                       {
                                           codigo = curTEMP.Field<string>("codigo"),
                                           nombre = curTEMP.Field<string>("nombre"),
                                           divisa = curTEMP.Field<string>("divisa"),
                                           total = curTEMP.Field<decimal>("total"),
                                           divisa_total = curTEMP.Field<decimal>("divisa_total")
                                       };

                    // __CopyToDataTable turns the anonymous rows into DataRows so they can be read
                    // by column name.
                    foreach (DataRow curTotal in datosTotales.__CopyToDataTable().Rows)
                    {
                        // There is one cursor row per agent and currency pair; it is created the
                        // first time the pair appears in any month.
                        DataRow[] datos = lodtCursor.Select("vendedor = '" + Convert.ToString(curTotal["codigo"]) + "' AND divisa = '" + Convert.ToString(curTotal["divisa"]) + "'");

                        DataRow datosRow = null;

                        if (datos.Count() == 0)
                        {
                            datosRow = lodtCursor.NewRow();
                            datosRow["VENDEDOR"] = curTotal["codigo"];
                            datosRow["NOMBRE"] = curTotal["nombre"];
                            datosRow["divisa"] = curTotal["divisa"];
                            lodtCursor.Rows.Add(datosRow);
                        }
                        else
                        {
                            datosRow = datos[0];
                        }

                        // Rows whose currency code is not "000" store the foreign-currency sum;
                        // rows with "000" store the base amount. Either way the amount is added to
                        // TOTAL_IMP, with DBNull counted as 0.
                        if (Convert.ToString(curTotal["divisa"]) != "000")
                        {
                            datosRow[tcMes] = curTotal["divisa_total"];
                            decimal ldTotalIMP = datosRow["TOTAL_IMP"] != DBNull.Value ? Convert.ToDecimal(datosRow["TOTAL_IMP"]) : 0.0M;
                            decimal ldDivisaTotal = curTotal["divisa_total"] != DBNull.Value ? Convert.ToDecimal(curTotal["divisa_total"]) : 0.0M;
                            datosRow["TOTAL_IMP"] = ldTotalIMP + ldDivisaTotal;
                        }
                        else
                        {
                            datosRow[tcMes] = curTotal["total"];
                            decimal ldTotalIMP = datosRow["TOTAL_IMP"] != DBNull.Value ? Convert.ToDecimal(datosRow["TOTAL_IMP"]) : 0.0M;
                            decimal ldDivisaTotal = curTotal["total"] != DBNull.Value ? Convert.ToDecimal(curTotal["total"]) : 0.0M;
                            datosRow["TOTAL_IMP"] = ldTotalIMP + ldDivisaTotal;
                        }

                        // Detail rows are marked not bold; _Navigate uses this flag to tell them
                        // from the total row.
                        datosRow["bold"] = false;
                    }

                    // Move to the next older month column, skipping its divisa_ pair.
                    lnActualIndex += 2; // siguiente grupo de mes/divisa

                    //restamos del mes a buscar para que vaya buscando cada vez uno mas pequeño
                    nMes--;
                    // Wraps from January to December of the year before, as in the header loop.
                    if (nMes == 0)
                    {
                        nMes = 12;
                        yy--;
                    }
                }

                // After the loop, nMes and yy name the month before the twelve-month window. This
                // query takes rows whose month number is at most nMes and whose year is at most
                // yy. It groups them by agent and currency, so each currency keeps its own amount.
                var datosTotalesAnterior = from curTEMP in lodtResult.AsEnumerable()
                                           where curTEMP.Field<int>("mes") <= nMes
                                           && curTEMP.Field<int>("ANYO") <= yy
                                           group curTEMP by new { codigo = curTEMP.Field<string>("codigo"), divisa = curTEMP.Field<string>("divisa") } into g
                                           select new
                                           {
                                               // The group key already fixes code and currency, so
                                               // Max only reads them back. The sums add up every
                                               // matched month for that agent and currency.
                                               codigo = g.Max(x => x.Field<string>("codigo")),
                                               nombre = g.Max(x => x.Field<string>("nombre")),
                                               divisa = g.Max(x => x.Field<string>("divisa")),
                                               total = g.Sum(x => x.Field<decimal>("total")),
                                               divisa_total = g.Sum(x => x.Field<decimal>("divisa_total"))
                                           }
                               ;


                // Each group is merged into the agent and currency row, which is created if no
                // month column had a value for it.
                foreach (DataRow curTotal in datosTotalesAnterior.__CopyToDataTable().Rows)
                {
                    DataRow[] datos = lodtCursor.Select("vendedor = '" + Convert.ToString(curTotal["codigo"]) + "' AND divisa = '" + Convert.ToString(curTotal["divisa"]) + "'");
                    DataRow datosRow = null;

                    if (datos.Count() == 0)
                    {
                        datosRow = lodtCursor.NewRow();
                        datosRow["VENDEDOR"] = curTotal["codigo"];
                        datosRow["NOMBRE"] = curTotal["nombre"];
                        datosRow["divisa"] = curTotal["divisa"];
                        // A row created only here is marked not bold, so _Navigate still treats it
                        // as a detail row.
                        datosRow["bold"] = false;
                        lodtCursor.Rows.Add(datosRow);
                    }
                    else
                    {
                        datosRow = datos[0];
                    }


                    // The cursor row was found by currency, so its code equals the group's code.
                    // The same "000" rule picks which sum goes into "anterior", and that sum is
                    // added to TOTAL_IMP.
                    if (datosRow["divisa"].ToString() != "000")
                    {
                        datosRow["anterior"] = curTotal["divisa_total"];
                        decimal ldTotalIMP = datosRow["TOTAL_IMP"] != DBNull.Value ? Convert.ToDecimal(datosRow["TOTAL_IMP"]) : 0.0M;
                        decimal ldDivisaTotal = curTotal["divisa_total"] != DBNull.Value ? Convert.ToDecimal(curTotal["divisa_total"]) : 0.0M;
                        datosRow["TOTAL_IMP"] = ldTotalIMP + ldDivisaTotal;
                    }
                    else
                    {
                        datosRow["anterior"] = curTotal["total"];
                        decimal ldTotalIMP = datosRow["TOTAL_IMP"] != DBNull.Value ? Convert.ToDecimal(datosRow["TOTAL_IMP"]) : 0.0M;
                        decimal ldDivisaTotal = curTotal["total"] != DBNull.Value ? Convert.ToDecimal(curTotal["total"]) : 0.0M;
                        datosRow["TOTAL_IMP"] = ldTotalIMP + ldDivisaTotal;
                    }

                }

                // ordenamos y añadimos datos
                DataView DV = lodtCursor.DefaultView;

                // Option value 0 sorts by name and then code; any other value sorts by total,
                // largest first.
                if (_Opcion_Entero("nNombreTotalimport", 0) == 0)
                {
                    DV.Sort = "NOMBRE, VENDEDOR";
                }
                else
                {
                    DV.Sort = "TOTAL_IMP desc";
                }


                // ToTable fixes the sorted order into a new table, so the total row added below
                // ends up last.
                lodtCursor = DV.ToTable();

                //TOTALES
                decimal[] lnTotMes = new decimal[12];

                for (int k = 0; k < 12; k++)
                {
                    lnTotMes[k] = 0.0M;
                }

                decimal lnTotAnt = 0.0M;
                decimal lnTot = 0.0M;

                foreach (DataRow oDR in lodtCursor.Rows)
                {
                    if (oDR["total_imp"] != DBNull.Value)
                    {
                        lnTot += Convert.ToDecimal(oDR["TOTAL_IMP"]);
                    }
                    if (oDR["MES_12"] != DBNull.Value)
                    {
                        lnTotMes[11] = lnTotMes[11] + Convert.ToDecimal(oDR["MES_12"]);
                    }
                    if (oDR["MES_11"] != DBNull.Value)
                    {
                        lnTotMes[10] = lnTotMes[10] + Convert.ToDecimal(oDR["MES_11"]);
                    }
                    if (oDR["MES_10"] != DBNull.Value)
                    {
                        lnTotMes[9] = lnTotMes[9] + Convert.ToDecimal(oDR["MES_10"]);
                    }
                    if (oDR["MES_9"] != DBNull.Value)
                    {
                        lnTotMes[8] = lnTotMes[8] + Convert.ToDecimal(oDR["MES_9"]);
                    }
                    if (oDR["MES_8"] != DBNull.Value)
                    {
                        lnTotMes[7] = lnTotMes[7] + Convert.ToDecimal(oDR["MES_8"]);
                    }
                    if (oDR["MES_7"] != DBNull.Value)
                    {
                        lnTotMes[6] = lnTotMes[6] + Convert.ToDecimal(oDR["MES_7"]);
                    }
                    if (oDR["MES_6"] != DBNull.Value)
                    {
                        lnTotMes[5] = lnTotMes[5] + Convert.ToDecimal(oDR["MES_6"]);
                    }
                    if (oDR["MES_5"] != DBNull.Value)
                    {
                        lnTotMes[4] = lnTotMes[4] + Convert.ToDecimal(oDR["MES_5"]);
                    }
                    if (oDR["MES_4"] != DBNull.Value)
                    {
                        lnTotMes[3] = lnTotMes[3] + Convert.ToDecimal(oDR["MES_4"]);
                    }
                    if (oDR["MES_3"] != DBNull.Value)
                    {
                        lnTotMes[2] = lnTotMes[2] + Convert.ToDecimal(oDR["MES_3"]);
                    }
                    if (oDR["MES_2"] != DBNull.Value)
                    {
                        lnTotMes[1] = lnTotMes[1] + Convert.ToDecimal(oDR["MES_2"]);
                    }
                    if (oDR["MES_1"] != DBNull.Value)
                    {
                        lnTotMes[0] = lnTotMes[0] + Convert.ToDecimal(oDR["MES_1"]);
                    }
                    if (oDR["anterior"] != DBNull.Value)
                    {
                        lnTotAnt += Convert.ToDecimal(oDR["anterior"]);
                    }
                }

                // The total row is added only when a single currency is selected. With all
                // currencies the rows may hold different currencies, so no column total is made.
                if (!_DivisaConfig._DivisaTodas)
                {
                    DataRow oTotal = lodtCursor.NewRow();
                    // bold = true marks the total row for the report and stops _Navigate from
                    // opening it.
                    oTotal["bold"] = true;
                    oTotal["vendedor"] = "";
                    oTotal["nombre"] = "TOTAL";

                    oTotal["total_imp"] = lnTot;

                    oTotal["MES_12"] = lnTotMes[11];
                    oTotal["MES_11"] = lnTotMes[10];
                    oTotal["MES_10"] = lnTotMes[9];
                    oTotal["MES_9"] = lnTotMes[8];
                    oTotal["MES_8"] = lnTotMes[7];
                    oTotal["MES_7"] = lnTotMes[6];
                    oTotal["MES_6"] = lnTotMes[5];
                    oTotal["MES_5"] = lnTotMes[4];
                    oTotal["MES_4"] = lnTotMes[3];
                    oTotal["MES_3"] = lnTotMes[2];
                    oTotal["MES_2"] = lnTotMes[1];
                    oTotal["MES_1"] = lnTotMes[0];
                    oTotal["anterior"] = lnTotAnt;

                    lodtCursor.Rows.Add(oTotal);
                }
                // Currency codes are swapped for symbols only after every lookup by code above is
                // done. The total row has no currency and is left as is.
                if (lodtCursor.Columns.Contains("divisa"))
                {
                    foreach (DataRow curvalue in lodtCursor.Rows)
                    {
                        if (curvalue["divisa"] != DBNull.Value)
                            curvalue["divisa"] = Divisa._ObtenerSimboloDivisa(Convert.ToString(curvalue["divisa"]));
                    }
                }
            }
            else
            {
                // No rows, or a failed query: headers count back twelve months from the filter
                // date, and an empty cursor is returned. Example: 15 Feb 2024 gives FEB'24,
                // JAN'24, DEC'23, and so on back to MAR'23.
                DateTime wdMesAnyo = Convert.ToDateTime(_Filtros["FechaUnico"]);
                string lcMes = string.Empty;
                int wmMes = wdMesAnyo.Month;
                int wmAnyo = wdMesAnyo.Year;

                for (int k = 0; k < 12; k++)
                {
                    // Only the month of this date is used for the name lookup; wmAnyo supplies the
                    // year text.
                    DateTime fecha = new DateTime(wdMesAnyo.Year, wmMes, 1);
                    lcMes = meses[fecha.Month].ToUpper().Substring(0, 3) + "'" + Convert.ToString(wmAnyo).Substring(2, 2).ToUpper();
                    aMeses[k] = lcMes + (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo ? "(" + _DivisaConfig.ObtenerSimboloDivisa() + ")" : "");
                    wmMes--;
                    if (wmMes == 0)
                    {
                        wmAnyo--;
                        wmMes = 12;
                    }
                }


            }

            return lodtCursor;
        }//_DataTable

        /// <summary>
        /// Se crea el cursor con las columnas que se van a utilizar en la consulta
        /// </summary>
        /// <returns></returns>
        private DataTable CreateCursor()
        {
            // Layout is fixed by position: vendedor, nombre and divisa come first, then each
            // amount column paired with its divisa_ twin. mes_12 is the newest month and mes_1 the
            // oldest, eleven months earlier. _DataTable's index stepping relies on this order.
            DataTable lodtCursor = new DataTable();

            lodtCursor.Columns.Add(new DataColumn("vendedor", typeof(string)));
            lodtCursor.Columns.Add(new DataColumn("nombre", typeof(string)));
            lodtCursor.Columns.Add(new DataColumn("divisa", typeof(string)));
            lodtCursor.Columns.Add(new DataColumn("total_imp", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("divisa_total_imp", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("mes_12", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("divisa_mes_12", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("mes_11", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("divisa_mes_11", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("mes_10", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("divisa_mes_10", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("mes_9", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("divisa_mes_9", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("mes_8", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("divisa_mes_8", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("mes_7", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("divisa_mes_7", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("mes_6", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("divisa_mes_6", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("mes_5", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("divisa_mes_5", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("mes_4", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("divisa_mes_4", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("mes_3", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("divisa_mes_3", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("mes_2", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("divisa_mes_2", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("mes_1", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("divisa_mes_1", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("anterior", typeof(decimal)));
            lodtCursor.Columns.Add(new DataColumn("divisa_anterior", typeof(decimal)));

            // True only on the total row that _DataTable appends.
            lodtCursor.Columns.Add(new DataColumn("bold", typeof(bool)));



            // The table is new on each call, so each column gets the AutoSizeMode property exactly
            // once.
            foreach (DataColumn dc in lodtCursor.Columns)
            {
                setAutoSizeModeDataTableColumns(dc.ColumnName, DataGridViewAutoSizeColumnMode.AllCells, ref lodtCursor);
            }
            return lodtCursor;
        }

        /// <summary>
        /// Configuracion de los valores por defecto para pedir el formulario
        /// </summary>
        /// <param name="toControlsFiltros"></param>
        /// <param name="toControlsOpciones"></param>
        public override void _SetDefaultValues
        (
            Dictionary<string, object> toControlsFiltros = null,
            Dictionary<string, object> toControlsOpciones = null
        )
        {
            // The base defaults are applied first; the end date of the date range control is then
            // set to today in the configured date format.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                ((brinoria.txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"])._Hasta =
                    Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
            }



        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Maps the total and the twelve month columns to their captions: mes_12 gets
            // aMeses[0], the newest month. The entries are only set after _DataTable has run.
            Dictionary<string, string> ldColumns = new Dictionary<string, string>();

            ldColumns.Add("total_imp", "Total");
            ldColumns.Add("mes_12", aMeses[0]);
            ldColumns.Add("mes_11", aMeses[1]);
            ldColumns.Add("mes_10", aMeses[2]);
            ldColumns.Add("mes_9", aMeses[3]);
            ldColumns.Add("mes_8", aMeses[4]);
            ldColumns.Add("mes_7", aMeses[5]);
            ldColumns.Add("mes_6", aMeses[6]);
            ldColumns.Add("mes_5", aMeses[7]);
            ldColumns.Add("mes_4", aMeses[8]);
            ldColumns.Add("mes_3", aMeses[9]);
            ldColumns.Add("mes_2", aMeses[10]);
            ldColumns.Add("mes_1", aMeses[11]);
            base._SetColumnCaptions(ldColumns);


        }//SetColumnCaptions

        /// <summary>
        ///  DataColumnsMonths
        /// </summary>
        private void AddMeses()
        {
            // Filled only when empty, so repeated _DataTable calls reuse the same names.
            if (meses.Count == 0)
            {
                // The year is irrelevant; each AddMonths step moves to the next month, and "MMM"
                // gives its abbreviation in the current culture.
                DateTime dtFechaMes = new DateTime(2010, 01, 01);

                meses.Add(1, dtFechaMes.ToString("MMM", System.Globalization.CultureInfo.CurrentCulture));

                dtFechaMes = dtFechaMes.AddMonths(1);
                meses.Add(2, dtFechaMes.ToString("MMM", System.Globalization.CultureInfo.CurrentCulture));

                dtFechaMes = dtFechaMes.AddMonths(1);
                meses.Add(3, dtFechaMes.ToString("MMM", System.Globalization.CultureInfo.CurrentCulture));

                dtFechaMes = dtFechaMes.AddMonths(1);
                meses.Add(4, dtFechaMes.ToString("MMM", System.Globalization.CultureInfo.CurrentCulture));

                dtFechaMes = dtFechaMes.AddMonths(1);
                meses.Add(5, dtFechaMes.ToString("MMM", System.Globalization.CultureInfo.CurrentCulture));

                dtFechaMes = dtFechaMes.AddMonths(1);
                meses.Add(6, dtFechaMes.ToString("MMM", System.Globalization.CultureInfo.CurrentCulture));

                dtFechaMes = dtFechaMes.AddMonths(1);
                meses.Add(7, dtFechaMes.ToString("MMM", System.Globalization.CultureInfo.CurrentCulture));


                dtFechaMes = dtFechaMes.AddMonths(1);
                meses.Add(8, dtFechaMes.ToString("MMM", System.Globalization.CultureInfo.CurrentCulture));

                dtFechaMes = dtFechaMes.AddMonths(1);
                meses.Add(9, dtFechaMes.ToString("MMM", System.Globalization.CultureInfo.CurrentCulture));

                dtFechaMes = dtFechaMes.AddMonths(1);
                meses.Add(10, dtFechaMes.ToString("MMM", System.Globalization.CultureInfo.CurrentCulture));

                dtFechaMes = dtFechaMes.AddMonths(1);
                meses.Add(11, dtFechaMes.ToString("MMM", System.Globalization.CultureInfo.CurrentCulture));

                dtFechaMes = dtFechaMes.AddMonths(1);
                meses.Add(12, dtFechaMes.ToString("MMM", System.Globalization.CultureInfo.CurrentCulture));
            }
        }//DataColumnsMonths


        public override void _SetColumnMasks()
        {
            // Nothing to mask until results exist.
            if (_Resultados == null)
            {
                return;
            }

            // Starts at index 2, skipping the first two columns (agent code and name in the cursor
            // layout). Every later column without a "Mascara" property gets the amount mask; masks
            // already set are kept.
            for (int i = 2; i < _Resultados.Columns.Count; i++)
            {
                DataColumn oColumna = _Resultados.Columns[i];

                if (!oColumna.ExtendedProperties.ContainsKey("Mascara"))
                {
                    oColumna.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                }
            }

            base._SetColumnMasks();
        }//SetColumnMasks

        /// <summary>
        ///  Obtengo los botones que queremos agregar
        /// </summary>

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The getter builds a new dictionary on each read, holding the single "VerAuto"
                // button.
                return new Dictionary<string, string>() { 
                    { "VerAuto",  "Ver Autocartera" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }


        /// <summary>
        /// Navega hacia el informe del Autocartera de Clientes con los valores de
        /// las columnas indicadas
        /// </summary>
        /// <param name="tcKeyNavigate"></param>
        /// <param name="trRow"></param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {

           if (trRow == null)
            {
                return;
            }

           // Navigation runs only for the "VerAuto" key and rows whose bold flag is false, so the
           // total row cannot be opened.
           if ((tcKeyNavigate == "VerAuto") && !Convert.ToBoolean(trRow["bold"]))
            {
                if (tcKeyNavigate == "VerAuto")
                {


                    // Prepares a button that opens the L_AUTOCARTERA listing. The agent range
                    // filter is preset to this row's code, and PerformClick then opens it.
                    btListados oBts_2 = new btListados()
                    {
                        _NombreListado = "L_AUTOCARTERA",
                    };

                    ConfiguradorFiltroVisual ewTemp1 = new ConfiguradorFiltroVisual();

                    ewTemp1._Unico = trRow["vendedor"].ToString();

                    oBts_2._DefaultValues.Add("txtVendedorDesdeHasta", ewTemp1);

                    oBts_2.PerformClick();

                }

            }

        }
        private void setAutoSizeModeDataTableColumns(string tcNombreColumna, DataGridViewAutoSizeColumnMode teModo, ref DataTable tdtDatos)
        {
            // Unknown column names are ignored. Adding the same property twice to one column would
            // throw, which is why each column is set only once.
            if (tdtDatos.Columns.Contains(tcNombreColumna))
            {
                tdtDatos.Columns[tcNombreColumna].ExtendedProperties.Add("AutoSizeMode", teModo);
            }
        }//setAutoSizeModeDataTableColumns

        /// <summary>
        /// Si se quiere definir los campos a buscar en el reporte
        /// pasar la lista con los nombres de las columnas que queremos que salgan
        /// </summary>
        public override List<string> _ReportColumns
        {

            get
            {
                List<string> lstReportCa20Columns = new List<string>();

                // The entity map is rebuilt on each read: the vendedor column is tied to the
                // CODIGO field of the VENDEDOR table in GESTION.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                _dicDefEntidades.Add("vendedor", new DefEntidad
                {
                    _DB = "GESTION",
                    _Tabla = "VENDEDOR",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });



                lstReportCa20Columns.Add("vendedor");
                lstReportCa20Columns.Add("nombre");

                // The currency column is shown only when all currencies are listed, since
                // otherwise every row has the same one.
                if (_DivisaConfig._DivisaTodas)
                {
                    lstReportCa20Columns.Add("divisa");
                }

                lstReportCa20Columns.Add("total_imp");
                // Month columns go newest to oldest, matching aMeses, followed by the "anterior"
                // column; the divisa_ twin columns are left out.
                lstReportCa20Columns.Add("mes_12");
                lstReportCa20Columns.Add("mes_11");
                lstReportCa20Columns.Add("mes_10");
                lstReportCa20Columns.Add("mes_9");
                lstReportCa20Columns.Add("mes_8");
                lstReportCa20Columns.Add("mes_7");
                lstReportCa20Columns.Add("mes_6");
                lstReportCa20Columns.Add("mes_5");
                lstReportCa20Columns.Add("mes_4");
                lstReportCa20Columns.Add("mes_3");
                lstReportCa20Columns.Add("mes_2");
                lstReportCa20Columns.Add("mes_1");
                lstReportCa20Columns.Add("anterior");


                return lstReportCa20Columns;

            }
        }//ReportColumns

        private void AddFilters()
        {

            // Each month column is registered as a money filter with its header: aMeses[0] labels
            // mes_12, through aMeses[11] for mes_1.
            _AddFilterReport("mes_12", aMeses[0], FilterReportBase.TypeFilter.Money);
            _AddFilterReport("mes_11", aMeses[1], FilterReportBase.TypeFilter.Money);
            _AddFilterReport("mes_10", aMeses[2], FilterReportBase.TypeFilter.Money);
            _AddFilterReport("mes_9", aMeses[3], FilterReportBase.TypeFilter.Money);
            _AddFilterReport("mes_8", aMeses[4], FilterReportBase.TypeFilter.Money);
            _AddFilterReport("mes_7", aMeses[5], FilterReportBase.TypeFilter.Money);
            _AddFilterReport("mes_6", aMeses[6], FilterReportBase.TypeFilter.Money);
            _AddFilterReport("mes_5", aMeses[7], FilterReportBase.TypeFilter.Money);
            _AddFilterReport("mes_4", aMeses[8], FilterReportBase.TypeFilter.Money);
            _AddFilterReport("mes_3", aMeses[9], FilterReportBase.TypeFilter.Money);
            _AddFilterReport("mes_2", aMeses[10], FilterReportBase.TypeFilter.Money);
            _AddFilterReport("mes_1", aMeses[11], FilterReportBase.TypeFilter.Money);
        }

    }


}
