/*
 * Builds and runs one grouped SQL query over the accounting lines in OTRASIEN for the profit and
 * loss listing, returning totals per account prefix broken down by plan and analytic codes. The
 * WHERE text is assembled first. It holds the company condition, the user's filters, an entry-type
 * and date block, and an optional list of parent accounts. The SELECT, joins, GROUP BY and ORDER
 * BY are then chosen by the grouping option read from ctxtFiltroAgrupacion and by the class field
 * ordenadoPlanAnalitico. The prefix length digitosTrabajo sets both the LEFT() used for grouping
 * and which name table is joined, and the finished statement goes to DB.SQLExecEjer with
 * _Ejercicios, which fills the returned DataTable.
 */
namespace brinoria.contabilidad
{
    using brinoria.@global;
    using brinoria.listados.Clases;
    using brinoria.contabilidad.Clases;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using brinoria.db;

    public partial class BalanceDePerdidasYGanancias : Listados
    {
        /// <summary>
        /// Returns rows per account prefix of digitosTrabajo digits, split by the plan and analytic
        /// codes each grouping keeps, with debe/haber totals, a debit or credit balance and twelve
        /// monthly net amounts. listaCuentas must not be null, since Any() is called on it. The
        /// method reads class state (_Filtros, _incluirAsientoApertura, _incluirAsientoCierre, the
        /// numDigitosNivel fields, numDigitosCuenta, ordenadoPlanAnalitico, _Ejercicios) and writes
        /// the field agrupacionAnalitica.
        /// </summary>
        private DataTable _ConstruirQuerySecun(List<string> listaCuentas, bool incluirAcumulado,int digitosTrabajo)
        {
            // Starts empty; DB.SQLExecEjer fills it through the ref argument at the end.
            DataTable data  = new DataTable();
            // Stays empty until one of the switch cases assigns the full statement.
            string sql      = string.Empty;
            // The company condition from EW_GLOBAL._Consolida on OTRASIEN.Empresa is the first
            // term after WHERE. Each later filter is passed _Operador_Condicional.And, so it joins
            // onto an existing condition rather than opening the clause.
            string condicionWhere = " WHERE " + EW_GLOBAL._Consolida("OTRASIEN.Empresa", false, false, "");

            // The account filter from _Filtros is compared with the full OTRASIEN.CODCUEN.
            condicionWhere = condicionWhere + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cuenta, "OTRASIEN", "CODCUEN", _Operador_Condicional.And, false);
            // Level filters pass an empty table name and a LEFT(OTRASIEN.CODCUEN, n) expression as
            // the field, n being that level's digit count. A level filter is therefore matched
            // against the account's first n digits. For example, with numDigitosNivel1 = 1,
            // account 43000001 is compared as 4.
            condicionWhere = condicionWhere + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel1, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", this.numDigitosNivel1), _Operador_Condicional.And, false);
            condicionWhere = condicionWhere + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel2, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", this.numDigitosNivel2), _Operador_Condicional.And, false);
            condicionWhere = condicionWhere + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel3, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", this.numDigitosNivel3), _Operador_Condicional.And, false);
            condicionWhere = condicionWhere + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Nivel4, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", this.numDigitosNivel4), _Operador_Condicional.And, false);
            // The variable level works the same way, cutting the account to
            // numDigitosNivelVariable digits.
            condicionWhere = condicionWhere + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.NivelVariable, "", string.Format("LEFT(OTRASIEN.CODCUEN, {0})", this.numDigitosNivelVariable), _Operador_Condicional.And, false);
            // Plan and the two analytic level filters act on the line's own codes PLANCONT,
            // SECUNDAR and SECNIVEL2.
            condicionWhere = condicionWhere + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.PlanAnalitico, "OTRASIEN", "PLANCONT", _Operador_Condicional.And, false);
            condicionWhere = condicionWhere + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "OTRASIEN", "SECUNDAR", _Operador_Condicional.And, false);
            condicionWhere = condicionWhere + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "OTRASIEN", "SECNIVEL2", _Operador_Condicional.And, false);

            // Opens a parenthesised OR block so the optional opening and closing entry conditions
            // are alternatives to the dated ordinary entries. The whole block is still ANDed with
            // the filters above.
            condicionWhere = condicionWhere + " AND ( ";
            // Only this first alternative carries the date filter. Lines matching
            // AsientoTipo.Balances with its first flag set must also fall inside the chosen date
            // range.
            condicionWhere = condicionWhere + $" (( {AsientoTipo.Balances(true, false, false, "ASIENTOS")} ) " +
                                                this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "OTRASIEN", "FECHA", _Operador_Condicional.And) + $" ) ";
            // When enabled, entries matching the second flag of AsientoTipo.Balances are ORed in
            // with no date condition. Ordinary entries may be limited to a range while these are
            // included whatever their date.
            if (_incluirAsientoApertura)                                                
            condicionWhere = condicionWhere + $" OR {AsientoTipo.Balances(false, true, false, "ASIENTOS")}";
            // The same applies to the third flag, under _incluirAsientoCierre, again without a
            // date condition.
            if (_incluirAsientoCierre)
            condicionWhere = condicionWhere + $" OR {AsientoTipo.Balances(false, false, true, "ASIENTOS")}";
                            
            // Closes the OR block. SQL binds AND tighter than OR, so without these parentheses the
            // ORed entry types would match outside the company and user filters.
            condicionWhere = condicionWhere + " ) ";

            //Cuentas padre seleccionadas
            if (listaCuentas.Any())
            {
                //Igualar longitudes con la longitus que corresponde
                listaCuentas = listaCuentas.Where(c => c.Length == digitosTrabajo).ToList();

                // Only codes whose length equals digitosTrabajo survive the filter, since they are
                // compared with LEFT(OTRASIEN.CODCUEN, digitosTrabajo). With digitosTrabajo = 3
                // and a list holding only "4" and "6000", nothing survives, no IN clause is added
                // and the query is not limited by the list. The reassignment builds a new list, so
                // the caller's list is untouched.
                if (listaCuentas.Any())
                {
                    // Each surviving code is passed through DB.SQLString and the results are
                    // joined with ", " inside IN (...). With digitosTrabajo = 3 and codes 600 and
                    // 700, the test is on LEFT(OTRASIEN.CODCUEN, 3).
                    condicionWhere += $" AND LEFT(OTRASIEN.CODCUEN, {digitosTrabajo}) IN (" + string.Join(", ", listaCuentas.Select(loEle => DB.SQLString(loEle))) + ") ";
                }
            }

            // Names the table joined as CUENTAS, whose CODIGO is matched against the account
            // prefix to supply definicion.
            string tablaCuentasAgrupacion = "";
            // The full-length test comes first, so the CUENTAS table wins whenever digitosTrabajo
            // equals numDigitosCuenta. Lengths 1, 2 and 3 map to NIVEL1 to NIVEL3. Every other
            // length maps to NIVEL4, for example 4, or 6 when numDigitosCuenta is 8.
            if ((numDigitosCuenta == digitosTrabajo))
                tablaCuentasAgrupacion = "CUENTAS";
            else if ((digitosTrabajo == 1))
                tablaCuentasAgrupacion = "NIVEL1";
            else if ((digitosTrabajo == 2))
                tablaCuentasAgrupacion = "NIVEL2";
            else if ((digitosTrabajo == 3))
                tablaCuentasAgrupacion = "NIVEL3";
            else
                tablaCuentasAgrupacion = "NIVEL4";

            // An empty option value defaults to 1. Any other value goes through Convert.ToInt32,
            // which throws on non-numeric text, and the integer is cast to TipoAgrupacion. The
            // result is kept in the class field agrupacionAnalitica, so it stays set after this
            // call returns.
            agrupacionAnalitica = (TipoAgrupacion)(string.IsNullOrEmpty(this._Opcion_String("ctxtFiltroAgrupacion", "")) ? 1 : Convert.ToInt32(this._Opcion_String("ctxtFiltroAgrupacion", "")));
            // Every case builds a complete statement with the same column aliases, so the
            // DataTable has the same columns whichever grouping is chosen. The cases differ in
            // which of codigona1/nombrena1 and codigona2/nombrena2 hold real values or empty
            // strings, and in the GROUP BY.
            switch (agrupacionAnalitica)
            {
                // These two options share one query that groups by plan, both analytic levels and
                // account prefix. Each row is one account prefix for one full analytic
                // combination.
                case TipoAgrupacion.Sin_agrupar:
                case TipoAgrupacion.Codigo_analitico:
                    // definicion takes NIVEL.NOMBRE when the prefix is longer than 4 digits but
                    // shorter than a full account, and CUENTAS.NOMBRE otherwise. Names use MAX
                    // because only codes appear in GROUP BY. The acu columns and the four text
                    // columns after them are constant 0.0 or ''. saldodeudor and saldoacreedor
                    // split the net DEBE-HABER: debe 1500 and haber 400 give 1100 and 0; debe 200
                    // and haber 700 give 0 and 500; a zero net gives 0 in both.
                    sql = string.Format(" SELECT LEFT(OTRASIEN.CODCUEN, {0}) as cuenta,", digitosTrabajo ) +
                           ((digitosTrabajo > 4) && (digitosTrabajo < numDigitosCuenta) ? " MAX(NIVEL.NOMBRE) " : " MAX(CUENTAS.NOMBRE) ") + $" as definicion " +
                            $" , OTRASIEN.PLANCONT  as codplan " +
                            $" , MAX(PLANS.NOMBRE)    as nomplan " +
                            $" , OTRASIEN.SECUNDAR  as codigona1 " +
                            $" , MAX(SECUNDAR1.NOMBRE)    as nombrena1 " +
                            $" , OTRASIEN.SECNIVEL2 as codigona2 " +
                            $" , MAX(SECUNDAR2.NOMBRE)    as nombrena2 " +
                            $" , RTRIM(MAX(OTRASIEN.SECUNDAR)) + (CASE WHEN MAX(OTRASIEN.SECNIVEL2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(OTRASIEN.SECNIVEL2)) AS codigoanalitico" +
                            $",  RTRIM(MAX(SECUNDAR1.NOMBRE)) + (CASE WHEN MAX(SECUNDAR2.NOMBRE) IS NULL THEN '' ELSE '.' END) +" + DB.SQLNvl("MAX(SECUNDAR2.NOMBRE)", "''") + " AS nombreanalitico" +
                            $" , SUM(OTRASIEN.DEBE)      as debe " +
                            $" , SUM(OTRASIEN.HABER)     as haber " +
                            $",{DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) > 0", "SUM(OTRASIEN.DEBE-OTRASIEN.HABER)", "0")} as saldodeudor, " +
                            $"{DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) < 0", "SUM(OTRASIEN.HABER-OTRASIEN.DEBE)", "0")} as saldoacreedor " +
                            $", 0.0 as debeacu" +
                            $", 0.0 as haberacu" +
                            $", 0.0 as saldodeudoracu" +
                            $", 0.0 as saldoacreedoracu" +
                            $", '' as GroupSageReports" +
                            $", '' as codplannomplan" +
                            $", '' as codigona1nombrena1" +
                            $", '' as codigona2nombrena2" +
                            $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 1 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS enero"+
                            $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 2 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS febrero"+
                            $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 3 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS marzo"+
                            $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 4 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS abril"+
                            $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 5 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS mayo"+
                            $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 6 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS junio"+
                            $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 7 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS julio"+
                            $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 8 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS agosto"+
                            $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 9 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS septiembre"+
                            $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 10 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS octubre"+
                            $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 11 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS noviembre"+
                            $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 12 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS diciembre" +
                            $" FROM {DB.SQLDatabase("", "OTRASIEN")} OTRASIEN" +
                                     $" INNER JOIN {DB.SQLDatabase("", "ASIENTOS")} ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI" +
                                     $" LEFT JOIN {DB.SQLDatabase("", "PLANS")} PLANS ON OTRASIEN.PLANCONT  = PLANS.CODIGO" +
                                     $" LEFT JOIN {DB.SQLDatabase("", "SECUNDAR")} SECUNDAR1 ON OTRASIEN.SECUNDAR  = SECUNDAR1.CODIGO" +
                                     $" LEFT JOIN {DB.SQLDatabase("", "SECUNDAR")} SECUNDAR2 ON OTRASIEN.SECNIVEL2 = SECUNDAR2.CODIGO "
                                     + string.Format(" LEFT JOIN {0} CUENTAS ON CUENTAS.CODIGO = LEFT(OTRASIEN.CODCUEN, {1}) ", DB.SQLDatabase("", tablaCuentasAgrupacion), digitosTrabajo);

                    // This join runs under the same digit condition as the NIVEL.NOMBRE choice
                    // above and is keyed on the first 4 digits. Its table comes from
                    // DB.SQLDatabase with "Gestion" instead of the empty first argument the other
                    // tables use. With numDigitosCuenta = 8 and digitosTrabajo = 6, prefix 430000
                    // takes its name from nivel4 row 4300. With 4 or 8 digits the join is skipped
                    // and definicion reads CUENTAS.
                    if ((digitosTrabajo > 4) && (digitosTrabajo < numDigitosCuenta))
                        sql = sql + $" LEFT JOIN {DB.SQLDatabase("Gestion", "nivel4")} NIVEL on NIVEL.codigo = LEFT(OTRASIEN.CODCUEN, 4) ";

                    // The WHERE text follows all joins, so the entry-type conditions built with
                    // "ASIENTOS" as table name refer to the inner-joined header table.
                    sql = sql + condicionWhere;
                    // The order option changes only the sort. Plan_analitico puts plan and
                    // analytic codes before the account prefix; otherwise the prefix leads. Both
                    // branches group by the same columns, so the rows themselves are identical.
                    if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                    {
                        sql = sql + string.Format(" GROUP BY OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, OTRASIEN.SECNIVEL2, LEFT(OTRASIEN.CODCUEN, {0}) ", digitosTrabajo)
                                + string.Format(" ORDER BY ejercicio, OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, OTRASIEN.SECNIVEL2, LEFT(OTRASIEN.CODCUEN, {0}) ", digitosTrabajo);
                    }
                    else
                    {
                        sql = sql + string.Format(" GROUP BY LEFT(OTRASIEN.CODCUEN, {0}), OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, OTRASIEN.SECNIVEL2 ", digitosTrabajo) +
                              string.Format(" ORDER BY ejercicio, LEFT(OTRASIEN.CODCUEN, {0}), OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, OTRASIEN.SECNIVEL2", digitosTrabajo);
                    }
                    // Ends the shared case for Sin_agrupar and Codigo_analitico; the statement is
                    // complete and runs after the switch.
                    break;
                // Groups by plan and account prefix only. codigona1, nombrena1, codigona2 and
                // nombrena2 are returned as empty strings, and every analytic code under one plan
                // is summed into one row.
                case TipoAgrupacion.Plan:
                    // codigoanalitico joins the trimmed SECUNDAR, a dot and the trimmed SECNIVEL2,
                    // leaving out the dot when SECNIVEL2 is ''. For example, 'A1 ' with 'B2' gives
                    // A1.B2, and 'A1 ' with '' gives A1. Neither code is in this GROUP BY, so MAX
                    // takes each separately over the group's lines and the pair can come from
                    // different lines. nombreanalitico does the same with the names, dropping the
                    // dot when the second name is NULL and turning that NULL into '' through
                    // DB.SQLNvl.
                    sql = string.Format(" SELECT LEFT(OTRASIEN.CODCUEN, {0}) as cuenta,", digitosTrabajo) +
                                  ((digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta) ? " MAX(NIVEL.NOMBRE) " : " MAX(CUENTAS.NOMBRE) ") + $" as definicion " +
                                  $" , OTRASIEN.PLANCONT  as codplan " +
                                  $" , MAX(PLANS.NOMBRE)    as nomplan " +
                                  $" , ''  as codigona1 " +
                                  $" , ''    as nombrena1 " +
                                  $" , '' as codigona2 " +
                                  $" , ''    as nombrena2 " +
                                  $" , RTRIM(MAX(OTRASIEN.SECUNDAR)) + (CASE WHEN MAX(OTRASIEN.SECNIVEL2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(OTRASIEN.SECNIVEL2)) AS codigoanalitico" +
                                  $", RTRIM(MAX(SECUNDAR1.NOMBRE)) + (CASE WHEN MAX(SECUNDAR2.NOMBRE) IS NULL THEN '' ELSE '.' END) +" + DB.SQLNvl("MAX(SECUNDAR2.NOMBRE)", "''") + " AS nombreanalitico" +
                                  $" , SUM(OTRASIEN.DEBE)      as debe " +
                                  $" , SUM(OTRASIEN.HABER)     as haber " +
                                  $",{DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) > 0", "SUM(OTRASIEN.DEBE-OTRASIEN.HABER)", "0")} as saldodeudor, " +
                                  $"{DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) < 0", "SUM(OTRASIEN.HABER-OTRASIEN.DEBE)", "0")} as saldoacreedor " +
                                  $", 0.0 as debeacu" +
                                  $", 0.0 as haberacu" +
                                  $", 0.0 as saldodeudoracu" +
                                  $", 0.0 as saldoacreedoracu" +
                                  $", '' as GroupSageReports" +
                                  $", '' as codplannomplan" +
                                  $", '' as codigona1nombrena1" +
                                  $", '' as codigona2nombrena2" +
                                  $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 1 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS enero" +
                                  $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 2 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS febrero" +
                                  $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 3 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS marzo" +
                                  $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 4 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS abril" +
                                  $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 5 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS mayo" +
                                  $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 6 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS junio" +
                                  $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 7 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS julio" +
                                  $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 8 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS agosto" +
                                  $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 9 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS septiembre" +
                                  $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 10 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS octubre" +
                                  $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 11 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS noviembre" +
                                  $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 12 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS diciembre" +
                                  $" FROM {DB.SQLDatabase("", "OTRASIEN")} OTRASIEN" +
                                      $" INNER JOIN {DB.SQLDatabase("", "ASIENTOS")} ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI" +
                                      $" LEFT JOIN {DB.SQLDatabase("", "PLANS")} PLANS ON OTRASIEN.PLANCONT  = PLANS.CODIGO" +
                                      $" LEFT JOIN {DB.SQLDatabase("", "SECUNDAR")} SECUNDAR1 ON OTRASIEN.SECUNDAR  = SECUNDAR1.CODIGO" +
                                      $" LEFT JOIN {DB.SQLDatabase("", "SECUNDAR")} SECUNDAR2 ON OTRASIEN.SECNIVEL2 = SECUNDAR2.CODIGO "
                                      + string.Format(" LEFT JOIN {0} CUENTAS ON CUENTAS.CODIGO = LEFT(OTRASIEN.CODCUEN, {1}) ", DB.SQLDatabase("", tablaCuentasAgrupacion), digitosTrabajo);

                    // Same nivel4 join rule as in the other cases. It must stay in step with the
                    // definicion choice, since NIVEL.NOMBRE needs the NIVEL alias to exist.
                    if (digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta)
                        sql = sql + $" LEFT JOIN {DB.SQLDatabase("Gestion", "nivel4")} NIVEL on NIVEL.codigo = LEFT(OTRASIEN.CODCUEN, 4) ";

                    // The filters and entry-type block apply unchanged to this grouping.
                    sql = sql + condicionWhere;
                    // Plan_analitico sorts by plan before account prefix; otherwise the prefix
                    // leads, with the same grouped rows in both branches.
                    if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                    {
                        sql = sql + string.Format(" GROUP BY OTRASIEN.PLANCONT, LEFT(OTRASIEN.CODCUEN, {0}) ", digitosTrabajo)
                                  + string.Format(" ORDER BY ejercicio, OTRASIEN.PLANCONT, LEFT(OTRASIEN.CODCUEN, {0}) ", digitosTrabajo);
                    }
                    else
                    {
                        sql = sql + string.Format(" GROUP BY LEFT(OTRASIEN.CODCUEN, {0}), OTRASIEN.PLANCONT ", digitosTrabajo) +
                                    string.Format(" ORDER BY ejercicio, LEFT(OTRASIEN.CODCUEN, {0}), OTRASIEN.PLANCONT", digitosTrabajo);
                    }
                    // Ends the plan-only case; execution continues after the switch.
                    break;
                // Groups by plan, first-level analytic code and account prefix. Second-level codes
                // under one first-level code are summed together, and codigona2/nombrena2 come
                // back empty.
                case TipoAgrupacion.Nivel_1:
                    // Each monthly column sums DEBE minus HABER only over lines whose FECHA has
                    // that month number, whatever the year. A range spanning two years adds both
                    // Januaries into enero. A March line with debe 100 and haber 30 adds 70 to
                    // marzo and 0 to every other month. Opening and closing entries picked up by
                    // the OR block also count in the month of their date.
                    sql = string.Format(" SELECT LEFT(OTRASIEN.CODCUEN, {0}) as cuenta,", digitosTrabajo) +
                          $" {(digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta ? " MAX(NIVEL.NOMBRE) " : " MAX(CUENTAS.NOMBRE) ")} as definicion " +
                          $" , OTRASIEN.PLANCONT  as codplan " +
                          $" , MAX(PLANS.NOMBRE)    as nomplan " +
                          $" , OTRASIEN.SECUNDAR  as codigona1 " +
                          $" , MAX(SECUNDAR1.NOMBRE) as nombrena1 " +
                          $" , '' as codigona2 " +
                          $" , '' as nombrena2 " +
                          $" , RTRIM(MAX(OTRASIEN.SECUNDAR)) + (CASE WHEN MAX(OTRASIEN.SECNIVEL2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(OTRASIEN.SECNIVEL2)) AS codigoanalitico" +
                          $", RTRIM(MAX(SECUNDAR1.NOMBRE)) + (CASE WHEN MAX(SECUNDAR2.NOMBRE) IS NULL THEN '' ELSE '.' END) +" + DB.SQLNvl("MAX(SECUNDAR2.NOMBRE)", "''") + " AS nombreanalitico" +
                          $" , SUM(OTRASIEN.DEBE)      as debe " +
                          $" , SUM(OTRASIEN.HABER)     as haber " +
                          $",{DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) > 0", "SUM(OTRASIEN.DEBE-OTRASIEN.HABER)", "0")} as saldodeudor, " +
                          $"{DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) < 0", "SUM(OTRASIEN.HABER-OTRASIEN.DEBE)", "0")} as saldoacreedor " +
                          $", 0.0 as debeacu" +
                          $", 0.0 as haberacu" +
                          $", 0.0 as saldodeudoracu" +
                          $", 0.0 as saldoacreedoracu" +
                          $", '' as GroupSageReports" +
                          $", '' as codplannomplan" +
                          $", '' as codigona1nombrena1" +
                          $", '' as codigona2nombrena2" +
                          $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 1 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS enero" +
                          $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 2 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS febrero" +
                          $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 3 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS marzo" +
                          $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 4 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS abril" +
                          $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 5 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS mayo" +
                          $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 6 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS junio" +
                          $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 7 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS julio" +
                          $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 8 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS agosto" +
                          $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 9 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS septiembre" +
                          $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 10 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS octubre" +
                          $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 11 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS noviembre" +
                          $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 12 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS diciembre" +
                          $" FROM {DB.SQLDatabase("", "OTRASIEN")} OTRASIEN" +
                             $" INNER JOIN {DB.SQLDatabase("", "ASIENTOS")} ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI" +
                             $" LEFT JOIN {DB.SQLDatabase("", "PLANS")} PLANS ON OTRASIEN.PLANCONT  = PLANS.CODIGO" +
                             $" LEFT JOIN {DB.SQLDatabase("", "SECUNDAR")} SECUNDAR1 ON OTRASIEN.SECUNDAR  = SECUNDAR1.CODIGO" +
                             $" LEFT JOIN {DB.SQLDatabase("", "SECUNDAR")} SECUNDAR2 ON OTRASIEN.SECNIVEL2 = SECUNDAR2.CODIGO "
                               + $" LEFT JOIN {DB.SQLDatabase("", tablaCuentasAgrupacion)} CUENTAS ON CUENTAS.CODIGO = LEFT(OTRASIEN.CODCUEN, {digitosTrabajo}) ";

                    // Adds the nivel4 join only when definicion reads NIVEL.NOMBRE, under the same
                    // digit test.
                    if (digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta)
                        sql = sql + $" LEFT JOIN {DB.SQLDatabase("Gestion", "nivel4")} NIVEL on NIVEL.codigo = LEFT(OTRASIEN.CODCUEN, 4) ";

                    // condicionWhere ends either with the closed OR block or with the IN list, so
                    // the GROUP BY can follow directly.
                    sql = sql + condicionWhere;
                    // Plan_analitico sorts by plan and first-level code before the account prefix;
                    // otherwise the prefix comes first.
                    if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                    {
                        sql = sql + string.Format(" GROUP BY OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, LEFT(OTRASIEN.CODCUEN, {0}) ", digitosTrabajo) +
                            string.Format(" ORDER BY ejercicio, OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR, LEFT(OTRASIEN.CODCUEN, {0}) ", digitosTrabajo);
                    }
                    else
                    {
                        sql = sql + string.Format(" GROUP BY LEFT(OTRASIEN.CODCUEN, {0}), OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR ", digitosTrabajo) +
                            string.Format(" ORDER BY ejercicio, LEFT(OTRASIEN.CODCUEN, {0}), OTRASIEN.PLANCONT, OTRASIEN.SECUNDAR ", digitosTrabajo);
                    }
                    // Ends the first-level case; the statement runs after the switch.
                    break;
                // Groups by plan, second-level analytic code and account prefix.
                // codigona1/nombrena1 come back empty, and first-level codes sharing one
                // second-level code are summed together.
                case TipoAgrupacion.Nivel_2:
                    // Column for column this SELECT matches the other cases, though here only the
                    // second-level code and name are real values.
                    sql = string.Format(" SELECT LEFT(OTRASIEN.CODCUEN, {0}) as cuenta,", digitosTrabajo) +
                         $" {((digitosTrabajo > 4) && (digitosTrabajo < numDigitosCuenta) ? " MAX(NIVEL.NOMBRE) " : " MAX(CUENTAS.NOMBRE) ")} as definicion " +
                         $" , OTRASIEN.PLANCONT  as codplan " +
                         $" , MAX(PLANS.NOMBRE)    as nomplan " +
                         $" , ''  as codigona1 " +
                         $" , '' as nombrena1 " +
                         $" , OTRASIEN.SECNIVEL2 as codigona2 " +
                         $" , MAX(SECUNDAR2.NOMBRE)    as nombrena2 " +
                         $" , RTRIM(MAX(OTRASIEN.SECUNDAR)) + (CASE WHEN MAX(OTRASIEN.SECNIVEL2) = '' THEN '' ELSE '.' END) + RTRIM(MAX(OTRASIEN.SECNIVEL2)) AS codigoanalitico" +
                         $", RTRIM(MAX(SECUNDAR1.NOMBRE)) + (CASE WHEN MAX(SECUNDAR2.NOMBRE) IS NULL THEN '' ELSE '.' END) +" + DB.SQLNvl("MAX(SECUNDAR2.NOMBRE)", "''") + " AS nombreanalitico" +
                         $" , SUM(OTRASIEN.DEBE)      as debe " +
                         $" , SUM(OTRASIEN.HABER)     as haber " +
                         $",{DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) > 0", "SUM(OTRASIEN.DEBE-OTRASIEN.HABER)", "0")} as saldodeudor, " +
                         $"{DB.SQLIif("SUM(OTRASIEN.DEBE-OTRASIEN.HABER) < 0", "SUM(OTRASIEN.HABER-OTRASIEN.DEBE)", "0")} as saldoacreedor " +
                         $", 0.0 as debeacu" +
                         $", 0.0 as haberacu" +
                         $", 0.0 as saldodeudoracu" +
                         $", 0.0 as saldoacreedoracu" +
                         $", '' as GroupSageReports" +
                         $", '' as codplannomplan" +
                         $", '' as codigona1nombrena1" +
                         $", '' as codigona2nombrena2" +
                         $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 1 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS enero" +
                         $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 2 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS febrero" +
                         $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 3 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS marzo" +
                         $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 4 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS abril" +
                         $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 5 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS mayo" +
                         $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 6 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS junio" +
                         $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 7 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS julio" +
                         $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 8 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS agosto" +
                         $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 9 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS septiembre" +
                         $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 10 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS octubre" +
                         $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 11 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS noviembre" +
                         $", SUM(CASE DATEPART(month, OTRASIEN.FECHA) WHEN 12 THEN OTRASIEN.DEBE - OTRASIEN.HABER ELSE 0 END) AS diciembre" +
                         $" FROM {DB.SQLDatabase("", "OTRASIEN")} OTRASIEN" +
                            $" INNER JOIN {DB.SQLDatabase("", "ASIENTOS")} ASIENTOS ON OTRASIEN.EMPRESA = ASIENTOS.EMPRESA AND OTRASIEN.ASI = ASIENTOS.ASI" +
                            $" LEFT JOIN {DB.SQLDatabase("", "PLANS")} PLANS ON OTRASIEN.PLANCONT  = PLANS.CODIGO" +
                            $" LEFT JOIN {DB.SQLDatabase("", "SECUNDAR")} SECUNDAR1 ON OTRASIEN.SECUNDAR  = SECUNDAR1.CODIGO" +
                            $" LEFT JOIN {DB.SQLDatabase("", "SECUNDAR")} SECUNDAR2 ON OTRASIEN.SECNIVEL2 = SECUNDAR2.CODIGO "
                               + $" LEFT JOIN {DB.SQLDatabase("", tablaCuentasAgrupacion)} CUENTAS ON CUENTAS.CODIGO = LEFT(OTRASIEN.CODCUEN, {digitosTrabajo}) ";

                    // Adds the nivel4 join only when definicion reads NIVEL.NOMBRE, under the same
                    // digit test.
                    if (digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta)
                        sql = sql + $" LEFT JOIN {DB.SQLDatabase("Gestion", "nivel4")} NIVEL on NIVEL.codigo = LEFT(OTRASIEN.CODCUEN, 4) ";

                    // The extra condition drops lines with an empty SECNIVEL2, so those lines are
                    // left out of every total in this grouping. It is appended after
                    // condicionWhere, so it is ANDed at top level beside the OR block rather than
                    // inside it.
                    sql = sql + condicionWhere + " AND OTRASIEN.SECNIVEL2 != '' ";
                    // Plan_analitico sorts by plan and second-level code before the account
                    // prefix; otherwise the prefix comes first.
                    if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
                    {
                        sql = sql + string.Format(" GROUP BY OTRASIEN.PLANCONT, OTRASIEN.SECNIVEL2, LEFT(OTRASIEN.CODCUEN, {0}) ", digitosTrabajo)
                                  + string.Format(" ORDER BY ejercicio, OTRASIEN.PLANCONT, OTRASIEN.SECNIVEL2, LEFT(OTRASIEN.CODCUEN, {0}) ", digitosTrabajo);
                    }
                    else
                    {
                        sql = sql + string.Format(" GROUP BY LEFT(OTRASIEN.CODCUEN, {0}), OTRASIEN.PLANCONT, OTRASIEN.SECNIVEL2 ", digitosTrabajo) +
                                    string.Format(" ORDER BY ejercicio, LEFT(OTRASIEN.CODCUEN, {0}), OTRASIEN.PLANCONT, OTRASIEN.SECNIVEL2 ", digitosTrabajo);
                    }
                    // Ends the second-level case; an option value matching no case leaves sql as
                    // the empty string set at the start.
                    break;
            }
            
            // Runs the statement with _Ejercicios, and the result rows land in data through the
            // ref parameter.
            DB.SQLExecEjer(sql, ref data, _Ejercicios);
            // Returns the table created at the start of this call, holding whatever rows
            // DB.SQLExecEjer put into it.
            return data;
        }
    }
}
