/*
 * Builds a supplier ranking DataTable from D_ALBCOM rows joined to C_ALBCOM rows. For each
 * supplier, exercise and currency it reports an accumulated amount counted from the exercise's
 * periodoini, an amount for the user's own date filter, and each amount's share in percent.
 * _DataTable runs one query per exercise for the accumulated figures and one query over all
 * exercises for the period figures, then pairs their rows by supplier, exercise and currency code.
 * It then trims names, swaps currency codes for symbols and adds totals through __Totalizar; when
 * split by exercise it regroups rows by supplier and may insert per-supplier TOTAL rows through
 * tratamientoAgruparProveedores and InsertRowTotales. mostrarSimbolo is set in _DataTable, so
 * _SetColumnCaptions reflects the current currency filter only after _DataTable has run.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace brinoria.listados.Listados
{
    public class ProveedoresRanking : ListadosCompra
    {
        #region Propiedades
        /// <summary>
        /// Name of the report layout that renders the table returned by _DataTable.
        /// </summary>
        public override String _ReportFile { get { return "list_rank_pro.report"; } }

        /// <summary>
        /// Todos campos
        /// </summary>
        private bool todosCampos = true;
        /// <summary>
        /// True when a currency filter clause exists; _SetColumnCaptions reads it to choose between
        /// the currency symbol and the word divisa, and it keeps its default true until _DataTable
        /// runs.
        /// </summary>
        private bool mostrarSimbolo = true;

        #endregion


        /// <summary>
        /// Resultados
        /// </summary>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override DataTable _DataTable()
        {
            string lcSQL = string.Empty;
            DataTable loResultados = new DataTable();
            DataTable ldtResultados = new DataTable();
            DataTable ldtResultadosTot = new DataTable();
            DataTable ldtResultadosDefinitivo = new DataTable();
            // The same filter fragments are appended to both queries, so the accumulated and
            // period figures are restricted alike.
            string lcFiltros = getFiltros();
            // Currency clause on c.divisa; whether it has any text decides below whether currency
            // percentages are computed at all.
            string lCFilterDivisa = _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
            string lCDivisaCodigo = _DivisaConfig._DivisaCodigo;
            bool lDesglosadoPorEjercicio = false;
            // Currency columns are filled unless the chosen code is 000 while a currency clause is
            // in force; for example code 000 with a clause gives false and leaves divisa,
            // divisa_total and divisa_total_periodo as DBNull.
            todosCampos = ((lCDivisaCodigo.CompareTo("000") != 0) || (lCFilterDivisa.Length == 0));
            mostrarSimbolo = (lCFilterDivisa.Length > 0);

            // Splitting by exercise sorts both result tables by exercise, regroups rows by
            // supplier and raises the totalling level passed to __Totalizar.
            if (_Opcion_Logico("lDesglosadoporejerc", false))
            {
                lDesglosadoPorEjercicio = true;
            }
            //Creacion DataTable Configuración de resultados
            loResultados.Columns.Add("ejerc", typeof(string));
            loResultados.Columns.Add("proveedor");
            loResultados.Columns.Add("nombre");
            loResultados.Columns.Add("divisa");
            loResultados.Columns.Add("total", typeof(decimal));
            loResultados.Columns.Add("divisa_total", typeof(decimal));
            loResultados.Columns.Add("percent", typeof(decimal));
            loResultados.Columns.Add("total_periodo", typeof(decimal));
            loResultados.Columns.Add("divisa_total_periodo", typeof(decimal));
            loResultados.Columns.Add("percent_periodo", typeof(decimal));

            // The discount is applied only when the key is present in _Opciones and set to true.
            bool lIncluirdescuentopr = _Opciones.ContainsKey("lIncluirdescuentopr") && _Opcion_Logico("lIncluirdescuentopr", false);
            string lcCalculoImportePronto = string.Empty;
            string lcCalculoImportePrincipalPronto = string.Empty;
            if (!lIncluirdescuentopr)
            {
                // Without the discount, line amounts are summed as stored.
                lcCalculoImportePronto = "D.IMPORTE";
                lcCalculoImportePrincipalPronto = "D.IMPORTEDIV";
            }
            else
            {
                // Amount minus its C.PRONTO percent, both rounded to wn_decimales; for example
                // IMPORTE 200, PRONTO 2.5 and 2 decimals gives 200 - 5.00 = 195.00.
                lcCalculoImportePronto = String.Concat("ROUND(D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100,", Convert.ToString(global.EW_GLOBAL._GetVariable("wn_decimales")), "), ", Convert.ToString(global.EW_GLOBAL._GetVariable("wn_decimales")), ")");
                // Same deduction on the currency amount, rounded to the joined currency's
                // M.DECIMALES, or to 2 when that value is null.
                lcCalculoImportePrincipalPronto = String.Concat("ROUND(D.IMPORTEDIV- ROUND(D.IMPORTEDIV*C.PRONTO/100,", DB.SQLNvl("M.DECIMALES", "2"), "), ", DB.SQLNvl("M.DECIMALES", "2"), ")");
            }
            //Consulta SQL
            //Definimos la consulta SQL
            lcSQL = String.Concat("SELECT d.proveedor, MAX(pr.nombre) AS nombre, m.codigo as codigo_moneda, m.moneda as divisa, SUM(", lcCalculoImportePronto, ") as Total, SUM(", lcCalculoImportePrincipalPronto, ") as divisa_Total ");
            // Rows must match on empresa, numero and proveedor; the outer joins keep lines that
            // have no supplier, currency, article or PORTESC row, and aliases a and p exist so the
            // filters from getFiltros can refer to them.
            lcSQL += string.Format(" FROM {0} d INNER JOIN {1} c ON d.empresa = c.empresa AND d.numero = c.numero AND d.proveedor = c.proveedor", DB.SQLDatabase("", "D_ALBCOM"), DB.SQLDatabase("", "C_ALBCOM"));
            lcSQL += string.Format(" LEFT OUTER JOIN {0} pr ON c.proveedor=pr.codigo ", DB.SQLDatabase("", "PROVEED"));
            lcSQL += string.Format(" LEFT OUTER JOIN {0} m ON  m.codigo = c.divisa ", DB.SQLDatabase("", "MONEDA"));
            lcSQL += string.Format(" LEFT JOIN {0} a ON d.articulo = a.codigo ", DB.SQLDatabase("", "ARTICULO"));
            lcSQL += string.Format(" LEFT JOIN {0} p ON c.empresa = p.empresa AND c.numero = p.albaran AND c.proveedor = p.proveedor ", DB.SQLDatabase("", "PORTESC"));

            // _Consolida opens the WHERE with the company condition on c.Empresa; every later
            // fragment is appended after it.
            lcSQL += string.Format(" WHERE {0} ", global.EW_GLOBAL._Consolida("c.Empresa", false, false, ""));
            lcSQL += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Proveedor, "c", "proveedor", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
            lcSQL += lCFilterDivisa;
            lcSQL += lcFiltros;

            // Estructura del DataTable de Resultados en función de los períodos elegidos en el filtro
            for (int i = 0; i < _Ejercicios.Length; i++)
            {
                /// <summary>
                /// Construye una copia de la variable que contiene el SQL para que no se quede
                /// el anterior ejercicio
                /// </summary>
                string lcSQLGroupPeriodo;
                // Each exercise starts again from the shared base text, so the date clause and
                // GROUP BY of one pass never carry into the next.
                lcSQLGroupPeriodo = lcSQL;
                // Reads the periodoini value of this exercise from ejercici in COMUNES; that value
                // becomes FechaDesde for this pass.
                DateTime ldPeriodoFin = Convert.ToDateTime(DB.SQLValor("ejercici", "[any]",
                                             Convert.ToString(_Ejercicios[i]),
                                              "periodoini", "COMUNES"));
                // A copy is changed so that _Filtros, still needed by the period query, keeps the
                // user's own FechaDesde; all other keys stay as the user set them.
                Dictionary<string, object> ldicFiltrosPeriodo = _Filtros.ToDictionary(entry => entry.Key,
                                          entry => entry.Value);
                ldicFiltrosPeriodo["FechaDesde"] = ldPeriodoFin;

                // The range therefore starts at the exercise's periodoini, which yields the
                // figures captioned Acumulado.
                lcSQLGroupPeriodo += _Filtro_Fecha(ldicFiltrosPeriodo, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", brinoria.listados.Clases.Listados._Operador_Condicional.And);

                // Grouping by currency as well means a supplier with lines in two currencies gives
                // two rows.
                lcSQLGroupPeriodo += string.Format(" GROUP BY d.proveedor, m.codigo, m.moneda ORDER BY divisa_Total DESC", Array.Empty<object>());


                // La clausula WHERE sirve para el filtrado en función del período elegido
                DB.SQLExecEjer(lcSQLGroupPeriodo, ref ldtResultados,
                        new string[] { Convert.ToString(_Ejercicios[i]) }, true, true);
            }
            // The ejercicio column read later is not in the SELECT, so it comes from the table
            // SQLExecEjer fills; the view is only built when rows exist.
            if (ldtResultados != null && ldtResultados.Rows.Count > 0)
            {
                DataView dv = new DataView(ldtResultados);
                if (lDesglosadoPorEjercicio)
                {
                    // Si tenemos desglose por ejercicio, ordenamos la tabla de resultados por ejercicio de manera descendente
                    dv.Sort = " ejercicio DESC";
                }
                // ToTable materialises the sorted view, so later row order follows it.
                ldtResultados = dv.ToTable();
            }

            //Definimos la consulta SQL para el total de acorazado
            lcSQL = String.Concat("SELECT d.proveedor, pr.nombre, m.codigo as codigo_moneda, m.moneda as divisa, SUM(", lcCalculoImportePronto, ") as Acotacio,SUM(", lcCalculoImportePrincipalPronto, ") as divisa_Acotacio ");
            lcSQL += string.Format(" FROM {0} d INNER JOIN {1} c ON d.empresa = c.empresa AND d.numero = c.numero AND d.proveedor = c.proveedor ", DB.SQLDatabase("", "D_ALBCOM"), DB.SQLDatabase("", "C_ALBCOM"));
            lcSQL += string.Format(" LEFT OUTER JOIN {0} pr ON c.proveedor=pr.codigo ", DB.SQLDatabase("", "PROVEED"));
            lcSQL += string.Format(" LEFT OUTER JOIN {0} m ON  m.codigo = c.divisa ", DB.SQLDatabase("", "MONEDA"));
            lcSQL += string.Format(" LEFT JOIN {0} a ON d.articulo = a.codigo ", DB.SQLDatabase("", "ARTICULO"));
            lcSQL += string.Format(" LEFT JOIN {0} p ON c.empresa = p.empresa AND c.numero = p.albaran AND c.proveedor = p.proveedor ", DB.SQLDatabase("", "PORTESC"));

            lcSQL += string.Format(" WHERE {0} ", global.EW_GLOBAL._Consolida("c.Empresa", false, false, ""));
            lcSQL += _Filtro_Fecha(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            lcSQL += lCFilterDivisa;
            lcSQL += lcFiltros;
            // Also grouped by pr.nombre; the pairing below matches on supplier, exercise and
            // currency code, not on the name.
            lcSQL += " GROUP BY d.proveedor, pr.nombre, m.codigo, m.moneda ORDER BY divisa_Acotacio DESC";
            // La clausula WHERE sirve para el filtrado en función del período elegido
            DB.SQLExecEjer(lcSQL, ref ldtResultadosTot, _Ejercicios);

            if (ldtResultadosTot != null && ldtResultadosTot.Rows.Count > 0)
            {
                DataView dv = new DataView(ldtResultadosTot);
                if (lDesglosadoPorEjercicio)
                {
                    // Si tenemos desglose por ejercicio, ordenamos la tabla de resultados por ejercicio de manera descendente
                    dv.Sort = " ejercicio DESC";
                }
                ldtResultadosTot = dv.ToTable();
            }

            // Both stay 0 without a currency clause, which makes both percentages 0 through the
            // guards below.
            decimal ldecTotal = 0;
            decimal ldecTotalDivisa = 0;
            // Calculamos los totales segun Divisa
            if (lCFilterDivisa.Length > 0)
            {
                // Denominators: the currency-amount sum over every accumulated row and over every
                // period row, across all suppliers and exercises.
                ldecTotal = ldtResultados.AsEnumerable().Select(loRowTmp => loRowTmp).Sum(f => f.Field<decimal>("divisa_Total"));
                ldecTotalDivisa = ldtResultadosTot.AsEnumerable().Select(loRowTmp => loRowTmp).Sum(f => f.Field<decimal>("divisa_Acotacio"));
            }

            // Each accumulated row is paired with the period row of the same supplier, exercise
            // and currency code; when none matches no output row is made, so a supplier with
            // accumulated amounts but nothing in the period is left out.
            foreach (DataRow loRow in ldtResultados.Rows)
            {


                /// <summary>
                /// Obtenemos el total de acotación para el proveedor cuyo código
                /// sea el mismo que el de resultados obtenidos
                /// </summary>

                DataRow loRowTotal = ldtResultadosTot.AsEnumerable().Where(loRowTmp =>
                   loRowTmp.Field<string>("proveedor") == Convert.ToString(loRow["proveedor"]) &&
                   loRowTmp.Field<string>("EJERCICIO") == Convert.ToString(loRow["EJERCICIO"])
                   && loRowTmp.Field<string>("codigo_moneda") == Convert.ToString(loRow["codigo_moneda"])
                 ).FirstOrDefault();


                if (loRowTotal != null)
                {

                    DataRow ldrProveedor = loResultados.NewRow();
                    // The exercise comes from the accumulated row; the period row only had to
                    // match it.
                    ldrProveedor["ejerc"] = loRow["ejercicio"];
                    ldrProveedor["proveedor"] = loRow["proveedor"];
                    ldrProveedor["nombre"] = loRow["nombre"];
                    if (todosCampos)
                    {
                        ldrProveedor["divisa"] = loRow["codigo_moneda"];
                        ldrProveedor["divisa_total_periodo"] = loRowTotal["divisa_Acotacio"];
                        ldrProveedor["divisa_total"] = loRow["divisa_Total"];
                    }
                    ldrProveedor["total_periodo"] = loRowTotal["Acotacio"];
                    // Period share, for example divisa_Acotacio 250 against a period sum of 1000
                    // gives 25.00; rounding is to even, so 12.345 becomes 12.34.
                    ldrProveedor["percent_periodo"] = ldecTotalDivisa != 0 ? Math.Round((Convert.ToDecimal(loRowTotal["divisa_Acotacio"]) * 100) / ldecTotalDivisa,
                                                                     2, MidpointRounding.ToEven) : 0;
                    ldrProveedor["total"] = loRow["Total"];
                    // The accumulated share divides divisa_Total by ldecTotal in the same way,
                    // while the amount shown in total is the base Total.
                    ldrProveedor["percent"] = ldecTotal != 0 ? Math.Round((Convert.ToDecimal(loRow["divisa_Total"]) * 100) / ldecTotal,
                                                                 2, MidpointRounding.ToEven) : 0;

                    loResultados.Rows.Add(ldrProveedor);
                }

            }
            /// <summary>
            /// Una vez contruido el DataTable del sumario eliminamos los espacios en blancos al final de la cadena
            /// </summary>
            suprimirEspaciosCampo("nombre", ref loResultados);

            /// <summary>
            /// Traducción del símbolo del euro
            /// </summary>
            __TransformarSimboloDivisa(ref loResultados);

            /// <summary>
            /// Creamos un nuevo DataTable en base al ya creado
            /// esto nos servirá para realizar el mismo tratamiento de
            /// ordenación mediante totales de campo que si desglosamos
            /// por ejercicio
            /// </summary>

            DataTable ldtResultadosCopia = new DataTable();
            // Clone gives only the structure, so the copy is a valid empty table when there are no
            // rows.
            ldtResultadosCopia = loResultados.Clone();

            if (loResultados != null && loResultados.Rows.Count > 0)
            {
                ldtResultadosCopia = loResultados.Copy();
            }

            if (lDesglosadoPorEjercicio)
            {
                DataTable ldtResultadosSort = new DataTable();
                ldtResultadosSort = ldtResultadosCopia.Clone();

                /// <summary>
                /// Lista donde se insertarán aquellos valores ordenados
                /// por códigos de forma consecutiva
                /// </summary>
                List<string> lcListCodigoInsertados = new List<string>();
                // Regroups rows so each supplier's rows sit together, in order of first
                // appearance; for example A(E2), B(E2), A(E1) becomes A(E2), A(E1), B(E2). Codes
                // are compared after trimming.
                foreach (DataRow ldrRow in loResultados.Rows)
                {
                    /// <summary>
                    /// Obtenemos el código de proveedor
                    /// </summary>
                    string lcProveedor = Convert.ToString(ldrRow["proveedor"].ToString().Trim());
                    /// <summary>
                    /// Si dicho código no está en la lista, lo añadimos a la misma
                    /// y totalizamos los resultados por dicho código de proveedor
                    /// </summary>
                    if (!lcListCodigoInsertados.Contains(lcProveedor))
                    {
                        lcListCodigoInsertados.Add(lcProveedor);


                        foreach (DataRow row in ldtResultadosCopia.AsEnumerable()
                            .Where(r => r.Field<string>("proveedor").ToString().Trim() == lcProveedor)
                            .Select(g => g).__CopyToDataTable().Rows)
                        {

                            // ImportRow copies each matching row into the sort table, which shares
                            // the copy's columns.
                            ldtResultadosSort.ImportRow(row);

                        }



                    }

                }
                /// <summary>
                /// Si hemos realizado algún tratamiento, sustituimos
                /// la tabla original con sus resultados por la nueva ordenada
                /// </summary>
                if (ldtResultadosSort != null && ldtResultadosSort.Rows.Count > 0)
                {
                    // When regrouping yields no rows the previous table is kept.
                    loResultados = ldtResultadosSort;
                }
            }

            /// <summary>
            /// Volvemos a realizar el RowCount ya que puede
            /// que haya sufrido cambios con el tratamiento anterior
            /// </summary>
            if (loResultados.Rows.Count > 0 && loResultados != null)
            {
                /// <summary>
                /// Definimos la lista a utilizar por el método de
                /// totalización de resultados
                /// </summary>
                List<string> lcListDefinidaTotales;
                // Currency columns are totalled only when one specific currency other than the
                // company's wc_moneda is chosen; otherwise only the base amounts are summed.
                if (_DivisaConfig._DivisaEspecifica && (!_DivisaConfig._DivisaTodas) && _DivisaConfig._DivisaEspecifica &&
                                         _DivisaConfig._DivisaCodigo !=
                                         Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                {
                    lcListDefinidaTotales = new List<string>(new[] { "total", "divisa_total",
                              "total_periodo", "divisa_total_periodo" });
                }
                else
                {
                    lcListDefinidaTotales = new List<string>(new[] { "total", "total_periodo" });
                }


                /// <summary>
                /// Invocamos a nuestro método el cual realizará los correspondientes estudios a la hora
                /// de realizar los totales en base a los datos de resultados obtenidos, en base también a los
                /// parámetros que recibe de entrada
                /// </summary>
                ldtResultadosDefinitivo = loResultados.__Totalizar(lcListDefinidaTotales, lDesglosadoPorEjercicio ? 2 : 1, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "");
                // Per-supplier TOTAL rows are inserted only when split by exercise with more than
                // one exercise, the same case in which _ReportColumns lists ejerc.
                if (lDesglosadoPorEjercicio && _Ejercicios.Length > 1)
                {
                    tratamientoAgruparProveedores(ref ldtResultadosDefinitivo);
                }
            }
            else if (loResultados != null && loResultados.Rows.Count == 0)
            {
                // An empty result is returned with its full column layout.
                ldtResultadosDefinitivo = loResultados;
            }
            // When the returned table carries an EJERCICIO column and has rows, an ejerc column is
            // added and filled from it row by row.
            if (ldtResultadosDefinitivo.Columns.Contains("EJERCICIO"))
            {
                if (ldtResultadosDefinitivo.Rows.Count > 0)
                {

                    ldtResultadosDefinitivo.Columns.Add("ejerc");
                    for (int i = 0; i < ldtResultadosDefinitivo.Rows.Count; i++)
                    {
                        ldtResultadosDefinitivo.Rows[i]["ejerc"] = ldtResultadosDefinitivo.Rows[i]["EJERCICIO"];
                    }

                }
            }

            return ldtResultadosDefinitivo;
        }

        /// <summary>
        /// Trims trailing blanks from one column of every row in place, and does nothing when the
        /// column is absent; values pass through Convert.ToString, so DBNull becomes an empty
        /// string.
        /// </summary>
        private void suprimirEspaciosCampo(string tcNombreCampo, ref DataTable ldtResultados)
        {
            /// <summary>
            /// Si el nombre del campo existe en el DataTable de resultados
            /// eliminamos los espacios en blancos al final del campo
            /// </summary>
            if (ldtResultados.Columns.Contains(tcNombreCampo))
            {
                foreach (DataRow ldrTmp in ldtResultados.Rows)
                {
                    ldrTmp[tcNombreCampo] = Convert.ToString(ldrTmp[tcNombreCampo]).TrimEnd();
                }
            }
        }




        /// <summary>
        /// Walks the totalled table once and inserts a TOTAL row after each supplier's run of rows,
        /// keeping running sums in lTotales. Sums are flushed when the supplier changes, when a
        /// total row is reached and after the last row; for example A, A, B followed by a total row
        /// becomes A, A, TOTAL A, B, TOTAL B and then that total row.
        /// </summary>
        private void tratamientoAgruparProveedores(ref DataTable ldtResultados)
        {
            DataRow lfila = ldtResultados.NewRow();
            if (ldtResultados.Rows.Count > 0)
            {

                String lcProveedor = String.Empty;
                // Keys are a prefix plus the supplier code: pro_, total_, totalperiodo_ and, for a
                // specific foreign currency, divisatotal_ and divisatotalperiodo_;
                // InsertRowTotales reads them back by position in that order.
                Dictionary<String, Object> lTotales = new Dictionary<string, object>();
                // Number of suppliers whose sums are held in lTotales; InsertRowTotales sets it
                // back to 0.
                int proveedores = 0;

                lcProveedor = Convert.ToString(ldtResultados.Rows[0]["proveedor"]);
                int i = 0;
                // i is declared outside the loop so the final flush inserts at its last value, the
                // row count, which appends.
                for (; i < ldtResultados.Rows.Count; i++)
                {
                    lfila = ldtResultados.Rows[i];
                    // Any row whose trimmed nombre contains TOTAL counts as a total row, whatever
                    // its supplier; pending sums go in just before it.
                    if (lfila["nombre"].ToString().Trim().Contains("TOTAL"))
                    {
                        if (lTotales.Count > 0)
                        {

                            InsertRowTotales(ref ldtResultados, ref i, ref proveedores, lTotales);

                            // After the insert the current row sits one place lower; this step
                            // plus the loop's own increment moves past both rows.
                            i++;
                        }
                    }
                    else
                    {
                        // i == 0 makes the first row open a group even though lcProveedor was
                        // seeded from that same row.
                        if (lcProveedor != Convert.ToString(lfila["proveedor"]) || i == 0)
                        {

                            lcProveedor = Convert.ToString(lfila["proveedor"]);
                            if (lTotales.Count > 0)
                            {

                                InsertRowTotales(ref ldtResultados, ref i, ref proveedores, lTotales);

                                // Same shift as above; lfila still refers to the current row
                                // object, which is then added to the fresh sums.
                                i++;
                            }

                        }

                        lcProveedor = Convert.ToString(lfila["proveedor"]);

                        // The pro_ key marks a supplier already in lTotales, whose sums grow;
                        // otherwise a new set of entries is added and counted.
                        if (lTotales.ContainsKey("pro_" + Convert.ToString(lfila["proveedor"])))
                        {
                            lTotales["total_" + lcProveedor] = Convert.ToDecimal(lTotales["total_" + lcProveedor]) + Convert.ToDecimal(lfila["total"]);
                            lTotales["totalperiodo_" + lcProveedor] = Convert.ToDecimal(lTotales["totalperiodo_" + lcProveedor]) + Convert.ToDecimal(lfila["total_periodo"]);

                            // Same currency condition as the totals list in _DataTable, so these
                            // keys exist whenever the currency columns were totalled.
                            if ((_DivisaConfig._DivisaEspecifica && (!_DivisaConfig._DivisaTodas) && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
                            {
                                lTotales["divisatotal_" + lcProveedor] = Convert.ToDecimal(lTotales["divisatotal_" + lcProveedor]) + Convert.ToDecimal(lfila["divisa_total"]);
                                lTotales["divisatotalperiodo_" + lcProveedor] = Convert.ToDecimal(lTotales["divisatotalperiodo_" + lcProveedor]) + Convert.ToDecimal(lfila["divisa_total_periodo"]);

                            }

                        }
                        else
                        {
                            lTotales.Add("pro_" + lcProveedor, Convert.ToString(lfila["proveedor"]));
                            lTotales.Add("total_" + lcProveedor, Convert.ToDecimal(lfila["total"]));
                            lTotales.Add("totalperiodo_" + lcProveedor, Convert.ToDecimal(lfila["total_periodo"]));

                            if ((_DivisaConfig._DivisaEspecifica && (!_DivisaConfig._DivisaTodas) && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
                            {

                                lTotales.Add("divisatotal_" + lcProveedor, Convert.ToDecimal(lfila["divisa_total"]));
                                lTotales.Add("divisatotalperiodo_" + lcProveedor, Convert.ToDecimal(lfila["divisa_total_periodo"]));
                            }
                            proveedores++;
                        }

                    }
                }

                // Sums of the last supplier when the table ends without a later total row.
                if (lTotales.Count > 0)
                {



                    InsertRowTotales(ref ldtResultados, ref i, ref proveedores, lTotales);


                }
            }

        }

        /// <summary>
        /// Inserts one bold TOTAL row per supplier counted in numart at position iRow, built from
        /// consecutive dictionary entries, then empties totales and sets numart to 0. iRow is first
        /// lowered by one and raised by one per inserted row, so with one supplier it returns
        /// unchanged and points at the new row. Callers only call it with entries present, since
        /// ElementAt(0) runs before the numart check.
        /// </summary>
        private void InsertRowTotales(ref DataTable ldtResultados, ref int iRow, ref int numart, Dictionary<String, Object> totales)
        {
            int i = iRow--;
            int cntdet = 0;
            int cnttot = 0;
            var totalesrow = totales.ElementAt(cnttot);
            var valor = totalesrow.Value;
            if (numart > 0)
            {
                do
                {
                    DataRow rctotal = ldtResultados.NewRow();
                    totalesrow = totales.ElementAt(cnttot);
                    valor = totalesrow.Value;
                    // nombre becomes TOTAL followed by the supplier code stored under pro_; that
                    // prefix is what the walk uses to recognise total rows.
                    rctotal["nombre"] = "TOTAL " + valor;
                    cnttot++;
                    totalesrow = totales.ElementAt(cnttot);
                    valor = totalesrow.Value;
                    rctotal["total"] = valor;
                    cnttot++;
                    totalesrow = totales.ElementAt(cnttot);
                    valor = totalesrow.Value;
                    rctotal["total_periodo"] = valor;


                    if (_DivisaConfig._DivisaEspecifica && (!_DivisaConfig._DivisaTodas) && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                    {
                        cnttot++;
                        totalesrow = totales.ElementAt(cnttot);
                        valor = totalesrow.Value;
                        rctotal["divisa_total"] = valor;
                        cnttot++;
                        totalesrow = totales.ElementAt(cnttot);
                        valor = totalesrow.Value;
                        rctotal["divisa_total_periodo"] = valor;
                    }

                    // Relies on the table already having a bold column; none is created here.
                    rctotal["bold"] = true;

                    // Inserted at the entry index, so the row that triggered the flush moves down
                    // one place.
                    ldtResultados.Rows.InsertAt(rctotal, i);
                    cntdet++;
                    i++;
                    iRow += 1;
                }
                while (cntdet < numart);
                numart = 0;
                totales.Clear();
            }

        }
        /// <summary>
        /// Replaces each non-blank value in the given column with the symbol
        /// Divisa._ObtenerSimboloDivisa returns for the trimmed code and leaves blanks as they are.
        /// In _DataTable it runs after the pairing, since the codes are gone from that column
        /// afterwards.
        /// </summary>
        public void __TransformarSimboloDivisa(ref DataTable tdtDatos, string tcColumnaDivisa = "divisa")
        {
            foreach (DataRow rcRow in tdtDatos.Rows)
            {
                if (!String.IsNullOrWhiteSpace(Convert.ToString(rcRow[tcColumnaDivisa])))
                {
                    rcRow[tcColumnaDivisa] = Divisa._ObtenerSimboloDivisa(Convert.ToString(rcRow[tcColumnaDivisa]).Trim());
                }
            }
        }

        #region Privados

        #endregion

        #region Publicos

        #region Metodos

        /// <summary>
        /// Adds the amount mask to both percentage columns after the base masks; _Resultados must
        /// already hold those columns.
        /// </summary>
        public override void _SetColumnMasks()
        {
            base._SetColumnMasks();

            _Resultados.Columns["percent_periodo"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
            _Resultados.Columns["percent"].ExtendedProperties.Add("Mascara", _Mascara_Importe);
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ltDiccionarioCaptions = new Dictionary<string, string>();
            // Traducciones
            ltDiccionarioCaptions.Add("ejerc", "Ejercicio");
            ltDiccionarioCaptions.Add("nombre", "Nombre");
            ltDiccionarioCaptions.Add("total_periodo", "Total Periodo");
            ltDiccionarioCaptions.Add("divisa", "Divisa");
            ltDiccionarioCaptions.Add("percent_periodo", "% Periodo");
            ltDiccionarioCaptions.Add("total", "Acumulado");
            ltDiccionarioCaptions.Add("percent", "% Acumulado");
            // With a currency clause the captions carry the symbol from _DivisaConfig, otherwise
            // the word divisa; both depend on mostrarSimbolo as left by the last _DataTable run.
            ltDiccionarioCaptions.Add("divisa_total", "Acumulado " + (mostrarSimbolo ? _DivisaConfig.ObtenerSimboloDivisa() : "divisa"));
            ltDiccionarioCaptions.Add("divisa_total_periodo", "Total Periodo " + (mostrarSimbolo ? _DivisaConfig.ObtenerSimboloDivisa() : "divisa"));


            base._SetColumnCaptions(ltDiccionarioCaptions);
        }

        /// <summary>
        /// Concatenates one clause per filter type, each using the alias of the table that holds
        /// the field (c for C_ALBCOM, d for D_ALBCOM, a for ARTICULO, p for PORTESC), so both
        /// queries in _DataTable must keep those joins. The supplier filter is added for both c and
        /// d.
        /// </summary>
        public string getFiltros()
        {
            string lcFiltros = string.Empty + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Proveedor, "c", "proveedor",
                    brinoria.listados.Clases.Listados._Operador_Condicional.And, false) + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Proveedor, "d", "proveedor",
            brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
             + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "a", "familia",
            brinoria.listados.Clases.Listados._Operador_Condicional.And, true)
            + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia",
           brinoria.listados.Clases.Listados._Operador_Condicional.And, true)
           + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "a", "marca",
           brinoria.listados.Clases.Listados._Operador_Condicional.And, true)
            + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "d", "articulo",
                    brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
             + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Talla, "d", "talla", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
            + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Color, "d", "color", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
             + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.FPago, "c", "fpag", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
            + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Ruta, "c", "ruta", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
            + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Obra, "c", "obra", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
            + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Agencia, "p", "agencia", brinoria.listados.Clases.Listados._Operador_Condicional.And, true)
            + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen, "c", "almacen", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
            + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Numero, "c", "numero", brinoria.listados.Clases.Listados._Operador_Condicional.And, false)
            + _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Operario, "c", "operario", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

            return lcFiltros;
        }
        #endregion

        #endregion

        /// <summary>
        /// Each read rebuilds _dicDefEntidades, linking the proveedor column to CODIGO in PROVEED
        /// of GESTION; ejerc is listed only when split by exercise with more than one exercise.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("proveedor", new DefEntidad() { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                if (_Opcion_Logico("lDesglosadoporejerc", false) && _Ejercicios.Length > 1)
                {
                    return new List<string>() { "ejerc", "proveedor", "nombre",
                    "divisa", "total", "divisa_total", "percent", "total_periodo", "divisa_total_periodo", "percent_periodo" };
                }
                
                return new List<string>() { "proveedor", "nombre",
                    "divisa", "total", "divisa_total", "percent", "total_periodo", "divisa_total_periodo", "percent_periodo" };                
            }
        }

        /// <summary>
        /// Every listed column gets width 60; ejerc is not in the list.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null) { 
            
            Dictionary<string, int> ltDiccionarioWidths = new Dictionary<string, int>();
            ltDiccionarioWidths.Add("proveedor", 60);
            ltDiccionarioWidths.Add("nombre", 60);
            ltDiccionarioWidths.Add("divisa", 60);
            ltDiccionarioWidths.Add("total", 60);
            ltDiccionarioWidths.Add("divisa_total", 60);
            ltDiccionarioWidths.Add("percent", 60);
            ltDiccionarioWidths.Add("total_periodo", 60);
            ltDiccionarioWidths.Add("divisa_total_periodo", 60);
            ltDiccionarioWidths.Add("percent_periodo", 60);
            base._SetColumnWidth(ltDiccionarioWidths);
        }

    }
}
