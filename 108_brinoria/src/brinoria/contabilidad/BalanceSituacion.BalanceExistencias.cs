/*
 * Builds the stock balance for the selected account level and leaves it in the shared curExist
 * table. A grouped query over journal entries yields each account's balance. The entries are
 * linked through their level-3 and level-4 accounts to inventory lines, and can be restricted to
 * analytic distributions. With bExistencias set, a second query lists every inventory-mapped
 * account, which is matched to those balances and shown in an ExistenciasBPyG dialog; otherwise
 * only accounts with a non-zero balance are kept. Helpers build the entry-type and date condition,
 * look up account names per level and move a negative balance onto an alternate inventory line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.@global;
using brinoria.contabilidad.Clases;

namespace brinoria.contabilidad
{
    public partial class BalanceSituacion : Listados
    {
        #region BALANCE DE EXISTENCIAS       
        /// <summary>
        /// Runs up to two queries and fills curExist, which callers read afterwards. When
        /// bExistencias is set, it also opens a modal dialog on the result.
        /// </summary>
        protected void Presentarexistencies()
        {
            DataTable curExistSaldoInicial = new DataTable();
            DataTable curExistApertura = new DataTable();

            // This empty eight-column table stays in curExist only when bExistencias is false and
            // the balance query returns no rows. Every other path replaces it with a projected
            // table whose columns are codigo, nombre, debe, haber, acpas, orden, ctasitua and
            // ctadoble.
            curExist = new DataTable();
            curExist.Columns.Add(new DataColumn("cuenta", typeof(string)));
            curExist.Columns.Add(new DataColumn("varia", typeof(string)));
            curExist.Columns.Add(new DataColumn("debe", typeof(decimal)));
            curExist.Columns.Add(new DataColumn("haber", typeof(decimal)));
            curExist.Columns.Add(new DataColumn("saldo", typeof(decimal)));
            curExist.Columns.Add(new DataColumn("nombre_varia", typeof(string)));
            curExist.Columns.Add(new DataColumn("inicial", typeof(decimal)));
            curExist.Columns.Add(new DataColumn("final", typeof(decimal)));

            string strcomando1 = string.Empty;
            string asientosTable = string.Empty;
            string strCondPlanAnalitico = string.Empty;
            // Each call appends an AND-joined condition on the DatosSecundaria alias. That alias
            // exists only inside the analytic subquery below, so these conditions are only usable
            // in that subquery's ON clause.
            strCondPlanAnalitico += _Filtro_String(_Filtros, _Tipo_Filtro_String.PlanAnalitico, "DatosSecundaria", "codplan", _Operador_Condicional.And);
            strCondPlanAnalitico += _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "DatosSecundaria", "codigona1", _Operador_Condicional.And);
            strCondPlanAnalitico += _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "DatosSecundaria", "codigona2", _Operador_Condicional.And);
            strCondPlanAnalitico += _Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoAnalitico, "DatosSecundaria", "codigoanalitico", _Operador_Condicional.And,true);

            // The flag is set on every call, so the analytic subquery is used only while an
            // analytic filter is present.
            _usarFiltroSecundarias = !string.IsNullOrWhiteSpace(strCondPlanAnalitico);


            // The account code is cut to nivelSeleccionado characters, and that prefix is the
            // grouping key. From level 5 up to one less than the full account length, the name
            // comes from the level-4 row N; at level 4 or below, or at full length, it comes from
            // C. For example, level 3 groups accounts 4300 and 4310 under 430.
            strcomando1 = string.Format("SELECT LEFT(asientos.CUENTA,{0}) as codigo, " +
                                                 ((this.nivelSeleccionado > 4 && this.nivelSeleccionado < this.numDigitosCuenta) ? " MAX(N.NOMBRE) " : " MAX(C.NOMBRE) ") +
                                         " AS nombre, ", this.nivelSeleccionado);
            // The balance is credit minus debit, and asset lines are flipped after the query. Only
            // level-4 codes whose ctasitua matches an inventory line survive these inner joins.
            strcomando1 = String.Concat(strcomando1, "    Inventar.acpas, \r\n",
                        "                            Inventar.orden,\r\n",
                        "                            SUM(asientos.haber) - SUM(asientos.debe) as saldo,\r\n",
                        "                            Nivel4.ctasitua, \r\n",
                        "                            MAX(nivel4.ctasitua2) as ctadoble\r\n",
                        "                        FROM (((",
                        DB.SQLDatabase("gestion", "nivel3"),
                        "\r\n",
                        "                        INNER JOIN ",
                        DB.SQLDatabase("gestion", "nivel4"),
                        " ON nivel3.codigo = LEFT(Nivel4.codigo, ",
                        this.numDigitosNivel3.ToString().Trim(),
                        " ))\r\n",
                        "                        INNER JOIN ",
                        DB.SQLDatabase("gestion", "inventar"),
                        " ON Nivel4.ctasitua = Inventar.codigo )) ");

            if (_usarFiltroSecundarias)
            {
                // The derived table exposes the columns the rest of the query uses, but takes
                // debit and credit from the OTRASIEN distribution rows. The balance therefore
                // covers only amounts assigned to the filtered analytic codes. codigoanalitico
                // joins the trimmed first and second levels with a dot: 'A1 ' and 'B' give 'A1.B',
                // and an empty second level gives 'A1'.
                asientosTable = "(SELECT Asientos.[EMPRESA], " +
                                        "Asientos.[CUENTA], " +
                                        "Asientos.[FECHA], " +
                                        "DatosSecundaria.[DEBE], " +
                                        "DatosSecundaria.[HABER], " +
                                        "Asientos.[TIPO] " +
                        "FROM  " + DB.SQLDatabase("GESTION", "ASIENTOS") + " ASIENTOS " +
                        "INNER JOIN ( SELECT EMPRESA, " +
                                        "ASI, " +
                                        "PLANCONT as codplan, " +
                                        "SECUNDAR as codigona1, " +
                                        "SECNIVEL2 as codigona2, " +
                                        "COALESCE(RTRIM(SECUNDAR), '') + case when(COALESCE(RTRIM(SECNIVEL2), '') != '') then('.' + COALESCE(RTRIM(SECNIVEL2), '')) else ('') end as codigoanalitico, " +
                                        "DEBE, " +
                                        "HABER " +
                                    "FROM " + DB.SQLDatabase("GESTION", "OTRASIEN") + " " +
                        ") as DatosSecundaria ON DatosSecundaria.ASI = Asientos.ASI " +
                        "AND " + EW_GLOBAL._Consolida("DatosSecundaria.Empresa", false, false) + " " + strCondPlanAnalitico + " " +
                        ") ";
            }
            else
            {
                // Without analytic filters, the plain entries table is joined under the same
                // Asientos alias, so the rest of the query reads the same in both cases.
                asientosTable = " " + DB.SQLDatabase("GESTION","Asientos") + " ";
            }
            
            // Above level 4, both name lookups are LEFT JOINs, so an entry whose account is
            // missing from cuentas still counts, with a null name. At level 4 or below, the INNER
            // JOIN drops entries with no row in the level table. HAVING drops groups whose balance
            // is exactly zero, so the bExistencias branch re-adds them from a second query.
            strcomando1 += " INNER JOIN " + asientosTable + " Asientos ON nivel4.codigo=LEFT(asientos.cuenta," + numDigitosNivel4.ToString() + ")" +
            ((this.nivelSeleccionado > 4) ? " LEFT JOIN " + DB.SQLDatabase("gestion", "cuentas") + " C on C.codigo = asientos.CUENTA " +
                                            "LEFT JOIN " + DB.SQLDatabase("gestion", "nivel4") + " N on N.codigo = LEFT(asientos.CUENTA, 4) " :
            " INNER JOIN " + DB.SQLDatabase("gestion", "nivel" + this.nivelSeleccionado.ToString().Trim()) + " C ON LEFT(asientos.CUENTA," + this.nivelSeleccionado.ToString().Trim() + ") = C.CODIGO ") +
            BuildFilterExpression("asientos", "cuenta") +
            " AND Nivel4.ctasitua <> '' AND Nivel3.ctavaria = 1 " +
            this.PresentarexistenciesWhere() +
            string.Format("GROUP BY LEFT(asientos.CUENTA,{0}), Inventar.acpas, Inventar.orden, Nivel4.ctasitua  HAVING sum(asientos.haber)-SUM(asientos.debe) <> 0 ", this.nivelSeleccionado.ToString());

            // The grouping includes ctasitua, so one prefix can yield several rows when its
            // level-4 codes map to different inventory lines.
            bool flag1 = DB.SQLExec(strcomando1, ref curExistSaldoInicial, 0, false);
            // Sorting through DefaultView and then calling ToTable replaces the table with a
            // sorted copy. Later loops and the join below therefore see rows ordered by inventory
            // line.
            curExistSaldoInicial.DefaultView.Sort = "ctasitua ASC";
            curExistSaldoInicial = curExistSaldoInicial.DefaultView.ToTable();

            // The sign change is skipped when the query reports failure.
            if (flag1 && curExistSaldoInicial.Rows.Count > 0)
            {
                foreach (DataRow row in curExistSaldoInicial.Rows)
                {
                    // Rows with acpas "A" get debit minus credit instead: a saldo of -200 becomes
                    // 200. Asset lines thus show positive, while other lines keep credit minus
                    // debit.
                    if (Convert.ToString(row["acpas"]) == "A")
                        row["saldo"] = Convert.ToDecimal(row["saldo"]) * Convert.ToDecimal(-1);
                }
            }

            if (bExistencias)
            {
                // Lists every account prefix at the selected level that maps to an inventory line,
                // whether or not it has entries. DISTINCT removes repeats that the joins produce.
                strcomando1 = string.Format("SELECT distinct LEFT(c.codigo,{0}) as codigo, " +
                                    ((this.nivelSeleccionado > 4 && this.nivelSeleccionado < this.numDigitosCuenta) ? " N.NOMBRE " : " C.NOMBRE ") +
                                    " AS nombre, ", this.nivelSeleccionado);

                strcomando1 += " Inventar.acpas, Inventar.orden, Nivel4.ctasitua, nivel4.ctasitua2 as ctadoble" + 
                               " FROM ((" + DB.SQLDatabase("gestion", "nivel3") + " INNER JOIN " +
                                            DB.SQLDatabase("gestion", "nivel4") +
                                            " ON nivel3.codigo = LEFT(Nivel4.codigo, " + numDigitosNivel3.ToString().Trim() + ")) INNER JOIN " +
                                            DB.SQLDatabase("gestion", "inventar") +
                                            " ON Nivel4.ctasitua = Inventar.codigo ) ";
                if (this.nivelSeleccionado > 4)
                {
                    // Above level 4, every account whose first four characters equal an
                    // inventory-mapped level-4 code is listed. N resolves to that same level-4 row
                    // to supply the name.
                    strcomando1 += "INNER JOIN " + DB.SQLDatabase("gestion", "cuentas") + " C on LEFT(C.codigo,4) = Nivel4.codigo ";
                    strcomando1 += "LEFT JOIN " + DB.SQLDatabase("gestion", "nivel4") + " N on N.codigo = LEFT(Nivel4.codigo, 4) ";
                }
                else
                {
                    strcomando1 += "INNER JOIN " + DB.SQLDatabase("gestion",  "nivel" + this.nivelSeleccionado.ToString().Trim()) + " C ON LEFT(Nivel4.codigo," + this.nivelSeleccionado.ToString().Trim() + ") = C.CODIGO ";
                }
                strcomando1 += BuildFilterExpression("c", "codigo", false);
                strcomando1 += "AND Nivel4.ctasitua <> '' AND Nivel3.ctavaria = 1 ";

                // The return value is not checked, so the projections below run on whatever the
                // call leaves in curExistApertura.
                DB.SQLExec(strcomando1, ref curExistApertura, 0, false);

                if(curExistSaldoInicial.Rows.Count == 0)
                {
                    // With no balances at all, each listed account gets zero in both debe and
                    // haber.
                    curExist = curExistApertura.AsEnumerable()
                        .Select(selection => new
                        {
                            codigo = selection.Field<string>("codigo"),
                            nombre = selection.Field<string>("nombre"),
                            debe = Convert.ToDecimal(0),
                            haber = Convert.ToDecimal(0),
                            acpas = selection.Field<string>("acpas"),
                            orden = selection.Field<int>("orden"),
                            ctasitua = selection.Field<string>("ctasitua"),
                            ctadoble = selection.Field<string>("ctadoble")
                        }).Select(selection => selection).__CopyToDataTable();

                }
                else
                {
                    // Left join on codigo: listed accounts without a balance row get 0. An account
                    // matching several balance rows appears once per match. Both debe and haber
                    // hold the signed saldo rather than separate debit and credit amounts.
                    curExist = curExistApertura.AsEnumerable()
                        .GroupJoin(curExistSaldoInicial.AsEnumerable(),
                        crm2 => new { codigo = crm2.Field<string>("codigo").ToString() },
                        crm1 => new { codigo = crm1.Field<string>("codigo").ToString() },
                        (crm2, leftJoin) => new { crm2, leftJoin })
                        .SelectMany(a => a.leftJoin.DefaultIfEmpty(),
                        (a, crm3) => new
                        {
                            codigo = a.crm2.Field<string>("codigo"),
                            nombre = a.crm2.Field<string>("nombre"),
                            debe = crm3 != null ? crm3.Field<decimal>("saldo") : Convert.ToDecimal(0),
                            haber = crm3 != null ? crm3.Field<decimal>("saldo") : Convert.ToDecimal(0),
                            acpas = a.crm2.Field<string>("acpas"),
                            orden = a.crm2.Field<int>("orden"),
                            ctasitua = a.crm2.Field<string>("ctasitua"),
                            ctadoble = a.crm2.Field<string>("ctadoble"),
                        }).__CopyToDataTable();

                }
            
                

                // The dialog opens only when at least one row exists; otherwise nothing is
                // displayed.
                if (curExist != null && curExist.Rows.Count > 0)
                {
                    ExistenciasBPyG existenciasBPyG = new ExistenciasBPyG(curExist);
                    existenciasBPyG._ShowDialog();
                }
            }
            else
            {
                //inventario de cuentas - acumulados

                if (curExistSaldoInicial.Rows.Count != 0)
                {
                    // Keeps only the accounts with a non-zero balance, in the same layout where
                    // debe and haber both equal saldo.
                    curExist = curExistSaldoInicial.AsEnumerable().Select(selection => new
                    {
                        codigo = selection.Field<string>("codigo"),
                        nombre = selection.Field<string>("nombre"),
                        debe = selection.Field<decimal>("saldo"),
                        haber = selection.Field<decimal>("saldo"),
                        acpas = selection.Field<string>("acpas"),
                        orden = selection.Field<int>("orden"),
                        ctasitua = selection.Field<string>("ctasitua"),
                        ctadoble = selection.Field<string>("ctadoble")
                    }).Select(selection => selection).__CopyToDataTable();
                }
            }
        }
        /// <summary>
        /// Acts on a row whose ctadoble is filled and whose saldo is negative, moving it to that
        /// alternate inventory line. It reads acpas, orden and, when tlNombre is true, nombre from
        /// the INVENTAR record with that code. Rows with a zero or positive balance, or with no
        /// alternate, are left unchanged. The row must carry the ctadoble, saldo, ctasitua, acpas,
        /// orden and nombre columns.
        /// </summary>
        private void TratarDobleNaturaleza(DataRow row, bool tlNombre = true)
        {
            if (!string.IsNullOrWhiteSpace(Convert.ToString(row["ctadoble"])) && Convert.ToDecimal(row["saldo"]) < decimal.Zero)
            {
                row["ctasitua"] = row["ctadoble"];
                Dictionary<string, object> table = DB.SQLREGValor("INVENTAR", "CODIGO", row["ctadoble"].ToString(), "GESTION");
                row["acpas"] = table["acpas"].ToString();
                if (tlNombre)
                {
                    row["nombre"] = table["nombre"].ToString();
                }
                row["orden"] = Convert.ToInt32(table["orden"]);
            }
        }
        /// <summary>
        /// Returns the name of the level group or account that cuenta falls under, comparing the
        /// first nivelSeleccionado characters. Names follow the same N or C rule as the main query.
        /// If no row is found, the result is an empty string.
        /// </summary>
        private string _GetNombreCuenta(string cuenta, int nivelSeleccionado)
        {
            string _cuenta = string.Empty;
            DataTable table = new DataTable();
            string strcomando = "SELECT TOP 1 " +
                                ((nivelSeleccionado > 4 && nivelSeleccionado < numDigitosCuenta) ? " N.NOMBRE " : " C.NOMBRE ") + 
                                " as NOMBRE  FROM " + DB.SQLDatabase("Gestion", _GetTablaDeTrabajo(nivelSeleccionado)) + " TABLA ";
            if (nivelSeleccionado > 4)
            {
                strcomando += "INNER JOIN " +
                                            DB.SQLDatabase("gestion", "cuentas") +
                                            " C on C.codigo = TABLA.CODIGO ";
                strcomando += "LEFT JOIN " + DB.SQLDatabase("gestion", "nivel4") + " N on N.codigo = LEFT(TABLA.CODIGO, 4) ";
            }
            else
            {
                strcomando += "INNER JOIN " + DB.SQLDatabase("gestion",
                                            "nivel" + nivelSeleccionado.ToString().Trim()) +
                                            " C ON LEFT(TABLA.CODIGO," + nivelSeleccionado.ToString().Trim() + ") = C.CODIGO ";
            }
            // A null cuenta is treated as empty, and single quotes are doubled so the value stays
            // inside the SQL string literal.
            strcomando += " WHERE " + string.Format("LEFT(TABLA.CODIGO,{0}) = LEFT('{1}',{0})", nivelSeleccionado, (cuenta ?? string.Empty).Replace("'", "''"));
            DB.SQLExec(strcomando, ref table, 0);

            // TOP 1 caps the result at one row, so this test only tells found from not found.
            if (table != null && table.Rows != null && table.Rows.Count == 1)
            {
                _cuenta = table.Rows[0][0].ToString();
            }
            return _cuenta;
        }
        /// <summary>
        /// Levels 1 to 4 map to their level tables. Any other value, including 0, a negative number
        /// or a full account length, falls to the Cuentas table.
        /// </summary>
        private string _GetTablaDeTrabajo(int nivelSeleccionado)
        {
            string tabla = string.Empty;
            switch (nivelSeleccionado)
            {
                case 1:
                    tabla = "Nivel1";
                    break;
                case 2:
                    tabla = "Nivel2";
                    break;
                case 3:
                    tabla = "Nivel3";
                    break;
                case 4:
                    tabla = "Nivel4";
                    break;
                default:
                    tabla = "Cuentas";
                    break;
            }
            return (tabla);
        }
        /// <summary>
        /// Returns a condition that starts with AND, so it must follow an existing WHERE clause in
        /// the query it is appended to.
        /// </summary>
        private string PresentarexistenciesWhere()
        {
            string str = string.Empty;
            str += " AND ( ";

            // The brackets tie the date filter to the first entry kind only. The kinds added under
            // bIncluirasientodeap and bIncluirasientodeci are ORed outside them, so the date
            // filter built here does not limit them.
            str = str + " (( " + AsientoTipo.Balances(true, false, false, "Asientos") + ") " + _Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "Asientos", "FECHA", _Operador_Condicional.And) + " ) ";
            if (this.bIncluirasientodeap)
                str = str + " OR " + AsientoTipo.Balances(false, true, false, "Asientos");
            if (this.bIncluirasientodeci)
                str = str + " OR " + AsientoTipo.Balances(false, false, true, "Asientos");

            // Closes the outer bracket, so the ORed kinds cannot escape the preceding AND
            // conditions of the main query.
            str += " ) ";
            return (str);
        }

        #endregion BALANCE DE EXISTENCIAS
    }
}
