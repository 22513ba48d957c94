/*
 * Recalculates stored stock for the warehouses, articles and period held in the Stock object's
 * fields, by building one large T-SQL batch as strings and running it through DB. Per-document
 * movement queries are unioned and grouped to one row per warehouse, article, size, colour and
 * date, plus lot and location in lots mode. Three further levels add running stock, reset counters
 * and average costs, and a fourth writes #RESULTADOS. From engine major version 11 the levels nest
 * as derived tables using windowed sums; older servers chain them through #LEVEL0–#LEVEL3 with
 * correlated subqueries. Old rows are deleted and STOCKS/STOCKS2 or STOCKLOTES refilled after
 * STOCK_ES is rebuilt, because the movement query reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using brinoria.db;
using brinoria.@global;

namespace velnetor
{
    /**
	<summary>
	Almacenes
	</summary>
	**/

    public partial class Stock : brinoria.interficies.IStock
    {
        /// <summary>
        /// Builds and runs the whole recalculation in one call, with no parameters and no return
        /// value. It reads its options from instance fields (_TipoCalculo, the period bounds, range
        /// and list filters, feature flags) and writes its results into the stock tables. The
        /// strings are assembled in a single pass, so locals such as GroupedByCol, JoinLotes,
        /// CamposPeso, Ordenar and Mostrar_Peso carry state from one block to the next. Each of
        /// them is reassigned just before the block that uses it, so a block that is moved has to
        /// take its setup lines with it.
        /// </summary>
        private void Consultar_Todo()
        {
            // Lot detail is produced only when the lot feature is on and the requested mode is
            // Lotes. When this is false, JoinLotes and GroupedByCol are never reassigned and keep
            // their empty start values, so no lot join, lot/location grouping or lot column
            // reaches the SQL.
            bool Calcular_Lotes = _lLotes && (_TipoCalculo == TipoCalculo.Lotes);
            // Switches the AlbCompra, AlbRegularizarNo, OpenStock, RegularizarSi and TrOrigen
            // blocks between two sets of value formulas. Convert.ToBoolean returns false for a
            // null object, so a variable that comes back null selects the older formulas.
            bool Nuevo_calculo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nuevoCalculoStock"));
            bool sql2012 = false;

            // True when the version string starts with a two-character major of at least "11", the
            // release that accepts ORDER BY inside aggregate OVER clauses. The '.' test rejects
            // one-digit majors, which sort wrongly as text. Examples: "10.50.1600" gives "10",
            // below "11", so false; "13.0.5026" gives "13", so true; "9.00.1399" gives "9.", which
            // string-compares above "11" but contains '.', so false.
            sql2012 = !string.IsNullOrWhiteSpace(DB._VersionMotor) && string.Compare(DB._VersionMotor.Substring(0, 2), "11") >= 0
                && !DB._VersionMotor.Substring(0, 2).Contains('.');

            string Mostrar_Peso = "";
            string Mostrar_Unid_Peso = "";
            string Ordenar = "";
            string GroupedByCol = "";
            string JoinLotes = "";
            string CamposPeso = "";
            // These two fragments let one template serve both SQL shapes. Before 2012 a running
            // total is written as "(SELECT SUM(X.col) FROM #LEVELn X WHERE same key AND
            // X.FECHA<=current fecha)": Mostrar_Unid_Peso opens the subquery and Mostrar_Peso
            // qualifies the column with X. From 2012 the same template gives "SUM(LEVELn.col)
            // over(...)". Ordenar, reassigned before each group of uses, supplies the tail: either
            // the WHERE and closing parenthesis, or the OVER clause.
            if (!sql2012) //< 2012
            {
                Mostrar_Peso = "X.";
                Mostrar_Unid_Peso = "(SELECT SUM(";
            }
            else //>= 2012
            {
                Mostrar_Peso = "";
                Mostrar_Unid_Peso = "SUM(";
            }
            // Row filter for the outermost level. Both shapes place it after the last FROM, so it
            // can only refer to columns of the LEVEL3 alias.
            string Where_Custom = "";
            // Must match the alias the outermost source receives: "from #LEVEL3 LEVEL3" before
            // 2012, and ") as LEVEL3" from 2012 on.
            const string PREFIX_FIRST_LEVEL = "LEVEL3";
            // The outer test guarantees that at least one of the two inner tests below succeeds,
            // since each inner test checks one of the size or colour pairs. Where_Custom therefore
            // gains at least one condition and the Substring call has text to cut.
            if (!string.IsNullOrWhiteSpace(_Talla_Min) || !string.IsNullOrWhiteSpace(_Talla_Max) || !string.IsNullOrWhiteSpace(_Color_Min) || !string.IsNullOrWhiteSpace(_Color_Max))
            {
                // Both ends of each range go through DB.SQLString with the configured field width,
                // even when one end is blank. The result for the blank end is still used in its
                // comparison.
                string Talla_Min = DB.SQLString(_Talla_Min, _pwn_Talla);
                string Talla_Max = DB.SQLString(_Talla_Max, _pwn_Talla);
                string Color_Min = DB.SQLString(_Color_Min, _pwn_Color);
                string Color_Max = DB.SQLString(_Color_Max, _pwn_Color);
                // As in _PropertiesFiltro, size and colour are each filtered only when given.
                if (!(string.IsNullOrWhiteSpace(_Talla_Min) & string.IsNullOrWhiteSpace(_Talla_Max)))
                    Where_Custom += " And " + PREFIX_FIRST_LEVEL + ".TALLA" + ">=" + Talla_Min + " And " + PREFIX_FIRST_LEVEL + ".TALLA" + "<=" + Talla_Max;
                if (!(string.IsNullOrWhiteSpace(_Color_Min) & string.IsNullOrWhiteSpace(_Color_Max)))
                    Where_Custom += " And " + PREFIX_FIRST_LEVEL + ".COLOR" + ">=" + Color_Min + " And " + PREFIX_FIRST_LEVEL + ".COLOR" + "<=" + Color_Max;
                // Each condition was appended with the five-character prefix " And ". Substring(4)
                // removes the leading space and "And" but keeps the following space, so " And
                // LEVEL3.TALLA>=x And ..." becomes "WHERE LEVEL3.TALLA>=x And ...". Only the first
                // " And" is removed; the later ones still join the conditions.
                Where_Custom = "WHERE" + Where_Custom.Substring(4);
            }

            // Runs even when no size or colour filter was built, passing LEVEL3 as the alias, so
            // anything it adds to Where_Custom also applies to the outermost level. The blank
            // check in the PM_STOCK block comes after this call and sees those additions.
            AddWhere_AlmacenesDelegacion(PREFIX_FIRST_LEVEL, ref Where_Custom);

            string Crear_Tabla = "";
            // A local temporary table lasts until its session ends. A #LEVEL1 left by an earlier
            // run in the same session would make SELECT ... INTO #LEVEL1 fail, so each pre-2012
            // level drops its target table before creating it.
            if (!sql2012) { //< 2012
                Crear_Tabla = "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#LEVEL1')) BEGIN DROP TABLE #LEVEL1 END; " + Environment.NewLine;
            }
            else { //>= 2012
                // The nested 2012 shape has no X subquery; aggregates read the current level's own
                // columns. The qualifier therefore follows the level being built: LEVEL0 here,
                // then LEVEL1, LEVEL2 and LEVEL3 further down.
                Mostrar_Peso = "LEVEL0.";
            }

            // Lot, location, expiry and the weight columns must be carried forward by name. Each
            // level selects a fixed column list from the level below, and any column not listed is
            // unavailable from then on.
            if (Calcular_Lotes)
            {
                GroupedByCol = ", LEVEL0.lote, LEVEL0.ubica, LEVEL0.caducidad , LEVEL0.INICIAL_PESO, LEVEL0.ENTRADAS_PESO, LEVEL0.SALIDAS_PESO , LEVEL0.DEPCOM_PESO, LEVEL0.DEPOSITO_PESO, LEVEL0.ALBAREGU_PESO, LEVEL0.REGULARIZA_PESO , LEVEL0.TRASP_ENT_PESO, LEVEL0.TRASP_SAL_PESO, LEVEL0.ENTRADA_PROD_PESO, LEVEL0.SALIDA_PROD_PESO , LEVEL0.ENTRADA_TRANS_PESO, LEVEL0.SALIDA_TRANS_PESO, LEVEL0.FINAL_PESO ";
            }
            // LEVEL1 passes the LEVEL0 movement columns through and adds per-date net figures.
            // Example for a date with INICIAL 10, ENTRADAS 5 and SALIDAS 3 and no regularisation:
            // SumaLineal 12, EntradasLinea 15, SalidasLinea 3. On a date with STOCKCERO 1,
            // SumaLineal and EntradasLinea both take REGULARIZA and SalidasLinea is 0, so other
            // movements of that same date are left out of all three.
            Crear_Tabla += "SELECT LEVEL0.almacen, LEVEL0.articulo, LEVEL0.talla, LEVEL0.color , LEVEL0.fecha " + GroupedByCol + ", LEVEL0.FINAL, LEVEL0.INICIAL, LEVEL0.ENTRADAS, LEVEL0.SALIDAS, LEVEL0.DEPOSITO, LEVEL0.ALBAREGU, LEVEL0.REGULARIZA, LEVEL0.TRASP_ENT, LEVEL0.TRASP_SAL, LEVEL0.ENTRADA_PROD, LEVEL0.SALIDA_PROD, LEVEL0.ENTRADA_TRANS, LEVEL0.SALIDA_TRANS,  LEVEL0.MONTAJES, LEVEL0.COMPRA, LEVEL0.COMPRAREGULARI, LEVEL0.VENTA, LEVEL0.STOCKCERO, LEVEL0.DEVOLPRO, LEVEL0.DEPCOM, LEVEL0.PMCOM, LEVEL0.COST_ULT, LEVEL0.COSTE, LEVEL0.COM_STOCK, LEVEL0.COM_REGU, LEVEL0.DEV_STOCK, LEVEL0.DEV_COMPRA, LEVEL0.VENSERIE, LEVEL0.VENLOTE, ";

            //Creacion del campo SumaLineal que corresponde al valor de valoracion(no aplica PM)
            Crear_Tabla += "CASE LEVEL0.STOCKCERO WHEN 1 THEN LEVEL0.REGULARIZA ELSE (LEVEL0.INICIAL + LEVEL0.ENTRADAS + LEVEL0.ENTRADA_TRANS + LEVEL0.ENTRADA_PROD + LEVEL0.TRASP_ENT + LEVEL0.DEPCOM - LEVEL0.SALIDAS - LEVEL0.TRASP_SAL -  LEVEL0.DEPOSITO - LEVEL0.MONTAJES - LEVEL0.SALIDA_TRANS - LEVEL0.ALBAREGU - LEVEL0.SALIDA_PROD) END as SumaLineal, ";

            //Creacion del campo EntradasLinea que corresponde al valor de entrada
            Crear_Tabla += "CASE LEVEL0.STOCKCERO WHEN 1 THEN LEVEL0.REGULARIZA ELSE (LEVEL0.INICIAL + LEVEL0.ENTRADAS + LEVEL0.ENTRADA_TRANS + LEVEL0.ENTRADA_PROD + LEVEL0.TRASP_ENT + LEVEL0.DEPCOM) END as EntradasLinea, ";

            //Creacion del campo EntradasLineaNoRegularizadas que corresponde al valor de entrada
            Crear_Tabla += "(LEVEL0.INICIAL + LEVEL0.ENTRADAS + LEVEL0.ENTRADA_TRANS + LEVEL0.ENTRADA_PROD + LEVEL0.TRASP_ENT + LEVEL0.DEPCOM) as EntradasLineaNoRegularizadas, ";

            //Creacion del campo SalidasLinea que corresponde al valor de salida
            Crear_Tabla += "CASE LEVEL0.STOCKCERO WHEN 1 THEN 0 ELSE (LEVEL0.SALIDAS + LEVEL0.TRASP_SAL +  LEVEL0.DEPOSITO + LEVEL0.MONTAJES + LEVEL0.SALIDA_TRANS + LEVEL0.ALBAREGU + LEVEL0.SALIDA_PROD) END as SalidasLinea, ";

            //Creacion del campo SumaLinealPeso que corresponde al valor de valoracion(no aplica PM)
            if (Calcular_Lotes)
            {
                // Weight versions of the three per-date figures, built only in lots mode. Later
                // levels refer to SumaLinealPeso, EntradasLineaPeso and SalidasLineaPeso only
                // inside Calcular_Lotes branches for that reason. The weight sum has no MONTAJES
                // term.
                Crear_Tabla += "CASE LEVEL0.STOCKCERO WHEN 1 THEN LEVEL0.REGULARIZA_PESO ELSE (LEVEL0.INICIAL_PESO + LEVEL0.ENTRADAS_PESO + LEVEL0.ENTRADA_TRANS_PESO + LEVEL0.ENTRADA_PROD_PESO + LEVEL0.TRASP_ENT_PESO + LEVEL0.DEPCOM_PESO - LEVEL0.SALIDAS_PESO - LEVEL0.TRASP_SAL_PESO -  LEVEL0.DEPOSITO_PESO - LEVEL0.SALIDA_TRANS_PESO - LEVEL0.ALBAREGU_PESO - LEVEL0.SALIDA_PROD_PESO) END as SumaLinealPeso, ";

                //Creacion del campo EntradasLineaPeso que corresponde al valor de entrada
                Crear_Tabla += "CASE LEVEL0.STOCKCERO WHEN 1 THEN LEVEL0.REGULARIZA_PESO ELSE (LEVEL0.INICIAL_PESO + LEVEL0.ENTRADAS_PESO + LEVEL0.ENTRADA_TRANS_PESO + LEVEL0.ENTRADA_PROD_PESO + LEVEL0.TRASP_ENT_PESO + LEVEL0.DEPCOM_PESO) END as EntradasLineaPeso, ";

                //Creacion del campo SalidasLineaPeso que corresponde al valor de salida
                Crear_Tabla += "CASE LEVEL0.STOCKCERO WHEN 1 THEN 0 ELSE (LEVEL0.SALIDAS_PESO + LEVEL0.TRASP_SAL_PESO +  LEVEL0.DEPOSITO_PESO + LEVEL0.SALIDA_TRANS_PESO + LEVEL0.ALBAREGU_PESO + LEVEL0.SALIDA_PROD_PESO) END as SalidasLineaPeso, ";
            }
            // Window for the three LEVEL1 counters that follow. ResetCompra counts dates with a
            // non-zero COMPRA, ResetRegulari counts regularisation dates, and ResetCompraRegulari
            // counts either kind, each up to and including the current date for the same key.
            // Example, d1 purchase, d2 regularisation, d3 sale: ResetRegulari is 0, 1, 1 and
            // ResetCompraRegulari is 1, 2, 2. Later windows partition by these counters, so their
            // running sums restart after such a date.
            if (sql2012) //>= 2012
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = ", LEVEL0.lote, LEVEL0.ubica ";
                }
                // In lots mode the partition also includes lote and ubica, so each lot at each
                // location gets its own running totals. caducidad is carried along but is not part
                // of the partition.
                Ordenar = "over(partition by LEVEL0.almacen, LEVEL0.articulo, LEVEL0.talla, LEVEL0.color " + GroupedByCol + " order by LEVEL0.fecha) ";
            }
            else
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = " and LEVEL0.lote = x.lote and LEVEL0.ubica = x.ubica ";
                }
                // Pre-2012 form of the same running total: a correlated subquery over #LEVEL0 that
                // adds the rows with the same key and a date up to the current one. Its final
                // parenthesis closes the "(SELECT SUM(" opened by Mostrar_Unid_Peso.
                Ordenar = "FROM #LEVEL0 X WHERE LEVEL0.almacen = X.almacen AND LEVEL0.articulo = X.articulo and LEVEL0.talla = x.talla and LEVEL0.color = x.color " + GroupedByCol + " and X.FECHA<=LEVEL0.fecha) ";
            }

            //Creacion del campo ResetCompra que indica con un 1 indica que hubo COMPRA y por tanto hay que volver a calcular el PM
            Crear_Tabla += Mostrar_Unid_Peso + "CASE " + Mostrar_Peso + "COMPRA WHEN 0 THEN 0 ELSE 1 END) " + Ordenar + "as ResetCompra, ";

            //Creacion del campo ResetRegulari que indica con un 1 si hubo regularizacion
            Crear_Tabla += Mostrar_Unid_Peso + "case " + Mostrar_Peso + "STOCKCERO when 1 then 1 else 0 end) " + Ordenar + "as ResetRegulari, ";
            //Creacion del campo ResetCompraRegulari que indica con un 1 si hubo compra o regularizacion
            Crear_Tabla += Mostrar_Unid_Peso + "case " + Mostrar_Peso + "STOCKCERO when 1 then 1 else (CASE " + Mostrar_Peso + "COMPRA WHEN 0 THEN 0 ELSE 1 END)   end) " + Ordenar + "as ResetCompraRegulari ";

            // Before 2012, LEVEL1 is stored in #LEVEL1 so the next level's correlated subqueries
            // can read it by name. From 2012 the statement stops at "from (" and the LEVEL0 query
            // is nested inside it when the batch is put together.
            if (!sql2012) //< 2012
            {
                Crear_Tabla += Environment.NewLine + "INTO #LEVEL1 " + Environment.NewLine;
                Crear_Tabla += "from #LEVEL0 LEVEL0; ";
            }
            else //2012
            {
                Crear_Tabla += Environment.NewLine + "from ( " + Environment.NewLine;
            }
            //Segundo nivel de calculo

            string Segundo_Nivel = "";
            // Segundo_Nivel builds LEVEL2 from LEVEL1. In the pre-2012 batch this text runs after
            // #LEVEL1 exists, so #LEVEL0 can be dropped here together with any old #LEVEL2.
            if (!sql2012) //< 2012  
            {
                Segundo_Nivel += "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#LEVEL0')) BEGIN DROP TABLE #LEVEL0 END; " + Environment.NewLine;
                Segundo_Nivel += "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#LEVEL2')) BEGIN DROP TABLE #LEVEL2 END; " + Environment.NewLine;
            }
            else //2012
            {
                // From here on, 2012 aggregates read LEVEL1 columns.
                Mostrar_Peso = "LEVEL1.";
            }
            if (Calcular_Lotes)
            {
                GroupedByCol = ", LEVEL1.lote, LEVEL1.ubica, LEVEL1.caducidad , LEVEL1.INICIAL_PESO, LEVEL1.ENTRADAS_PESO, LEVEL1.SALIDAS_PESO , LEVEL1.DEPCOM_PESO, LEVEL1.DEPOSITO_PESO, LEVEL1.ALBAREGU_PESO, LEVEL1.REGULARIZA_PESO , LEVEL1.TRASP_ENT_PESO, LEVEL1.TRASP_SAL_PESO, LEVEL1.ENTRADA_PROD_PESO, LEVEL1.SALIDA_PROD_PESO , LEVEL1.ENTRADA_TRANS_PESO, LEVEL1.SALIDA_TRANS_PESO , LEVEL1.SumaLinealPeso, LEVEL1.EntradasLineaPeso, LEVEL1.SalidasLineaPeso ";
            }
            // LEVEL2 keeps the key and lot columns and LEVEL1's derived figures. In lots mode the
            // carried weight columns include SumaLinealPeso and its two companions, which the
            // FINAL_PESO and FINALANT_PESO expressions need.
            Segundo_Nivel += "SELECT LEVEL1.almacen, LEVEL1.articulo, LEVEL1.talla, LEVEL1.color , LEVEL1.fecha " + GroupedByCol + ", ";
            Segundo_Nivel += " LEVEL1.SumaLineal, LEVEL1.EntradasLinea, LEVEL1.EntradasLineaNoRegularizadas, LEVEL1.SalidasLinea, LEVEL1.ResetRegulari, LEVEL1.ResetCompraRegulari, LEVEL1.ResetCompra, ";

            // Window for FINAL and FINALANT. It is also partitioned by ResetRegulari, so the
            // running SumaLineal restarts at each regularisation date. Example: d1 SumaLineal 15,
            // d2 regularisation with REGULARIZA 12, d3 SumaLineal -4 give FINAL 15, then 12 taken
            // directly from REGULARIZA, then 12 + (-4) = 8. d2 and d3 share ResetRegulari 1, and
            // d2's SumaLineal equals its REGULARIZA.
            if (sql2012) //>= 2012
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = ", LEVEL1.lote, LEVEL1.ubica ";
                }
                Ordenar = "over(partition by LEVEL1.almacen, LEVEL1.articulo, LEVEL1.talla, LEVEL1.color " + GroupedByCol + " , LEVEL1.ResetRegulari order by LEVEL1.fecha) ";
            }
            else
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = " and LEVEL1.lote = x.lote and LEVEL1.ubica = x.ubica ";
                }
                // Pre-2012 equivalent: the X.ResetRegulari=LEVEL1.ResetRegulari condition limits
                // the subquery to rows after the same regularisation.
                Ordenar = "FROM #LEVEL1 X WHERE LEVEL1.almacen = X.almacen AND LEVEL1.articulo = X.articulo and LEVEL1.talla = x.talla and LEVEL1.color = x.color " + GroupedByCol + " and X.ResetRegulari=LEVEL1.ResetRegulari and X.FECHA<=LEVEL1.fecha) ";
            }

            //Creacion del campo FINAL de valoracion
            string FinalValue = 
            "(CASE LEVEL1.STOCKCERO WHEN 1 THEN LEVEL1.REGULARIZA ELSE " + 
            Mostrar_Unid_Peso + Mostrar_Peso +
            "SumaLineal) " + 
            Ordenar + " END) ";

            // FINAL is stock at the end of the date: REGULARIZA itself on a regularisation date,
            // otherwise the running SumaLineal since the last regularisation.
            Segundo_Nivel += FinalValue + " as FINAL, ";

            //Creacion del campo FINALANT de valoracion
            string LastValue = "(CASE LEVEL1.STOCKCERO " + Environment.NewLine +
            "  WHEN 1 THEN LEVEL1.REGULARIZA " + Environment.NewLine +
            "  ELSE " + Environment.NewLine +
            "      (CASE " + 
            Mostrar_Unid_Peso + Mostrar_Peso +
            "SumaLineal) " + 
            Ordenar +
           Environment.NewLine +"           WHEN 0 THEN 1 " + Environment.NewLine + 
           "           ELSE " + 
           Mostrar_Unid_Peso + Mostrar_Peso +
           "SumaLineal) " +
           Ordenar + 
           Environment.NewLine + "      END) " + Environment.NewLine + "END) " + Environment.NewLine;

            // PreLastValue, stored as FINALANT, is stock before the date: running SumaLineal minus
            // the date's EntradasLinea plus its SalidasLinea, and 0 on regularisation dates. With
            // FINAL 20, EntradasLinea 10 and SalidasLinea 0 it gives 10. LastValue, just above, is
            // FINAL with a zero running total replaced by 1, so it can act as a divisor; it is
            // used only inside PMLINSTOCKOP.
            string PreLastValue = "(CASE LEVEL1.STOCKCERO WHEN 1 THEN 0 ELSE " + Environment.NewLine +
            "    "
            + Mostrar_Unid_Peso + Mostrar_Peso +
            "SumaLineal) " +
            Ordenar + 
            " - LEVEL1.EntradasLinea + LEVEL1.SalidasLinea " + Environment.NewLine + "END) " + Environment.NewLine;

            // PreLastValue is text, and it embeds the Ordenar that was current when it was built.
            // Every later use, including the two inside PMLINSTOCKOP, repeats that same window
            // even after Ordenar is reassigned.
            Segundo_Nivel += PreLastValue + " as FINALANT, ";

            // Weight counterparts of FINAL and FINALANT, using the same window and the same
            // regularisation rule. They exist only in lots mode and feed FINAL_PESO, which reaches
            // STOCKLOTES.PESO.
            if (Calcular_Lotes)
            {
                //Creacion del campo FINAL de valoracion peso
                Segundo_Nivel += "(CASE LEVEL1.STOCKCERO WHEN 1 THEN LEVEL1.REGULARIZA_PESO ELSE " + Mostrar_Unid_Peso + Mostrar_Peso + "SumaLinealPeso) " + Ordenar + " END) as FINAL_PESO, ";

                //Creacion del campo FINALANT de valoracion peso
                Segundo_Nivel += "(CASE LEVEL1.STOCKCERO WHEN 1 THEN 0 ELSE " + Mostrar_Unid_Peso + Mostrar_Peso + "SumaLinealPeso) " + Ordenar + " - LEVEL1.EntradasLineaPeso + LEVEL1.SalidasLineaPeso END) as FINALANT_PESO, ";
            }

            // Rebuilt with the same ResetRegulari partition for PMLINSTOCKOP. The cumulative
            // COMPRA and EntradasLinea sums used there therefore restart at each regularisation
            // date.
            if (sql2012) //>= 2012
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = ", LEVEL1.lote, LEVEL1.ubica ";
                }
                Ordenar = "over(partition by LEVEL1.almacen, LEVEL1.articulo, LEVEL1.talla, LEVEL1.color " + GroupedByCol + ", LEVEL1.ResetRegulari order by LEVEL1.fecha) ";
            }
            else
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = " and LEVEL1.lote = x.lote and LEVEL1.ubica = x.ubica ";
                }
                Ordenar = "FROM #LEVEL1 X WHERE LEVEL1.almacen = X.almacen AND LEVEL1.articulo = X.articulo and LEVEL1.talla = x.talla and LEVEL1.color = x.color " + GroupedByCol + " and X.ResetRegulari=LEVEL1.ResetRegulari and X.FECHA<=LEVEL1.fecha) ";
            }

            //Creacion del campo PMLINSTOCKOP

            string PmLinStockOp = Environment.NewLine + "(CASE LEVEL1.STOCKCERO WHEN 1 " + Environment.NewLine +
             "      THEN (CASE REGULARIZA WHEN 0 THEN 0 ELSE COMPRAREGULARI / REGULARIZA END)  " + Environment.NewLine +
             "      ELSE " + Environment.NewLine +
             "           (CASE COMPRA WHEN 0 THEN 0 " + Environment.NewLine +
             "                 ELSE" + Environment.NewLine +
             "                  (CASE " + Environment.NewLine +
             "                      WHEN  " + 
             PreLastValue + 
             " <= 0 THEN " 
             + Mostrar_Peso + 
             "COMPRA / (CASE LEVEL1.EntradasLinea WHEN 0 THEN 1 ELSE LEVEL1.EntradasLinea END) " + Environment.NewLine +
             "                       ELSE " + Environment.NewLine +
             "                          ((SUM("+ Mostrar_Peso+"COMPRA) " + Ordenar + " - " + Mostrar_Peso + "COMPRA) " + Environment.NewLine +
             "                           / " + Environment.NewLine +
             "                          (CASE SUM(LEVEL1.EntradasLinea) " + Ordenar + " - LEVEL1.EntradasLinea WHEN 0 THEN 1 " + Environment.NewLine +
             "                              ELSE SUM(LEVEL1.EntradasLinea) " + Ordenar + " - LEVEL1.EntradasLinea " + Environment.NewLine +
             "                           END) " + Environment.NewLine +
             "                          * " + PreLastValue + " " + Environment.NewLine +
             "                          + " + Mostrar_Peso + 
             "COMPRA ) / (CASE " + LastValue + " + LEVEL1.SalidasLinea WHEN 0 THEN 1 ELSE " + LastValue + " + LEVEL1.SalidasLinea END)" + Environment.NewLine +
             "                   END)" + Environment.NewLine +
             "           END)" + Environment.NewLine +
             "END) as PMLINSTOCKOP, " + Environment.NewLine;
            // PMLINSTOCKOP is the weighted average cost after the date. Regularisation dates use
            // COMPRAREGULARI/REGULARIZA, dates with no purchase value give 0, and when FINALANT is
            // 0 or less it is COMPRA/EntradasLinea. Otherwise it is (earlier COMPRA total /
            // earlier EntradasLinea total × FINALANT + COMPRA) / (LastValue + SalidasLinea), with
            // zero divisors read as 1. Example: earlier purchases of 100 over 10 units, FINALANT
            // 10, today 10 units costing 120 and no exits, so FINAL 20: (10 × 10 + 120) / 20 = 11.
            Segundo_Nivel += Environment.NewLine + PmLinStockOp + Environment.NewLine;

            // Window without ResetRegulari: this running SumaLineal covers the whole history of
            // the key.
            if (sql2012) //>= 2012
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = ", LEVEL1.lote, LEVEL1.ubica ";
                }
                // Used by REGULARIZAUNI just below. On a regularisation date it is REGULARIZA +
                // SumaLineal minus this full-history running total, which comes to REGULARIZA
                // minus the SumaLineal of all earlier dates; other dates get 0. Example: d1
                // SumaLineal 15 and a d2 count of 12 make the running total 27, so REGULARIZAUNI
                // is 12 + 12 - 27 = -3, the step from 15 down to 12.
                Ordenar = "over(partition by LEVEL1.almacen, LEVEL1.articulo, LEVEL1.talla, LEVEL1.color " + GroupedByCol + " order by LEVEL1.fecha ) ";
            }
            else
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = " and LEVEL1.lote = x.lote and LEVEL1.ubica = x.ubica ";
                }
                Ordenar = "FROM #LEVEL1 X WHERE LEVEL1.almacen = X.almacen AND LEVEL1.articulo = X.articulo and LEVEL1.talla = x.talla and LEVEL1.color = x.color " + GroupedByCol + " and X.FECHA<=LEVEL1.fecha) ";
            }

            //Creacion del campo REGULARIZAUNI de regularizacion unificada
            Segundo_Nivel += "(CASE LEVEL1.STOCKCERO WHEN 1 THEN LEVEL1.REGULARIZA + SumaLineal - " +
             Mostrar_Unid_Peso + Mostrar_Peso +
             "SumaLineal) " + Ordenar + "ELSE 0 END) as REGULARIZAUNI, ";

            // Window restarted by ResetRegulari, for the column aliased PMCOMPRA below. That
            // column is the running COMPRA divided by the running EntradasLinea since the last
            // regularisation. It is PMCOM on a regularisation date and 0 when the running entry
            // total is 0. Example: 10 units for 100 on one date and 10 units for 120 on a later
            // one give 220 / 20 = 11 on the later date.
            if (sql2012) //>= 2012
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = ", LEVEL1.lote, LEVEL1.ubica ";
                }
                Ordenar = "over(partition by LEVEL1.almacen, LEVEL1.articulo, LEVEL1.talla, LEVEL1.color " + GroupedByCol + ", LEVEL1.ResetRegulari order by LEVEL1.fecha) ";
            }
            else
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = " and LEVEL1.lote = x.lote and LEVEL1.ubica = x.ubica ";
                }
                Ordenar = "FROM #LEVEL1 X WHERE LEVEL1.almacen = X.almacen AND LEVEL1.articulo = X.articulo and LEVEL1.talla = x.talla and LEVEL1.color = x.color " + GroupedByCol + "and X.ResetRegulari=LEVEL1.ResetRegulari and X.FECHA<=LEVEL1.fecha) ";
            }
            //Creacion del campo PMCOMPRAUNI
            Segundo_Nivel += "CASE(CASE LEVEL1.STOCKCERO WHEN 1 THEN LEVEL1.REGULARIZA ELSE " + Mostrar_Unid_Peso + Mostrar_Peso +
            "EntradasLinea) " + Ordenar + "END) " + Environment.NewLine +
            "WHEN 0 THEN 0 " + Environment.NewLine +
            "ELSE " + Environment.NewLine +
            "   (CASE LEVEL1.STOCKCERO        WHEN 1 THEN LEVEL1.PMCOM        ELSE " + Mostrar_Unid_Peso + Mostrar_Peso +
            "COMPRA) " + Ordenar +
            "            / " + Environment.NewLine +
            "           (CASE " + Mostrar_Unid_Peso + Mostrar_Peso +
            "EntradasLinea) " + Ordenar + Environment.NewLine +
            "                WHEN 0 THEN 1" + Environment.NewLine +
            "                ELSE " + Mostrar_Unid_Peso + Mostrar_Peso +
            "EntradasLinea) " + Ordenar + " " + Environment.NewLine +
            "           END) " + Environment.NewLine +
            "   END) " + Environment.NewLine +
            "END as PMCOMPRA, " + Environment.NewLine;

            // Full-history window for PMCOMPRAUNI. That column is the running EntradasLinea over
            // all dates plus, on regularisation dates, the regularisation difference when it is
            // positive. The difference is the REGULARIZAUNI expression evaluated with this window,
            // so -3 adds nothing and +2 adds 2.
            if (sql2012) //>= 2012
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = ", LEVEL1.lote, LEVEL1.ubica ";
                }
                Ordenar = "over(partition by LEVEL1.almacen, LEVEL1.articulo, LEVEL1.talla, LEVEL1.color " + GroupedByCol + " order by LEVEL1.fecha ) ";
            }
            else
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = " and LEVEL1.lote = x.lote and LEVEL1.ubica = x.ubica ";
                }
                Ordenar = "FROM #LEVEL1 X WHERE LEVEL1.almacen = X.almacen AND LEVEL1.articulo = X.articulo and LEVEL1.talla = x.talla and LEVEL1.color = x.color " + GroupedByCol + " and X.FECHA<=LEVEL1.fecha) ";
            }
            // Mostrar_Unid_Peso and Ordenar have to stay paired: every "SUM(" or "(SELECT SUM("
            // opened here is closed by the Ordenar text that follows it.
            Segundo_Nivel += Mostrar_Unid_Peso + Mostrar_Peso + "EntradasLinea) " + Ordenar + 
                " + (CASE WHEN (CASE LEVEL1.STOCKCERO WHEN 1 THEN LEVEL1.REGULARIZA + SumaLineal - " + 
                Mostrar_Unid_Peso + Mostrar_Peso + "SumaLineal) " + Ordenar + "ELSE 0 END) > 0 THEN LEVEL1.REGULARIZA + SumaLineal - " + 
                Mostrar_Unid_Peso + Mostrar_Peso + "SumaLineal) " + Ordenar + "ELSE 0 END) AS PMCOMPRAUNI, ";

            //Campos de movimientos

            Segundo_Nivel += "LEVEL1.INICIAL, LEVEL1.ENTRADAS, LEVEL1.SALIDAS, LEVEL1.DEPOSITO, LEVEL1.ALBAREGU, LEVEL1.REGULARIZA, LEVEL1.TRASP_ENT, LEVEL1.TRASP_SAL, LEVEL1.ENTRADA_PROD, LEVEL1.SALIDA_PROD, LEVEL1.ENTRADA_TRANS, LEVEL1.SALIDA_TRANS, LEVEL1.MONTAJES, LEVEL1.COMPRA, LEVEL1.PMCOM, LEVEL1.VENTA, LEVEL1.STOCKCERO, LEVEL1.DEVOLPRO, LEVEL1.DEPCOM, LEVEL1.COST_ULT, LEVEL1.COSTE ";
            Segundo_Nivel += ", LEVEL1.COM_STOCK, LEVEL1.COM_REGU, LEVEL1.DEV_STOCK, LEVEL1.DEV_COMPRA, LEVEL1.VENSERIE, LEVEL1.VENLOTE ";

            // #LEVEL2 is created under a fixed name because the next level's correlated subqueries
            // refer to "#LEVEL2 X".
            if (!sql2012) //< 2012
            {
                Segundo_Nivel += Environment.NewLine + "INTO #LEVEL2 " + Environment.NewLine;
                Segundo_Nivel += "from #LEVEL1 LEVEL1; ";
            }
            else //2012
            {
                Segundo_Nivel += Environment.NewLine + "from ( " + Environment.NewLine;
            }

            // Tercer Nivel de calculo
            string Tercer_Nivel = "";
            // Tercer_Nivel builds LEVEL3 from LEVEL2. #LEVEL1 is dropped here because nothing
            // after this point reads it.
            if (!sql2012) //< 2012
            {
                Tercer_Nivel += "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#LEVEL1')) BEGIN DROP TABLE #LEVEL1 END; " + Environment.NewLine;
                Tercer_Nivel += "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#LEVEL3')) BEGIN DROP TABLE #LEVEL3 END; " + Environment.NewLine;
            }
            else //2012
            {
                // From here on, 2012 aggregates read LEVEL2 columns.
                Mostrar_Peso = "LEVEL2.";
            }
            if (Calcular_Lotes)
            {
                GroupedByCol = ", LEVEL2.lote, LEVEL2.ubica, LEVEL2.caducidad , LEVEL2.INICIAL_PESO, LEVEL2.ENTRADAS_PESO, LEVEL2.SALIDAS_PESO , LEVEL2.DEPCOM_PESO, LEVEL2.DEPOSITO_PESO, LEVEL2.ALBAREGU_PESO, LEVEL2.REGULARIZA_PESO , LEVEL2.TRASP_ENT_PESO, LEVEL2.TRASP_SAL_PESO, LEVEL2.ENTRADA_PROD_PESO, LEVEL2.SALIDA_PROD_PESO , LEVEL2.ENTRADA_TRANS_PESO, LEVEL2.SALIDA_TRANS_PESO, LEVEL2.FINAL_PESO , LEVEL2.SumaLinealPeso, LEVEL2.EntradasLineaPeso, LEVEL2.SalidasLineaPeso, LEVEL2.FINALANT_PESO ";
            }
            // PMCOM, COMPRA and COST_ULT are selected in this first list and left out of the
            // movement list at the end. A column named twice would be ambiguous when the outer
            // level selects it from this derived table.
            Tercer_Nivel += "SELECT LEVEL2.almacen, LEVEL2.articulo, LEVEL2.talla, LEVEL2.color , LEVEL2.fecha " + GroupedByCol
                + ", LEVEL2.SumaLineal, LEVEL2.FINAL, LEVEL2.FINALANT, LEVEL2.REGULARIZAUNI, LEVEL2.EntradasLinea, LEVEL2.EntradasLineaNoRegularizadas, LEVEL2.SalidasLinea, LEVEL2.ResetRegulari, LEVEL2.ResetCompraRegulari, LEVEL2.ResetCompra, LEVEL2.PMLINSTOCKOP, LEVEL2.PMCOM, LEVEL2.COMPRA, LEVEL2.PMCOMPRA, LEVEL2.PMCOMPRAUNI, LEVEL2.COST_ULT, ";
            // SalidaCompra values the date's exits at the highest PMLINSTOCKOP seen so far since
            // the last purchase or regularisation, using a partition by ResetCompraRegulari
            // ordered by date. It applies only while FINAL is positive; regularisation dates and
            // dates ending at zero or below give 0. Example: SalidasLinea 4 with a running maximum
            // of 11 gives 44. This window is written out in full rather than taken from Ordenar,
            // and it has no lote or ubica terms.
            Tercer_Nivel += "(CASE LEVEL2.STOCKCERO WHEN 1 THEN 0 ELSE (CASE WHEN FINAL > 0 THEN LEVEL2.SalidasLinea * MAX(LEVEL2.PMLINSTOCKOP) over(partition by LEVEL2.almacen, LEVEL2.articulo, LEVEL2.talla, LEVEL2.color, LEVEL2.ResetCompraRegulari order by LEVEL2.fecha) ELSE 0 END) END) as SalidaCompra, ";

            // Window for ResetRegulariStock, over the whole history of the key.
            if (sql2012) //>= 2012
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = ", LEVEL2.lote, LEVEL2.ubica ";
                }
                Ordenar = "over(partition by LEVEL2.almacen, LEVEL2.articulo, LEVEL2.talla, LEVEL2.color " + GroupedByCol + " order by LEVEL2.fecha) ";
            }
            else
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = " and LEVEL2.lote = x.lote and LEVEL2.ubica = x.ubica ";
                }
                Ordenar = "FROM #LEVEL2 X WHERE LEVEL2.almacen = X.almacen AND LEVEL2.articulo = X.articulo and LEVEL2.talla = x.talla and LEVEL2.color = x.color " + GroupedByCol + " and X.FECHA<=LEVEL2.fecha) ";
            }

            // ResetRegulariStock counts the dates, up to the current one, that are regularisations
            // or where FINAL is 0 or less. It goes up each time stock is reset or runs out, so the
            // PMSTOCK window starts a new average after such a date. Example: three plain dates
            // with FINAL 5, 0 and 6 give 0, 1 and 1.
            Tercer_Nivel += Mostrar_Unid_Peso + "case " + Mostrar_Peso + "STOCKCERO when 1 then 1 else (CASE WHEN " + Mostrar_Peso + "FINAL > 0 THEN 0 ELSE 1 END) end) " +
                Ordenar + "as ResetRegulariStock, ";


            // Movement columns carried up for #RESULTADOS. STOCKCERO and VENLOTE are among them
            // because PMSTOCK and Pos1 read them.
            Tercer_Nivel += "LEVEL2.INICIAL,LEVEL2.ENTRADAS,LEVEL2.SALIDAS,LEVEL2.DEPOSITO,LEVEL2.ALBAREGU,LEVEL2.REGULARIZA,LEVEL2.TRASP_ENT,LEVEL2.TRASP_SAL,LEVEL2.ENTRADA_PROD, LEVEL2.SALIDA_PROD,LEVEL2.ENTRADA_TRANS,LEVEL2.SALIDA_TRANS,LEVEL2.MONTAJES, LEVEL2.VENTA,LEVEL2.STOCKCERO, LEVEL2.DEVOLPRO, LEVEL2.DEPCOM, LEVEL2.COSTE ";
            Tercer_Nivel += ", LEVEL2.COM_STOCK, LEVEL2.COM_REGU, LEVEL2.DEV_STOCK, LEVEL2.DEV_COMPRA, LEVEL2.VENSERIE, LEVEL2.VENLOTE ";

            // #LEVEL3 ends up holding LEVEL3, the alias that Where_Custom refers to.
            if (!sql2012) //< 2012
            {
                Tercer_Nivel += Environment.NewLine + "INTO #LEVEL3 " + Environment.NewLine;
                Tercer_Nivel += "from #LEVEL2 LEVEL2; " + Environment.NewLine;
            }
            else //2012
            {
                Tercer_Nivel += Environment.NewLine + "FROM ( " + Environment.NewLine;
            }

            //PM_STOCK
            string PM_STOCK = "";

            // #LEVEL2 can be dropped once #LEVEL3 exists.
            if (!sql2012) //< 2012
            {
                PM_STOCK += "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#LEVEL2')) BEGIN DROP TABLE #LEVEL2 END; " + Environment.NewLine;
            }
            else
            {
                // From here on, 2012 aggregates read LEVEL3 columns.
                Mostrar_Peso = "LEVEL3.";
            }

            // Both shapes run these drops. #RESULTADOS is filled with SELECT ... INTO, and Pos1
            // and Pos2 later create #LASTVAL and #GROUPED the same way, so copies left in the
            // session would make those statements fail.
            PM_STOCK += "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#RESULTADOS')) BEGIN DROP TABLE #RESULTADOS END; " + Environment.NewLine;
            PM_STOCK += "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#LASTVAL')) BEGIN DROP TABLE #LASTVAL END; " + Environment.NewLine;
            PM_STOCK += "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#GROUPED')) BEGIN DROP TABLE #GROUPED END; " + Environment.NewLine;

            // In lots mode FINAL_PESO and FINALANT_PESO are carried, and InsStockLotes takes
            // FINAL_PESO as the lot's weight.
            if (Calcular_Lotes)
            {
                GroupedByCol = ", LEVEL3.lote, LEVEL3.ubica, LEVEL3.caducidad , LEVEL3.INICIAL_PESO, LEVEL3.ENTRADAS_PESO, LEVEL3.SALIDAS_PESO , LEVEL3.DEPCOM_PESO, LEVEL3.DEPOSITO_PESO, LEVEL3.ALBAREGU_PESO, LEVEL3.REGULARIZA_PESO , LEVEL3.TRASP_ENT_PESO, LEVEL3.TRASP_SAL_PESO, LEVEL3.ENTRADA_PROD_PESO, LEVEL3.SALIDA_PROD_PESO , LEVEL3.ENTRADA_TRANS_PESO, LEVEL3.SALIDA_TRANS_PESO, LEVEL3.FINAL_PESO, LEVEL3.FINALANT_PESO ";
            }

            // #RESULTADOS has one row per key and date, plus lot and location in lots mode.
            // InsCal, Pos1, Pos2 and InsStockLotes all read from it.
            PM_STOCK +=
            "select LEVEL3.almacen, LEVEL3.articulo, LEVEL3.talla, LEVEL3.color , LEVEL3.fecha "
            + GroupedByCol + ", LEVEL3.INICIAL,LEVEL3.ENTRADAS,LEVEL3.ENTRADA_TRANS,LEVEL3.ENTRADA_PROD,LEVEL3.TRASP_ENT,LEVEL3.TRASP_SAL, LEVEL3.SALIDAS,LEVEL3.MONTAJES,LEVEL3.SALIDA_TRANS,LEVEL3.SALIDA_PROD,LEVEL3.ALBAREGU,LEVEL3.REGULARIZA,LEVEL3.REGULARIZAUNI, LEVEL3.DEVOLPRO, LEVEL3.FINAL, LEVEL3.COMPRA, LEVEL3.PMCOM, LEVEL3.COST_ULT, LEVEL3.DEPOSITO,LEVEL3.DEPCOM, LEVEL3.VENTA, LEVEL3.PMCOMPRA, LEVEL3.PMCOMPRAUNI, LEVEL3.COSTE, LEVEL3.COM_STOCK, LEVEL3.COM_REGU, LEVEL3.DEV_STOCK, LEVEL3.DEV_COMPRA, LEVEL3.VENSERIE, LEVEL3.VENLOTE, ";

            if (sql2012) //>= 2012
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = ", LEVEL3.lote, LEVEL3.ubica ";
                }
                // Window for PMSTOCK, restarted whenever ResetRegulariStock changes. PMSTOCK is
                // COMPRA/REGULARIZA on regularisation dates, or 0 when REGULARIZA is 0. Otherwise
                // it is the running maximum of PMLINSTOCKOP when that is not 0. Failing that, when
                // FINALANT is 0 or less it is COMPRA/ENTRADAS, or PMLINSTOCKOP when ENTRADAS is 0.
                // The last case is the running sum of COMPRA minus SalidaCompra divided by
                // EntradasLineaNoRegularizadas + REGULARIZAUNI, falling back to FINAL and then to
                // 1 when those are 0.
                Ordenar = "over(partition by LEVEL3.almacen, LEVEL3.articulo, LEVEL3.talla, LEVEL3.color " + GroupedByCol + ", LEVEL3.ResetRegulariStock order by LEVEL3.fecha) ";
            }
            else
            {
                if (Calcular_Lotes)
                {
                    GroupedByCol = " and LEVEL3.lote = x.lote and LEVEL3.ubica = x.ubica ";
                }
                // Pre-2012 form of the same window: the extra ResetRegulariStock equality keeps
                // the subquery inside the current run.
                Ordenar = "FROM #LEVEL3 X WHERE LEVEL3.almacen = X.almacen AND LEVEL3.articulo = X.articulo and LEVEL3.talla = x.talla and LEVEL3.color = x.color " + GroupedByCol + " and LEVEL3.ResetRegulariStock=X.ResetRegulariStock and X.FECHA<=LEVEL3.fecha) ";
            }

            //Campos extra
            PM_STOCK += Environment.NewLine + " (CASE LEVEL3.STOCKCERO WHEN 1 THEN (CASE LEVEL3.REGULARIZA WHEN 0 THEN 0 ELSE LEVEL3.COMPRA/LEVEL3.REGULARIZA END) " +
            Environment.NewLine + " ELSE " +
            Environment.NewLine + " (CASE WHEN MAX(LEVEL3.PMLINSTOCKOP) " + Ordenar + " <> 0 " +
            Environment.NewLine + " THEN MAX(LEVEL3.PMLINSTOCKOP) " + Ordenar +
            Environment.NewLine + " ELSE (CASE WHEN LEVEL3.FINALANT <= 0 " +
            Environment.NewLine + " THEN(CASE LEVEL3.ENTRADAS WHEN 0 THEN LEVEL3.PMLINSTOCKOP ELSE LEVEL3.COMPRA / LEVEL3.ENTRADAS END) " +
            Environment.NewLine + " ELSE " +
            Mostrar_Unid_Peso + Mostrar_Peso + "COMPRA - " + 
            Mostrar_Peso + "SalidaCompra) " + 
            Ordenar + Environment.NewLine + "/ " + Environment.NewLine +
            " (CASE LEVEL3.EntradasLineaNoRegularizadas + LEVEL3.REGULARIZAUNI WHEN 0 " + Environment.NewLine +
            " THEN (CASE LEVEL3.FINAL WHEN 0 THEN 1 ELSE LEVEL3.FINAL END) " + Environment.NewLine +
            " ELSE LEVEL3.EntradasLineaNoRegularizadas + LEVEL3.REGULARIZAUNI " + Environment.NewLine +
            " END) " + Environment.NewLine + " END) " + Environment.NewLine + " END) " + Environment.NewLine +
            "END) as PMSTOCK, ";

            // VALCOMPRA and VALPMCOM use the PMSTOCK window, so they also restart after a
            // regularisation or an empty stock. Pos1 takes the last date's VALCOMPRA as
            // STOCKS2.COMPRA.
            PM_STOCK += Mostrar_Unid_Peso + Mostrar_Peso + "COMPRA) " + Ordenar + " as VALCOMPRA, ";

            PM_STOCK += Mostrar_Unid_Peso + Mostrar_Peso + "PMCOM) " + Ordenar + " as VALPMCOM, ";

            //Campos de movimientos
            PM_STOCK += "LEVEL3.FINAL as PMSTOCKUNI, LEVEL3.STOCKCERO ";
            // INTO has to come before FROM in both shapes, so it is appended before the
            // shape-specific source.
            PM_STOCK += Environment.NewLine + "INTO #RESULTADOS ";
            if (!sql2012) //< 2012
            {
                PM_STOCK += "from #LEVEL3 LEVEL3 ";
                // The statement is closed here only when no filter is pending. Otherwise the
                // caller appends Where_Custom after this text and closes it with "; ".
                if (string.IsNullOrWhiteSpace(Where_Custom))
                {
                    PM_STOCK += "; " + Environment.NewLine;
                }
            }
            else //2012
            {
                // From 2012 the whole chain is a single SELECT. This "FROM (" opens the LEVEL3
                // derived table; the executed text then places Tercer_Nivel, Segundo_Nivel,
                // Crear_Tabla and Consulta inside and closes them with ") as LEVEL0 ) as LEVEL1 )
                // as LEVEL2 ) as LEVEL3".
                PM_STOCK += Environment.NewLine + "FROM ( " + Environment.NewLine;
            }

            //CONSTRUIMOS LA TABLA BASE
            string Consulta = "";
            if (!sql2012) //< 2012
            {
                // Consulta is the first statement of the pre-2012 batch, so it clears #LEVEL0
                // before filling it.
                Consulta += "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#LEVEL0')) BEGIN DROP TABLE #LEVEL0 END; " + Environment.NewLine;
            }

            //Componemos Tabla Datos (DATOSMOV)

            Consulta += "SELECT DATOSMOV.* ";

            // VENSERIE comes from ARTICULO only when series are enabled, and is a constant 0 bit
            // otherwise. COALESCE covers DATOSMOV rows that the LEFT JOIN below leaves without an
            // article.
            if (_lSeries)
                Consulta += ", COALESCE(ARTICULO.VENSERIE, CAST(0 AS BIT)) AS VENSERIE";
            else
                Consulta += ", CAST(0 AS BIT) AS VENSERIE";

            // VENLOTE is ARTLOT.LOTE when lots are enabled. The LEFT JOIN leaves it NULL for
            // articles with no ARTLOT row, and COALESCE turns that into 0. Pos1 uses it to store 0
            // as COMPRA for articles whose value is non-zero.
            if (_lLotes)
                Consulta += ", COALESCE(ARTLOT.LOTE, CAST(0 AS BIT)) AS VENLOTE";
            else
                Consulta += ", CAST(0 AS BIT) AS VENLOTE";

            // Only the pre-2012 shape stores LEVEL0 in a table; from 2012 Consulta is the
            // innermost derived table.
            if (!sql2012) //< 2012
            {
                Consulta += Environment.NewLine + " INTO #LEVEL0 " + Environment.NewLine;
            }
            Consulta += Environment.NewLine + " FROM ( " + Environment.NewLine;

            // In lots mode the outer grouping of DATOS keeps lot and location as grouping columns,
            // takes the latest expiry with Max, and sums each weight column.
            if (Calcular_Lotes)
            {
                GroupedByCol = "DATOS.lote, DATOS.ubica, Max(DATOS.caducidad) As Caducidad, Sum(DATOS.INICIAL_PESO) As INICIAL_PESO, Sum(DATOS.ENTRADAS_PESO) As ENTRADAS_PESO, Sum(DATOS.SALIDAS_PESO) As SALIDAS_PESO, Sum(DATOS.DEPCOM_PESO) As DEPCOM_PESO, Sum(DATOS.DEPOSITO_PESO) As DEPOSITO_PESO, Sum(DATOS.ALBAREGU_PESO) As ALBAREGU_PESO, Sum(DATOS.REGULARIZA_PESO) As REGULARIZA_PESO, Sum(DATOS.TRASP_ENT_PESO) As TRASP_ENT_PESO, Sum(DATOS.TRASP_SAL_PESO) As TRASP_SAL_PESO, Sum(DATOS.ENTRADA_PROD_PESO) As ENTRADA_PROD_PESO, Sum(DATOS.SALIDA_PROD_PESO) As SALIDA_PROD_PESO, Sum(DATOS.ENTRADA_TRANS_PESO) As ENTRADA_TRANS_PESO, Sum(DATOS.SALIDA_TRANS_PESO) As SALIDA_TRANS_PESO, Sum(DATOS.FINAL_PESO) As FINAL_PESO, ";
            }

            // Groups DATOS to one row per warehouse, article, size, colour and date, plus lot and
            // location, so every window above finds one row per date in its partition. COMPRA
            // keeps only the regularisation value on a date that has one: a purchase of 120 and a
            // regularisation of 60 give 60. If that regularisation's value is 0, the CASE falls
            // back to the full sum, 180. STOCKCERO is 1 when any row of the date is a
            // regularisation, and PMCOM is summed value over summed DIVISORPMCOM, with 0 read as
            // 1.
            Consulta += "Select DATOS.ALMACEN, DATOS.ARTICULO, DATOS.TALLA, DATOS.COLOR, DATOS.FECHA, " + GroupedByCol +
            " Sum(DATOS.INICIAL) As INICIAL, "+
            " Sum(DATOS.ENTRADAS)As ENTRADAS, "+
            " Sum(DATOS.SALIDAS) As SALIDAS, "+
            " Sum(DATOS.DEPOSITO) As DEPOSITO, "+
            " Sum(DATOS.ALBAREGU) As ALBAREGU, "+
            " Sum(DATOS.REGULARIZA) As REGULARIZA, "+
            " Sum(DATOS.TRASP_ENT) As TRASP_ENT, "+
            " Sum(DATOS.TRASP_SAL) As TRASP_SAL, "+
            " Sum(DATOS.ENTRADA_PROD) As ENTRADA_PROD, "+
            " Sum(DATOS.SALIDA_PROD) As SALIDA_PROD, "+
            " Sum(DATOS.ENTRADA_TRANS) As ENTRADA_TRANS, "+
            " Sum(DATOS.SALIDA_TRANS) As SALIDA_TRANS, "+
            " Sum(DATOS.MONTAJES) As MONTAJES, "+
            " Sum(DATOS.FINAL) As FINAL, "+
            " (CASE Sum(DATOS.COMPRA * CAST(DATOS.STOCKCERO  as decimal)) WHEN 0 THEN Sum(DATOS.COMPRA) ELSE Sum(DATOS.COMPRA * CAST(DATOS.STOCKCERO  as decimal)) END) As COMPRA, "+
            " Sum(DATOS.COM_STOCK) As COM_STOCK, "+
            " Sum(DATOS.COM_REGU) As COM_REGU, "+
            " Sum(DATOS.DEV_STOCK) As DEV_STOCK, "+
            " Sum(DATOS.DEV_COMPRA) As DEV_COMPRA, "+
            " Sum(DATOS.COMPRA * CAST(DATOS.STOCKCERO  as decimal)) As COMPRAREGULARI, "+
            " Sum(DATOS.VENTA) As VENTA, "+
            " MAX(DATOS.STOCKCERO) As STOCKCERO, "+
            " SUM(DATOS.PMCOM) / (CASE SUM(DATOS.DIVISORPMCOM) WHEN 0 THEN 1 ELSE SUM(DATOS.DIVISORPMCOM) END) As PMCOM, "+
            " MAX(DATOS.COST_ULT) As COST_ULT, "+
            " CAST(Sum(DATOS.DEVOLPRO) as decimal) As DEVOLPRO, "+
            " Sum(DATOS.DEPCOM) As DEPCOM, "+
            " Sum(DATOS.COSTE) As COSTE "+ Environment.NewLine + " FROM (" + Environment.NewLine;

            //**************************************************************** Albaranes de venta ****************************************************************
            if (Calcular_Lotes)
            {
                // In lots mode each source block joins its own lot detail table as L, restricted
                // to rows whose PERIODO matches _pwc_Any, and groups by the lot's LOTE, UBICA and
                // CADUCIDAD. Quantities then come from L.UNIDADES and L.PESO rather than from the
                // document line.
                JoinLotes = " Inner Join " + DB.SQLDatabase("LOTES", "LTALBVE") + " L On D.EMPRESA=L.EMPRESA And D.NUMERO=L.NUMERO And D.LETRA=L.LETRA And D.LINIA=L.LINIA And L.PERIODO = " + DB.SQLString(_pwc_Any) + Environment.NewLine;
                GroupedByCol = " ,L.LOTE, L.UBICA, L.CADUCIDAD ";
            }

            // UNION ALL pairs columns by position and takes its column names from the first
            // branch, which is this block. Every other block therefore has to follow this order,
            // from INICIAL through COSTE and then the weight columns. A block that drops or
            // reorders a column shifts its values into a neighbouring column.
            string AlbVenta = "(Select C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol +
            ",  0 as INICIAL, " +
            " 0 as ENTRADAS, ";

            // Chooses the quantity unit for the calculation: Peso sums weights, Cajas boxes,
            // Recalculo units and Lotes lot units. Most source blocks below repeat this switch for
            // their own quantity column.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    AlbVenta += " SUM(D.PESO) As SALIDAS, ";
                    // Outside lots mode, lines with doc = 2 add minus their deposit quantity to
                    // DEPOSITO and other lines add 0. A doc = 2 line with doc_unid 3 gives -3. In
                    // lots mode this column is 0.
                    if (Calcular_Lotes)
                        AlbVenta += " 0 AS DEPOSITO, ";
                    else
                        AlbVenta += " SUM((CASE WHEN d.doc = 2 THEN (-1)*d.doc_unid*CAST([master].dbo.val(A.PESO) as decimal) ELSE (0)*d.doc_unid*CAST([master].dbo.val(A.PESO) as decimal) END)) AS DEPOSITO, ";
                    break;
                case TipoCalculo.Cajas:
                    AlbVenta += " SUM(D.CAJAS) As SALIDAS, ";
                    if (Calcular_Lotes)
                        AlbVenta += " 0 AS DEPOSITO, ";
                    else
                        AlbVenta += " SUM((CASE WHEN d.doc = 2 THEN (-1)*d.doc_caja ELSE (0)*d.doc_caja END)) AS DEPOSITO, ";
                    break;
                case TipoCalculo.Recalculo:
                    AlbVenta += " Sum(D.UNIDADES) As SALIDAS, ";
                    if (Calcular_Lotes)
                        AlbVenta += " 0 AS DEPOSITO, ";
                    else
                        AlbVenta += " SUM((CASE WHEN d.doc = 2 THEN (-1)*d.doc_unid ELSE (0)*d.doc_unid END)) AS DEPOSITO, ";
                    break;
                case TipoCalculo.Lotes:
                    AlbVenta += " Sum(L.UNIDADES) As SALIDAS, ";
                    if (Calcular_Lotes)
                        AlbVenta += " 0 AS DEPOSITO, ";
                    else
                        AlbVenta += " SUM((CASE WHEN d.doc = 2 THEN (-1)*L.UNIDADES ELSE (0)*L.UNIDADES END)) AS DEPOSITO, ";
                    // Only the sales weight, SUM(L.PESO), is non-zero here besides the optional
                    // deposit weight. The other weight columns are 0 so that the branch lines up
                    // with the rest of the union.
                    CamposPeso = " ,0 as INICIAL_PESO, " +
                    " 0 as ENTRADAS_PESO, " +
                    " SUM(L.PESO) as SALIDAS_PESO, " +
                    " 0 as DEPCOM_PESO, ";
                    if (Calcular_Lotes)
                        CamposPeso += " 0 As DEPOSITO_PESO, ";
                    else
                        CamposPeso += " SUM((CASE WHEN d.doc = 2 THEN (-1)*L.PESO ELSE (0)*L.PESO END)) As DEPOSITO_PESO, ";
                    CamposPeso += " 0 as ALBAREGU_PESO, " +
                    " 0 as REGULARIZA_PESO, " +
                    " 0 as TRASP_ENT_PESO, " +
                    " 0 as TRASP_SAL_PESO, " +
                    " 0 As ENTRADA_PROD_PESO, " +
                    " 0 As SALIDA_PROD_PESO, " +
                    " 0 as ENTRADA_TRANS_PESO, " +
                    " 0 as SALIDA_TRANS_PESO, " +
                    " 0 as FINAL_PESO ";
                    break;
            }
            // Sales value goes to VENTA and units × COSTE to COSTE. MAX(A.COST_ULT1) picks one
            // value per group, as GROUP BY requires. Lines with an empty TIPO_IVA are left out,
            // and Peso and Cajas modes also skip articles without weight text or with UNICAJA 0.
            // The movement date must fall between the two period bounds.
            AlbVenta += " 0 as ALBAREGU, " +
            " 0 as REGULARIZA, " +
             " 0 as TRASP_ENT, " +
            " 0 as TRASP_SAL, " +
            " 0 as ENTRADA_PROD, " +
            " 0 as SALIDA_PROD, " +
            " 0 as ENTRADA_TRANS, " +
            " 0 as SALIDA_TRANS, " +
            " 0 as MONTAJES, " +
            " 0 as FINAL, " +
            " 0 as COMPRA, " +
            " 0 as COM_STOCK, " +
            " 0 as COM_REGU, " +
            " 0 as DEV_STOCK, " +
            " 0 as DEV_COMPRA, " + //Pueden ser importes o precios
            " Sum(D.IMPORTE) As VENTA, " +
            " 0 as STOCKCERO, " +
            " 0 as PMCOM, " +
            " 0 as DIVISORPMCOM, " +
            " Max(A.COST_ULT1) as COST_ULT, " +
            " 0 as DEVOLPRO, " +
            " 0 as DEPCOM, " +
            " Sum(D.UNIDADES * D.COSTE) as COSTE " + CamposPeso + Environment.NewLine +
            " From " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.LETRA=D.LETRA " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " + Environment.NewLine  +
            JoinLotes + " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) +
            " And D.TIPO_IVA != '' " +
            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") +
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") +
            " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin);
            if (_lTieneModelos)
            {
                // Drops lines whose ESCANDAL matches a value built as trimmed ESCANDAL + 'LIN'
                // from lines of articles with stock = 0 and a non-empty MODELO. The subquery
                // reuses the alias d, so that d refers to its own D_ALBVEN rows and not to the
                // outer line. Its ESCANDAL != '' test also excludes NULLs, and NOT IN would reject
                // every row if the list contained a NULL.
                AlbVenta += " AND d.ESCANDAL not in (SELECT RTRIM(d.ESCANDAL) + 'LIN' as ESCANDAL " +
                " FROM " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d " + Environment.NewLine +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " + Environment.NewLine +
                " WHERE d.ESCANDAL != '' AND A.MODELO != '') " + Environment.NewLine;
            }
            // Grouping matches the select list, including the lot columns in lots mode.
            AlbVenta += " Group BY C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol + " ) " + Environment.NewLine;

            // Adds the STOCK_ES rows of type 'AV' that the EscandalloBb step inserts before this
            // query runs, so exploded component exits count as SALIDAS. The branch is skipped in
            // lots mode and when _pwl_Escan_Produc is set.
            if (!_pwl_Escan_Produc && !Calcular_Lotes)
            {
                AlbVenta += " UNION ALL " + Environment.NewLine +
                "(Select C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, C.FECHA " + GroupedByCol +
                ",  0 as INICIAL, " +
                " 0 as ENTRADAS, ";

                switch (_TipoCalculo)
                {
                    case TipoCalculo.Peso:
                        // STOCK_ES holds units, so Peso multiplies them by the article's weight
                        // and Cajas by UNICAJA to convert them into the calculation unit.
                        AlbVenta += " SUM(CAST([master].dbo.val(A.PESO) as decimal) * C.UNIDADES) As SALIDAS, ";
                        break;
                    case TipoCalculo.Cajas:
                        AlbVenta += " SUM(A.UNICAJA * C.UNIDADES) As SALIDAS, ";
                        break;
                    case TipoCalculo.Recalculo:
                        AlbVenta += " Sum(C.UNIDADES) As SALIDAS, ";
                        break;
                    case TipoCalculo.Lotes:
                        AlbVenta += " Sum(L.UNIDADES) As SALIDAS, ";
                        CamposPeso = " ,0 as INICIAL_PESO, " +
                        " 0 as ENTRADAS_PESO, " +
                        " Sum(L.PESO) As SALIDAS_PESO, " +
                        " 0 as DEPCOM_PESO, " +
                        " 0 as DEPOSITO_PESO, " +
                        " 0 as ALBAREGU_PESO, " +
                        " 0 as REGULARIZA_PESO, " +
                        " 0 as TRASP_ENT_PESO, " +
                        " 0 as TRASP_SAL_PESO, " +
                        " 0 As ENTRADA_PROD_PESO, " +
                        " 0 As SALIDA_PROD_PESO, " +
                        " 0 as ENTRADA_TRANS_PESO, " +
                        " 0 as SALIDA_TRANS_PESO, " +
                        " 0 as FINAL_PESO ";
                        break;
                }

                // VENTA takes C.IMPORTE, which the inserts in this method set to 0 for the rows
                // they create.
                AlbVenta += " 0 as DEPOSITO, " +
                " 0 as ALBAREGU, " +
                 " 0 as REGULARIZA, " +
                " 0 as TRASP_ENT, " +
                " 0 as TRASP_SAL, " +
                " 0 as ENTRADA_PROD, " +
                " 0 as SALIDA_PROD, " +
                " 0 as ENTRADA_TRANS, " +
                " 0 as SALIDA_TRANS, " +
                " 0 as MONTAJES, " +
                " 0 as FINAL, " +
                " 0 as COMPRA, " +
                " 0 as COM_STOCK, " +
                " 0 as COM_REGU, " +
                " 0 as DEV_STOCK, " +
                " 0 as DEV_COMPRA, " +
                " Sum(C.IMPORTE) As VENTA, " +
                " 0 as STOCKCERO, " +
                " 0 as PMCOM, " +
                " 0 as DIVISORPMCOM, " +
                " Max(A.COST_ULT1) as COST_ULT, " +
                " 0 as DEVOLPRO, " +
                " 0 as DEPCOM, " +
                " 0 as COSTE " + CamposPeso + Environment.NewLine +
                " From " + DB.SQLDatabase("GESTION", "STOCK_ES") + " C " + Environment.NewLine +
                " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO = A.CODIGO " + Environment.NewLine +
                " Inner Join " + DB.SQLDatabase("GESTION", "ALMACEN") + " AL On C.ALMACEN = AL.CODIGO " + Environment.NewLine +
                JoinLotes;

                if (_lTieneModelos)
                {
                    // With models enabled, only STOCK_ES rows whose ORIGEN article has an empty
                    // MODELO are kept; the inner join drops the rest.
                    AlbVenta += " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " B On C.ORIGEN = B.CODIGO AND B.MODELO = '' " + Environment.NewLine;
                }
                // STOCK_ES stands in for both header and line, so C is passed for both of those
                // aliases.
                AlbVenta += " Where " + _PropertiesWhere("C", "C", "A", true, true, "ALMACEN", true, true) +
                " And C.TIPO = 'AV' And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + Environment.NewLine +
                " Group BY C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, C.FECHA " + GroupedByCol +
                " ) " + Environment.NewLine;
            }


            //**************************************************************** Albaranes de compra ****************************************************************

            if (Calcular_Lotes)
            {
                // The purchase lot table is matched on PROVEEDOR where the sales one used LETRA,
                // following the purchase document's key.
                JoinLotes = " Inner Join " + DB.SQLDatabase("LOTES", "LTALBCO") + " L On D.EMPRESA=L.EMPRESA And D.NUMERO=L.NUMERO And D.PROVEEDOR=L.PROVEEDOR And D.LINIA=L.LINIA And L.PERIODO = " + DB.SQLString(_pwc_Any) + Environment.NewLine;
                GroupedByCol = " ,L.LOTE, L.UBICA, L.CADUCIDAD ";
            }
            string AlbCompra = "(Select C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol +
               ", 0 as INICIAL, ";

            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    AlbCompra += " SUM(D.PESO) As ENTRADAS, ";
                    break;
                case TipoCalculo.Cajas:
                    AlbCompra += " SUM(D.CAJAS) As ENTRADAS, ";
                    break;
                case TipoCalculo.Recalculo:
                    AlbCompra += " Sum(D.UNIDADES) As ENTRADAS, ";
                    break;
                case TipoCalculo.Lotes:
                    // Lots mode takes ENTRADAS from L.UNIDADES and ENTRADAS_PESO from L.PESO.
                    // Outside lots mode, lines with doc = 3 add their negative weight to
                    // DEPCOM_PESO.
                    AlbCompra += " Sum(L.UNIDADES) As ENTRADAS, ";
                    CamposPeso = " ,0 as INICIAL_PESO, " +
                    " SUM(L.PESO) As ENTRADAS_PESO, " +
                    " 0 As SALIDAS_PESO, ";
                    if (Calcular_Lotes)
                        CamposPeso += " 0 As DEPCOM_PESO, ";
                    else
                        CamposPeso += " SUM((CASE WHEN d.doc = 3 THEN (-1)*L.PESO ELSE (0)*L.PESO END)) As DEPCOM_PESO, ";
                    CamposPeso += " 0 as DEPOSITO_PESO, " +
                    " 0 as ALBAREGU_PESO, " +
                    " 0 as REGULARIZA_PESO, " +
                    " 0 as TRASP_ENT_PESO, " +
                    " 0 as TRASP_SAL_PESO, " +
                    " 0 As ENTRADA_PROD_PESO, " +
                    " 0 As SALIDA_PROD_PESO, " +
                    " 0 as ENTRADA_TRANS_PESO, " +
                    " 0 as SALIDA_TRANS_PESO, " +
                    " 0 as FINAL_PESO ";
                    break;
            }
            // COMPRA is units × COSTE, so lines with negative units lower the purchase value.
            AlbCompra += " 0 as SALIDAS, " +
            " 0 as DEPOSITO, " +
             " 0 as ALBAREGU, " +
            " 0 as REGULARIZA, " +
            " 0 as TRASP_ENT, " +
            " 0 as TRASP_SAL, " +
            " 0 as ENTRADA_PROD, " +
            " 0 as SALIDA_PROD, " +
            " 0 as ENTRADA_TRANS, " +
            " 0 as SALIDA_TRANS, " +
            " 0 as MONTAJES, " +
            " 0 as FINAL, " +
            " Sum(D.UNIDADES * D.COSTE)  as COMPRA, ";
            if (Nuevo_calculo)
            {
                // With the new calculation, negative purchase lines are also reported separately:
                // DEV_STOCK sums their units and DEV_COMPRA their cost × units, both negative. A
                // line of -2 units at 5 gives -2 and -10.
                AlbCompra += " 0 as COM_STOCK, " +
                " 0 as COM_REGU, " +
                " Sum((CASE WHEN D.UNIDADES < 0 THEN D.UNIDADES ELSE 0 END)) as DEV_STOCK, " +
                " Sum(D.COSTE * (CASE WHEN D.UNIDADES < 0 THEN D.UNIDADES ELSE 0 END)) as DEV_COMPRA, ";
            }
            else
            {
                AlbCompra += " 0 as COM_STOCK, " +
                " 0 as COM_REGU, " +
                " 0 as DEV_STOCK, " +
                " 0 as DEV_COMPRA, ";
            }
            // PMCOM holds the purchase value and DIVISORPMCOM the quantity to spread it over;
            // Consulta sums both over every source of a date and divides. DIVISORPMCOM is 1 when
            // the lines carry any weight or the units net to 0, and the unit total otherwise.
            // Example: 10 units at 5 and 10 units at 7 give 120 and 20, an average of 6.
            AlbCompra += " 0 As VENTA, " +
            " 0 as STOCKCERO, " +
            " Sum(D.UNIDADES * D.COSTE) as PMCOM, " +
            " (CASE WHEN SUM(D.PESO)<> 0 THEN 1 ELSE CASE WHEN SUM(D.UNIDADES) <> 0 THEN SUM(D.UNIDADES) ELSE 1 END END) as DIVISORPMCOM, " +
            " Max(A.COST_ULT1) as COST_ULT, " +
            " 0 as DEVOLPRO, ";

            // DEPCOM works like DEPOSITO in the sales block: lines with doc = 3 add minus their
            // quantity, other lines add 0, and lots mode gives 0.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    if (Calcular_Lotes)
                        AlbCompra += " 0 AS DEPCOM ";
                    else
                        AlbCompra += " SUM((CASE WHEN d.doc = 3 THEN (-1)*d.doc_unid*CAST([master].dbo.val(A.PESO) as decimal) ELSE (0)*d.doc_unid*CAST([master].dbo.val(A.PESO) as decimal) END)) AS DEPCOM ";
                    break;
                case TipoCalculo.Cajas:
                    if (Calcular_Lotes)
                        AlbCompra += " 0 AS DEPCOM ";
                    else
                        AlbCompra += " SUM((CASE WHEN d.doc = 3 THEN (-1)*d.doc_caja ELSE (0)*d.doc_caja END)) AS DEPCOM ";
                    break;
                case TipoCalculo.Recalculo:
                    if (Calcular_Lotes)
                        AlbCompra += " 0 AS DEPCOM ";
                    else
                        AlbCompra += " SUM((CASE WHEN d.doc = 3 THEN (-1)*d.doc_unid ELSE (0)*d.doc_unid END)) AS DEPCOM ";
                    break;
                case TipoCalculo.Lotes:
                    if (Calcular_Lotes)
                        AlbCompra += " 0 AS DEPCOM ";
                    else
                        AlbCompra += " SUM((CASE WHEN d.doc = 3 THEN (-1)*L.UNIDADES ELSE (0)*L.UNIDADES END)) AS DEPCOM ";
                    break;
            }
            AlbCompra += " , 0 as COSTE ";
            // CamposPeso is still empty outside Lotes mode, so no weight columns are appended
            // there.
            AlbCompra += CamposPeso + Environment.NewLine +
            " From " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " C " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.PROVEEDOR=D.PROVEEDOR " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " + Environment.NewLine +
            JoinLotes + " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) +
            " And D.TIPO_IVA != '' " +
            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") +
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") +
            " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + Environment.NewLine +
            " Group BY C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol + " ) " + Environment.NewLine;


            //**************************************************************** Albaranes Regularizados NO ***********************************
            if (Calcular_Lotes)
            {
                // The lot table for this block is matched on number and line only, with no
                // supplier or letter.
                JoinLotes = " Inner Join " + DB.SQLDatabase("LOTES", "LTALBRE") + " L On D.EMPRESA=L.EMPRESA And D.NUMERO=L.NUMERO And D.LINIA=L.LINIA And L.PERIODO = " + DB.SQLString(_pwc_Any) + Environment.NewLine;
                GroupedByCol = " ,L.LOTE, L.UBICA, L.CADUCIDAD ";
            }
            // Quantities from this block land in ALBAREGU; ENTRADAS and SALIDAS stay 0, so they
            // count toward SalidasLinea.
            string AlbRegularizarNo = "(Select C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR,  C.FECHA " + GroupedByCol +
            ",  0 as INICIAL, " +
            " 0 as ENTRADAS, " +
            " 0 as SALIDAS, " +
            " 0 as DEPOSITO, ";

            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    AlbRegularizarNo += " SUM(D.PESO) As ALBAREGU, ";
                    break;
                case TipoCalculo.Cajas:
                    AlbRegularizarNo += " SUM(D.CAJAS) As ALBAREGU, ";
                    break;
                case TipoCalculo.Recalculo:
                    AlbRegularizarNo += " Sum(D.UNIDADES) As ALBAREGU, ";
                    break;
                case TipoCalculo.Lotes:
                    AlbRegularizarNo += " Sum(L.UNIDADES) As ALBAREGU, ";
                    CamposPeso = " ,0 as INICIAL_PESO, " +
                    " 0 as ENTRADAS_PESO, " +
                    " 0 As SALIDAS_PESO, " +
                    " 0 as DEPCOM_PESO, " +
                    " 0 as DEPOSITO_PESO, ";
                    CamposPeso += " Sum(L.PESO) As ALBAREGU_PESO, " +
                    " 0 as REGULARIZA_PESO, " +
                    " 0 as TRASP_ENT_PESO, " +
                    " 0 as TRASP_SAL_PESO, " +
                    " 0 As ENTRADA_PROD_PESO, " +
                    " 0 As SALIDA_PROD_PESO, " +
                    " 0 as ENTRADA_TRANS_PESO, " +
                    " 0 as SALIDA_TRANS_PESO, " +
                    " 0 as FINAL_PESO ";
                    break;
            }
            AlbRegularizarNo += " 0 as REGULARIZA, " +
             " 0 as TRASP_ENT, " +
            " 0 as TRASP_SAL, " +
            " 0 as ENTRADA_PROD, " +
            " 0 as SALIDA_PROD, " +
            " 0 as ENTRADA_TRANS, " +
            " 0 as SALIDA_TRANS, " +
            " 0 as MONTAJES, " +
            " 0 as FINAL, ";

            // When wl_torbetro is set, regularized delivery notes add their cost as purchase value and
            // to the average, taking precedence over the new calculation.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                AlbRegularizarNo += " Sum(D.COSTE*D.UNIDADES) as COMPRA, " +
                " 0 as COM_STOCK, " +
                " 0 as COM_REGU, " +
                " 0 as DEV_STOCK, " +
                " 0 as DEV_COMPRA, ";
            else
            if (Nuevo_calculo)
            {
                // With the new calculation, COMPRA is the cost of the lines with its sign flipped,
                // while COM_STOCK and COM_REGU count only lines with positive units. A line of 5
                // units at 4 gives COMPRA -20, COM_STOCK 5 and COM_REGU 20.
                AlbRegularizarNo += " Sum(D.COSTE * D.UNIDADES * (-1)) as COMPRA, " +
                " Sum((CASE WHEN D.UNIDADES > 0 THEN D.UNIDADES ELSE 0 END)) as COM_STOCK, " +
                " Sum(D.COSTE * (CASE WHEN D.UNIDADES > 0 THEN D.UNIDADES ELSE 0 END)) as COM_REGU, " +
                " 0 as DEV_STOCK, " +
                " 0 as DEV_COMPRA, ";
            }
            else
            {
                // The older calculation gives this block no purchase value.
                AlbRegularizarNo += " 0 as COMPRA, " +
                " 0 as COM_STOCK, " +
                " 0 as COM_REGU, " +
                " 0 as DEV_STOCK, " +
                " 0 as DEV_COMPRA, ";
            }

            // Peso and Cajas value the lines at COSTE × quantity in VENTA; Recalculo and Lotes
            // give 0.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    AlbRegularizarNo += " Sum(D.COSTE * D.PESO) As VENTA, ";
                    break;
                case TipoCalculo.Cajas:
                    AlbRegularizarNo += " Sum(D.COSTE * D.CAJAS) As VENTA, ";
                    break;
                case TipoCalculo.Recalculo:
                    AlbRegularizarNo += " 0 as VENTA, ";
                    break;
                case TipoCalculo.Lotes:
                    AlbRegularizarNo += " 0 as VENTA, ";
                    break;
            }

            AlbRegularizarNo += " 0 as STOCKCERO, ";

            // The variable is read a second time so that PMCOM and DIVISORPMCOM follow the same
            // precedence as COMPRA above: wl_torbetro first, then the new calculation.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                AlbRegularizarNo += " Sum(D.COSTE*D.UNIDADES) as PMCOM, ";
                AlbRegularizarNo += " (CASE WHEN SUM(D.UNIDADES) <> 0 THEN SUM(D.UNIDADES) ELSE 1 END) as DIVISORPMCOM, ";
            }
            else
            if (Nuevo_calculo)
            {
                // Value and units are both negated, and the divisor becomes 1 when the negated
                // units net to 0, as in the other averaging blocks.
                AlbRegularizarNo += " Sum(D.COSTE*D.UNIDADES*(-1)) as PMCOM, ";
                AlbRegularizarNo += " (CASE Sum(D.UNIDADES*(-1)) WHEN 0 THEN 1 ELSE SUM(D.UNIDADES*(-1)) END) as DIVISORPMCOM, ";
            }
            else
            {
                // Zero value and zero divisor leave this block out of Consulta's PMCOM average.
                AlbRegularizarNo += " 0 as PMCOM, ";
                AlbRegularizarNo += " 0 as DIVISORPMCOM, ";
            }
            // This block has no TIPO_IVA condition, so all of its lines in range take part.
            AlbRegularizarNo += " Max(A.COST_ULT1) as COST_ULT, " +
            " 0 as DEVOLPRO, " +
            " 0 as DEPCOM, " +
            " 0 as COSTE " + CamposPeso + Environment.NewLine +
            " From " + DB.SQLDatabase("GESTION", "C_ALBARE") + " C " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBARE") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " + Environment.NewLine +
             JoinLotes + " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) +
            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") +
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") +
            " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) +
            " Group BY C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol + " ) " + Environment.NewLine;


            //**************************************************************** Depositos de compra ****************************************************************
            if (Calcular_Lotes)
            {
                // Lot rows with TRASPAS set are excluded, and the rest must match the period
                // _pwc_Any.
                JoinLotes = " Inner Join " + DB.SQLDatabase("LOTES", "LTDEPCO") + " L On D.EMPRESA=L.EMPRESA" +
                " And D.NUMERO=L.NUMERO And D.LINIA=L.LINIA " +
                " And L.TRASPAS = 0 " +
                " And L.PERIODO = " + DB.SQLString(_pwc_Any) + Environment.NewLine;
                GroupedByCol = " ,L.LOTE, L.UBICA, L.CADUCIDAD ";
            }
            // PMCOM takes D.IMPORTE and DIVISORPMCOM the units, or 1 when they net to 0.
            string DepCompra = "(Select C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol +
            ",  0 as INICIAL, " +
            " 0 as ENTRADAS, " +
            " 0 as SALIDAS, " +
            " 0 as DEPOSITO, " +
            " 0 as ALBAREGU, " +
             " 0 as REGULARIZA, " +
            " 0 as TRASP_ENT, " +
            " 0 as TRASP_SAL, " +
            " 0 as ENTRADA_PROD, " +
            " 0 as SALIDA_PROD, " +
            " 0 as ENTRADA_TRANS, " +
             " 0 as SALIDA_TRANS, " +
            " 0 as MONTAJES, " +
            " 0 as FINAL, " +
            " 0 as COMPRA, " +
            " 0 as COM_STOCK, " +
            " 0 as COM_REGU, " +
            " 0 as DEV_STOCK, " +
            " 0 as DEV_COMPRA, " +
            " 0 As VENTA, " +
            " 0 as STOCKCERO, " +
            " Sum(D.IMPORTE)  as PMCOM, " +
            " (CASE WHEN SUM(D.UNIDADES) <> 0 THEN SUM(D.UNIDADES) ELSE 1 END) as DIVISORPMCOM, " +
            " Max(A.COST_ULT1) as COST_ULT, " +
            " 0 as DEVOLPRO, ";

            // The quantity lands in DEPCOM. LEVEL1 adds DEPCOM to stock through SumaLineal and
            // EntradasLinea.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    DepCompra += " SUM(D.PESO) As DEPCOM  ";
                    break;
                case TipoCalculo.Cajas:
                    DepCompra += " SUM(D.CAJAS) As DEPCOM ";
                    break;
                case TipoCalculo.Recalculo:
                    DepCompra += " Sum(D.UNIDADES) As DEPCOM ";
                    break;
                case TipoCalculo.Lotes:
                    DepCompra += " Sum(L.UNIDADES) As DEPCOM ";
                    CamposPeso = " ,0 as INICIAL_PESO, " +
                    " 0 as ENTRADAS_PESO, " +
                    " 0 As SALIDAS_PESO, ";
                    CamposPeso += " Sum(L.PESO) As DEPCOM_PESO, " +
                    " 0 as DEPOSITO_PESO, " +
                    " 0 as ALBAREGU_PESO, " +
                    " 0 as REGULARIZA_PESO, " +
                    " 0 as TRASP_ENT_PESO, " +
                    " 0 as TRASP_SAL_PESO, " +
                    " 0 As ENTRADA_PROD_PESO, " +
                    " 0 As SALIDA_PROD_PESO, " +
                    " 0 as ENTRADA_TRANS_PESO, " +
                    " 0 as SALIDA_TRANS_PESO, " +
                    " 0 as FINAL_PESO ";
                    break;
            }

            DepCompra += " ,0 as COSTE ";
            DepCompra += CamposPeso + Environment.NewLine;
            DepCompra +=
            " From " + DB.SQLDatabase("GESTION", "C_DEPCOM") + " C " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "D_DEPCOM") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " + Environment.NewLine +
            JoinLotes + " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) +
            " And D.TIPO_IVA != '' " +
            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + //Ampliado para movimientos en Peso
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : ""); //Ampliado para movimientos en Cajas
            // In lots mode the start of the period is not applied, so every deposit dated up to
            // the period end counts. Other modes use both bounds, as the other blocks do.
            if (Calcular_Lotes)
            {
                DepCompra += " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + Environment.NewLine;
            }
            else
            {
                DepCompra += " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + Environment.NewLine;
            }
            DepCompra += " Group BY C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol + " ) " + Environment.NewLine;


            //**************************************************************** Depositos de venta ****************************************************************
            if (Calcular_Lotes)
            {
                // Same lot conditions as DepCompra, with LETRA added to the match.
                JoinLotes = " Inner Join " + DB.SQLDatabase("LOTES", "LTDEPVE") + " L On D.EMPRESA=L.EMPRESA" +
                " And D.NUMERO=L.NUMERO And D.LETRA=L.LETRA And D.LINIA=L.LINIA " +
                " And L.TRASPAS = 0 " +
                " And L.PERIODO = " + DB.SQLString(_pwc_Any) + Environment.NewLine;
                GroupedByCol = " ,L.LOTE, L.UBICA, L.CADUCIDAD ";
            }
            string DepVenta = "(Select C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol +
            ",  0 as INICIAL, " +
            " 0 as ENTRADAS, " +
            " 0 as SALIDAS, ";

            // The quantity lands in DEPOSITO, which LEVEL1 subtracts from stock.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    DepVenta += " SUM(D.PESO) As DEPOSITO, ";
                    break;
                case TipoCalculo.Cajas:
                    DepVenta += " SUM(D.CAJAS) As DEPOSITO, ";
                    break;
                case TipoCalculo.Recalculo:
                    DepVenta += " Sum(D.UNIDADES) As DEPOSITO, ";
                    break;
                case TipoCalculo.Lotes:
                    DepVenta += " Sum(L.UNIDADES) As DEPOSITO, ";
                    CamposPeso = " ,0 as INICIAL_PESO, " +
                    " 0 as ENTRADAS_PESO, " +
                    " 0 As SALIDAS_PESO, " +
                    " 0 as DEPCOM_PESO, ";
                    CamposPeso += " Sum(L.PESO) As DEPOSITO_PESO, " +
                    " 0 as ALBAREGU_PESO, " +
                    " 0 as REGULARIZA_PESO, " +
                    " 0 as TRASP_ENT_PESO, " +
                    " 0 as TRASP_SAL_PESO, " +
                    " 0 As ENTRADA_PROD_PESO, " +
                    " 0 As SALIDA_PROD_PESO, " +
                    " 0 as ENTRADA_TRANS_PESO, " +
                    " 0 as SALIDA_TRANS_PESO, " +
                    " 0 as FINAL_PESO ";
                    break;
            }

            DepVenta += " 0 as ALBAREGU, " +
             " 0 as REGULARIZA, " +
            " 0 as TRASP_ENT, " +
            " 0 as TRASP_SAL, " +
            " 0 as ENTRADA_PROD, " +
            " 0 as SALIDA_PROD, " +
            " 0 as ENTRADA_TRANS, " +
            " 0 as SALIDA_TRANS, " +
            " 0 as MONTAJES, " +
            " 0 as FINAL, " +
            " 0 as COMPRA, " +
            " 0 as COM_STOCK, " +
            " 0 as COM_REGU, " +
            " 0 as DEV_STOCK, " +
            " 0 as DEV_COMPRA, " +
            " 0 As VENTA, " +
            " 0 as STOCKCERO, " +
            " 0 as PMCOM, " +
            " 0 as DIVISORPMCOM, " +
            " Max(A.COST_ULT1) as COST_ULT, " +
            " 0 as DEVOLPRO, " +
            " 0 as DEPCOM, " +
            " 0 as COSTE " + CamposPeso + Environment.NewLine +
            " From " + DB.SQLDatabase("GESTION", "C_ALBDEP") + " C " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBDEP") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.LETRA=D.LETRA " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " + Environment.NewLine +
            JoinLotes + " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) +
            " And D.TIPO_IVA != '' " +
             (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + //Ampliado para movimientos en Peso
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : ""); //Ampliado para movimientos en Cajas
            // Same date rule as DepCompra: lots mode applies only the upper bound.
            if (Calcular_Lotes)
            {
                DepVenta += " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin);
            }
            else
            {
                DepVenta += " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin);
            }
            if (_lTieneModelos)
            {
                // Same exclusion as in the sales block, built here against D_ALBDEP without line
                // breaks.
                DepVenta += " AND d.ESCANDAL not in (SELECT RTRIM(d.ESCANDAL) + 'LIN' as ESCANDAL " +
                " FROM " + DB.SQLDatabase("GESTION", "D_ALBDEP") + " d " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                " WHERE d.ESCANDAL != '' AND A.MODELO != '') ";
            }
            DepVenta +=
            Environment.NewLine +
            " Group BY C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol +
            " ) " + Environment.NewLine;

            if (!_pwl_Escan_Produc && !Calcular_Lotes)
            {
                // Adds the STOCK_ES rows of type 'AD' written by PostEscandallo, as DEPOSITO,
                // outside lots mode and when _pwl_Escan_Produc is not set.
                DepVenta += " UNION ALL " + Environment.NewLine +
                "(Select C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, C.FECHA " + GroupedByCol +
                ",  0 as INICIAL, " +
                " 0 as ENTRADAS, " +
                " 0 as SALIDAS, ";
                switch (_TipoCalculo)
                {
                    case TipoCalculo.Peso:
                        DepVenta += " SUM(CAST([master].dbo.val(A.PESO) as decimal(14,4)) * C.UNIDADES) As DEPOSITO, ";
                        break;
                    case TipoCalculo.Cajas:
                        DepVenta += " SUM(A.UNICAJA * C.UNIDADES) As DEPOSITO, ";
                        break;
                    case TipoCalculo.Recalculo:
                        DepVenta += " Sum(C.UNIDADES) As DEPOSITO, ";
                        break;
                    case TipoCalculo.Lotes:
                        DepVenta += " Sum(L.UNIDADES) As DEPOSITO, ";
                        CamposPeso = " ,0 as INICIAL_PESO, " +
                        " 0 as ENTRADAS_PESO, " +
                        " 0 As SALIDAS_PESO, " +
                        " 0 as DEPCOM_PESO, ";
                        CamposPeso += " Sum(L.PESO) As DEPOSITO_PESO, " +
                        " 0 as ALBAREGU_PESO, " +
                        " 0 as REGULARIZA_PESO, " +
                        " 0 as TRASP_ENT_PESO, " +
                        " 0 as TRASP_SAL_PESO, " +
                        " 0 As ENTRADA_PROD_PESO, " +
                        " 0 As SALIDA_PROD_PESO, " +
                        " 0 as ENTRADA_TRANS_PESO, " +
                        " 0 as SALIDA_TRANS_PESO, " +
                        " 0 as FINAL_PESO ";
                        break;
                }
                DepVenta += " 0 as ALBAREGU, " +
                 " 0 as REGULARIZA, " +
                " 0 as TRASP_ENT, " +
                " 0 as TRASP_SAL, " +
                " 0 as ENTRADA_PROD, " +
                " 0 as SALIDA_PROD, " +
                " 0 as ENTRADA_TRANS, " +
                " 0 as SALIDA_TRANS, " +
                " 0 as MONTAJES, " +
                " 0 as FINAL, " +
                " 0 as COMPRA, " +
                " 0 as COM_STOCK, " +
                " 0 as COM_REGU, " +
                " 0 as DEV_STOCK, " +
                " 0 as DEV_COMPRA, " +
                " Sum(C.IMPORTE) As VENTA, " +
                " 0 as STOCKCERO, " +
                " 0 as PMCOM, " +
                " 0 as DIVISORPMCOM, " +
                " Max(A.COST_ULT1) as COST_ULT, " +
                " 0 as DEVOLPRO, " +
                " 0 as DEPCOM, " +
                " 0 as COSTE " + CamposPeso + Environment.NewLine +
                " From " + DB.SQLDatabase("GESTION", "STOCK_ES") + " C " + Environment.NewLine +
                " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO = A.CODIGO " + Environment.NewLine +
                " Inner Join " + DB.SQLDatabase("GESTION", "ALMACEN") + " AL On C.ALMACEN = AL.CODIGO " + Environment.NewLine +
                JoinLotes;

                if (_lTieneModelos)
                {
                    DepVenta += " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " B On C.ORIGEN = B.CODIGO AND B.MODELO = '' " + Environment.NewLine;
                }

                // Unlike the 'AV' branch, this one also applies the Peso and Cajas article
                // filters.
                DepVenta += " Where " + _PropertiesWhere("C", "C", "A", true, true, "ALMACEN", true, true) +
                (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + //Ampliado para movimientos en Peso
                (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + //Ampliado para movimientos en Cajas
                " And C.TIPO = 'AD' And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + Environment.NewLine +
                " Group BY C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, C.FECHA " + GroupedByCol +
                " ) " + Environment.NewLine;
            }

            //**************************************************************** Stock Inicial ****************************************************************
            if (Calcular_Lotes)
            {
                // The opening-stock lot table is matched on warehouse, date and line, with no
                // period condition.
                JoinLotes = " Inner Join " + DB.SQLDatabase("LOTES", "LTSTINI") + " L On C.EMPRESA=L.EMPRESA And C.ALMACEN=L.ALMACEN And C.FECHA=L.FECHA And C.LINIA=L.LINIA " + Environment.NewLine;
                GroupedByCol = " ,L.LOTE, L.UBICA, L.CADUCIDAD ";
            }
            // Opening stock rows fall inside the period range, and LEVEL1 adds them to stock as
            // INICIAL.
            string OpenStock = "(Select C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, C.FECHA " + GroupedByCol + ", ";
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    OpenStock += " Sum(C.PESO + C.P_DEPVEN - C.P_DEPCOM) As INICIAL, ";
                    break;
                case TipoCalculo.Cajas:
                    OpenStock += " SUM(C.CAJAS + C.C_DEPVEN - C.C_DEPCOM) As INICIAL, ";
                    break;
                case TipoCalculo.Recalculo:
                    // The opening quantity nets out deposits. UNIDADES 10 with DEPOSITO 2 and
                    // DEPCOM 3 gives INICIAL 9; DEPOSITO and DEPCOM are also reported in their own
                    // columns below.
                    OpenStock += " Sum(C.UNIDADES + C.DEPOSITO - C.DEPCOM) As INICIAL, ";
                    break;
                case TipoCalculo.Lotes:
                    OpenStock += " Sum(L.UNIDADES + L.DEPOVEN - L.DEPOCOM) As INICIAL, ";
                    CamposPeso = " ,Sum(L.PESO + L.PESOVEN - L.PESOCOM) As INICIAL_PESO, " +
                    " 0 as ENTRADAS_PESO, " +
                    " 0 As SALIDAS_PESO, " +
                    " 0 as DEPCOM_PESO, " +
                    " 0 as DEPOSITO_PESO, " +
                    " 0 as ALBAREGU_PESO, " +
                    " 0 as REGULARIZA_PESO, " +
                    " 0 as TRASP_ENT_PESO, " +
                    " 0 as TRASP_SAL_PESO, " +
                    " 0 As ENTRADA_PROD_PESO, " +
                    " 0 As SALIDA_PROD_PESO, " +
                    " 0 as ENTRADA_TRANS_PESO, " +
                    " 0 as SALIDA_TRANS_PESO, " +
                    " 0 as FINAL_PESO ";
                    break;
            }
            OpenStock += " 0 as ENTRADAS, " +
            " 0 as SALIDAS, ";
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    OpenStock += " Sum(C.P_DEPVEN) As DEPOSITO, ";
                    break;
                case TipoCalculo.Cajas:
                    OpenStock += " Sum(C.C_DEPVEN) As DEPOSITO, ";
                    break;
                case TipoCalculo.Recalculo:
                    OpenStock += " Sum(C.DEPOSITO) As DEPOSITO, ";
                    break;
                case TipoCalculo.Lotes:
                    OpenStock += " 0 As DEPOSITO, "; //Si son lotes el deposito se controla dentro de c_depven
                    break;
            }
            OpenStock += " 0 as ALBAREGU, " +
             " 0 as REGULARIZA, " +
            " 0 as TRASP_ENT, " +
            " 0 as TRASP_SAL, " +
            " 0 as ENTRADA_PROD, " +
            " 0 as SALIDA_PROD, " +
            " 0 as ENTRADA_TRANS, " +
            " 0 as SALIDA_TRANS, " +
            " 0 as MONTAJES, " +
            " 0 as FINAL, ";

            if (Nuevo_calculo)
            {
                switch (_TipoCalculo)
                {
                    case TipoCalculo.Peso:
                        OpenStock += " (CASE SUM(C.PESO + C.P_DEPVEN - C.P_DEPCOM) WHEN 0 THEN MAX(C.PMCOM) ELSE Sum((C.PESO + C.P_DEPVEN - C.P_DEPCOM) * C.PMCOM) END) As COMPRA, ";
                        break;
                    case TipoCalculo.Cajas:
                        OpenStock += " (CASE SUM(C.CAJAS + C.C_DEPVEN - C.C_DEPCOM) WHEN 0 THEN MAX(C.PMCOM) ELSE Sum((C.CAJAS + C.C_DEPVEN - C.C_DEPCOM) * C.PMCOM) END) As COMPRA, ";
                        break;
                    case TipoCalculo.Recalculo:
                        // With the new calculation, a zero net opening quantity puts MAX(PMCOM), a
                        // unit price, into COMPRA in place of quantity × PMCOM. Otherwise the
                        // value is quantity × PMCOM, as in the older formula.
                        OpenStock += " (CASE SUM(C.UNIDADES + C.DEPOSITO - C.DEPCOM) WHEN 0 THEN MAX(C.PMCOM) ELSE Sum((C.UNIDADES + C.DEPOSITO - C.DEPCOM) * C.PMCOM) END) As COMPRA, ";
                        break;
                    case TipoCalculo.Lotes:
                        OpenStock += " (CASE SUM(L.UNIDADES + L.DEPOVEN - L.DEPOCOM) WHEN 0 THEN MAX(C.PMCOM) ELSE Sum((L.UNIDADES + L.DEPOVEN - L.DEPOCOM) * C.PMCOM) END) As COMPRA, ";
                        break;
                }
            }
            else
            {
                switch (_TipoCalculo)
                {
                    case TipoCalculo.Peso:
                        OpenStock += " Sum((C.PESO + C.P_DEPVEN - C.P_DEPCOM) * C.PMCOM) As COMPRA, ";
                        break;
                    case TipoCalculo.Cajas:
                        OpenStock += " Sum((C.CAJAS + C.C_DEPVEN - C.C_DEPCOM) * C.PMCOM) As COMPRA, ";
                        break;
                    case TipoCalculo.Recalculo:
                        OpenStock += " Sum((C.UNIDADES + C.DEPOSITO - C.DEPCOM) * C.PMCOM) As COMPRA, ";
                        break;
                    case TipoCalculo.Lotes:
                        OpenStock += " Sum((L.UNIDADES + L.DEPOVEN - L.DEPOCOM) * C.PMCOM) As COMPRA, ";
                        break;
                }
            }
            OpenStock += " 0 as COM_STOCK, " +
            " 0 as COM_REGU, " +
            " 0 as DEV_STOCK, " +
            " 0 as DEV_COMPRA, ";
            OpenStock += " 0 As VENTA, " +
            " 0 as STOCKCERO, ";

            // PMCOM here is built from PMCOM2, not PMCOM. Recalculo and Lotes return a value,
            // quantity × PMCOM2 (or MAX(PMCOM2) when the quantity is 0 under the new calculation),
            // with the quantity in DIVISORPMCOM. Peso and Cajas return the already divided
            // average.
            if (Nuevo_calculo)
            {
                switch (_TipoCalculo)
                {
                    case TipoCalculo.Peso:
                        OpenStock += " Sum((C.PESO + C.P_DEPVEN - C.P_DEPCOM) * C.PMCOM2) / (CASE SUM(C.PESO + C.P_DEPVEN - C.P_DEPCOM) WHEN 0 THEN 1 ELSE SUM(C.PESO + C.P_DEPVEN - C.P_DEPCOM) END) As PMCOM, ";
                        break;
                    case TipoCalculo.Cajas:
                        OpenStock += " Sum((C.CAJAS + C.C_DEPVEN - C.C_DEPCOM) * C.PMCOM2) / (CASE SUM(C.CAJAS + C.C_DEPVEN - C.C_DEPCOM) WHEN 0 THEN 1 ELSE SUM(C.CAJAS + C.C_DEPVEN - C.C_DEPCOM) END) As PMCOM, ";
                        break;
                    case TipoCalculo.Recalculo:
                        OpenStock += " (CASE SUM(C.UNIDADES + C.DEPOSITO - C.DEPCOM) WHEN 0 THEN MAX(C.PMCOM2) ELSE Sum((C.UNIDADES +C.DEPOSITO - C.DEPCOM) * C.PMCOM2) END) As PMCOM, ";
                        // A divisor of 1 when the opening quantity nets to 0 keeps Consulta's
                        // division defined.
                        OpenStock += " (CASE SUM(C.UNIDADES + C.DEPOSITO - C.DEPCOM) WHEN 0 THEN 1 ELSE SUM(C.UNIDADES + C.DEPOSITO - C.DEPCOM) END) As DIVISORPMCOM, ";
                        break;
                    case TipoCalculo.Lotes:
                        OpenStock += " (CASE SUM(L.UNIDADES + L.DEPOVEN - L.DEPOCOM) WHEN 0 THEN MAX(C.PMCOM2) ELSE Sum((L.UNIDADES + L.DEPOVEN - L.DEPOCOM) * C.PMCOM2) END) As PMCOM, ";
                        OpenStock += " (CASE SUM(L.UNIDADES + L.DEPOVEN - L.DEPOCOM) WHEN 0 THEN 1 ELSE SUM(L.UNIDADES + L.DEPOVEN - L.DEPOCOM) END) As DIVISORPMCOM, ";
                        break;
                }
            }
            else
            {
                switch (_TipoCalculo)
                {
                    case TipoCalculo.Peso:
                        OpenStock += " Sum((C.PESO + C.P_DEPVEN - C.P_DEPCOM) * C.PMCOM2) / (CASE SUM(C.PESO + C.P_DEPVEN - C.P_DEPCOM) WHEN 0 THEN 1 ELSE SUM(C.PESO + C.P_DEPVEN - C.P_DEPCOM) END) As PMCOM, ";
                        break;
                    case TipoCalculo.Cajas:
                        OpenStock += " Sum((C.CAJAS + C.C_DEPVEN - C.C_DEPCOM) * C.PMCOM2) / (CASE SUM(C.CAJAS + C.C_DEPVEN - C.C_DEPCOM) WHEN 0 THEN 1 ELSE SUM(C.CAJAS + C.C_DEPVEN - C.C_DEPCOM) END) As PMCOM, ";
                        break;
                    case TipoCalculo.Recalculo:
                        OpenStock += " Sum((C.UNIDADES + C.DEPOSITO - C.DEPCOM) * C.PMCOM2) As PMCOM, ";
                        OpenStock += " (CASE SUM(C.UNIDADES + C.DEPOSITO - C.DEPCOM) WHEN 0 THEN 1 ELSE SUM(C.UNIDADES + C.DEPOSITO - C.DEPCOM) END) As DIVISORPMCOM, ";
                        break;
                    case TipoCalculo.Lotes:
                        OpenStock += " Sum((L.UNIDADES + L.DEPOVEN - L.DEPOCOM) * C.PMCOM2) As PMCOM, ";
                        OpenStock += " (CASE SUM(L.UNIDADES + L.DEPOVEN - L.DEPOCOM) WHEN 0 THEN 1 ELSE SUM(L.UNIDADES + L.DEPOVEN - L.DEPOCOM) END) As DIVISORPMCOM, ";
                        break;
                }
            }

            OpenStock += " Max(A.COST_ULT1) as COST_ULT, ";

            OpenStock += " 0 as DEVOLPRO, ";

            // DEPCOM is reported for the date alongside INICIAL, which already subtracted it. The
            // column is 0 in Lotes mode.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    OpenStock += " Sum(C.P_DEPCOM) As DEPCOM ";
                    break;
                case TipoCalculo.Cajas:
                    OpenStock += " Sum(C.C_DEPCOM) As DEPCOM ";
                    break;
                case TipoCalculo.Recalculo:
                    OpenStock += " Sum(C.DEPCOM) As DEPCOM ";
                    break;
                case TipoCalculo.Lotes:
                    OpenStock += " 0 As DEPCOM "; //Si son lotes el deposito se controla dentro de c_depven
                    break;
            }
            OpenStock += " ,0 as COSTE ";
            OpenStock += CamposPeso + Environment.NewLine;
            OpenStock += " From " + DB.SQLDatabase("GESTION", "STOCKINI") + " C " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO=A.CODIGO " + Environment.NewLine +
             JoinLotes + " Where " + _PropertiesWhere("C", "C", "A", true, true, "ALMACEN", true, true) +
            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + //Ampliado para movimientos en Peso
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + //Ampliado para movimientos en Cajas
            " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + Environment.NewLine +
            " Group BY C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, C.FECHA " + GroupedByCol + " ) " + Environment.NewLine;


            //**************************************************************** Regularizado SI ***********************************
            if (Calcular_Lotes)
            {
                // The regularisation lot table is matched on warehouse, document, date and line,
                // with no period condition.
                JoinLotes = " INNER Join " + DB.SQLDatabase("LOTES", "LTREGUL") + " L On C.EMPRESA=L.EMPRESA" +
                " And C.ALMACEN=L.ALMACEN And C.DOCUMENTO=L.DOCUMENTO And C.FECHA=L.FECHA And C.LINIA=L.LINIA " + Environment.NewLine;
                GroupedByCol = " ,L.LOTE, L.UBICA, L.CADUCIDAD ";
            }
            string RegularizarSi = "(Select C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, C.FECHA " + GroupedByCol +
            ",  0 as INICIAL, " +
            " 0 as ENTRADAS, " +
            " 0 as SALIDAS, " +
            " 0 as DEPOSITO, " +
            " 0 as ALBAREGU, ";

            // The counted quantity goes to REGULARIZA. Because STOCKCERO is 1 on these rows,
            // LEVEL1 and LEVEL2 take it as the stock for the whole date.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    RegularizarSi += " SUM(C.PESO) As REGULARIZA, ";
                    break;
                case TipoCalculo.Cajas:
                    RegularizarSi += " SUM(C.CAJAS) As REGULARIZA, ";
                    break;
                case TipoCalculo.Recalculo:
                    RegularizarSi += " Sum(C.UNIDADES) As REGULARIZA, ";
                    break;
                case TipoCalculo.Lotes:
                    RegularizarSi += " Sum(L.UNIDADES) As REGULARIZA, ";
                    CamposPeso =
                    " ,0 as INICIAL_PESO, " +
                    " 0 as ENTRADAS_PESO, " +
                    " 0 As SALIDAS_PESO, " +
                    " 0 as DEPCOM_PESO, " +
                    " 0 as DEPOSITO_PESO, " +
                    " 0 as ALBAREGU_PESO, ";
                    CamposPeso += " Sum(L.PESO) As REGULARIZA_PESO, " +
                    " 0 as TRASP_ENT_PESO, " +
                    " 0 as TRASP_SAL_PESO, " +
                    " 0 As ENTRADA_PROD_PESO, " +
                    " 0 As SALIDA_PROD_PESO, " +
                    " 0 as ENTRADA_TRANS_PESO, " +
                    " 0 as SALIDA_TRANS_PESO, " +
                    " 0 as FINAL_PESO ";
                    break;
            }

            RegularizarSi += " 0 as TRASP_ENT, " +
            " 0 as TRASP_SAL, " +
            " 0 as ENTRADA_PROD, " +
            " 0 as SALIDA_PROD, " +
            " 0 as ENTRADA_TRANS, " +
            " 0 as SALIDA_TRANS, " +
            " 0 as MONTAJES, " +
            " 0 as FINAL, ";

            if (Nuevo_calculo)
            {
                switch (_TipoCalculo)
                {
                    case TipoCalculo.Peso:
                        RegularizarSi += " (CASE SUM(C.PESO) WHEN 0 THEN MAX(C.PMSTOCK) ELSE Sum(C.PESO * C.PMSTOCK) END) As COMPRA, ";
                        break;
                    case TipoCalculo.Cajas:
                        RegularizarSi += " (CASE SUM(C.CAJAS) WHEN 0 THEN MAX(C.PMSTOCK) ELSE Sum(C.CAJAS * C.PMSTOCK) END) As COMPRA, ";
                        break;
                    case TipoCalculo.Recalculo:
                        // COMPRA is the counted quantity × PMSTOCK, or MAX(PMSTOCK) under the new
                        // calculation when the quantity is 0. 12 units at PMSTOCK 5 give 60, which
                        // Consulta keeps as the date's COMPRA because STOCKCERO is 1.
                        RegularizarSi += " (CASE SUM(C.UNIDADES) WHEN 0 THEN MAX(C.PMSTOCK) ELSE Sum(C.UNIDADES * C.PMSTOCK) END) As COMPRA, ";
                        break;
                    case TipoCalculo.Lotes:
                        RegularizarSi += " (CASE SUM(L.UNIDADES) WHEN 0 THEN MAX(C.PMSTOCK) ELSE Sum(L.UNIDADES * C.PMSTOCK) END) As COMPRA, ";
                        break;
                }
            }
            else
            {
                switch (_TipoCalculo)
                {
                    case TipoCalculo.Peso:
                        RegularizarSi += " Sum(C.PESO * C.PMSTOCK) As COMPRA, ";
                        break;
                    case TipoCalculo.Cajas:
                        RegularizarSi += " Sum(C.CAJAS * C.PMSTOCK) As COMPRA, ";
                        break;
                    case TipoCalculo.Recalculo:
                        RegularizarSi += " Sum(C.UNIDADES * C.PMSTOCK) As COMPRA, ";
                        break;
                    case TipoCalculo.Lotes:
                        RegularizarSi += " Sum(L.UNIDADES * C.PMSTOCK) As COMPRA, ";
                        break;
                }
            }

            RegularizarSi += " 0 as COM_STOCK, " +
            " 0 as COM_REGU, " +
            " 0 as DEV_STOCK, " +
            " 0 as DEV_COMPRA, ";
            // STOCKCERO 1 is set only in this block. It drives every CASE on STOCKCERO in the
            // levels above and the MAX(STOCKCERO) in Consulta.
            RegularizarSi += " 0 As VENTA, " +  //Pueden ser importes o precios
            " 1 as STOCKCERO, ";


            if (Nuevo_calculo)
            {
                switch (_TipoCalculo)
                {
                    case TipoCalculo.Peso:
                        RegularizarSi += " Sum(C.PESO * C.PMCOM) / (CASE SUM(C.PESO) WHEN 0 THEN 1 ELSE SUM(C.PESO) END) As PMCOM, ";
                        break;
                    case TipoCalculo.Cajas:
                        RegularizarSi += " Sum(C.CAJAS * C.PMCOM) / (CASE SUM(C.CAJAS) WHEN 0 THEN 1 ELSE SUM(C.CAJAS) END) As PMCOM, ";
                        break;
                    case TipoCalculo.Recalculo:
                        // Same value-plus-divisor pattern as the opening stock, built from the
                        // regularisation rows' own PMCOM.
                        RegularizarSi += " (CASE SUM(C.UNIDADES) WHEN 0 THEN MAX(C.PMCOM) ELSE Sum(C.UNIDADES * C.PMCOM) END) As PMCOM, ";
                        RegularizarSi += " (CASE SUM(C.UNIDADES) WHEN 0 THEN 1 ELSE SUM(C.UNIDADES) END) As DIVISORPMCOM, ";
                        break;
                    case TipoCalculo.Lotes:
                        RegularizarSi += " (CASE SUM(L.UNIDADES) WHEN 0 THEN MAX(C.PMCOM) ELSE Sum(L.UNIDADES * C.PMCOM) END) As PMCOM, ";
                        RegularizarSi += " (CASE SUM(L.UNIDADES) WHEN 0 THEN 1 ELSE SUM(L.UNIDADES) END) As DIVISORPMCOM, ";
                        break;
                }
            }
            else
            {
                switch (_TipoCalculo)
                {
                    case TipoCalculo.Peso:
                        RegularizarSi += " Sum(C.PESO * C.PMCOM) / (CASE SUM(C.PESO) WHEN 0 THEN 1 ELSE SUM(C.PESO) END) As PMCOM, ";
                        break;
                    case TipoCalculo.Cajas:
                        RegularizarSi += " Sum(C.CAJAS * C.PMCOM) / (CASE SUM(C.CAJAS) WHEN 0 THEN 1 ELSE SUM(C.CAJAS) END) As PMCOM, ";
                        break;
                    case TipoCalculo.Recalculo:
                        RegularizarSi += " Sum(C.UNIDADES * C.PMCOM) As PMCOM, ";
                        RegularizarSi += " (CASE SUM(C.UNIDADES) WHEN 0 THEN 1 ELSE SUM(C.UNIDADES) END) As DIVISORPMCOM, ";
                        break;
                    case TipoCalculo.Lotes:
                        RegularizarSi += " Sum(L.UNIDADES * C.PMCOM) As PMCOM, ";
                        RegularizarSi += " (CASE SUM(L.UNIDADES) WHEN 0 THEN 1 ELSE SUM(L.UNIDADES) END) As DIVISORPMCOM, ";
                        break;
                }
            }

            RegularizarSi += " Max(A.COST_ULT1) as COST_ULT, ";
            RegularizarSi += " 0 as DEVOLPRO, " +
            " 0 as DEPCOM, " +
            " 0 as COSTE " + CamposPeso + Environment.NewLine +
            " From " + DB.SQLDatabase("GESTION", "REGULARI") + " C " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO=A.CODIGO " + Environment.NewLine +
             JoinLotes + " Where " + _PropertiesWhere("C", "C", "A", true, true, "ALMACEN", true, true) +
            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + //Ampliado para movimientos en Peso
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + //Ampliado para movimientos en Cajas
            " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + Environment.NewLine +
            " Group BY C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, C.FECHA " + GroupedByCol + " ) " + Environment.NewLine;


            //**************************************************************** Traspasos ****************************************************************
            if (Calcular_Lotes)
            {
                // The transfer-out branch groups by the lot's origin location, UBIORIG.
                JoinLotes = " Inner Join " + DB.SQLDatabase("LOTES", "LTALBTR") + " L On D.EMPRESA=L.EMPRESA And D.NUMERO=L.NUMERO And D.LINIA=L.LINIA And L.PERIODO = " + DB.SQLString(_pwc_Any) + Environment.NewLine;
                GroupedByCol = " ,L.LOTE, L.UBIORIG, L.CADUCIDAD ";
            }
            string TrOrigen = "";
            // In lots mode the conditional closes the lot columns with an alias and a comma;
            // without lots it adds only the comma before INICIAL.
            TrOrigen = "(Select C.ALMORIG As ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol + (string.IsNullOrWhiteSpace(GroupedByCol) ? ", " : " AS UBICA, ") +
            " 0 as INICIAL, " +
            " 0 as ENTRADAS, " +
            " 0 as SALIDAS, " +
            " 0 as DEPOSITO, " +
            " 0 as ALBAREGU, " +
            " 0 as REGULARIZA, " +
            " 0 as TRASP_ENT, ";
            // The transferred quantity is TRASP_SAL at the origin warehouse, ALMORIG.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    TrOrigen += " SUM(D.PESO) As TRASP_SAL, ";
                    break;
                case TipoCalculo.Cajas:
                    TrOrigen += " SUM(D.CAJAS) As TRASP_SAL, ";
                    break;
                case TipoCalculo.Recalculo:
                    TrOrigen += " Sum(D.UNIDADES) As TRASP_SAL, ";
                    break;
                case TipoCalculo.Lotes:
                    TrOrigen += " Sum(L.UNIDADES) As TRASP_SAL, ";
                    CamposPeso = " ,0 as INICIAL_PESO, " +
                    " 0 as ENTRADAS_PESO, " +
                    " 0 As SALIDAS_PESO, " +
                    " 0 as DEPCOM_PESO, " +
                    " 0 as DEPOSITO_PESO, " +
                    " 0 as ALBAREGU_PESO, " +
                    " 0 as REGULARIZA_PESO, " +
                    " 0 as TRASP_ENT_PESO, ";
                    CamposPeso += " Sum(L.PESO) As TRASP_SAL_PESO, " +
                    " 0 As ENTRADA_PROD_PESO, " +
                    " 0 As SALIDA_PROD_PESO, " +
                    " 0 as ENTRADA_TRANS_PESO, " +
                    " 0 as SALIDA_TRANS_PESO, " +
                    " 0 as FINAL_PESO ";
                    break;
            }
            TrOrigen += " 0 as ENTRADA_PROD, " +
            " 0 as SALIDA_PROD, " +
            " 0 as ENTRADA_TRANS, " +
            " 0 as SALIDA_TRANS, " +
            " 0 as MONTAJES, " +
            " 0 as FINAL, ";

            if (Nuevo_calculo)
            {
                switch (_TipoCalculo)
                {
                    case TipoCalculo.Peso:
                        // With the new calculation, the origin loses value: COMPRA is minus PMCOM
                        // × quantity. 3 units at PMCOM 4 give -12.
                        TrOrigen += " Sum(D.PMCOM * D.PESO * (-1)) As COMPRA, ";
                        break;
                    case TipoCalculo.Cajas:
                        TrOrigen += " Sum(D.PMCOM * D.CAJAS * (-1)) As COMPRA, ";
                        break;
                    case TipoCalculo.Recalculo:
                        TrOrigen += " Sum(D.PMCOM * D.UNIDADES * (-1)) As COMPRA, ";
                        break;
                    case TipoCalculo.Lotes:
                        TrOrigen += " Sum(D.PMCOM * L.UNIDADES * (-1)) As COMPRA, ";
                        break;
                }
                // DEV_STOCK and DEV_COMPRA count lines with positive units as negative returns;
                // this branch leaves VENTA at 0.
                TrOrigen += " 0 as COM_STOCK, " +
                " 0 as COM_REGU, " +
                " Sum((CASE WHEN D.UNIDADES > 0 THEN D.UNIDADES * (-1) ELSE 0 END)) as DEV_STOCK, " +
                " Sum(D.PMCOM * (CASE WHEN D.UNIDADES > 0 THEN D.UNIDADES * (-1) ELSE 0 END)) as DEV_COMPRA, " +
                " 0 as VENTA, "; //Pueden ser importes o precios
            }
            else
            {
                TrOrigen += " 0 as COMPRA, " +
                " 0 as COM_STOCK, " +
                " 0 as DEV_STOCK, " +
                " 0 as DEV_COMPRA, " +
                " 0 as COM_REGU, ";
                // The older calculation records the transfer's value as VENTA at the origin and
                // leaves COMPRA at 0.
                switch (_TipoCalculo)
                {
                    case TipoCalculo.Peso:
                        TrOrigen += " Sum(D.PMCOM * D.PESO) As VENTA, ";
                        break;
                    case TipoCalculo.Cajas:
                        TrOrigen += " Sum(D.PMCOM * D.CAJAS) As VENTA, ";
                        break;
                    case TipoCalculo.Recalculo:
                        TrOrigen += " Sum(D.PMCOM * D.UNIDADES) As VENTA, ";
                        break;
                    case TipoCalculo.Lotes:
                        TrOrigen += " Sum(D.PMCOM * L.UNIDADES) As VENTA, ";
                        break;
                }
            }
            TrOrigen += " 0 as STOCKCERO, ";
            if (Nuevo_calculo)
            {
                // PMCOM is minus PMCOM × D.UNIDADES in every mode, and its divisor is minus the
                // units, or 1 when they net to 0.
                TrOrigen += " Sum(D.PMCOM * D.UNIDADES * (-1)) as PMCOM, ";
                TrOrigen += " (CASE Sum(D.UNIDADES*(-1)) WHEN 0 THEN 1 ELSE SUM(D.UNIDADES*(-1)) END) as DIVISORPMCOM, ";
            }
            else
            {
                TrOrigen += " 0 as PMCOM, ";
                TrOrigen += " 0 as DIVISORPMCOM, ";
            }
            // ALMORIG is passed where other blocks pass ALMACEN, so the warehouse filter applies
            // to the origin.
            TrOrigen += " Max(A.COST_ULT1) as COST_ULT, " +
            " 0 as DEVOLPRO, " +
            " 0 as DEPCOM, " +
            " 0 as COSTE " + CamposPeso +
            " From " + DB.SQLDatabase("GESTION", "C_ALBATR") + " C " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBATR") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " + Environment.NewLine +
             JoinLotes + " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMORIG", true, true) +
             (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + //Ampliado para movimientos en Peso
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + //Ampliado para movimientos en Cajas
            " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + Environment.NewLine +
            " Group BY C.ALMORIG, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol + " ) " + Environment.NewLine;


            if (Calcular_Lotes)
            {
                JoinLotes = " Inner Join " + DB.SQLDatabase("LOTES", "LTALBTR") + " L On D.EMPRESA=L.EMPRESA And D.NUMERO=L.NUMERO And D.LINIA=L.LINIA And L.PERIODO = " + DB.SQLString(_pwc_Any) + Environment.NewLine;
                // The transfer-in branch reads the same lot table but groups by the destination
                // location, UBIDEST.
                GroupedByCol = " ,L.LOTE, L.UBIDEST, L.CADUCIDAD ";
            }
            string TrDestino = "";
            // The branch is keyed on ALMDEST, so the same document adds TRASP_ENT at the
            // destination.
            TrDestino = "(Select C.ALMDEST As ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol + (string.IsNullOrWhiteSpace(GroupedByCol) ? ", " : " AS UBICA, ") +
            " 0 as INICIAL, " +
            " 0 as ENTRADAS, " +
            " 0 as SALIDAS, " +
            " 0 as DEPOSITO, " +
            " 0 as ALBAREGU, " +
            " 0 as REGULARIZA, ";
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    TrDestino += " SUM(D.PESO) As TRASP_ENT, ";
                    break;
                case TipoCalculo.Cajas:
                    TrDestino += " SUM(D.CAJAS) As TRASP_ENT, ";
                    break;
                case TipoCalculo.Recalculo:
                    TrDestino += " Sum(D.UNIDADES) As TRASP_ENT, ";
                    break;
                case TipoCalculo.Lotes:
                    TrDestino += " Sum(L.UNIDADES) As TRASP_ENT, ";
                    CamposPeso = " ,0 as INICIAL_PESO, " +
                    " 0 as ENTRADAS_PESO, " +
                    " 0 As SALIDAS_PESO, " +
                    " 0 as DEPCOM_PESO, " +
                    " 0 as DEPOSITO_PESO, " +
                    " 0 as ALBAREGU_PESO, " +
                    " 0 as REGULARIZA_PESO, ";
                    CamposPeso += " Sum(L.PESO) As TRASP_ENT_PESO, " +
                    " 0 as TRASP_SAL_PESO, " +
                    " 0 As ENTRADA_PROD_PESO, " +
                    " 0 As SALIDA_PROD_PESO, " +
                    " 0 as ENTRADA_TRANS_PESO, " +
                    " 0 as SALIDA_TRANS_PESO, " +
                    " 0 as FINAL_PESO ";
                    break;
            }
            TrDestino += " 0 as TRASP_SAL, " +
            " 0 as ENTRADA_PROD, " +
            " 0 as SALIDA_PROD, " +
            " 0 as ENTRADA_TRANS, " +
            " 0 as SALIDA_TRANS, " +
            " 0 as MONTAJES, " +
            " 0 as FINAL, ";
            // The destination receives value in both calculations: COMPRA is PMCOM × quantity.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    TrDestino += " Sum(D.PMCOM * D.PESO) As COMPRA, ";
                    break;
                case TipoCalculo.Cajas:
                    TrDestino += " Sum(D.PMCOM * D.CAJAS) As COMPRA, ";
                    break;
                case TipoCalculo.Recalculo:
                    TrDestino += " Sum(D.PMCOM * D.UNIDADES) As COMPRA, ";
                    break;
                case TipoCalculo.Lotes:
                    TrDestino += " Sum(D.PMCOM * L.UNIDADES) As COMPRA, ";
                    break;
            }
            TrDestino += " 0 as COM_STOCK, " +
            " 0 as COM_REGU, " +
            " 0 as DEV_STOCK, " +
            " 0 as DEV_COMPRA, " +
            " 0 as VENTA, " + //Pueden ser importes o precios
            " 0 as STOCKCERO, ";

            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    TrDestino += " Sum(D.PMCOM * D.PESO) As PMCOM, ";
                    break;
                case TipoCalculo.Cajas:
                    TrDestino += " Sum(D.PMCOM * D.CAJAS) As PMCOM, ";
                    break;
                case TipoCalculo.Recalculo:
                    TrDestino += " Sum(D.PMCOM * D.UNIDADES) As PMCOM, ";
                    TrDestino += " (CASE SUM(D.UNIDADES) WHEN 0 THEN 1 ELSE SUM(D.UNIDADES) END) AS DIVISORPMCOM, ";
                    break;
                case TipoCalculo.Lotes:
                    TrDestino += " Sum(D.PMCOM * L.UNIDADES) As PMCOM, ";
                    TrDestino += " (CASE SUM(L.UNIDADES) WHEN 0 THEN 1 ELSE SUM(L.UNIDADES) END) AS DIVISORPMCOM, ";
                    break;
            }
            // ALMDEST is passed to _PropertiesWhere, so the warehouse filter applies to the
            // destination.
            TrDestino += " Max(A.COST_ULT1) as COST_ULT, " +
            " 0 as DEVOLPRO, " +
            " 0 as DEPCOM, " +
            " 0 as COSTE " + CamposPeso + Environment.NewLine +
            " From " + DB.SQLDatabase("GESTION", "C_ALBATR") + " C " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBATR") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " + Environment.NewLine +
             JoinLotes + " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMDEST", true, true) +
            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + //Ampliado para movimientos en Peso
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + //Ampliado para movimientos en Cajas
            " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + Environment.NewLine +
            " Group BY C.ALMDEST, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol + " ) " + Environment.NewLine;


            //**************************************************************Transformados**********************************

            if (Calcular_Lotes)
            {
                // This lot table is matched on the line's LINEA against the lot's LINIA.
                JoinLotes = " Inner Join " + DB.SQLDatabase("LOTES", "LTDTRAN") + " L On D.EMPRESA=L.EMPRESA And D.NUMERO=L.NUMERO And D.LINEA=L.LINIA And L.PERIODO = " + DB.SQLString(_pwc_Any) + Environment.NewLine;
                GroupedByCol = " ,L.LOTE, L.UBICA, L.CADUCIDAD ";
            }

            // Warehouse and article come from the detail D_TRANS row, and the date from the
            // C_TRANS header.
            string Transformado = "(Select D.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol +
            ",  0 as INICIAL, " +
            " 0 as ENTRADAS, " +
            " 0 as SALIDAS, " +
            " 0 as DEPOSITO, " +
            " 0 as ALBAREGU, " +
             " 0 as REGULARIZA, " +
            " 0 as TRASP_ENT, " +
            " 0 as TRASP_SAL, " +
            " 0 as ENTRADA_PROD, " +
            " 0 as SALIDA_PROD, ";

            // The map holds one entry, keyed "0". DB.SQLCase receives it together with the column
            // and a default fragment, and its result fills the ENTRADA_TRANS position.
            Dictionary<string, string> _sqlCase = new Dictionary<string, string>();
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    _sqlCase.Add("0", " SUM(D.ENTRADA * CAST([master].dbo.val(A.PESO) as decimal)) As ENTRADA_TRANS, ");
                    Transformado += DB.SQLCase("D.PESO", _sqlCase, " SUM(D.PESO) As ENTRADA_TRANS, ");
                    break;
                case TipoCalculo.Cajas:
                    _sqlCase.Add("0", " 0 As ENTRADA_TRANS, ");
                    // The default fragment divides ENTRADA by UNICAJA. Cajas mode also adds the
                    // A.UNICAJA != 0 condition, which removes those articles from this block.
                    Transformado += DB.SQLCase("D.CAJAS", _sqlCase, " SUM(D.ENTRADA / A.UNICAJA) As ENTRADA_TRANS, ");
                    break;
                case TipoCalculo.Recalculo:
                    Transformado += " Sum(D.ENTRADA) As ENTRADA_TRANS, ";
                    break;
                case TipoCalculo.Lotes:
                    Transformado += " Sum(L.UNIDADES) As ENTRADA_TRANS, ";
                    CamposPeso = " ,0 as INICIAL_PESO, " +
                    " 0 as ENTRADAS_PESO, " +
                    " 0 As SALIDAS_PESO, " +
                    " 0 as DEPCOM_PESO, " +
                    " 0 as DEPOSITO_PESO, " +
                    " 0 as ALBAREGU_PESO, " +
                    " 0 as REGULARIZA_PESO, " +
                    " 0 as TRASP_ENT_PESO, " +
                    " 0 as TRASP_SAL_PESO, " +
                    " 0 As ENTRADA_PROD_PESO, " +
                    " 0 As SALIDA_PROD_PESO, ";
                    CamposPeso += " Sum(L.PESO) As ENTRADA_TRANS_PESO, " +
                    " 0 as SALIDA_TRANS_PESO, " +
                    " 0 as FINAL_PESO ";
                    break;
            }

            Transformado += " 0 as SALIDA_TRANS, " +
            " 0 as MONTAJES, " +
            " 0 as FINAL, ";

            // COMPRA is PC × quantity, so transformed entries add value the way purchases do.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    Transformado += " Sum(D.PC * D.PESO) As COMPRA, ";
                    break;
                case TipoCalculo.Cajas:
                    Transformado += " Sum(D.PC * D.CAJAS) As COMPRA, ";
                    break;
                case TipoCalculo.Recalculo:
                    Transformado += " Sum(D.PC * D.ENTRADA) As COMPRA, ";
                    break;
                case TipoCalculo.Lotes:
                    Transformado += " Sum(D.PC * L.UNIDADES) As COMPRA, ";
                    break;
            }
            Transformado += " 0 as COM_STOCK, " +
            " 0 as COM_REGU, " +
            " 0 as DEV_STOCK, " +
            " 0 as DEV_COMPRA, " +
            " 0 as VENTA, " + //Pueden ser importes o precios
            " 0 as STOCKCERO, ";

            // Peso and Cajas divide PMCOM here; Recalculo and Lotes leave the division to Consulta
            // through DIVISORPMCOM.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    Transformado += " Sum(D.PC * D.PESO) / (CASE SUM(D.PESO) WHEN 0 THEN 1 ELSE SUM(D.PESO) END) As PMCOM, ";
                    break;
                case TipoCalculo.Cajas:
                    Transformado += " Sum(D.PC * D.CAJAS) / (CASE SUM(D.CAJAS) WHEN 0 THEN 1 ELSE SUM(D.CAJAS) END) As PMCOM, ";
                    break;
                case TipoCalculo.Recalculo:
                    Transformado += " Sum(D.PC * D.ENTRADA) As PMCOM, ";
                    Transformado += " (CASE SUM(D.ENTRADA) WHEN 0 THEN 1 ELSE SUM(D.ENTRADA) END) As DIVISORPMCOM, ";
                    break;
                case TipoCalculo.Lotes:
                    Transformado += " Sum(D.PC * L.UNIDADES) As PMCOM, ";
                    Transformado += " (CASE SUM(L.UNIDADES) WHEN 0 THEN 1 ELSE SUM(L.UNIDADES) END) As DIVISORPMCOM, ";
                    break;
            }

            Transformado += " Max(A.COST_ULT1) as COST_ULT, ";
            // Only documents with ACABADO true and a header date in the period are counted.
            Transformado += " 0 as DEVOLPRO, " +
            " 0 as DEPCOM, " +
            " 0 as COSTE " + CamposPeso +
            " From " + DB.SQLDatabase("GESTION", "C_TRANS") + " C " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "D_TRANS") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " + Environment.NewLine +
            JoinLotes + " Where " + _PropertiesWhere("D", "D", "A", true, true, "ALMACEN", true, true) +
            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + //Ampliado para movimientos en Peso
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + //Ampliado para movimientos en Cajas
            " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + Environment.NewLine +
            " And C.ACABADO = " + DB.SQLString(true) +
            " Group BY D.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, C.FECHA " + GroupedByCol + " ) " + Environment.NewLine;


            //**************************************************************** Producción ****************************************************************
            if (Calcular_Lotes)
            {
                // The lot table is matched on the header's EMPRESA, NUMERO and LINIA.
                JoinLotes = " Inner Join " + DB.SQLDatabase("LOTES", "LTCTRAN") + " L On C.EMPRESA=L.EMPRESA And C.NUMERO=L.NUMERO And C.LINIA=L.LINIA And L.PERIODO = " + DB.SQLString(_pwc_Any) + Environment.NewLine;
                GroupedByCol = " ,L.LOTE, L.UBICA, L.CADUCIDAD ";
            }
            // This block reads C_TRANS headers alone and records their SALIDA as SALIDA_TRANS.
            string ProdOrigen = "(Select C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, C.FECHA " + GroupedByCol +
            ",  0 as INICIAL, " +
            " 0 as ENTRADAS, " +
            " 0 as SALIDAS, " +
            " 0 as DEPOSITO, " +
            " 0 as ALBAREGU, " +
            " 0 as REGULARIZA, " +
            " 0 as TRASP_ENT, " +
            " 0 as TRASP_SAL, " +
            " 0 as ENTRADA_PROD, " +
            " 0 as SALIDA_PROD, " +
            " 0 as ENTRADA_TRANS, ";


            // A new map is created for each block, because Dictionary.Add throws on a key already
            // present and "0" was added above.
            _sqlCase = new Dictionary<string, string>();
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    _sqlCase.Add("0", " SUM(C.SALIDA * CAST([master].dbo.val(A.PESO) as decimal)) As SALIDA_TRANS, ");
                    ProdOrigen += DB.SQLCase("D.PESO", _sqlCase, " SUM(D.PESO) As SALIDA_TRANS, ");
                    break;
                case TipoCalculo.Cajas:
                    _sqlCase.Add("0", " 0 As SALIDA_TRANS, ");
                    ProdOrigen += DB.SQLCase("D.CAJAS", _sqlCase, " SUM(C.SALIDA / A.UNICAJA) As SALIDA_TRANS, ");
                    break;
                case TipoCalculo.Recalculo:
                    ProdOrigen += " Sum(C.SALIDA) As SALIDA_TRANS, ";
                    break;
                case TipoCalculo.Lotes:
                    ProdOrigen += " Sum(L.UNIDADES) As SALIDA_TRANS, ";
                    CamposPeso = " ,0 as INICIAL_PESO, " +
                    " 0 as ENTRADAS_PESO, " +
                    " 0 As SALIDAS_PESO, " +
                    " 0 as DEPCOM_PESO, " +
                    " 0 as DEPOSITO_PESO, " +
                    " 0 as ALBAREGU_PESO, " +
                    " 0 as REGULARIZA_PESO, " +
                    " 0 as TRASP_ENT_PESO, " +
                    " 0 as TRASP_SAL_PESO, " +
                    " 0 As ENTRADA_PROD_PESO, " +
                    " 0 As SALIDA_PROD_PESO, " +
                    " 0 as ENTRADA_TRANS_PESO, ";
                    CamposPeso += " Sum(L.PESO) As SALIDA_TRANS_PESO, " +
                    " 0 as FINAL_PESO ";
                    break;
            }

            ProdOrigen += " 0 as MONTAJES, " +
            " 0 as FINAL, " +
            " 0 as COMPRA, " +
            " 0 as COM_STOCK, " +
            " 0 as COM_REGU, " +
            " 0 as DEV_STOCK, " +
            " 0 as DEV_COMPRA, ";

            // The outgoing article is valued at PC × quantity in VENTA, and COSTE is PC × SALIDA
            // in every mode.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    ProdOrigen += " Sum(C.PC * C.PESO) As VENTA, ";
                    break;
                case TipoCalculo.Cajas:
                    ProdOrigen += " Sum(C.PC * C.CAJAS) As VENTA, ";
                    break;
                case TipoCalculo.Recalculo:
                    ProdOrigen += " Sum(C.PC * C.SALIDA) As VENTA, ";
                    break;
                case TipoCalculo.Lotes:
                    ProdOrigen += " Sum(C.PC * L.UNIDADES) As VENTA, ";
                    break;
            }
            ProdOrigen += " 0 as STOCKCERO, " +
            " 0 as PMCOM, " +
            " 0 as DIVISORPMCOM, " +
            " Max(A.COST_ULT1) as COST_ULT, " +
            " 0 as DEVOLPRO, " +
            " 0 as DEPCOM, " +
            " Sum(C.PC * C.SALIDA) as COSTE " + CamposPeso + Environment.NewLine +
            " From " + DB.SQLDatabase("GESTION", "C_TRANS") + " C " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO=A.CODIGO " + Environment.NewLine +
             JoinLotes + " Where " + _PropertiesWhere("C", "C", "A", true, true, "ALMACEN", true, true) +
            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + //Ampliado para movimientos en Peso
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + //Ampliado para movimientos en Cajas
            " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + Environment.NewLine +
            " Group BY C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, C.FECHA " + GroupedByCol + " ) " + Environment.NewLine;

            if (Calcular_Lotes)
            {
                // The production lot table is matched on company and number only, so every lot row
                // of a document joins each of its headers.
                JoinLotes = " Inner Join " + DB.SQLDatabase("LOTES", "LTCPROD") + " L On C.EMPRESA=L.EMPRESA And C.NUMERO=L.NUMERO And L.PERIODO = " + DB.SQLString(_pwc_Any) + Environment.NewLine;
                GroupedByCol = " ,L.LOTE, L.UBICA, L.CADUCIDAD ";
            }
            // F_ACABADO serves as the movement date, so output counts on the date it was finished.
            string ProdDestino = "(Select C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, C.F_ACABADO AS FECHA " + GroupedByCol +
            ",  0 as INICIAL, " +
            " 0 as ENTRADAS, " +
            " 0 as SALIDAS, " +
            " 0 as DEPOSITO, " +
            " 0 as ALBAREGU, " +
            " 0 as REGULARIZA, " +
            " 0 as TRASP_ENT, " +
            " 0 as TRASP_SAL, ";

            _sqlCase = new Dictionary<string, string>();
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    _sqlCase.Add("0", " SUM(C.ENTRADA * CAST([master].dbo.val(A.PESO) as decimal)) As ENTRADA_PROD, ");
                    ProdDestino += DB.SQLCase("C.PESO", _sqlCase, " SUM(C.PESO) As ENTRADA_PROD, ");
                    break;
                case TipoCalculo.Cajas:
                    _sqlCase.Add("0", " 0 As ENTRADA_PROD, ");
                    ProdDestino += DB.SQLCase("C.CAJAS", _sqlCase, " SUM(C.ENTRADA / A.UNICAJA) As ENTRADA_PROD, ");
                    break;
                case TipoCalculo.Recalculo:
                    ProdDestino += " Sum(C.ENTRADA) As ENTRADA_PROD, ";
                    break;
                case TipoCalculo.Lotes:
                    ProdDestino += " Sum(L.UNIDADES) As ENTRADA_PROD, ";
                    CamposPeso = " ,0 as INICIAL_PESO, " +
                    " 0 as ENTRADAS_PESO, " +
                    " 0 As SALIDAS_PESO, " +
                    " 0 as DEPCOM_PESO, " +
                    " 0 as DEPOSITO_PESO, " +
                    " 0 as ALBAREGU_PESO, " +
                    " 0 as REGULARIZA_PESO, " +
                    " 0 as TRASP_ENT_PESO, " +
                    " 0 as TRASP_SAL_PESO, ";
                    CamposPeso += " Sum(L.PESO) As ENTRADA_PROD_PESO, " +
                    " 0 As SALIDA_PROD_PESO, " +
                    " 0 as ENTRADA_TRANS_PESO, " +
                    " 0 as SALIDA_TRANS_PESO, " +
                    " 0 as FINAL_PESO ";
                    break;
            }
            ProdDestino += " 0 as SALIDA_PROD, " +
            " 0 as ENTRADA_TRANS, " +
            " 0 as SALIDA_TRANS, " +
            " 0 as MONTAJES, " +
            " 0 as FINAL, ";

            // The produced article enters with value PMCOM × quantity.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    ProdDestino += " Sum(C.PMCOM * C.PESO) As COMPRA, ";
                    break;
                case TipoCalculo.Cajas:
                    ProdDestino += " Sum(C.PMCOM * C.CAJAS) As COMPRA, ";
                    break;
                case TipoCalculo.Recalculo:
                    ProdDestino += " Sum(C.PMCOM * C.ENTRADA) As COMPRA, ";
                    break;
                case TipoCalculo.Lotes:
                    ProdDestino += " Sum(C.PMCOM * L.UNIDADES) As COMPRA, ";
                    break;
            }
            ProdDestino += " 0 as COM_STOCK, " +
            " 0 as COM_REGU, " +
            " 0 as DEV_STOCK, " +
            " 0 as DEV_COMPRA, " +
            " 0 as VENTA, " + //Pueden ser importes o precios
            " 0 as STOCKCERO, ";

            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    ProdDestino += " Sum(C.PMCOM * C.PESO) As PMCOM, ";
                    break;
                case TipoCalculo.Cajas:
                    ProdDestino += " Sum(C.PMCOM * C.CAJAS) As PMCOM, ";
                    break;
                case TipoCalculo.Recalculo:
                    ProdDestino += " Sum(C.PMCOM * C.ENTRADA) As PMCOM, ";
                    ProdDestino += " (CASE SUM(C.ENTRADA) WHEN 0 THEN 1 ELSE SUM(C.ENTRADA) END) as DIVISORPMCOM, ";
                    break;
                case TipoCalculo.Lotes:
                    ProdDestino += " Sum(C.PMCOM * L.UNIDADES) As PMCOM, ";
                    ProdDestino += " (CASE SUM(L.UNIDADES) WHEN 0 THEN 1 ELSE SUM(L.UNIDADES) END) as DIVISORPMCOM, ";
                    break;
            }
            // Only documents with ACABADO true and a finish date inside the period count.
            ProdDestino += " Max(A.COST_ULT1) as COST_ULT, " +
            " 0 as DEVOLPRO, " +
            " 0 as DEPCOM, " +
            " 0 as COSTE " + CamposPeso + Environment.NewLine +
            " From " + DB.SQLDatabase("GESTION", "C_PROD") + " C " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO=A.CODIGO " + Environment.NewLine +
            JoinLotes + " Where " + _PropertiesWhere("C", "C", "A", true, true, "ALMACEN", true, true) +
            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + //Ampliado para movimientos en Peso
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + //Ampliado para movimientos en Cajas
            " And C.F_ACABADO >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.F_ACABADO <= " + DB.SQLString(_pwd_PeriodoFin) +
            " And C.ACABADO = " + DB.SQLString(true) + Environment.NewLine +
            " Group BY C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, C.F_ACABADO " + GroupedByCol + " ) " + Environment.NewLine;


            //**************************************************************** ProdCosteDirecto ****************************************************************
            if (Calcular_Lotes)
            {
                JoinLotes = " Inner Join " + DB.SQLDatabase("LOTES", "LTDPROD") + " L On D.EMPRESA=L.EMPRESA And D.NUMERO=L.NUMERO And D.LINEA=L.LINIA And L.PERIODO = " + DB.SQLString(_pwc_Any) + Environment.NewLine;
                GroupedByCol = " ,L.LOTE, L.UBICA, L.CADUCIDAD ";
            }
            string ProdCosteDirecto = "";

            string CondicionCDP = "";

            // When any of these three production flags is set, the detail's own FECHA and ACABADO
            // are used; otherwise the header's F_ACABADO and ACABADO. The same test is repeated
            // below for the date range and the grouping, so all three places stay in step.
            if (_pwl_ewProduc || _pwl_Modif_Produc_Stock_Detalle || _pwl_Modif_Produc_Consumir)
            {
                // CondicionCDP is the alias letter whose ACABADO column is tested.
                CondicionCDP = "D";
                ProdCosteDirecto = "(Select D.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, " + " D.FECHA " + " AS FECHA " + GroupedByCol +
                    ",  0 as INICIAL, " +
                    " 0 as ENTRADAS, " +
                    " 0 as SALIDAS, " +
                    " 0 as DEPOSITO, " +
                    " 0 as ALBAREGU, " +
                    " 0 as REGULARIZA, " +
                    " 0 as TRASP_ENT, " +
                    " 0 as TRASP_SAL, " +
                    " 0 as ENTRADA_PROD, ";
            }
            else
            {
                CondicionCDP = "C";
                ProdCosteDirecto = "(Select D.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, " + " C.F_ACABADO " + " AS FECHA " + GroupedByCol +
                    ",  0 as INICIAL, " +
                    " 0 as ENTRADAS, " +
                    " 0 as SALIDAS, " +
                    " 0 as DEPOSITO, " +
                    " 0 as ALBAREGU, " +
                    " 0 as REGULARIZA, " +
                    " 0 as TRASP_ENT, " +
                    " 0 as TRASP_SAL, " +
                    " 0 as ENTRADA_PROD, ";
            }


            // A fresh map for this block, for the same duplicate-key reason as above.
            _sqlCase = new Dictionary<string, string>();
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    _sqlCase.Add("0", " SUM(D.SALIDA * CAST([master].dbo.val(A.PESO) as decimal)) As SALIDA_PROD, ");
                    ProdCosteDirecto += DB.SQLCase("D.PESO", _sqlCase, " SUM(D.PESO) As SALIDA_PROD, ");
                    break;
                case TipoCalculo.Cajas:
                    _sqlCase.Add("0", " 0 As SALIDA_PROD, ");
                    ProdCosteDirecto += DB.SQLCase("D.CAJAS", _sqlCase, " SUM(D.SALIDA / A.UNICAJA) As SALIDA_PROD, ");
                    break;
                case TipoCalculo.Recalculo:
                    ProdCosteDirecto += " Sum(D.SALIDA) As SALIDA_PROD, ";
                    break;
                case TipoCalculo.Lotes:
                    ProdCosteDirecto += " Sum(L.UNIDADES) As SALIDA_PROD, ";
                    CamposPeso = " ,0 as INICIAL_PESO, " +
                    " 0 as ENTRADAS_PESO, " +
                    " 0 As SALIDAS_PESO, " +
                    " 0 as DEPCOM_PESO, " +
                    " 0 as DEPOSITO_PESO, " +
                    " 0 as ALBAREGU_PESO, " +
                    " 0 as REGULARIZA_PESO, " +
                    " 0 as TRASP_ENT_PESO, " +
                    " 0 as TRASP_SAL_PESO, " +
                    " 0 As ENTRADA_PROD_PESO, ";
                    CamposPeso += " Sum(L.PESO) As SALIDA_PROD_PESO, " +
                    " 0 as ENTRADA_TRANS_PESO, " +
                    " 0 as SALIDA_TRANS_PESO, " +
                    " 0 as FINAL_PESO ";
                    break;
            }
            ProdCosteDirecto += " 0 as ENTRADA_TRANS, " +
            " 0 as SALIDA_TRANS, " +
            " 0 as MONTAJES, " +
            " 0 as FINAL, " +
            " 0 as COMPRA, " +
            " 0 as COM_STOCK, " +
            " 0 as COM_REGU, " +
            " 0 as DEV_STOCK, " +
            " 0 as DEV_COMPRA, ";

            // The consumed article is valued at COSTE × quantity in VENTA; COSTE is SALIDA ×
            // COSTE.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    ProdCosteDirecto += " Sum(D.COSTE * D.PESO) As VENTA, ";
                    break;
                case TipoCalculo.Cajas:
                    ProdCosteDirecto += " Sum(D.COSTE * D.CAJAS) As VENTA, ";
                    break;
                case TipoCalculo.Recalculo:
                    ProdCosteDirecto += " Sum(D.COSTE * D.SALIDA) As VENTA, ";
                    break;
                case TipoCalculo.Lotes:
                    ProdCosteDirecto += " Sum(D.COSTE * L.UNIDADES) As VENTA, ";
                    break;
            }
            ProdCosteDirecto += " 0 as STOCKCERO, " +
            " 0 as PMCOM, " +
            " 0 as DIVISORPMCOM, " +
            " Max(A.COST_ULT1) as COST_ULT, " +
            " 0 as DEVOLPRO, " +
            " 0 as DEPCOM, " +
            " SUM(D.SALIDA * D.COSTE) as COSTE " + CamposPeso + Environment.NewLine +
            " From " + DB.SQLDatabase("GESTION", "C_PROD") + " C " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "D_PROD") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " + Environment.NewLine +
            JoinLotes + " Where " + _PropertiesWhere("D", "D", "A", true, true, "ALMACEN", true, true) +
            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + //Ampliado para movimientos en Peso
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + //Ampliado para movimientos en Cajas
            " And "  + CondicionCDP + ".ACABADO = " + DB.SQLString(true) +
            " And " + (_pwl_ewProduc || _pwl_Modif_Produc_Stock_Detalle || _pwl_Modif_Produc_Consumir ? " D.FECHA " : " C.F_ACABADO ") + " >= " + DB.SQLString(_pwd_PeriodoIni) +
            " And " + (_pwl_ewProduc || _pwl_Modif_Produc_Stock_Detalle || _pwl_Modif_Produc_Consumir ? " D.FECHA " : " C.F_ACABADO ") + " <= " + DB.SQLString(_pwd_PeriodoFin) +
            Environment.NewLine +
            " Group BY D.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, " +
            (_pwl_ewProduc || _pwl_Modif_Produc_Stock_Detalle || _pwl_Modif_Produc_Consumir ? " D.FECHA " : " C.F_ACABADO ") +
            GroupedByCol +
            " ) " + Environment.NewLine;


            //**************************************************************** Montajes ****************************************************************
            if (Calcular_Lotes)
            {
                // MODELO rows have no lot or location, so in lots mode they get empty LOTE and
                // UBICA and the MONTAJE date as CADUCIDAD.
                GroupedByCol = " ,'' AS LOTE, '' AS UBICA, MODELO.MONTAJE AS CADUCIDAD ";
            }

            // First branch: component units of MODELO rows with an empty CODEMP count as MONTAJES,
            // with empty size and colour, on the MONTAJE date in the ALMAINI warehouse.
            string ProdCosteDirectoMonBomb =
            "(Select MODELO.ALMAINI AS ALMACEN, COSTEMOD.ARTICULO, '' AS TALLA, '' AS COLOR, MODELO.MONTAJE AS FECHA " + GroupedByCol +
            ",  0 as INICIAL, " +
            " 0 as ENTRADAS, " +
            " 0 as SALIDAS, " +
            " 0 as DEPOSITO, " +
            " 0 as ALBAREGU, " +
            " 0 As REGULARIZA, ";

            // All weight columns are zero in these branches; they are listed only so the union
            // lines up in Lotes mode.
            if (_TipoCalculo == TipoCalculo.Lotes)
            {
                CamposPeso = " ,0 as INICIAL_PESO, " +
                " 0 as ENTRADAS_PESO, " +
                " 0 As SALIDAS_PESO, " +
                " 0 as DEPCOM_PESO, " +
                " 0 as DEPOSITO_PESO, " +
                " 0 as ALBAREGU_PESO, " +
                " 0 As REGULARIZA_PESO, " +
                " 0 as TRASP_ENT_PESO, " +
                " 0 as TRASP_SAL_PESO, " +
                " 0 As ENTRADA_PROD_PESO, " +
                " 0 As SALIDA_PROD_PESO, " +
                " 0 as ENTRADA_TRANS_PESO, " +
                " 0 as SALIDA_TRANS_PESO, " +
                " 0 as FINAL_PESO ";
            }

            ProdCosteDirectoMonBomb += " 0 as TRASP_ENT, " +
            " 0 as TRASP_SAL, " +
            " 0 as ENTRADA_PROD, " +
            " 0 as SALIDA_PROD, " +
            " 0 as ENTRADA_TRANS, " +
            " 0 as SALIDA_TRANS, " +
            " SUM(COSTEMOD.UNIDADES) as MONTAJES, " +
            " 0 as FINAL, ";
            ProdCosteDirectoMonBomb += " 0 As COMPRA, " +
            " 0 as COM_STOCK, " +
            " 0 as COM_REGU, " +
            " 0 as DEV_STOCK, " +
            " 0 as DEV_COMPRA, ";
            ProdCosteDirectoMonBomb += " 0 As VENTA, " +
            " 0 as STOCKCERO, ";
            ProdCosteDirectoMonBomb += " 0 As PMCOM, ";
            ProdCosteDirectoMonBomb += " 0 As DIVISORPMCOM, ";
            ProdCosteDirectoMonBomb += " Max(A.COST_ULT1) as COST_ULT, ";
            ProdCosteDirectoMonBomb += " 0 as DEVOLPRO, " +
            " 0 as DEPCOM, " +
            " 0 as COSTE " + CamposPeso + Environment.NewLine +
            " From " + DB.SQLDatabase("COMUNES", "modelo") + " MODELO " + Environment.NewLine +
            " INNER JOIN " + DB.SQLDatabase("COMUNES", "costemod") + " COSTEMOD ON MODELO.codigo = COSTEMOD.modelo AND MODELO.CODEMP = '' " + Environment.NewLine +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On COSTEMOD.ARTICULO=A.CODIGO " + Environment.NewLine +
            " Where " + _PropertiesWhereMontajes("MODELO", "COSTEMOD", "A", true, true, "ALMACEN") +
            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + //Ampliado para movimientos en Peso
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + //Ampliado para movimientos en Cajas
            " And MODELO.MONTAJE >= " + DB.SQLString(_pwd_PeriodoIni) +
            " And MODELO.MONTAJE <= " + DB.SQLString(_pwd_PeriodoFin) + Environment.NewLine +
            " Group BY MODELO.ALMAINI, COSTEMOD.ARTICULO, MODELO.MONTAJE ) " + Environment.NewLine;

            // Second branch: the same components for MODELO rows with a non-empty CODEMP count as
            // SALIDAS instead.
            ProdCosteDirectoMonBomb += " UNION ALL ";

            ProdCosteDirectoMonBomb +=
            "(Select MODELO.ALMAINI AS ALMACEN, COSTEMOD.ARTICULO, '' AS TALLA, '' AS COLOR, MODELO.MONTAJE AS FECHA " + GroupedByCol +
            ",  0 as INICIAL, " +
            " 0 as ENTRADAS, " +
            " SUM(COSTEMOD.UNIDADES) as SALIDAS, " +
            " 0 as DEPOSITO, " +
            " 0 as ALBAREGU, " +
            " 0 As REGULARIZA, ";

            if (_TipoCalculo == TipoCalculo.Lotes)
            {
                CamposPeso = " ,0 as INICIAL_PESO, " +
                " 0 as ENTRADAS_PESO, " +
                " 0 As SALIDAS_PESO, " +
                " 0 as DEPCOM_PESO, " +
                " 0 as DEPOSITO_PESO, " +
                " 0 as ALBAREGU_PESO, " +
                " 0 As REGULARIZA_PESO, " +
                " 0 as TRASP_ENT_PESO, " +
                " 0 as TRASP_SAL_PESO, " +
                " 0 As ENTRADA_PROD_PESO, " +
                " 0 As SALIDA_PROD_PESO, " +
                " 0 as ENTRADA_TRANS_PESO, " +
                " 0 as SALIDA_TRANS_PESO, " +
                " 0 as FINAL_PESO ";
            }

            ProdCosteDirectoMonBomb += " 0 as TRASP_ENT, " +
            " 0 as TRASP_SAL, " +
            " 0 as ENTRADA_PROD, " +
            " 0 as SALIDA_PROD, " +
            " 0 as ENTRADA_TRANS, " +
            " 0 as SALIDA_TRANS, " +
            " 0 as MONTAJES, " +
            " 0 as FINAL, ";
            ProdCosteDirectoMonBomb += " 0 As COMPRA, " +
            " 0 as COM_STOCK, " +
            " 0 as COM_REGU, " +
            " 0 as DEV_STOCK, " +
            " 0 as DEV_COMPRA, ";
            ProdCosteDirectoMonBomb += " 0 As VENTA, " +
            " 0 as STOCKCERO, ";
            ProdCosteDirectoMonBomb += " 0 As PMCOM, ";
            ProdCosteDirectoMonBomb += " 0 As DIVISORPMCOM, ";
            ProdCosteDirectoMonBomb += " Max(A.COST_ULT1) as COST_ULT, ";
            ProdCosteDirectoMonBomb += " 0 as DEVOLPRO, " +
            " 0 as DEPCOM, " +
            " 0 as COSTE " + CamposPeso + Environment.NewLine +
            " FROM " + DB.SQLDatabase("COMUNES", "modelo") + " MODELO " + Environment.NewLine +
            " INNER JOIN " + DB.SQLDatabase("COMUNES", "costemod") + " COSTEMOD ON MODELO.codigo = COSTEMOD.modelo AND MODELO.CODEMP != '' " + Environment.NewLine +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On COSTEMOD.ARTICULO=A.CODIGO " + Environment.NewLine +
            " Where " + _PropertiesWhereMontajes("MODELO", "COSTEMOD", "A", true, true, "ALMACEN") +
            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + //Ampliado para movimientos en Peso
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + //Ampliado para movimientos en Cajas
            " And MODELO.MONTAJE >= " + DB.SQLString(_pwd_PeriodoIni) +
            " And MODELO.MONTAJE <= " + DB.SQLString(_pwd_PeriodoFin) + Environment.NewLine +
            " Group BY MODELO.ALMAINI, COSTEMOD.ARTICULO, MODELO.MONTAJE ) " + Environment.NewLine;

            ProdCosteDirectoMonBomb += " UNION ALL " + Environment.NewLine;

            // Third branch: each MODELO row adds one unit of its own article to ENTRADAS through
            // COUNT(*). Three rows for one article on one date give ENTRADAS 3.
            ProdCosteDirectoMonBomb +=
            "(Select MODELO.ALMAINI AS ALMACEN, MODELO.ARTICULO, '' AS TALLA, '' AS COLOR, MODELO.MONTAJE AS FECHA " + GroupedByCol +
            ",  0 as INICIAL, " +
            " COUNT(*) as ENTRADAS, " +
            " 0 as SALIDAS, " +
            " 0 as DEPOSITO, " +
            " 0 as ALBAREGU, " +
            " 0 As REGULARIZA, ";

            if (_TipoCalculo == TipoCalculo.Lotes)
            {
                CamposPeso = " ,0 as INICIAL_PESO, " +
                " 0 as ENTRADAS_PESO, " +
                " 0 As SALIDAS_PESO, " +
                " 0 as DEPCOM_PESO, " +
                " 0 as DEPOSITO_PESO, " +
                " 0 as ALBAREGU_PESO, " +
                " 0 As REGULARIZA_PESO, " +
                " 0 as TRASP_ENT_PESO, " +
                " 0 as TRASP_SAL_PESO, " +
                " 0 As ENTRADA_PROD_PESO, " +
                " 0 As SALIDA_PROD_PESO, " +
                " 0 as ENTRADA_TRANS_PESO, " +
                " 0 as SALIDA_TRANS_PESO, " +
                " 0 as FINAL_PESO ";
            }

            ProdCosteDirectoMonBomb += " 0 as TRASP_ENT, " +
            " 0 as TRASP_SAL, " +
            " 0 as ENTRADA_PROD, " +
            " 0 as SALIDA_PROD, " +
            " 0 as ENTRADA_TRANS, " +
            " 0 as SALIDA_TRANS, " +
            " 0 as MONTAJES, " +
            " 0 as FINAL, ";
            ProdCosteDirectoMonBomb += " 0 As COMPRA, " +
            " 0 as COM_STOCK, " +
            " 0 as COM_REGU, " +
            " 0 as DEV_STOCK, " +
            " 0 as DEV_COMPRA, ";
            ProdCosteDirectoMonBomb += " 0 As VENTA, " +
            " 0 as STOCKCERO, ";
            ProdCosteDirectoMonBomb += " 0 As PMCOM, ";
            ProdCosteDirectoMonBomb += " 0 As DIVISORPMCOM, ";
            ProdCosteDirectoMonBomb += " Max(A.COST_ULT1) as COST_ULT, ";
            ProdCosteDirectoMonBomb += " 0 as DEVOLPRO, " +
            " 0 as DEPCOM, " +
            " 0 as COSTE " + CamposPeso + Environment.NewLine +
            " From " + DB.SQLDatabase("COMUNES", "modelo") + " MODELO " + Environment.NewLine +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On MODELO.ARTICULO=A.CODIGO " + Environment.NewLine +
            " Where " + _PropertiesWhereModelos("MODELO", "MODELO", "A", true, true, "ALMACEN") +
            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + //Ampliado para movimientos en Peso
            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + //Ampliado para movimientos en Cajas
            " And MODELO.MONTAJE >= " + DB.SQLString(_pwd_PeriodoIni) +
            " And MODELO.MONTAJE <= " + DB.SQLString(_pwd_PeriodoFin) + Environment.NewLine +
            " Group BY MODELO.ALMAINI, MODELO.ARTICULO, MODELO.MONTAJE ) " + Environment.NewLine;

            if (Calcular_Lotes)
            {
                // The outer grouping of DATOS keeps lot and location, matching the lot columns its
                // select list sums and groups.
                GroupedByCol = ", DATOS.LOTE, DATOS.UBICA ";
            }

            //*********************************************************** UNIMOS TODAS LAS TABLAS *************************

            //Creacion de la tabla Datos (DATOSMOV) que se base en DATOS
            Consulta +=
            AlbVenta + Environment.NewLine +
            " UNION ALL " + Environment.NewLine + //Albaranes de venta
            AlbCompra + Environment.NewLine +
            " UNION ALL " + Environment.NewLine + //Albaranes de compra
            AlbRegularizarNo + Environment.NewLine +
            " UNION ALL " + Environment.NewLine + //Albaranes regularizados
            DepCompra + Environment.NewLine +
            " UNION ALL " + Environment.NewLine + //Depositos de compra
            DepVenta + Environment.NewLine +
            " UNION ALL " + Environment.NewLine + //Depositos de venta
            OpenStock + Environment.NewLine +
            " UNION ALL " + Environment.NewLine + //Stock Inicial
            RegularizarSi + Environment.NewLine +
            " UNION ALL " + Environment.NewLine + //Regularizaciones
            ProdCosteDirectoMonBomb + Environment.NewLine +
            " UNION ALL " + Environment.NewLine + //Montajes
            TrOrigen + Environment.NewLine +
            " UNION ALL " + Environment.NewLine + //Traspasos origen
            TrDestino + Environment.NewLine +
            " UNION ALL " + Environment.NewLine + //Traspasos destino
            ProdOrigen + Environment.NewLine +
            " UNION ALL " + Environment.NewLine + //Produccion origen
            Transformado + Environment.NewLine +
            " UNION ALL " + Environment.NewLine + //Transformados
            ProdDestino + Environment.NewLine +
            " UNION ALL " + Environment.NewLine + //Produccion destino
            ProdCosteDirecto + Environment.NewLine +
            //Agrupamiento de la tabla
            ") AS DATOS Group BY DATOS.ALMACEN, DATOS.ARTICULO, DATOS.TALLA, DATOS.COLOR, DATOS.FECHA " + GroupedByCol + Environment.NewLine;

            // DATOSMOV is left-joined to ARTICULO, so movements survive even when their article
            // code has no ARTICULO row.
            Consulta += ") AS DATOSMOV " + Environment.NewLine +
            "LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO ON DATOSMOV.ARTICULO = ARTICULO.CODIGO " + Environment.NewLine;
            if (_lLotes)
                Consulta += "LEFT JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " ARTLOT ON DATOSMOV.ARTICULO = ARTLOT.ARTICULO " + Environment.NewLine;

            // Only the pre-2012 batch has later statements in the same text that need this
            // separator.
            if (!sql2012) //< 2012
            {
                Consulta += "; " + Environment.NewLine;
            }

            string sUsuario = "";
            // The user name stored in STOCKS and STOCKLOTES rows comes from the wc_usuario
            // variable once the dictionaries are loaded, and from DB.Usuario_EW otherwise.
            if (brinoria.functions.Clases.DiccionariosLoader.DiccionariosLoader.CargadosDiccionarios)
            {
                sUsuario = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            }
            else
            {
                sUsuario = DB.Usuario_EW;
            }

            // Existing STOCKS rows in the recalculated scope are deleted before InsCal inserts the
            // new ones. The join to ARTICULO keeps only rows whose article exists.
            string Borrados = "DELETE FROM " + DB.SQLDatabase("STOCKS") +
            " FROM " + DB.SQLDatabase("STOCKS") + " S " +
            " INNER JOIN " + DB.SQLDatabase("ARTICULO") + " alias_articulo ON S.ARTICULO = alias_articulo.CODIGO " +
            "";
            // Srt is the scope shared by the STOCKS, STOCKS2 and STOCK_ES deletes.
            string Srt = "WHERE " + EW_GLOBAL._Consolida("S.EMPRESA", true, true);

            // A configured condition, re-aliased to S, replaces the warehouse and article filters
            // completely.
            if (!string.IsNullOrWhiteSpace(_Condicion_Configurada))
            {
                Srt += SustituirAliasCabecera(_Condicion_Configurada, "S");
            }
            else
            {
                // A warehouse list takes precedence over the min/max range, and the range applies
                // only when at least one end is given.
                if (_Almacen_Lista.Count == 0)
                {
                    if (!string.IsNullOrWhiteSpace(_Almacen_Min) | !string.IsNullOrWhiteSpace(_Almacen_Max))
                    {
                        Srt = Srt + " AND S.ALMACEN >=" + DB.SQLString(_Almacen_Min, _pwn_Almacen) +
                        " AND S.ALMACEN <=" + DB.SQLString(_Almacen_Max, _pwn_Almacen);
                    }
                }
                else
                {
                    Srt = Srt + " AND S.ALMACEN IN (" + _SplitLista(_Almacen_Lista) + ") ";
                }

                if (_Articulo_Lista.Count == 0)
                {
                    if (!string.IsNullOrWhiteSpace(_Articulo_Min) | !string.IsNullOrWhiteSpace(_Articulo_Max))
                    {
                        Srt = Srt + " AND S.ARTICULO >=" + DB.SQLString(_Articulo_Min, _pwn_Articulo) +
                        " AND S.ARTICULO <=" + DB.SQLString(_Articulo_Max, _pwn_Articulo);
                    }
                }
                else
                {
                    Srt = Srt + " AND S.ARTICULO IN (" + _SplitLista(_Articulo_Lista) + ") ";
                }
            }
            // The delegation restriction is appended last, after either kind of filter.
            AddWhere_AlmacenesDelegacion("S", ref Srt);

            Borrados += Srt + "; ";

            // STOCKS2 is cleared with the same scope as STOCKS.
            Borrados += "DELETE FROM " + DB.SQLDatabase("STOCKS2") +
            " FROM " + DB.SQLDatabase("STOCKS2") + " S " +
            " INNER JOIN " + DB.SQLDatabase("ARTICULO") + " alias_articulo ON S.ARTICULO = alias_articulo.CODIGO " +
            "";
            Borrados += Srt + "; ";

            // STOCK_ES rows are matched on ORIGEN, so the article filter applies to the article
            // they were exploded from. They are deleted before EscandalloBb writes them again.
            string BorradosAsincro = "DELETE FROM " + DB.SQLDatabase("STOCK_ES") +
            "  FROM " + DB.SQLDatabase("STOCK_ES") + " S " +
            "  INNER JOIN " + DB.SQLDatabase("ARTICULO") + " alias_articulo ON S.ORIGEN = alias_articulo.CODIGO " +
            "";
            BorradosAsincro += Srt + "; ";

            string BorradosLotes = "";
            // Lots mode clears STOCKLOTES instead, with a scope rebuilt the same way.
            if (Calcular_Lotes)
            {
                BorradosLotes = "DELETE FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") +
                " FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + " S " +
                " INNER JOIN " + DB.SQLDatabase("ARTICULO") + " alias_articulo ON S.ARTICULO = alias_articulo.CODIGO " +
                "";
                Srt = "WHERE " + EW_GLOBAL._Consolida("S.EMPRESA", true, true);
                if (!string.IsNullOrWhiteSpace(_Condicion_Configurada))
                {
                    Srt += SustituirAliasCabecera(_Condicion_Configurada, "S");
                }
                else
                {
                    if (_Almacen_Lista.Count == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(_Almacen_Min) | !string.IsNullOrWhiteSpace(_Almacen_Max))
                        {
                            Srt = Srt + " AND S.ALMACEN >=" + DB.SQLString(_Almacen_Min, _pwn_Almacen) +
                            " AND S.ALMACEN <=" + DB.SQLString(_Almacen_Max, _pwn_Almacen);
                        }
                    }
                    else
                    {
                        Srt = Srt + " AND S.ALMACEN IN (" + _SplitLista(_Almacen_Lista) + ") ";
                    }
                    if (_Articulo_Lista.Count == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(_Articulo_Min) | !string.IsNullOrWhiteSpace(_Articulo_Max))
                        {
                            Srt = Srt + " AND S.ARTICULO >=" + DB.SQLString(_Articulo_Min, _pwn_Articulo) +
                            " AND S.ARTICULO <=" + DB.SQLString(_Articulo_Max, _pwn_Articulo);
                        }
                    }
                    else
                    {
                        Srt = Srt + " AND S.ARTICULO IN (" + _SplitLista(_Articulo_Lista) + ") ";
                    }
                }
                AddWhere_AlmacenesDelegacion("S", ref Srt);

                BorradosLotes += Srt + "; ";
            }

            string ESCD = "";
            // #DESGLOSE is created with SELECT ... INTO, so any copy left in the session is
            // dropped first.
            ESCD += "IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE ID = OBJECT_ID(N'tempdb..#DESGLOSE')) BEGIN DROP TABLE #DESGLOSE END; " + Environment.NewLine;
            // The recursive CTE lists every component of an article reachable through ESCANDAL,
            // with the multiplied quantity, for articles whose DESGLOSE and des_esc are both 0. If
            // A holds 2 of B and B holds 3 of C, it yields (A,B,2), (A,C,6) and (B,C,3).
            // Quantities are cast to decimal(9,6). A cycle of components would pass SQL Server's
            // default recursion limit of 100 and end the statement with an error.
            ESCD += "; WITH escandallo AS( " +
                    "   SELECT escandal.ARTICULO AS ORIGEN, escandal.COMPONENTE AS ARTICULO, escandal.TALLA, escandal.COLOR, CAST((1 * escandal.UNIDADES) as decimal(9,6)) as UNIDADES, escandal.PVP, escandal.COSTE " + Environment.NewLine +
                    "   FROM " + DB.SQLDatabase("ESCANDAL") + " escandal " + Environment.NewLine +
                    "   INNER JOIN " + DB.SQLDatabase("ARTICULO") + " alias_articulo on alias_articulo.CODIGO = escandal.ARTICULO " +
                    "       AND alias_articulo.DESGLOSE = 0 AND alias_articulo.des_esc = 0 " + Environment.NewLine +
                    "   UNION ALL " + Environment.NewLine +
                    "   SELECT PARENT.ORIGEN, CHILD.COMPONENTE, CHILD.TALLA, CHILD.COLOR, CAST((PARENT.UNIDADES * CHILD.UNIDADES) as decimal(9,6)) AS UNIDADES, CHILD.PVP, CHILD.COSTE " + Environment.NewLine +
                    "   FROM " + DB.SQLDatabase("ESCANDAL") + " CHILD " + Environment.NewLine +
            "   INNER JOIN " + DB.SQLDatabase("ARTICULO") + " alias_articulo on alias_articulo.CODIGO = CHILD.ARTICULO " +
            "       AND alias_articulo.DESGLOSE = 0 AND alias_articulo.des_esc = 0 " + Environment.NewLine +
            "   INNER JOIN escandallo as PARENT ON PARENT.ARTICULO = CHILD.ARTICULO ) " + Environment.NewLine +
            "SELECT * into #DESGLOSE FROM escandallo " + Environment.NewLine;

            //ASINCRONIA ALBARAN VENTA
            string PreEscandallo = "INSERT INTO " + DB.SQLDatabase("STOCK_ES") + " (EMPRESA, NUMERO, ALMACEN, CODIGO, FECHA, ARTICULO, ORIGEN, TIPO, UNIDADES, IMPORTE, LETRA, TALLA, COLOR) " + Environment.NewLine +
                                   "   SELECT d.empresa, d.numero, MAX(c.almacen) as almacen, MAX(c.cliente) as codigo, MAX(c.fecha) as fecha,  " +
                                   "      datoescandallo.ARTICULO, d.articulo as origen, 'AV' as tipo, SUM(d.unidades * datoescandallo.UNIDADES) as unidades,  " +
                                   "      CAST(0 as decimal) as importe, d.letra, datoescandallo.talla, datoescandallo.color " + Environment.NewLine +
                                   "   FROM " + DB.SQLDatabase("C_ALBVEN") + " c " + Environment.NewLine +
                                   "   INNER JOIN " + DB.SQLDatabase("D_ALBVEN") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " + Environment.NewLine +
                                   "   INNER JOIN " + DB.SQLDatabase("ARTICULO") + " alias_articulo ON d.articulo = alias_articulo.codigo " + Environment.NewLine +
                                   "   INNER JOIN " + Environment.NewLine +
            "       (SELECT CODIGO FROM " + DB.SQLDatabase("ARTICULO") + " alias_articulo  " +
            "       RIGHT JOIN " + DB.SQLDatabase("ESCANDAL") + " escandal on alias_articulo.codigo = escandal.ARTICULO  " +
            "       WHERE alias_articulo.DESGLOSE = 0 AND alias_articulo.des_esc = 0  " +
            "       GROUP BY alias_articulo.codigo) datosArticulo ON datosArticulo.CODIGO = d.ARTICULO " +
            "    LEFT JOIN #DESGLOSE datoescandallo ON d.ARTICULO = datoescandallo.ORIGEN " + Environment.NewLine +
                                   "   WHERE d.TIPO_IVA != '' AND d.ARTICULO != '' AND " + EW_GLOBAL._Consolida("C.EMPRESA", true, true);

            // PreEscandallo writes one 'AV' STOCK_ES row per C_ALBVEN line and exploded component,
            // with line units × component factor as UNIDADES and 0 as IMPORTE. The WHERE on the
            // RIGHT JOIN discards rows with no matching article, so datosArticulo keeps only codes
            // present in ARTICULO, with both flags 0 and at least one ESCANDAL row. No date
            // condition applies; only the company and configured conditions restrict it.
            PreEscandallo += SustituirAliasCabecera(_Condicion_Configurada, "c");
            // Grouping is by document line and component, so header fields are taken with MAX.
            PreEscandallo += " GROUP BY d.empresa, d.numero, d.letra, d.articulo,  datoescandallo.ARTICULO, datoescandallo.talla, datoescandallo.color ;" + Environment.NewLine;

            //ASINCRONIA ALBARAN DEPOSITO DE VENTA
            string PostEscandallo = "INSERT INTO " + DB.SQLDatabase("STOCK_ES") + " (EMPRESA, NUMERO, ALMACEN, CODIGO, FECHA, ARTICULO, ORIGEN, TIPO, UNIDADES, IMPORTE, LETRA, TALLA, COLOR) " + Environment.NewLine +
                                   "   SELECT d.empresa, d.numero, MAX(c.almacen) as almacen, MAX(c.cliente) as codigo, MAX(c.fecha) as fecha,  " +
                                   "       datoescandallo.ARTICULO, d.articulo as origen, 'AD' as tipo, SUM(d.unidades * datoescandallo.UNIDADES) as unidades,  " +
                                   "       CAST(0 as decimal) as importe, d.letra, datoescandallo.talla, datoescandallo.color " + Environment.NewLine +
                                   "   FROM " + DB.SQLDatabase("C_ALBDEP") + " c " +
                                   "   INNER JOIN " + DB.SQLDatabase("D_ALBDEP") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " + Environment.NewLine +
                                   "   INNER JOIN " + DB.SQLDatabase("ARTICULO") + " alias_articulo ON d.articulo = alias_articulo.codigo " + Environment.NewLine +
                                   "   INNER JOIN " + Environment.NewLine +
            "   (SELECT CODIGO FROM " + DB.SQLDatabase("ARTICULO") + " alias_articulo  " +
            "       RIGHT JOIN " + DB.SQLDatabase("ESCANDAL") + " escandal on alias_articulo.codigo = escandal.ARTICULO  " +
            "       WHERE alias_articulo.DESGLOSE = 0 AND alias_articulo.des_esc = 0  " +
            "       GROUP BY alias_articulo.codigo) datosArticulo ON datosArticulo.CODIGO = d.ARTICULO " +
            "    LEFT JOIN #DESGLOSE datoescandallo ON d.ARTICULO = datoescandallo.ORIGEN " + Environment.NewLine +
                                   "   WHERE d.TIPO_IVA != '' AND d.ARTICULO != '' AND " + EW_GLOBAL._Consolida("C.EMPRESA", true, true);

            // PostEscandallo does the same for C_ALBDEP lines, writing type 'AD'.
            PostEscandallo += SustituirAliasCabecera(_Condicion_Configurada, "c");
            PostEscandallo += " GROUP BY d.empresa, d.numero, d.letra, d.articulo,  datoescandallo.ARTICULO, datoescandallo.talla, datoescandallo.color ;" + Environment.NewLine;

            // #DESGLOSE has to be built before both inserts that join it.
            string EscandalloBb = ESCD + PreEscandallo + PostEscandallo;

            //INSERTS A CALCULAR
            //TABLA GESTION.STOCKS
            string InsCal = "INSERT INTO " + DB.SQLDatabase("GESTION", "STOCKS") +
            " ([empresa],[usuario],[articulo],[almacen],[fecha],[talla],[color],[stockcero],[inicial],[entradas],[salidas],[deposito],[albaregu],[regulariza],[trasp_ent],[trasp_sal],[entrada_prod],[salida_prod],[entrada_trans],[salida_trans],[montajes],[final],[compra],[venta],[pmcom],[devolpro],[depcom],[coste],[com_stock],[com_regu],[dev_stock],[dev_compra]) " +
            " SELECT " + DB.SQLString(_Emp_Stock) + "," + DB.SQLString(sUsuario) + ",RESULTADOS.[articulo],RESULTADOS.[almacen],RESULTADOS.[fecha],RESULTADOS.[talla],RESULTADOS.[color],RESULTADOS.[stockcero],(CASE WHEN (RESULTADOS.[inicial] > -99999999.999999 AND RESULTADOS.[inicial] < 99999999.999999) THEN RESULTADOS.[inicial] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[entradas] > -99999999.999999 AND RESULTADOS.[entradas] < 99999999.999999) THEN RESULTADOS.[entradas] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[salidas] > -99999999.999999 AND RESULTADOS.[salidas] < 99999999.999999) THEN RESULTADOS.[salidas] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[deposito] > -99999999.999999 AND RESULTADOS.[deposito] < 99999999.999999) THEN RESULTADOS.[deposito] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[albaregu] > -99999999.999999 AND RESULTADOS.[albaregu] < 99999999.999999) THEN RESULTADOS.[albaregu] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[regulariza] > -99999999.999999 AND RESULTADOS.[regulariza] < 99999999.999999) THEN RESULTADOS.[regulariza] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[trasp_ent] > -99999999.999999 AND RESULTADOS.[trasp_ent] < 99999999.999999) THEN RESULTADOS.[trasp_ent] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[trasp_sal] > -99999999.999999 AND RESULTADOS.[trasp_sal] < 99999999.999999) THEN RESULTADOS.[trasp_sal] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[entrada_prod] > -99999999.999999 AND RESULTADOS.[entrada_prod] < 99999999.999999) THEN RESULTADOS.[entrada_prod] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[salida_prod] > -99999999.999999 AND RESULTADOS.[salida_prod] < 99999999.999999) THEN RESULTADOS.[salida_prod] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[entrada_trans] > -99999999.999999 AND RESULTADOS.[entrada_trans] < 99999999.999999) THEN RESULTADOS.[entrada_trans] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[salida_trans] > -99999999.999999 AND RESULTADOS.[salida_trans] < 99999999.999999) THEN RESULTADOS.[salida_trans] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[montajes] > -99999999.999999 AND RESULTADOS.[montajes] < 99999999.999999) THEN RESULTADOS.[montajes] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[final] > -99999999.999999 AND RESULTADOS.[final] < 99999999.999999) THEN RESULTADOS.[final] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[compra] > -99999999.999999 AND RESULTADOS.[compra] < 99999999.999999) THEN RESULTADOS.[compra] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[venta] > -99999999.999999 AND RESULTADOS.[venta] < 99999999.999999) THEN RESULTADOS.[venta] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[pmcom] > -99999999.999999 AND RESULTADOS.[pmcom] < 99999999.999999) THEN RESULTADOS.[pmcom] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[devolpro] > -99999999.999999 AND RESULTADOS.[devolpro] < 99999999.999999) THEN RESULTADOS.[devolpro] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[depcom] > -99999999.999999 AND RESULTADOS.[depcom] < 99999999.999999) THEN RESULTADOS.[depcom] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[coste] > -99999999.999999 AND RESULTADOS.[coste] < 99999999.999999) THEN RESULTADOS.[coste] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[com_stock] > -99999999.999999 AND RESULTADOS.[com_stock] < 99999999.999999) THEN RESULTADOS.[com_stock] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[com_regu] > -99999999.999999 AND RESULTADOS.[com_regu] < 99999999.999999) THEN RESULTADOS.[com_regu] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[dev_stock] > -99999999.999999 AND RESULTADOS.[dev_stock] < 99999999.999999) THEN RESULTADOS.[dev_stock] ELSE CAST(0 AS decimal) END),(CASE WHEN (RESULTADOS.[dev_compra] > -99999999.999999 AND RESULTADOS.[dev_compra] < 99999999.999999) THEN RESULTADOS.[dev_compra] ELSE CAST(0 AS decimal) END) FROM #RESULTADOS RESULTADOS";
            // Values between -99999999.999999 and 99999999.999999, both excluded, are copied;
            // anything else becomes 0. A NULL also fails the comparison and becomes 0, so a FINAL
            // of 123456789 is stored as 0.
            InsCal += ";";



            //TABLA GESTION.STOCKS2
            string InsStock2 =
                "INSERT INTO " + DB.SQLDatabase("GESTION", "STOCKS2") +
            " ([empresa],[almacen],[articulo],[color],[talla],[compra],[pmcom],[final],[albaregu],[deposito], " +
            " [devolpro],[entrada_prod],[entrada_trans],[entradas],[inicial],[montajes],[regulariza], " +
            " [salida_prod],[salida_trans],[salidas],[trasp_ent],[trasp_sal],[venta],[depcom]) " +
            "  SELECT " + DB.SQLString(_Emp_Stock) + " As EMPRESA,GROUPED.almacen As ALMACEN,  GROUPED.articulo As ARTICULO, GROUPED.color AS COLOR, GROUPED.talla As TALLA, (CASE WHEN (LASTVAL.COMPRA > -99999999.999999 AND LASTVAL.COMPRA < 99999999.999999) THEN LASTVAL.COMPRA ELSE CAST(0 AS decimal) END) AS COMPRA,(CASE WHEN (LASTVAL.PMCOM > -99999999.999999 AND LASTVAL.PMCOM < 99999999.999999) THEN LASTVAL.PMCOM ELSE CAST(0 AS decimal) END) AS PMCOM,(CASE WHEN (LASTVAL.FINAL > -99999999.999999 AND LASTVAL.FINAL < 99999999.999999) THEN LASTVAL.FINAL ELSE CAST(0 AS decimal) END) AS FINAL,(CASE WHEN (GROUPED.ALBAREGU > -99999999.999999 AND GROUPED.ALBAREGU < 99999999.999999) THEN GROUPED.ALBAREGU ELSE CAST(0 AS decimal) END) AS ALBAREGU,(CASE WHEN (GROUPED.DEPOSITO > -99999999.999999 AND GROUPED.DEPOSITO < 99999999.999999) THEN GROUPED.DEPOSITO ELSE CAST(0 AS decimal) END) AS DEPOSITO,(CASE WHEN (GROUPED.DEVOLPRO > -99999999.999999 AND GROUPED.DEVOLPRO < 99999999.999999) THEN GROUPED.DEVOLPRO ELSE CAST(0 AS decimal) END) AS DEVOLPRO,(CASE WHEN (GROUPED.ENTRADA_PROD > -99999999.999999 AND GROUPED.ENTRADA_PROD < 99999999.999999) THEN GROUPED.ENTRADA_PROD ELSE CAST(0 AS decimal) END) AS ENTRADA_PROD,(CASE WHEN (GROUPED.ENTRADA_TRANS > -99999999.999999 AND GROUPED.ENTRADA_TRANS < 99999999.999999) THEN GROUPED.ENTRADA_TRANS ELSE CAST(0 AS decimal) END) AS ENTRADA_TRANS,(CASE WHEN (GROUPED.ENTRADAS > -99999999.999999 AND GROUPED.ENTRADAS < 99999999.999999) THEN GROUPED.ENTRADAS ELSE CAST(0 AS decimal) END) AS ENTRADAS,(CASE WHEN (GROUPED.INICIAL > -99999999.999999 AND GROUPED.INICIAL < 99999999.999999) THEN GROUPED.INICIAL ELSE CAST(0 AS decimal) END) AS INICIAL,(CASE WHEN (GROUPED.MONTAJES > -99999999.999999 AND GROUPED.MONTAJES < 99999999.999999) THEN GROUPED.MONTAJES ELSE CAST(0 AS decimal) END) AS MONTAJES,(CASE WHEN (GROUPED.REGULARIZA > -99999999.999999 AND GROUPED.REGULARIZA < 99999999.999999) THEN GROUPED.REGULARIZA * -1 ELSE CAST(0 AS decimal) END) AS REGULARIZA,(CASE WHEN (GROUPED.SALIDA_PROD > -99999999.999999 AND GROUPED.SALIDA_PROD < 99999999.999999) THEN GROUPED.SALIDA_PROD ELSE CAST(0 AS decimal) END) AS SALIDA_PROD,(CASE WHEN (GROUPED.SALIDA_TRANS > -99999999.999999 AND GROUPED.SALIDA_TRANS < 99999999.999999) THEN GROUPED.SALIDA_TRANS ELSE CAST(0 AS decimal) END) AS SALIDA_TRANS,(CASE WHEN (GROUPED.SALIDAS > -99999999.999999 AND GROUPED.SALIDAS < 99999999.999999) THEN GROUPED.SALIDAS ELSE CAST(0 AS decimal) END) AS SALIDAS,(CASE WHEN (GROUPED.TRASP_ENT > -99999999.999999 AND GROUPED.TRASP_ENT < 99999999.999999) THEN GROUPED.TRASP_ENT ELSE CAST(0 AS decimal) END) AS TRASP_ENT,(CASE WHEN (GROUPED.TRASP_SAL > -99999999.999999 AND GROUPED.TRASP_SAL < 99999999.999999) THEN GROUPED.TRASP_SAL ELSE CAST(0 AS decimal) END) AS TRASP_SAL,(CASE WHEN (GROUPED.VENTA > -99999999.999999 AND GROUPED.VENTA < 99999999.999999) THEN GROUPED.VENTA ELSE CAST(0 AS decimal) END) AS VENTA,(CASE WHEN (GROUPED.DEPCOM > -99999999.999999 AND GROUPED.DEPCOM < 99999999.999999) THEN GROUPED.DEPCOM ELSE CAST(0 AS decimal) END) AS DEPCOM " +
            " FROM #LASTVAL AS LASTVAL, #GROUPED AS GROUPED ";
            // Pos1 keeps, for each warehouse, article, size and colour, the row with no later
            // date. The left join looks for a later row and keeps those where none is found. Its
            // FINAL, PMSTOCK and VALCOMPRA become the closing figures, with COMPRA set to 0 when
            // VENLOTE is non-zero.
            string Pos1 = "SELECT R1.almacen, r1.articulo, r1.talla, r1.color, R1.FINAL, " +
               " R1.PMSTOCK AS PMCOM, " +
               "(CASE R1.VENLOTE WHEN 0 THEN R1.VALCOMPRA ELSE 0 END) AS COMPRA INTO #LASTVAL FROM #RESULTADOS R1 LEFT OUTER JOIN #RESULTADOS R2 ON R1.almacen = R2.almacen AND R1.articulo = R2.articulo AND R1.talla = R2.talla AND R1.color = R2.color AND R2.FECHA > R1.FECHA where R2.FECHA IS NULL ";

            // Pos2 sums the movements of the whole period per key. REGULARIZA is built from
            // REGULARIZAUNI, the regularisation difference, rather than the counted quantity.
            string Pos2 = "SELECT R.almacen,  R.articulo, R.talla, R.color, " +
               " Sum(R.ALBAREGU) As ALBAREGU, Sum(R.DEPOSITO) As DEPOSITO, Sum(R.DEVOLPRO) As DEVOLPRO, Sum(R.ENTRADA_PROD) As ENTRADA_PROD, Sum(R.ENTRADA_TRANS) As ENTRADA_TRANS, Sum(R.ENTRADAS) As ENTRADAS, Sum(R.INICIAL) As INICIAL, Sum(R.MONTAJES) As MONTAJES, " +
            " Sum(R.REGULARIZAUNI) As REGULARIZA, Sum(R.SALIDA_PROD) As SALIDA_PROD, Sum(R.SALIDA_TRANS) As SALIDA_TRANS, Sum(R.SALIDAS) As SALIDAS, Sum(R.TRASP_ENT) As TRASP_ENT, Sum(R.TRASP_SAL) As TRASP_SAL, Sum(R.VENTA) As VENTA, Sum(R.DEPCOM) As DEPCOM INTO #GROUPED FROM #RESULTADOS R GROUP BY R.almacen, R.articulo, R.talla, R.color ";
            // Joins each key's totals to its closing row. The insert above stores REGULARIZA with
            // its sign flipped, so a difference of -3 is written as 3.
            InsStock2 += "WHERE GROUPED.almacen = LASTVAL.almacen and  GROUPED.articulo =  LASTVAL.articulo and GROUPED.talla = LASTVAL.talla and GROUPED.color = LASTVAL.color; ";

            //TABLA GESTION.STOCKSLOTES
            string InsStockLotes = "";
            if (Calcular_Lotes)
            {
                // For each lot and location, the closing row's FINAL and FINAL_PESO become
                // UNIDADES and PESO. The date is the latest one and the expiry the highest one.
                InsStockLotes = "INSERT INTO " + DB.SQLDatabase("LOTES", "STOCKLOTES") +
                 " ([empresa],[usuario],[fecha],[almacen],[articulo],[lote],[ubica],[talla],[color],[unidades],[peso],[caducidad]) " +
                 " SELECT " + DB.SQLString(_Emp_Stock) + " As EMPRESA," + DB.SQLString(sUsuario) + " As USUARIO,GROUPED.FECHA As FECHA, GROUPED.almacen As ALMACEN, GROUPED.articulo As ARTICULO, GROUPED.lote As LOTE, GROUPED.ubica As UBICA, GROUPED.talla As TALLA, GROUPED.color AS COLOR, LASTVAL.FINAL As UNIDADES, LASTVAL.FINAL_PESO As PESO, GROUPED.caducidad As CADUCIDAD " +
                 "FROM (SELECT r1.fecha, r1.almacen, r1.articulo, r1.talla, r1.color, r1.lote, r1.ubica, r1.caducidad, r1.FINAL, r1.FINAL_PESO " +
                 "FROM #RESULTADOS R1 LEFT OUTER JOIN #RESULTADOS R2 ON R1.almacen = R2.almacen AND R1.articulo = R2.articulo AND R1.talla = R2.talla AND R1.color = R2.color AND R1.lote=R2.lote AND R1.ubica=R2.ubica AND R2.FECHA > R1.FECHA where R2.FECHA IS NULL) AS LASTVAL, (SELECT MAX(R.fecha) as fecha, R.almacen,  R.articulo, R.talla, R.color, R.lote, R.ubica, MAX(R.caducidad) as caducidad FROM #RESULTADOS R " +
                 "GROUP BY R.almacen, R.articulo, R.talla, R.color, R.lote, R.ubica) AS GROUPED WHERE GROUPED.almacen = LASTVAL.almacen and  GROUPED.articulo =  LASTVAL.articulo and GROUPED.talla = LASTVAL.talla and GROUPED.color = LASTVAL.color and GROUPED.lote = LASTVAL.lote and GROUPED.ubica=LASTVAL.ubica ";
                InsStockLotes += ";";
            }

            //QUERIES A EJECUTAR EN UNO O VARIOS PASOS SEGUN CORRESPONDA
            if (!sql2012)  //< 2012
            {
                // Statement order matters. STOCK_ES is cleared and refilled before the movement
                // query that reads it, and the temporary tables created there are read by the
                // later SQLExec calls.
                DB.SQLBegin();
                DB.SQLExec(BorradosAsincro);
                DB.SQLExec(EscandalloBb);
                // The temporary-table chain runs as one batch, in the order LEVEL0, LEVEL1,
                // LEVEL2, LEVEL3 and #RESULTADOS, with the filter closing the last statement.
                DB.SQLExec(Consulta + Crear_Tabla + Segundo_Nivel + Tercer_Nivel + PM_STOCK + Where_Custom + "; ");

                if (Calcular_Lotes)
                {
                    // Lots mode writes only STOCKLOTES; STOCKS and STOCKS2 are left as they were.
                    DB.SQLExec(BorradosLotes);
                    DB.SQLExec(InsStockLotes);
                }
                else
                {
                    DB.SQLExec(Borrados);
                    DB.SQLExec(InsCal);
                    // Pos1 and Pos2 must run before InsStock2, which reads #LASTVAL and #GROUPED.
                    DB.SQLExec(Pos1);
                    DB.SQLExec(Pos2);
                    DB.SQLExec(InsStock2);
                }
                DB.SQLCommit();
            }
            else // >= 2012
            {
                DB.SQLBegin();
                DB.SQLExec(BorradosAsincro);
                DB.SQLExec(EscandalloBb);
                // The levels are concatenated outermost first, so each one's trailing "FROM ("
                // opens the next. The appended closers give the derived-table aliases their names,
                // innermost first.
                DB.SQLExec(PM_STOCK + Tercer_Nivel + Segundo_Nivel + Crear_Tabla + Consulta + ") as LEVEL0 ) as LEVEL1 ) as LEVEL2 ) as LEVEL3 " + Where_Custom + "; ");

                if (Calcular_Lotes)
                {
                    DB.SQLExec(BorradosLotes);
                    DB.SQLExec(InsStockLotes);
                }
                else
                {
                    DB.SQLExec(Borrados);
                    DB.SQLExec(InsCal);
                    DB.SQLExec(Pos1);
                    DB.SQLExec(Pos2);
                    DB.SQLExec(InsStock2);
                }
                DB.SQLCommit();
            }
            // These clean-up statements run after DB.SQLCommit, outside the Begin/Commit pair.
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "STOCKS") + " WHERE ARTICULO = '' ");
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "STOCKS2") + " WHERE ARTICULO = '' ");
            // Sets NULL COMPRA, VENTA and PMCOM in STOCKS to 0.
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "STOCKS") + " SET COMPRA = 0.000000 WHERE COMPRA IS NULL ");
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "STOCKS") + " SET VENTA = 0.000000 WHERE VENTA IS NULL ");
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "STOCKS") + " SET PMCOM = 0.000000 WHERE PMCOM IS NULL ");
            // When lots are enabled, a Recalculo run repeats the whole method once in Lotes mode
            // to refresh STOCKLOTES. In that nested run the condition is false, so it does not
            // recurse again.
            if (_lLotes && _TipoCalculo == TipoCalculo.Recalculo)
            {
                _TipoCalculo = TipoCalculo.Lotes;
                Consultar_Todo();
                // Restores the mode, so the object is left in Recalculo for later calls.
                _TipoCalculo = TipoCalculo.Recalculo;
            }
        }
    }
}
