/*
 * Computes the closing adjustments for accounts starting with 8 or 9 in the balance-sheet listing
 * and leaves them in curCierre89 and curCtasitua89. Ledger movements between sFechaIni and
 * sFechaFin are read in two sets: closing entries (cierre89 set or tipo 8) and all other entries.
 * Ordinary totals that a closing entry exactly reverses are dropped. The rest are mapped through
 * cuenaj89 to target accounts, given a sign from the acpas side of each target's inventar line,
 * and summed per target. The sums are then carried onto the inventar lines named by each target's
 * ctasitua.
 */
using System;
using System.Linq;
using System.Data;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
    public partial class BalanceSituacion : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Runs a chain of queries in which each result feeds the next. It stops without assigning
        /// curCierre89 or curCtasitua89 if the ordinary-movement query fails or is empty, if every
        /// ordinary row cancels out, or if the account query fails or is empty. In those cases both
        /// fields keep whatever they held before. It reads nivelSeleccionado,
        /// lisNivelesSeleccionados, bSubtotalesporgrupo, numDigitosCuenta, numDigitosNivel4 and the
        /// two date strings, so these must be set first.
        /// </summary>
        protected void Calcular_Ajustes89()
        {
            // Receives the closing entries (cierre89 = 1 or tipo 8), one row per code prefix,
            // cierre89 flag and entry number.
            DataTable curI = new DataTable();
            string sSql = string.Empty;

            // Receives the ordinary entries, one total per code prefix, used to find which totals
            // survive the cancellation step.
            DataTable curD;
            if (bSubtotalesporgrupo)
            {
                // With group subtotals, one SELECT is built for each selected level up to
                // nivelSeleccionado, and the SELECTs are chained with UNION. For example, levels
                // {1,3} with nivelSeleccionado 3 give both LEFT(cuenta,1) and LEFT(cuenta,3)
                // groups in one result.
                for (int i = 1; i <= nivelSeleccionado; i++)
                {
                    if (lisNivelesSeleccionados.Contains(i))
                    {
                        // Chooses where the name comes from. Levels above 4 but shorter than a
                        // full account take the name of the 4-character nivel4 row (alias N).
                        // Full-length accounts take it from cuentas, and levels 1 to 4 from the
                        // matching nivelN table (both alias C). MAX is used only because the query
                        // is grouped.
                        sSql += string.Format("SELECT LEFT(asientos.CUENTA,{0}) as codigo, " + (((i > 4)
                            && (i < numDigitosCuenta)) ? " MAX(N.NOMBRE) " : " MAX(C.NOMBRE) ") + " AS nombre, ", i);
                        // The inner join on the first numDigitosNivel4 characters keeps only
                        // movements whose account has a nivel4 row.
                        sSql += "asientos.cierre89, asientos.numero, SUM(asientos.debe) as debe, SUM(asientos.haber) as haber " +
                        "FROM ( " + brinoria.db.DB.SQLDatabase("gestion", "nivel4") + " INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "asientos") + " ON " +
                        "LEFT(nivel4.codigo," + numDigitosNivel4.ToString() + ")=LEFT(asientos.cuenta," + numDigitosNivel4.ToString() + ") ) ";
                        // Above level 4 the C alias is cuentas, joined on the whole account. N is
                        // a LEFT JOIN, so a missing 4-character row only leaves the name null.
                        if (i > 4)
                        {
                            sSql += " INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "cuentas") + " C on C.codigo = asientos.CUENTA ";
                            sSql += " LEFT JOIN " + brinoria.db.DB.SQLDatabase("Gestion", "nivel4") + " N on N.codigo = LEFT(asientos.CUENTA, 4) ";
                        }
                        else
                        {
                            sSql += "INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "nivel" + i.ToString().Trim()) + " C ON " +
                                "LEFT(asientos.CUENTA,"+ i.ToString().Trim()+") = C.CODIGO ";
                        }
                        // BuildFilterExpression supplies the filter clause on asientos.cuenta, and
                        // the AND conditions that follow extend it.
                        sSql += BuildFilterExpression("asientos", "cuenta", true);
                        // The dates are pasted in as literals and compared as strings, so
                        // sFechaIni and sFechaFin must already be in the form the database
                        // compares correctly.
                        sSql += " AND (asientos.cierre89 = 1 OR asientos.tipo = 8) AND ( left(asientos.cuenta, 1) = '8' OR left(asientos.cuenta, 1) = '9') " +
                            "AND asientos.fecha>='" + sFechaIni + "' " +
                            "AND asientos.fecha<='" + sFechaFin + "' ";
                        // Grouping also by cierre89 and numero keeps each closing entry as its own
                        // row. Each one can then be matched one-to-one against an ordinary total
                        // below.
                        sSql += string.Format("GROUP BY LEFT(asientos.CUENTA,{0}), asientos.cierre89, asientos.numero ", i);
                        // UNION goes only between SELECTs; it also removes rows that come out
                        // identical from two levels.
                        if (i != nivelSeleccionado)
                        {
                            sSql += " UNION ";
                        }
                    }
                }
            }
            else
            {
                // Same query as above, but for the single level nivelSeleccionado with no UNION.
                sSql = string.Format("SELECT LEFT(asientos.CUENTA,{0}) as codigo, " + (((nivelSeleccionado > 4) && (nivelSeleccionado < numDigitosCuenta))
                      ? " MAX(N.NOMBRE) " : " MAX(C.NOMBRE) ") + " AS nombre, ", nivelSeleccionado);
                sSql += "asientos.cierre89, asientos.numero, SUM(asientos.debe) as debe, SUM(asientos.haber) as haber FROM ( " +
                    brinoria.db.DB.SQLDatabase("gestion", "nivel4") + " INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "asientos") + " ON " +
                    "LEFT(nivel4.codigo," + numDigitosNivel4.ToString() + ")=LEFT(asientos.cuenta," + numDigitosNivel4.ToString() + ") ) ";
                if (nivelSeleccionado > 4)
                {
                    sSql += " INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "cuentas") + " C on C.codigo = asientos.CUENTA ";
                    sSql += " LEFT JOIN " + brinoria.db.DB.SQLDatabase("Gestion", "nivel4") + " N on N.codigo = LEFT(asientos.CUENTA, 4) ";
                }
                else
                {
                    sSql += "INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "nivel" + nivelSeleccionado.ToString().Trim()) + " C ON " +
                        "LEFT(asientos.CUENTA," + nivelSeleccionado.ToString().Trim()+") = C.CODIGO "; 
                }
                sSql += BuildFilterExpression("asientos", "cuenta", true);
                sSql += " AND (asientos.cierre89 = 1 OR asientos.tipo = 8) AND ( left(asientos.cuenta, 1) = '8' OR left(asientos.cuenta, 1) = '9') " +
                    "AND asientos.fecha>='" + sFechaIni + "' " +
                    "AND asientos.fecha<='" + sFechaFin + "' ";
                sSql += string.Format("GROUP BY LEFT(asientos.CUENTA,{0}), asientos.cierre89, asientos.numero ", nivelSeleccionado);
            }

            // The success flag is ignored here. A failed or empty result leaves curI with no rows,
            // and the cancellation step is then skipped.
            brinoria.db.DB.SQLExec(sSql, ref curI);
            // Sorting through DefaultView and ToTable yields a new table ordered by codigo.
            curI.DefaultView.Sort = "codigo ASC";
            curI = curI.DefaultView.ToTable();

            curD = new DataTable();
            sSql = string.Empty;
            if (bSubtotalesporgrupo)
            {
                for (int i = 1; i <= nivelSeleccionado; i++)
                {
                    if( lisNivelesSeleccionados.Contains(i))
                    {
                        // Intermediate levels (above 4, below a full account) get an empty name
                        // built by SQLString, so the nivel4 join for names is not needed in this
                        // query.
                        sSql += string.Format("SELECT LEFT(asientos.CUENTA,{0}) as codigo, " + (((i > 4)
                          && (i < numDigitosCuenta)) ? brinoria.db.DB.SQLString("",0,' ',false)
                          : " MAX(C.NOMBRE) ") + " AS nombre, ", i);
                        // The saldo literal only creates a zero decimal column. The balances used
                        // later are computed from debe and haber, not taken from this column.
                        sSql += "SUM(asientos.debe) as debe, SUM(asientos.haber) as haber, 000000000000000.0000 as saldo " +
                            "FROM ( " + brinoria.db.DB.SQLDatabase("gestion", "nivel4") + " INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "asientos") + " ON " +
                          "LEFT(nivel4.codigo," + numDigitosNivel4.ToString() + ")=LEFT(asientos.cuenta," + numDigitosNivel4.ToString() + ") ) ";
                        if (i > 4)
                        {
                            sSql += "INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "cuentas") + " C on C.codigo = asientos.CUENTA ";
                        }
                        else
                        {
                            sSql += "INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "nivel" + i.ToString().Trim())
                                + " C ON LEFT(asientos.CUENTA,"+i.ToString().Trim()+") = C.CODIGO ";
                        }
                        sSql += BuildFilterExpression("asientos", "cuenta", true);
                        // This is the exact complement of the closing condition above, so every
                        // movement falls into one set or the other.
                        sSql += " AND (asientos.cierre89 = 0 AND asientos.tipo != 8) AND ( left(asientos.cuenta, 1) = '8' OR left(asientos.cuenta, 1) = '9') " +
                            "AND asientos.fecha>='" + sFechaIni + "' " +
                            "AND asientos.fecha<='" + sFechaFin + "' ";
                        // Grouped by prefix only, so each code at each level has one ordinary
                        // total.
                        sSql += string.Format("GROUP BY LEFT(asientos.CUENTA,{0}) ", i);
                        if (i != nivelSeleccionado)
                        {
                            sSql += " UNION ";
                        }
                    }
                }
            }
            else
            {
                sSql = string.Format("SELECT LEFT(asientos.CUENTA,{0}) as codigo, " + (((nivelSeleccionado > 4) && (nivelSeleccionado < numDigitosCuenta))
                    ? brinoria.db.DB.SQLString("", 0, ' ', false) : " MAX(C.NOMBRE) ") + " AS nombre, ", nivelSeleccionado);
                sSql += "SUM(asientos.debe) as debe, SUM(asientos.haber) as haber, 000000000000000.0000 as saldo FROM ( " +
                    brinoria.db.DB.SQLDatabase("gestion", "nivel4") + " INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "asientos") + " ON " +
                    "LEFT(nivel4.codigo," + numDigitosNivel4.ToString() + ")=LEFT(asientos.cuenta," + numDigitosNivel4.ToString() + ") ) ";
                if (nivelSeleccionado > 4)
                {
                    sSql += "INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "cuentas") + " C on C.codigo = asientos.CUENTA ";
                }
                else
                {
                    sSql += "INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "nivel" + nivelSeleccionado.ToString().Trim())
                        + " C ON LEFT(asientos.CUENTA," + nivelSeleccionado.ToString().Trim() + ") = C.CODIGO ";
                }
                sSql += BuildFilterExpression("asientos", "cuenta", true);
                sSql += " AND (asientos.cierre89 = 0 AND asientos.tipo != 8) AND ( left(asientos.cuenta, 1) = '8' OR left(asientos.cuenta, 1) = '9') " +
                    "AND asientos.fecha>='" + sFechaIni + "' " +
                    "AND asientos.fecha<='" + sFechaFin + "' ";
                sSql += string.Format("GROUP BY LEFT(asientos.CUENTA,{0}) ", nivelSeleccionado);
            }
            // The success flag is kept because a failed query, or one with no rows, ends the
            // method right after.
            bool bAsientosD = brinoria.db.DB.SQLExec(sSql, ref curD);
            curD.DefaultView.Sort = "codigo ASC";
            curD = curD.DefaultView.ToTable();

            if (bAsientosD && curD.Rows.Count > 0)
            {
                if (curI.Rows.Count > 0)
                {
                    foreach (DataRow curI0 in curI.Rows)
                    {
                        // Debe and haber are swapped on purpose: a closing entry that reverses the
                        // period's movement cancels it. For example, a closing row '80' with debe
                        // 0 and haber 500 matches an ordinary row '80' with debe 500 and haber 0.
                        // The values are inserted as text into a DataTable filter.
                        DataRow[] curD0 = curD.Select(string.Format("codigo='{0}' and debe='{1}' and haber= '{2}'", curI0["codigo"], curI0["haber"], curI0["debe"]));
                        if (curD0 != null)
                        {
                            // Only a unique match is removed; no match or several matches leave
                            // the ordinary rows as they are.
                            if (curD0.Length == 1)
                            {
                                curD0[0].Delete();
                            }
                        }
                    }
                    // AcceptChanges physically removes the rows marked Deleted, so the Rows.Count
                    // check below counts only the survivors.
                    curD.AcceptChanges();
                }


                if (curD.Rows.Count > 0)
                {
                    DataTable curCuenaj = new DataTable();
                    sSql = string.Empty;
                    // Both codigo and ajuste are cut to nivelSeleccionado characters, so codigo
                    // compares directly with curD codes of the selected level.
                    sSql = string.Format("SELECT LEFT(cuenaj89.codigo,{0}) as codigo, LEFT(cuenaj89.ajuste,{0}) as ajuste ", nivelSeleccionado) +
                    "FROM  " + brinoria.db.DB.SQLDatabase("gestion", "cuenaj89") + " ";
                    if (brinoria.db.DB.SQLExec(sSql, ref curCuenaj) && curCuenaj.Rows.Count > 0)
                    {
                        // The extra columns are added only when cuenaj89 returns rows; otherwise
                        // the "cuenta" read further down treats every row as unmapped.
                        curD.Columns.Add(new DataColumn("cuenta", Type.GetType("System.String")));
                        curD.Columns.Add(new DataColumn("ajuste", Type.GetType("System.String")));
                        curD.Columns.Add(new DataColumn("acpas", Type.GetType("System.String")));
                        curD.Columns.Add(new DataColumn("orden", Type.GetType("System.Int32")));
                        curD.Columns.Add(new DataColumn("ctasitua", Type.GetType("System.String")));
                        curD.Columns.Add(new DataColumn("ctadoble", Type.GetType("System.String")));

                        foreach (DataRow curD0 in curCuenaj.Rows)
                        {
                            // The mapping is applied only when exactly one curD row has that code.
                            DataRow[] periodos = curD.Select(string.Format("codigo='{0}'", curD0["codigo"]));
                            if (periodos != null)
                            {
                                if (periodos.Length == 1)
                                {
                                    periodos[0].BeginEdit();
                                    // cuenta takes the first nivelSeleccionado characters of
                                    // ajuste. Substring throws if ajuste is shorter than that.
                                    periodos[0]["cuenta"] = curD0["ajuste"].ToString().Substring(0, System.Convert.ToInt32(nivelSeleccionado.ToString()));
                                    periodos[0]["ajuste"] = curD0["ajuste"];
                                    periodos[0].EndEdit();
                                }
                            }

                        }
                    }

                    // curCuenta lists the accounts whose nivel4 row names a situation line
                    // (ctasitua) in inventar, with that line's acpas side and orden.
                    DataTable curCuenta = new DataTable();
                    sSql = string.Empty;
                    if (bSubtotalesporgrupo)
                    {
                        for (int i = 1; i <= nivelSeleccionado; i++)
                        {
                            if (lisNivelesSeleccionados.Contains(i))
                            {
                                sSql += string.Format("SELECT distinct LEFT(c.codigo,{0}) as codigo, " + (((i > 4)
                                  && (i < numDigitosCuenta)) ? brinoria.db.DB.SQLString("", 0, ' ', false)
                                  : " C.NOMBRE ") +
                                  " AS nombre, ", i);
                                // ctasitua2 is exposed as ctadoble. The inner join on inventar
                                // drops any nivel4 row whose ctasitua has no inventar line.
                                sSql += "inventar.acpas, inventar.orden, nivel4.ctasitua, 000000000000000.0000 as saldo, nivel4.ctasitua2 as ctadoble " +
                                    "FROM ( " + brinoria.db.DB.SQLDatabase("gestion", "nivel4") + " " +
                                  "INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "inventar") + " on nivel4.ctasitua = inventar.codigo ) ";
                                if (i > 4)
                                {
                                    // Above level 4, every cuentas row under a nivel4 code is
                                    // listed, joined on its first 4 characters.
                                    sSql += "INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "cuentas") + " C on LEFT(C.codigo,4) = Nivel4.codigo ";
                                }
                                else
                                {
                                    sSql += "INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "nivel" + i.ToString().Trim()) + " C ON " +
                                      "LEFT(Nivel4.codigo," + i.ToString().Trim() + ") = C.CODIGO ";
                                }
                                // The false variant of the filter applies to c.codigo, and the
                                // extra clause excludes nivel4 rows with an empty ctasitua.
                                sSql += BuildFilterExpression("c", "codigo", false);
                                sSql += "AND nivel4.ctasitua <> '' ";

                                if (i != nivelSeleccionado)
                                {
                                    sSql += " UNION ";
                                }

                            }                           
                         }
                    }
                    else
                    {
                        sSql = string.Format("SELECT distinct LEFT(c.codigo,{0}) as codigo, " + (((nivelSeleccionado > 4)
                          && (nivelSeleccionado < numDigitosCuenta)) ? brinoria.db.DB.SQLString("", 0, ' ', false)
                          : " C.NOMBRE ") +
                          " AS nombre, ", nivelSeleccionado);
                        sSql += "inventar.acpas, inventar.orden, nivel4.ctasitua, 000000000000000.0000 as saldo, nivel4.ctasitua2 as ctadoble " +
                            "FROM ( " + brinoria.db.DB.SQLDatabase("gestion", "nivel4") + " " +
                          "INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "inventar") + " on nivel4.ctasitua = inventar.codigo ) ";
                        if (nivelSeleccionado > 4)
                        {
                            sSql += "INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "cuentas") + " C on LEFT(C.codigo,4) = Nivel4.codigo ";
                        }
                        else
                        {
                            sSql += "INNER JOIN " + brinoria.db.DB.SQLDatabase("gestion", "nivel" + nivelSeleccionado.ToString().Trim()) + " C ON " +
                              "LEFT(Nivel4.codigo," + nivelSeleccionado.ToString().Trim() + ") = C.CODIGO ";
                        }
                        sSql += BuildFilterExpression("c", "codigo", false);
                        sSql += "AND nivel4.ctasitua <> '' ";
                    }

                    // The flag is checked only after the grouping below, so a failed query still
                    // goes through the LINQ step on an empty table.
                    bool bCuenta = brinoria.db.DB.SQLExec(sSql, ref curCuenta);

                                      
                    curCuenta.DefaultView.Sort = "codigo ASC";
                    curCuenta = curCuenta.DefaultView.ToTable();

                    // Rows that differ only in ctadoble collapse into one, keeping the greatest
                    // ctadoble; a query with no rows gives an empty table.
                    curCuenta = (from c in curCuenta.AsEnumerable()
                                 group c by new { 
                                     codigo = c.Field<string>("codigo"), 
                                     nombre = c.Field<string>("nombre"), 
                                     acpas = c.Field<string>("acpas"), 
                                     orden = c.Field<int>("orden"), 
                                     ctasitua = c.Field<string>("ctasitua")
                                 } into grp
                                 select new
                                 {
                                     codigo = grp.Key.codigo,
                                     nombre = grp.Key.nombre,
                                     acpas = grp.Key.acpas,
                                     orden = grp.Key.orden,
                                     ctasitua = grp.Key.ctasitua,
                                     saldo = grp.Sum(d => d.Field<decimal>("saldo")),
                                     ctadoble=grp.Max(d=>d.Field<string>("ctadoble"))
                                 } into selection
                                 orderby selection.codigo
                                 select selection).__CopyToDataTable();
                    // Without situation accounts no adjustment can be placed, so nothing further
                    // is assigned.
                    if (bCuenta && curCuenta.Rows.Count > 0)
                    {
                        decimal dSaldo = 0;
                        // Clone copies only the columns, giving curCierre89 the grouped curCuenta
                        // schema with no rows.
                        curCierre89 = curCuenta.Clone();
                        foreach (DataRow cCon in curD.Rows)
                        {
                            string sCuenta = curD.Columns.Contains("cuenta") ? Convert.ToString(cCon["cuenta"]) : string.Empty;
                            if (!string.IsNullOrWhiteSpace(sCuenta))
                            {
                                // LIKE with % on both sides matches sCuenta anywhere in codigo.
                                // For example, '129' matches both '129' and '4129'. Only the first
                                // match (rElem[0]) is used.
                                DataRow[] rElem = curCuenta.Select("codigo LIKE '%" + sCuenta + "%'");
                                if (rElem.Length > 0)
                                {
                                    DataRow my_row = curCierre89.NewRow();

                                    my_row["codigo"]=rElem[0]["codigo"];
                                    my_row["nombre"]=rElem[0]["nombre"];
                                    my_row["acpas"]=rElem[0]["acpas"];
                                    my_row["orden"]=rElem[0]["orden"];
                                    my_row["ctasitua"]=rElem[0]["ctasitua"];
                                    my_row["ctadoble"] = rElem[0]["ctadoble"];                                    

                                    // Side 'P' gives haber minus debe; any other side gives debe
                                    // minus haber. For example, debe 300 and haber 1000 give 700
                                    // on a 'P' account and -700 otherwise.
                                    if (my_row["acpas"].ToString().CompareTo("P") == 0)
                                    {
                                        dSaldo = Convert.ToDecimal(cCon["haber"]) - Convert.ToDecimal(cCon["debe"]);
                                    }
                                    else
                                    {
                                        dSaldo = Convert.ToDecimal(cCon["debe"]) - Convert.ToDecimal(cCon["haber"]);
                                    }
                                    my_row["saldo"] = dSaldo;
                                    curCierre89.Rows.Add(my_row);
                                }
                            }                            
                            
                        }

                        // Several ordinary totals can map to the same account. This regrouping
                        // sums their saldo into one row per account.
                        curCierre89 = (from c in curCierre89.AsEnumerable()
                                group c by new
                                {
                                    codigo = c.Field<string>("codigo"),
                                    nombre = c.Field<string>("nombre"),
                                    acpas = c.Field<string>("acpas"),
                                    orden = c.Field<int>("orden"),
                                    ctasitua = c.Field<string>("ctasitua")
                                } into grp
                                select new
                                {
                                    codigo = grp.Key.codigo,
                                    nombre = grp.Key.nombre,
                                    acpas = grp.Key.acpas,
                                    orden = grp.Key.orden,
                                    ctasitua = grp.Key.ctasitua,
                                    saldo = grp.Sum(d => d.Field<decimal>("saldo")),
                                    ctadoble = grp.Max(d => d.Field<string>("ctadoble"))
                                } into selection
                                orderby selection.codigo
                                select selection).__CopyToDataTable();

                        // dtSit takes curCuenta's schema and collects one inventar line per
                        // adjusted account.
                        DataTable dtSit = curCuenta.Clone();

                        string sSitua = string.Empty;
                        decimal dImporte = 0;
                        foreach (DataRow rCuentas in curCierre89.Rows)
                        {
                            DataTable curCuentasSituacion = new DataTable();
                            sSitua = Convert.ToString(rCuentas["ctasitua"]);
                            dImporte = Convert.ToDecimal(rCuentas["saldo"]);
                            // Fetches the inventar line named by the account's ctasitua. Single
                            // quotes are doubled so the code stays inside the SQL literal.
                            sSql = "SELECT codigo, nombre, acpas, orden, 00000000000.0000 as saldo FROM  " +
                                    brinoria.db.DB.SQLDatabase("gestion", "inventar") + " WHERE codigo='" + sSitua.Replace("'", "''") + "' ";
                            if (brinoria.db.DB.SQLExec(sSql, ref curCuentasSituacion) && curCuentasSituacion.Rows.Count > 0)
                            {

                                foreach (DataRow elemento in curCuentasSituacion.Rows)
                                {
                                    DataRow my_row = dtSit.NewRow();
                                    // ItemArray is assigned by position, so the order of the five
                                    // selected columns has to line up with the leading columns of
                                    // dtSit.
                                    my_row.ItemArray = elemento.ItemArray.Clone() as object[];
                                    // The placeholder saldo from the query is replaced by the
                                    // account's summed adjustment.
                                    my_row["saldo"] = dImporte;
                                    dtSit.Rows.Add(my_row);
                                }
                            }
                        }

                        // This explicit seven-column schema is what callers see when no situation
                        // line was found.
                        curCtasitua89 = new DataTable();

                        curCtasitua89.Columns.Add(new DataColumn("codigo", Type.GetType("System.String")));
                        curCtasitua89.Columns.Add(new DataColumn("nombre", Type.GetType("System.String")));
                        curCtasitua89.Columns.Add(new DataColumn("acpas", Type.GetType("System.String")));
                        curCtasitua89.Columns.Add(new DataColumn("orden", Type.GetType("System.Int32")));
                        curCtasitua89.Columns.Add(new DataColumn("ctasitua", Type.GetType("System.String")));
                        curCtasitua89.Columns.Add(new DataColumn("ctadoble", Type.GetType("System.String")));
                        curCtasitua89.Columns.Add(new DataColumn("saldo", Type.GetType("System.Decimal")));

                        // CopyToDataTable throws on a source with no rows, hence the count check.
                        // When it runs, the result takes dtSit's schema instead of the one built
                        // above.
                        if (dtSit.Rows.Count > 0)
                        {
                            var qSituaMerge = from p in dtSit.AsEnumerable()
                                              select p;
                            curCtasitua89 = System.Data.DataTableExtensions.CopyToDataTable(qSituaMerge);
                        }                        
                    }
                }
            }
        }
    }
}
