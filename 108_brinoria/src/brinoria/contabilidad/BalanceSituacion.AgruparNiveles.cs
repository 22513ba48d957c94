/*
 * Builds the grouped rows of a balance-sheet style listing from journal entries. Buscar_nivel runs
 * one SQL query that totals debit and credit per account prefix at a given digit width, computes
 * each row's signed balance and appends the rows to curNivel3. Agrupar_nivell_altres then copies
 * curNivel3 into curNivel and merges in extra sources depending on the flags: the curCierre89
 * rows, the curExist stock rows, and pending sales and purchase delivery-note rows. It finishes by
 * sorting curNivel and collapsing rows that share code, side, order and ctasitua into one.
 * Buscar_nivel has to run before Agrupar_nivell_altres, because the second method reads what the
 * first appended to curNivel3.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public partial class BalanceSituacion : brinoria.listados.Clases.Listados
    {
        #region Varables locales

        /// <summary>
        /// When true, Buscar_nivel also accepts entries matching AsientoTipo.Balances(false, true,
        /// false, "A") in addition to the date-filtered ones.
        /// </summary>
        private bool bIncluirasientodeap = false;
        /// <summary>
        /// When true, Buscar_nivel accepts AsientoTipo.Balances(false, false, true, "A") entries.
        /// It is also the only case in which curCierre89 rows can be added in
        /// Agrupar_nivell_altres.
        /// </summary>
        private bool bIncluirasientodeci = false;
        /// <summary>
        /// Gates merging curSituaCom rows into curNivel.
        /// </summary>
        private bool bAlbaranescompraspe = false;
        /// <summary>
        /// Gates merging curSituaVen rows into curNivel.
        /// </summary>
        private bool bAlbaranesventaspen = false;
        /// <summary>
        /// Gates the curCierre89 block in Agrupar_nivell_altres.
        /// </summary>
        private bool bAjusteprovisionalg = false;

        /// <summary>
        /// Recomputed on every Buscar_nivel call. It is true when at least one analytic filter
        /// produced a condition.
        /// </summary>
        private bool _usarFiltroSecundarias = false;

        #endregion

        #region Metodos

        /// <summary>
        /// Totals movements per LEFT(CUENTA, digitosTrabajo) for accounts in [cuentaInicial,
        /// cuentaFinal] and appends the rows with a non-zero or summary balance to curNivel3. It
        /// returns true when the query produced any rows, even if none were appended.
        /// </summary>
        protected Boolean Buscar_nivel(string cuentaInicial, string cuentaFinal, int nivelCta, int digitosTrabajo)
        {
            // Rebuilt on each call. The nine SELECT columns fill these columns by position:
            // saldoini lands in saldo and is recomputed later.
            curSituNivel = new DataTable();
            bool resultado = false;

            curSituNivel.Columns.Add(new DataColumn("codigo", typeof(System.String)));
            curSituNivel.Columns.Add(new DataColumn("nombre", typeof(System.String)));
            curSituNivel.Columns.Add(new DataColumn("acpas", typeof(System.String)));
            curSituNivel.Columns.Add(new DataColumn("orden", typeof(System.Int32)));
            curSituNivel.Columns.Add(new DataColumn("debe", typeof(System.Decimal)));
            curSituNivel.Columns.Add(new DataColumn("haber", typeof(System.Decimal)));
            curSituNivel.Columns.Add(new DataColumn("ctasitua", typeof(System.String)));
            curSituNivel.Columns.Add(new DataColumn("ctadoble", typeof(System.String)));
            curSituNivel.Columns.Add(new DataColumn("saldo", typeof(System.Decimal)));

            // Example: digitosTrabajo 3 and account 4300001 group under codigo "430". Between 5
            // digits and full account length the name comes from nivel4; otherwise it comes from
            // the working table C.
            string cSql = "SELECT LEFT(A.CUENTA," + digitosTrabajo.ToString() + ") AS codigo, " +
                         (digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta ? " MAX(nivel4.NOMBRE) " : " MAX(C.NOMBRE) ") + " as nombre, inventar.acpas as acpas, inventar.orden as orden,  " +
                         " SUM(COALESCE(A.DEBE, 0.0)) AS debe, SUM(COALESCE(A.HABER, 0.0)) AS haber, nivel4.ctasitua as ctasitua, MAX(nivel4.ctasitua2) as ctadoble, 0.00 as saldoini ";

            // C is the account table chosen for nivelCta; its CODIGO is matched against A.CUENTA
            // below.
            string cFrom = " FROM " + DB.SQLDatabase("GESTION", _GetTablaDeTrabajo(nivelCta)) + " C " ;
            string cTablaAsientos = string.Empty;
            string condicionesAnaliticas = string.Empty;

            #region Filtro de secundarias

            // Each call appends a condition on a DatosSecundaria column only if the matching
            // filter is set. When all four return nothing, the plain Asientos table is used.
            condicionesAnaliticas += _Filtro_String(_Filtros, _Tipo_Filtro_String.PlanAnalitico, "DatosSecundaria", "codplan", _Operador_Condicional.And, false);
            condicionesAnaliticas += _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "DatosSecundaria", "codigona1", _Operador_Condicional.And, false);
            condicionesAnaliticas += _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "DatosSecundaria", "codigona2", _Operador_Condicional.And, false);
            condicionesAnaliticas += _Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoAnalitico, "DatosSecundaria", "codigoanalitico", _Operador_Condicional.And, true);

            _usarFiltroSecundarias = !string.IsNullOrWhiteSpace(condicionesAnaliticas);
            
            #region Obtener asiento de secundarias

            if (_usarFiltroSecundarias)
            {
                // This derived table keeps the ASIENTOS column names, but
                // DEBE/HABER/DEBEDIV/HABERDIV come from the OTRASIEN lines, so every sum below
                // reflects the analytic amounts. It joins on ASI and limits by _Consolida and the
                // analytic conditions. For codigoanalitico, SECUNDAR "AB" with SECNIVEL2 "01"
                // gives "AB.01", and an empty SECNIVEL2 gives "AB".
                cTablaAsientos = "(SELECT Asientos.[USUARIO],Asientos.[EMPRESA],Asientos.[NUMERO],Asientos.[CUENTA],Asientos.[FECHA],Asientos.[DEFINICION]," + System.Environment.NewLine +
                                        "     DatosSecundaria.[DEBE],DatosSecundaria.[HABER],DatosSecundaria.[DEBEDIV],DatosSecundaria.[HABERDIV]," + System.Environment.NewLine +
                                        "     Asientos.[TIPO],Asientos.[PUNTEO],Asientos.[FACTURA],Asientos.[PROVEEDOR],Asientos.[ASI],Asientos.[LINEA],Asientos.[IMPORTEDIV],Asientos.[DIVISA],Asientos.[VISTA]," + System.Environment.NewLine +
                                        "     Asientos.[CAMBIO],Asientos.[ARQUEO],Asientos.[REFERENCIA],Asientos.[ARCHIVO],Asientos.[CIERRE89],Asientos.[LIBRO]," + System.Environment.NewLine +
                                        "     Asientos.[GUID],Asientos.[FCREADO],Asientos.[OPERACION],Asientos.[CONCIFECHA],Asientos.[CONCIAUT]," + System.Environment.NewLine +
                                        "     Asientos.[CAPTURE],Asientos.[TIPO_MOV],Asientos.[ISV],Asientos.[EXPORTAR],Asientos.[CONCICONCEP], " + System.Environment.NewLine +
                                        "     Asientos.[SUPLIDO],Asientos.[DTS],Asientos.[MANUAL],Asientos.[ENTRADAMAN] " + System.Environment.NewLine +
                                     "FROM  " + DB.SQLDatabase("GESTION", "ASIENTOS") + " ASIENTOS " + System.Environment.NewLine +
                                     "INNER JOIN ( " + System.Environment.NewLine +
                                     "     SELECT EMPRESA, ASI, PLANCONT as codplan, SECUNDAR as codigona1, SECNIVEL2 as codigona2, " + System.Environment.NewLine +
                                     "COALESCE(RTRIM(SECUNDAR), '') + case when(COALESCE(RTRIM(SECNIVEL2), '') != '') then('.' + COALESCE(RTRIM(SECNIVEL2), '')) else ('') end as codigoanalitico, " + System.Environment.NewLine +
                                     "DEBE, HABER, DEBEDIV, HABERDIV " + System.Environment.NewLine +
                                     "    FROM " + DB.SQLDatabase("GESTION", "OTRASIEN") + " " + System.Environment.NewLine +
                                     "     ) as DatosSecundaria ON DatosSecundaria.ASI = Asientos.ASI" +
                                     "          AND " + brinoria.@global.EW_GLOBAL._Consolida("DatosSecundaria.Empresa", false, false, "") + " " + condicionesAnaliticas + " " + System.Environment.NewLine +
                                 ") " + System.Environment.NewLine;
            }
            else
            {
                // Without analytic filters the entries are read directly, under the same alias A.
                cTablaAsientos = " " + DB.SQLDatabase("GESTION", "Asientos") + " ";
            }

            #endregion

            #endregion

            // Join de la tabla de asientos para que se aplique la empresa de forma correcta para analítica.
            if (digitosTrabajo > 4)
            {
                // Above four digits, entries join to the account row with exactly the same code.
                cFrom = cFrom + " INNER JOIN " + cTablaAsientos + " A ON C.CODIGO = A.CUENTA";
                // nivel4 is keyed on the first four digits of the entry's account. The INNER JOIN
                // to nivel3 that follows drops entries whose account has no nivel4 row.
                cFrom = cFrom + " LEFT JOIN " + DB.SQLDatabase("GESTION", "nivel4") + " nivel4 on nivel4.codigo = LEFT(A.CUENTA, 4) ";
                cFrom = cFrom + " INNER JOIN " + DB.SQLDatabase("GESTION", "nivel3") + " ON nivel3.codigo=LEFT(nivel4.codigo," + numDigitosNivel3.ToString() + ") ";
            }
            else
            {
                // At four digits or fewer, the join compares only the first digitosTrabajo
                // characters of both codes.
                cFrom = cFrom + string.Format(" INNER JOIN " + cTablaAsientos + " A ON LEFT(C.CODIGO,{0}) = LEFT(A.CUENTA,{0})", digitosTrabajo);
                cFrom = cFrom + " LEFT JOIN " + DB.SQLDatabase("GESTION", "nivel4") + " nivel4 on nivel4.codigo = LEFT(A.CUENTA, 4) ";
                cFrom = cFrom + " INNER JOIN " + DB.SQLDatabase("GESTION", "nivel3") + " ON nivel3.codigo=LEFT(nivel4.codigo," + numDigitosNivel3.ToString() + ") ";
            }
            
            // inventar is reached through nivel4.ctasitua and supplies acpas and orden for
            // grouping and sorting.
            cFrom = cFrom + "INNER JOIN " + DB.SQLDatabase("GESTION", "INVENTAR") + " ON nivel4.ctasitua = inventar.codigo  ";

            // The conditions below start with AND, so _cWhere must already hold a WHERE clause
            // with at least one condition.
            cSql = cSql + cFrom + _cWhere;

            // Leaves out accounts with no ctasitua and those whose nivel3 has ctavaria equal to 1.
            cSql = cSql + " AND nivel4.ctasitua <> '' AND nivel3.ctavaria != 1 ";
            // The range compares the first numDigitosCuenta characters. Quotes are doubled so the
            // bounds stay inside the SQL literals.
            cSql = cSql + string.Format(" AND LEFT(A.CUENTA,{0}) >= '{1}' AND LEFT(A.CUENTA,{0}) <= '{2}'", numDigitosCuenta, (cuentaInicial ?? string.Empty).Replace("'", "''"), (cuentaFinal ?? string.Empty).Replace("'", "''"));
            // Entries with both debit and credit zero or null never reach the totals.
            cSql = cSql + " AND ( COALESCE(A.DEBE,0) != 0 OR COALESCE(A.HABER,0) !=0 )";

            // Filtro por tipo de asiento / tipo de extracto
            cSql = cSql + " AND ( ";
            // The date filter is applied only inside this first group. The entry types added by
            // the optional ORs are matched without it.
            cSql = cSql + " (( " + AsientoTipo.Balances(true, false, false, "A") + ") " + _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "A", "FECHA", _Operador_Condicional.And) + " ) ";

            if (bIncluirasientodeap == true) { cSql = cSql + " OR " + AsientoTipo.Balances(false, true, false, "A"); }
            if (bIncluirasientodeci == true) { cSql = cSql + " OR " + AsientoTipo.Balances(false, false, true, "A"); }

            cSql = cSql + " ) ";

            // ctasitua and the inventar fields are also grouping keys, so one prefix under two
            // different ctasitua values yields two rows.
            cSql = cSql + string.Format("GROUP BY LEFT(A.CUENTA,{0}), inventar.acpas, inventar.orden, nivel4.ctasitua, inventar.codigo ", digitosTrabajo);
            // The database order is replaced by the in-memory sort below.
            cSql = cSql + " ORDER BY 1 ";


            bool bOk = DB.SQLExec(cSql, ref curSituNivel, 0, false);

            // Rows are reordered by acpas, then orden, then codigo. CopyToDataTable is only called
            // when there are rows, since it cannot build a table from an empty sequence.
            if (curSituNivel != null && curSituNivel.Rows.Count > 0) curSituNivel = curSituNivel.AsEnumerable().OrderBy(a => a["acpas"]).ThenBy(b => b["orden"]).ThenBy(c => c["codigo"]).CopyToDataTable();

            // The result depends only on the row count, not on bOk.
            resultado = curSituNivel.Rows.Count > 0;

            if (bOk == true && curSituNivel.Rows.Count > 0)
            {
                foreach (DataRow work in curSituNivel.Rows)
                {
                    // Zero-balance rows are kept only at summary widths. With numDigitosCuenta 7,
                    // a 7-digit row with debe 200 and haber 200 is skipped, while a 3-digit row
                    // with the same totals is kept.
                    if (((System.Convert.ToDecimal(work["haber"]) - System.Convert.ToDecimal(work["debe"])) != 0) || (digitosTrabajo < numDigitosCuenta))
                    {
                        // ItemArray copies by position, so curNivel3 needs the same column order
                        // as curSituNivel.
                        DataRow row = curNivel3.NewRow();
                        //Guardamos la fila
                        row.ItemArray = work.ItemArray.Clone() as object[];

                        // The balance is credit minus debit, computed before the double-nature
                        // handling runs on the row.
                        row["saldo"] = System.Convert.ToDecimal(row["haber"]) - System.Convert.ToDecimal(row["debe"]);

                        //Tratamiento de cuentas dobles
                        TratarDobleNaturaleza(row, false);

                        // For acpas "A" the sign is flipped. Example: debe 500 and haber 200 give
                        // saldo -300, which becomes 300.
                        if (System.Convert.ToString(row["acpas"]) == "A")
                        {
                            row["saldo"] = System.Convert.ToDecimal(row["saldo"]) * System.Convert.ToDecimal(-1);
                        }

                        curNivel3.Rows.Add(row);
                    }
                }
            }

            return resultado;
        }
        
        /// <summary>
        /// Builds curNivel from curNivel3 plus the optional extra sources, then sorts and groups it
        /// so each code/acpas/orden/ctasitua key appears once with summed amounts.
        /// </summary>
        protected void Agrupar_nivell_altres()
        {
            if (curNivel3 != null && curNivel3.Rows.Count > 0)
            {
                foreach (DataRow work in curNivel3.Rows)
                {
                    DataRow row = curNivel.NewRow();
                    //Guardamos la fila
                    row.ItemArray = work.ItemArray.Clone() as object[];
                    // Codes are right-padded with spaces to numDigitosNivel4 characters. That is
                    // why the lookups below compare Trim(codigo).
                    row["codigo"] = work["codigo"].ToString().PadRight(Convert.ToInt32(numDigitosNivel4));
                    curNivel.Rows.Add(row);
                }
            }

            //Añadir cierre provisional de gastos
            if (bAjusteprovisionalg && curCierre89 != null && curCierre89.Rows.Count > 0)
            {
                foreach (DataRow dr in curCierre89.Rows)
                {
                    // Rows in curCierre89 with a zero balance are ignored.
                    if (Convert.ToDecimal(dr["saldo"]) != 0)
                    {
                        bool lInclude = false;
                        // A row is added only when bIncluirasientodeci is set and curNivel does
                        // not already hold exactly one row with the same codigo, acpas and orden.
                        if (bIncluirasientodeci)
                        {
                            lInclude = true;
                            // The codigo here is compared unpadded, while curNivel codes were
                            // padded above.
                            var rows = curNivel.Select($"codigo='{dr["codigo"]}' and acpas='{dr["acpas"]}' and orden='{dr["orden"]}'");
                            if (rows != null && rows.Length == 1)
                            {
                                lInclude = false;
                            }
                        }
                        if (lInclude)
                        {
                            DataRow row = curNivel.NewRow();
                            row["codigo"] = dr["codigo"].ToString().PadRight(Convert.ToInt32(numDigitosNivel4));
                            row["nombre"] = dr["nombre"];
                            row["acpas"] = dr["acpas"];
                            row["orden"] = dr["orden"];
                            row["debe"] = 0;
                            row["haber"] = 0;
                            row["ctasitua"] = dr["ctasitua"];
                            row["ctadoble"] = dr["ctadoble"];
                            row["saldo"] = dr["saldo"];
                            curNivel.Rows.Add(row);
                        }
                    }

                }
            }

            //EXISTENCIAS FINALES (INVENTARIO DE AJUSTE)
            if (curExist != null && curExist.Rows.Count > 0)
            {
                foreach (DataRow dr in curExist.Rows)
                {
                    // Stock rows are matched on the trimmed account code. Only a single match is
                    // updated in place; zero or several matches lead to appending a new row.
                    DataRow[] rows = curNivel.Select(string.Format("Trim(codigo)='{0}'", dr["cuenta"].ToString().Trim()));

                    if (rows != null && rows.Length == 1)
                    {
                        rows[0].BeginEdit();
                        rows[0]["saldo"] = Convert.ToDecimal(rows[0]["saldo"]) + Convert.ToDecimal(dr["saldo"]);
                        rows[0].EndEdit();
                    }
                    else
                    {
                        DataRow row = curNivel.NewRow();
                        // Unmatched stock rows with both inicial and final at zero are dropped,
                        // even though a row was created for them.
                        if (!(Convert.ToDecimal(dr["inicial"]) == 0 && Convert.ToDecimal(dr["final"]) == 0))
                        {
                            row["codigo"] = dr["cuenta"].ToString().PadRight(Convert.ToInt32(numDigitosNivel4));
                            row["nombre"] = dr["nombre"];
                            row["acpas"] = dr["acpas"];
                            row["orden"] = dr["orden"];
                            // For an added stock row, debe carries the opening value and haber the
                            // closing value, and the balance is the closing value alone. Example:
                            // inicial 800 and final 1000 give saldo 1000.
                            row["debe"] = Convert.ToDecimal(dr["inicial"]);
                            row["haber"] = Convert.ToDecimal(dr["final"]);
                            row["ctasitua"] = dr["ctasitua"];
                            row["ctadoble"] = dr["ctadoble"];
                            row["saldo"] = Convert.ToDecimal(dr["final"]);
                            curNivel.Rows.Add(row);
                        }
                    }
                }
            }

            //ALBARANES DE VENTA PENDIENTES
            if (bAlbaranesventaspen && curSituaVen != null && curSituaVen.Rows.Count > 0)
            {
                foreach (DataRow dr in curSituaVen.Rows)
                {
                    // Same merge rule as for stock: a single trimmed-code match gets its saldo
                    // increased, otherwise a new zero debit/credit row carries the pending
                    // balance.
                    DataRow[] rows = curNivel.Select(string.Format("Trim(codigo)='{0}'", dr["codigo"].ToString().Trim()));

                    if (rows != null && rows.Length == 1)
                    {
                        rows[0].BeginEdit();
                        rows[0]["saldo"] = Convert.ToDecimal(rows[0]["saldo"]) + Convert.ToDecimal(dr["saldo"]);
                        rows[0].EndEdit();
                    }
                    else
                    {
                        DataRow row = curNivel.NewRow();
                        row["codigo"] = dr["codigo"].ToString().PadRight(Convert.ToInt32(numDigitosNivel4));
                        row["nombre"] = dr["nombre"];
                        row["acpas"] = dr["acpas"];
                        row["orden"] = dr["orden"];
                        row["debe"] = 0;
                        row["haber"] = 0;
                        row["ctasitua"] = dr["ctasitua"];
                        row["ctadoble"] = dr["ctadoble"];
                        row["saldo"] = dr["saldo"];
                        curNivel.Rows.Add(row);
                    }
                }
            }

            //ALBARANES DE COMPRA PENDIENTES
            if (bAlbaranescompraspe && curSituaCom != null && curSituaCom.Rows.Count > 0)
            {
                foreach (DataRow dr in curSituaCom.Rows)
                {
                    // Purchase delivery notes follow exactly the same merge rule as sales.
                    DataRow[] rows = curNivel.Select(string.Format("Trim(codigo)='{0}'", dr["codigo"].ToString().Trim()));

                    if (rows != null && rows.Length == 1)
                    {
                        rows[0].BeginEdit();
                        rows[0]["saldo"] = Convert.ToDecimal(rows[0]["saldo"]) + Convert.ToDecimal(dr["saldo"]);
                        rows[0].EndEdit();
                    }
                    else
                    {
                        DataRow row = curNivel.NewRow();
                        row["codigo"] = dr["codigo"].ToString().PadRight(Convert.ToInt32(numDigitosNivel4));
                        row["nombre"] = dr["nombre"];
                        row["acpas"] = dr["acpas"];
                        row["orden"] = dr["orden"];
                        row["debe"] = 0;
                        row["haber"] = 0;
                        row["ctasitua"] = dr["ctasitua"];
                        row["ctadoble"] = dr["ctadoble"];
                        row["saldo"] = dr["saldo"];
                        curNivel.Rows.Add(row);
                    }
                }
            }

            // Ordenamos mediante la vista por defecto
            curNivel.DefaultView.Sort = "ctasitua, orden, codigo ASC";
            // ToTable materialises the sorted view, so the grouping below walks rows in ctasitua,
            // orden, codigo order.
            curNivel = curNivel.DefaultView.ToTable();


            // GroupBy keeps the order in which keys first appear, so the sort above carries into
            // the result. Example: two rows with the same key and saldo 100 and 50 become one row
            // with saldo 150. Field<int> and Field<decimal> require orden, debe, haber and saldo
            // to be non-null.
            var result = from a in curNivel.AsEnumerable()
                             //Agrupamos la consulta en grupos
                         group a by new
                         {
                             codigo = a.Field<string>("codigo"),
                             acpas = a.Field<string>("acpas"),
                             orden = a.Field<int>("orden"),
                             ctasitua = a.Field<string>("ctasitua")
                         } into grp
                         //Especificamos como tiene que ser el resultado
                         select new
                         {
                             codigo = grp.Key.codigo,
                             nombre = grp.Max(d => d.Field<string>("nombre")),
                             acpas = grp.Key.acpas,
                             orden = grp.Key.orden,
                             ctasitua = grp.Key.ctasitua,
                             ctadoble = grp.Max(d => d.Field<string>("ctadoble")),
                             debe = grp.Sum(d => d.Field<decimal>("debe")),
                             haber = grp.Sum(d => d.Field<decimal>("haber")),
                             saldo = grp.Sum(d => d.Field<decimal>("saldo"))
                         };

            //Pasamos a la tabla los datos new
            curNivel = result.Select(selection => selection).__CopyToDataTable();
        }

        #endregion
    }
}
