/*
 * Builds the data tables behind a profit and loss report by composing SQL text, running it through
 * DB.SQLExec and returning the filled DataTable. The main query sums debit and credit per account
 * prefix over journal entries, filtered by account range, date, entry type and optional analytic
 * filters. Other queries cover stock variation accounts and purchase and sales delivery notes that
 * are billable but not invoiced within the period. Each data method calls ColumnasMeses to add
 * twelve Spanish month columns; when mostrarMeses is set, it runs a second query grouped by month
 * and adds each month's net amount into the matching column.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.contabilidad.Clases;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase para cálculos de balances de pérdidas y ganancias  
    /// </summary>
    public partial class BalanceDePerdidasYGanancias : brinoria.listados.Clases.Listados
    {
        #region protected methods

        //Función que obtiene los datos para el Balance de Pérdidas y Ganancias
        protected System.Data.DataTable _GetBalancePyG(string fechaInicial, string fechaFinal, string cuentaInicial, string cuentaFinal, int nivelCta, int digitosTrabajo, bool acum = false)
        {
            // Filled by reference through DB.SQLExec. It also receives the month columns and is
            // returned to the caller.
            System.Data.DataTable ldtResultado = new System.Data.DataTable();

            // Hueso del query con los meses.
            // A partir de este es en el que se efectuara el group by y el where
            string cTempSubQuery_mes = string.Empty;

            // Holds the SELECT list shared by the totals query and the per-month query. The
            // per-month copy only gets its extra "mes" column when mostrarMeses is set.
            string cTempSubQuery = string.Empty; 

            // The name comes from N (nivel4) only when digitosTrabajo is between 5 and
            // numDigitosCuenta - 1, and the N join exists only for digitosTrabajo > 4. For
            // example, 6 working digits with 8-digit accounts take the name of the 4-digit group.
            // Otherwise the name is taken from the account table C.
            cTempSubQuery = string.Format("SELECT LEFT(C.CODIGO,{0}) AS CUENTA, {1} as NOMBRE, " +
                "SUM(COALESCE(A.DEBE,0.0)) AS DEBE, SUM(COALESCE(A.HABER,0.0)) AS HABER,"
                , digitosTrabajo, (digitosTrabajo > 4 && digitosTrabajo < numDigitosCuenta) ? " MAX(N.NOMBRE) " : " MAX(C.NOMBRE) ");

            cTempSubQuery += string.Format(" COALESCE(SUM(A.DEBE),0.0) AS DEBETOTAL, COALESCE(SUM(A.HABER),0.0) AS HABERTOTAL, ");
            // Splits the net balance by sign, with _cCeros on the other side. For example, debe
            // 500 and haber 200 give SALDODEUDOR 300 and SALDOACREEDOR _cCeros. Debe 100 and haber
            // 400 give SALDOACREEDOR 300.
            cTempSubQuery += DB.SQLIif("SUM(A.DEBE-A.HABER) > 0", "SUM(A.DEBE-A.HABER)", _cCeros) + " as SALDODEUDOR, ";
            cTempSubQuery += DB.SQLIif("SUM(A.DEBE-A.HABER) < 0", "SUM(A.HABER-A.DEBE)", _cCeros) + " as SALDOACREEDOR ";

            if (mostrarMeses)
            {
                // Adds the month to the select list before any FROM text is appended. The matching
                // MONTH(a.fecha) grouping is added when the month query runs.
                cTempSubQuery_mes = cTempSubQuery + ", MONTH(a.fecha) as mes ";
            }

            // The account table depends on nivelCta through _GetTablaDeTrabajo and is aliased C
            // for the rest of the query.
            string lcTables = " FROM " + DB.SQLDatabase("Gestion", this._GetTablaDeTrabajo(nivelCta)) + " C ";

            string lcTableAsientos = string.Empty;
            string strFiltro = string.Empty;

            // Each call may append a condition on the DatosSecundaria subquery columns. Whether
            // the combined text is blank decides which source the entries come from.
            strFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.PlanAnalitico, "DatosSecundaria", "codplan", _Operador_Condicional.And);
            strFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "DatosSecundaria", "codigona1", _Operador_Condicional.And);          //codigona1
            strFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "DatosSecundaria", "codigona2", _Operador_Condicional.And);          //codigona2
            strFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoAnalitico, "DatosSecundaria", "codigoanalitico", _Operador_Condicional.And, true);    //codigona1,codigona2

            // Reset on every call so the flag reflects only the filters in force for this query.
            _usarFiltroSecundarias = false;
            if (!string.IsNullOrWhiteSpace(strFiltro))
            {
                _usarFiltroSecundarias = true;
            }

            if (_usarFiltroSecundarias)
            {
                // With analytic filters, the entry source A becomes a derived table that joins
                // Asientos to OTRASIEN rows on ASI. DEBE, HABER and their currency columns are
                // taken from the analytic rows, so totals reflect the analytic split. All other
                // columns keep their Asientos names, so the outer query can keep using A.CUENTA
                // and A.FECHA. codigoanalitico joins the trimmed SECUNDAR with "." and SECNIVEL2
                // when the latter is not blank: "A1" with "B" gives "A1.B", and "A1" with an empty
                // value gives "A1".
                lcTableAsientos = "(SELECT Asientos.[USUARIO],Asientos.[EMPRESA],Asientos.[NUMERO],Asientos.[CUENTA],Asientos.[FECHA],Asientos.[DEFINICION]," + Environment.NewLine
                    + "     DatosSecundaria.[DEBE],DatosSecundaria.[HABER],DatosSecundaria.[DEBEDIV],DatosSecundaria.[HABERDIV]," + Environment.NewLine
                    + "     Asientos.[TIPO],Asientos.[PUNTEO],Asientos.[FACTURA],Asientos.[PROVEEDOR],Asientos.[ASI],Asientos.[LINEA],Asientos.[IMPORTEDIV],Asientos.[DIVISA],Asientos.[VISTA]," + Environment.NewLine
                    + "     Asientos.[CAMBIO],Asientos.[ARQUEO],Asientos.[REFERENCIA],Asientos.[ARCHIVO],Asientos.[CIERRE89],Asientos.[LIBRO]," + Environment.NewLine
                    + "     Asientos.[GUID],Asientos.[FCREADO],Asientos.[OPERACION],Asientos.[CONCIFECHA],Asientos.[CONCIAUT]," + Environment.NewLine
                    + "     Asientos.[CAPTURE],Asientos.[TIPO_MOV],Asientos.[ISV],Asientos.[EXPORTAR],Asientos.[CONCICONCEP], " + Environment.NewLine
                    + "     Asientos.[SUPLIDO],Asientos.[DTS],Asientos.[MANUAL],Asientos.[ENTRADAMAN] " + Environment.NewLine
                    + "FROM  "
                        + DB.SQLDatabase("GESTION", "ASIENTOS") + " ASIENTOS " + Environment.NewLine
                    + "INNER JOIN ( " + Environment.NewLine
                    + "     SELECT EMPRESA, ASI, PLANCONT as codplan, SECUNDAR as codigona1, SECNIVEL2 as codigona2, " + Environment.NewLine
                    + "COALESCE(RTRIM(SECUNDAR), '') + case when(COALESCE(RTRIM(SECNIVEL2), '') != '') then('.' + COALESCE(RTRIM(SECNIVEL2), '')) else ('') end as codigoanalitico, " + Environment.NewLine
                    + "DEBE, HABER, DEBEDIV, HABERDIV " + Environment.NewLine
                    + "    FROM "
                        + DB.SQLDatabase("GESTION", "OTRASIEN") + " " + Environment.NewLine
                    + "     ) as DatosSecundaria ON DatosSecundaria.ASI = Asientos.ASI"
                    + "          AND "  + EW_GLOBAL._Consolida("DatosSecundaria.Empresa", false, false, "") + " " + strFiltro + " " + Environment.NewLine
                    + ") " + Environment.NewLine;
            }
            else
            {
                // With no analytic filter, the entries are read straight from Asientos.
                lcTableAsientos = " " + DB.SQLDatabase("Gestion", "Asientos") + " ";
            }
            

            // Above 4 working digits, entries join accounts on the full code. At 4 or fewer, they
            // join on the first digitosTrabajo characters of both codes, so with 3 digits the
            // account "600" collects the entries of "60012345".
            if (digitosTrabajo > 4)
            {
                lcTables += " INNER JOIN " + lcTableAsientos + " A ON C.CODIGO = A.CUENTA";
                lcTables += " LEFT JOIN " + DB.SQLDatabase("Gestion", "nivel4") + " N on N.codigo = LEFT(A.CUENTA, 4) ";
            }
            else
            {
                lcTables += string.Format(" INNER JOIN " + lcTableAsientos + " A ON LEFT(C.CODIGO,{0}) = LEFT(A.CUENTA,{0})", digitosTrabajo);
            }
            // The range test uses the numDigitosDeTrabajo field rather than the digitosTrabajo
            // parameter, and it compares strings. With 3 digits and the range '600' to '799',
            // account "6291234" is kept because its prefix is "629". Both bounds go through
            // _EscaparSql.
            lcTables += _cWhere + string.Format(" AND LEFT(A.CUENTA,{0}) >= '{1}' AND LEFT(A.CUENTA,{0}) <= '{2}'", numDigitosDeTrabajo, _EscaparSql(cuentaInicial), _EscaparSql(cuentaFinal));
            // Drops entry lines whose debit and credit are both zero or null, so they add no rows
            // or months.
            lcTables += " AND ( COALESCE(A.DEBE,0) != 0 OR COALESCE(A.HABER,0) !=0 )";
            // In accumulated mode, normal entries are limited to the date range. Opening and
            // closing entries are added through OR with no date condition, chosen by
            // MovimientoAcumu instead of the include flags.
            if (acum)
            {
                lcTables += " AND ( ";
                lcTables += " (( " + AsientoTipo.Balances(tlNormal: true, tlApertura: false, tlCierre: false) + " ) " + string.Format(" AND A.FECHA >='{0}' AND A.FECHA <='{1}'", _EscaparSql(fechaInicial), _EscaparSql(fechaFinal)) + " ) ";

                switch (MovimientoAcumu)
                {
                    case eMovimentoAcumu.MovimiAper:
                        lcTables += " OR " + AsientoTipo.Balances(tlNormal: false, tlApertura: true);
                        break;
                    case eMovimentoAcumu.MovimiCie:
                        lcTables += " OR " + AsientoTipo.Balances(tlNormal: false, tlCierre: true);
                        break;
                    case eMovimentoAcumu.Todo:
                        lcTables += " OR " + AsientoTipo.Balances(tlNormal: false, tlApertura: true);
                        lcTables += " OR " + AsientoTipo.Balances(tlNormal: false, tlCierre: true);
                        break;
                    case eMovimentoAcumu.Movimientos:
                        break;
                    default:
                        break;
                }
                lcTables += " ) ";
            }
            else
            {
                // Outside accumulated mode, the same dated normal-entry clause is used. Opening
                // and closing entries are added by _incluirAsientoApertura and
                // _incluirAsientoCierre.
                lcTables += " AND ( ";
                lcTables += " (( " + AsientoTipo.Balances(tlNormal: true, tlApertura: false, tlCierre: false) + " ) " + string.Format(" AND A.FECHA >='{0}' AND A.FECHA <='{1}'", _EscaparSql(fechaInicial), _EscaparSql(fechaFinal)) + " ) ";
                if (_incluirAsientoApertura)
                {
                    lcTables += " OR " + AsientoTipo.Balances(tlNormal: false, tlApertura: true);
                }
                if (_incluirAsientoCierre)
                {
                    lcTables += " OR " + AsientoTipo.Balances(tlNormal: false, tlCierre: true);
                }
                lcTables += " ) ";
            }

            // One row per account prefix, ordered by the first column, CUENTA.
            DB.SQLExec(cTempSubQuery + lcTables + string.Format(" GROUP BY LEFT(C.CODIGO,{0})", digitosTrabajo) + " ORDER BY 1 ", ref ldtResultado);


            // The month columns are added even when months are not shown, so the returned table
            // has the same shape either way. Their default of 0 lets the loop below add to them.
            this.ColumnasMeses(ldtResultado);

            if (mostrarMeses)
            {
                System.Data.DataTable ldtMeses = new System.Data.DataTable();

                // Reuses exactly the same FROM and WHERE text, grouped by prefix and month. Each
                // row therefore holds one account's debit and credit for one month.
                DB.SQLExec(cTempSubQuery_mes + lcTables +
                  string.Format(" GROUP BY LEFT(C.CODIGO,{0})", digitosTrabajo) +
                  ", MONTH(a.fecha) ORDER BY 1, MONTH(a.fecha) ", ref ldtMeses);

                string lcWhereConditions = string.Empty;
                string lcNombreMes = string.Empty;

                foreach (System.Data.DataRow ldrMeses in ldtMeses.Rows)
                {
                    // The year is fixed only to build a valid date; just the month number matters.
                    // The column name comes from the Spanish month name, so it matches the
                    // Spanish columns added by ColumnasMeses (for example month 3 gives "marzo").
                    DateTime MyDateTime = new DateTime(2015, System.Convert.ToInt16(ldrMeses["mes"]), 1);
                    lcNombreMes = MyDateTime.ToString("MMMM", new System.Globalization.CultureInfo("es-ES"));

                    // Matches the result row whose cuenta equals this month row's account. The
                    // value is inserted into the filter text without escaping.
                    lcWhereConditions = "cuenta = '" + ldrMeses["cuenta"].ToString() + "' ";

                    ldtResultado.Select(lcWhereConditions).ToList().ForEach(art =>
                    {
                        // Adds debit minus credit to the month column. For example, a March row
                        // with debe 1000 and haber 250 adds 750 to "marzo".
                        art[lcNombreMes] = System.Convert.ToDecimal(art[lcNombreMes]) + System.Convert.ToDecimal(ldrMeses["debe"]) - System.Convert.ToDecimal(ldrMeses["haber"]);
                    });
                }
            }

            

            return ldtResultado;
        }

        //Función que obtiene los datos de la Cuenta Variacion de Existencias para el Balance de Pérdidas y Ganancias
        protected System.Data.DataTable _GetBalancePyGExistencias(string fechaInicial="" , string fechaFinal="")
        {
            // The dates default to empty strings, which are still written into the date
            // comparisons.
            System.Data.DataTable ldtResultado = new System.Data.DataTable();

            string lcTablesMes = string.Empty;

            // Rows are grouped on the first numDigitosDeTrabajo characters of each account code.
            string cTempSubQuery = string.Format("SELECT LEFT(C.CODIGO,{0}) AS CUENTA,",numDigitosDeTrabajo);
            // VARIA is the account's own variation code when it has one, otherwise
            // cuentaVariacionExistencias. Either way it is cut to numDigitosDeTrabajo characters.
            // SALDO is returned as 0.0 and is not computed here.
            cTempSubQuery += string.Format(DB.SQLIif("C.VARIA=''", "LEFT({0},{1})", "LEFT(C.VARIA,{1})"),
                cuentaVariacionExistencias, numDigitosDeTrabajo) + "AS VARIA,  SUM(COALESCE(A.DEBE, 0.0)) AS DEBE, SUM(COALESCE(A.HABER, 0.0)) AS HABER, 0.0 AS SALDO ";
           
            if (mostrarMeses)
            {
                // A is outer-joined, so accounts without matching entries have a null fecha. Those
                // rows fall into the current month, with zero debit and credit.
                lcTablesMes = cTempSubQuery + ", MONTH(COALESCE(A.fecha,GETDATE())) as mes ";
            }
            // Only accounts whose level-3 group (the first numDigitosNivel3 characters) has
            // CTAVARIA set are read. The company, entry-type and date conditions below are
            // appended to the ON clause, not a WHERE. Because of that, accounts with no matching
            // entries still appear, with sums of 0.
            string lcTables = " FROM (" + DB.SQLDatabase("Gestion", "Cuentas") + " C  INNER JOIN " + DB.SQLDatabase("Gestion", "Nivel3") + " N3" +
            " ON " + "LEFT(C.CODIGO, " + numDigitosNivel3.ToString() + ") = N3.CODIGO AND N3.CTAVARIA = " + DB.SQLTrue() + " ) " +
             " LEFT OUTER JOIN " + DB.SQLDatabase("Gestion", "Asientos") + " A ON C.CODIGO = A.CUENTA" +
             " AND " + EW_GLOBAL._Consolida("A.EMPRESA", false, false, "");
            
            lcTables += " AND ( ";
            lcTables += " (( " + AsientoTipo.Balances(tlNormal: true, tlApertura: false, tlCierre: false) + " ) " + string.Format(" AND A.FECHA>='{0}' AND A.FECHA<='{1}' "
                , _EscaparSql(fechaInicial), _EscaparSql(fechaFinal)) + " ) ";
            if (_incluirAsientoApertura)
            {
                lcTables += " OR " + AsientoTipo.Balances(tlNormal: false, tlApertura: true);
            }
            if (_incluirAsientoCierre)
            {
                lcTables += " OR " + AsientoTipo.Balances(tlNormal: false, tlCierre: true);
            }
            lcTables += " ) ";



            // Grouping also on C.VARIA yields one row per account prefix and variation code.
            DB.SQLExec(cTempSubQuery + lcTables + string.Format(" GROUP BY LEFT(C.CODIGO,{0}), C.VARIA", numDigitosDeTrabajo), ref ldtResultado);

            // Columnas donde se uniran las columnas por meses
            this.ColumnasMeses(ldtResultado);

            if (mostrarMeses)
            {
                System.Data.DataTable ldtMeses = new System.Data.DataTable();

                // The same FROM text is grouped and ordered by prefix, variation code and month.
                // The month is the one computed with the GETDATE fallback.
                DB.SQLExec(lcTablesMes + lcTables +
                  string.Format(" GROUP BY LEFT(C.CODIGO,{0}), C.VARIA, MONTH(COALESCE(A.fecha,GETDATE()))", numDigitosDeTrabajo) +
                  string.Format(" ORDER BY LEFT(C.CODIGO,{0}), C.VARIA, MONTH(COALESCE(A.fecha,GETDATE()))", numDigitosDeTrabajo), ref ldtMeses);

                string lcWhereConditions = string.Empty;
                string lcNombreMes = string.Empty;

                foreach (System.Data.DataRow ldrMeses in ldtMeses.Rows)
                {
                    DateTime MyDateTime = new DateTime(2015, System.Convert.ToInt16(ldrMeses["mes"]), 1);
                    lcNombreMes = MyDateTime.ToString("MMMM", new System.Globalization.CultureInfo("es-ES"));

                    // A month row updates only the result row with the same cuenta and varia,
                    // since one prefix can appear with several variation codes.
                    lcWhereConditions = "cuenta = '" + ldrMeses["cuenta"].ToString() + "' And varia = '" + ldrMeses["varia"].ToString() + "' ";
                    ldtResultado.Select(lcWhereConditions).ToList().ForEach(art =>
                    {
                        // Adds debit minus credit for that month. Accounts without entries add 0.
                        art[lcNombreMes] = System.Convert.ToDecimal(art[lcNombreMes]) + System.Convert.ToDecimal(ldrMeses["debe"]) - System.Convert.ToDecimal(ldrMeses["haber"]);
                    });
                }
            }

            return ldtResultado;
        }

        //Función que obtiene los datos de Albaranes no Facturados de Compra para el Balance de Pérdidas y Ganancias
        protected System.Data.DataTable _GetBalancePyGAlbaranesCompra(string fechaInicial, string fechaFinal)
        {
            // Produces a single aggregated DEBE row, because the query has no GROUP BY.
            System.Data.DataTable ldtResultado = new System.Data.DataTable();

            string lcTablesMes = string.Empty;
            // COALESCE makes the sum 0 when no delivery note qualifies, so the row is never null.
            string cTempSubQuery = "SELECT COALESCE(SUM(C.IMPORTE),0.0) AS DEBE ";

            if (mostrarMeses)
            {
                lcTablesMes = cTempSubQuery + ", MONTH(c.fecha) as mes ";
            }

            // Counts purchase notes in the date range that are FACTURABLE and not TRASPEJER. They
            // must also have no invoice, or an invoice dated after fechaFinal, so a note in the
            // period that is invoiced later still counts.
            string lcTables = " FROM " + DB.SQLDatabase("Gestion","c_albcom") + " C" +
                " WHERE " + EW_GLOBAL._Consolida("C.EMPRESA", false, false, "") +
                string.Format(" AND C.FECHA>='{0}' AND C.FECHA<='{1}'", _EscaparSql(fechaInicial), _EscaparSql(fechaFinal)) +
                " AND C.FACTURABLE = " + DB.SQLTrue() +
                string.Format(" AND (C.FACTURA='' OR (C.FACTURA!='' AND C.FECHA_FAC>'{0}'))", _EscaparSql(fechaFinal)) +
                " AND C.TRASPEJER = " + DB.SQLFalse();

            // EMPRESA is limited through EW_GLOBAL._Consolida.
            DB.SQLExec(cTempSubQuery + lcTables, ref ldtResultado);

            // Columnas donde se uniran las columnas por meses
            this.ColumnasMeses(ldtResultado);

            if (mostrarMeses)
            {
                System.Data.DataTable ldtMeses = new System.Data.DataTable();

                DB.SQLExec(lcTablesMes + lcTables +
                  " GROUP BY MONTH(c.fecha) ORDER BY MONTH(c.fecha) ", ref ldtMeses);

                string lcNombreMes = string.Empty;

                foreach (System.Data.DataRow ldrMeses in ldtMeses.Rows)
                {
                    DateTime MyDateTime = new DateTime(2015, System.Convert.ToInt16(ldrMeses["mes"]), 1);
                    lcNombreMes = MyDateTime.ToString("MMMM", new System.Globalization.CultureInfo("es-ES"));

                    // Select() with no filter returns every row, which here is the single total
                    // row. Each month's DEBE is added to its column.
                    ldtResultado.Select().ToList().ForEach(art =>
                    {
                        art[lcNombreMes] = System.Convert.ToDecimal(art[lcNombreMes]) + System.Convert.ToDecimal(ldrMeses["debe"]);
                    });
                }
            }

            return ldtResultado;
        }

        //Función que obtiene los datos de Albaranes no Facturados de Venta para el Balance de Pérdidas y Ganancias
        protected System.Data.DataTable _GetBalancePyGAlbaranesVenta(string fechaInicial, string fechaFinal)
        {
            System.Data.DataTable ldtResultado = new System.Data.DataTable();

            string lcTablesMes = string.Empty;

            // The sales amount includes the note's portes rows that have INC_PP false. COALESCE
            // keeps notes without portes at their own IMPORTE.
            string cTempSubQuery = "SELECT COALESCE(SUM(C.IMPORTE+COALESCE(P.IMPORTE,0.0)),0.0) AS HABER ";

            if (mostrarMeses)
            {
                lcTablesMes = cTempSubQuery + ", MONTH(c.fecha) as mes ";
            }

            // With esTpv, the not-invoiced branch also accepts notes with an empty ASI. Without
            // it, only notes with an empty FACTURA, or invoiced after fechaFinal, qualify. Notes
            // already TRASPASADO are excluded.
            string lcTables = " FROM " + DB.SQLDatabase("Gestion", "c_albven") + " C " +
                " LEFT JOIN " + DB.SQLDatabase("Gestion", "portes") + " P ON C.EMPRESA=P.EMPRESA AND C.NUMERO=P.ALBARAN AND C.LETRA=P.LETRA AND P.INC_PP=" + DB.SQLFalse() +
                " WHERE " + EW_GLOBAL._Consolida("C.EMPRESA", false, false, "") +
                string.Format(" AND C.FECHA>='{0}' AND C.FECHA<='{1}'", _EscaparSql(fechaInicial), _EscaparSql(fechaFinal)) +
                " AND C.FACTURABLE = " + DB.SQLTrue() +
                string.Format(" AND ((C.FACTURA='' {0}) OR (C.FACTURA!='' AND C.FECHA_FAC>'{1}'))",(esTpv?"OR C.ASI=''":""), _EscaparSql(fechaFinal) ) +
                " AND C.TRASPASADO = " + DB.SQLFalse();

            DB.SQLExec(cTempSubQuery + lcTables, ref ldtResultado);

            // Columnas donde se uniran las columnas por meses
            this.ColumnasMeses(ldtResultado);

            if (mostrarMeses)
            {
                System.Data.DataTable ldtMeses = new System.Data.DataTable();

                DB.SQLExec(lcTablesMes + lcTables +
                  " GROUP BY MONTH(c.fecha) ORDER BY MONTH(c.fecha) ", ref ldtMeses);

                string lcNombreMes = string.Empty;

                foreach (System.Data.DataRow ldrMeses in ldtMeses.Rows)
                {
                    DateTime MyDateTime = new DateTime(2015, System.Convert.ToInt16(ldrMeses["mes"]), 1);
                    lcNombreMes = MyDateTime.ToString("MMMM", new System.Globalization.CultureInfo("es-ES"));

                    ldtResultado.Select().ToList().ForEach(art =>
                    {
                        // Sales are subtracted, so the month columns carry them as credit,
                        // consistent with debit minus credit elsewhere. For example, HABER 400 in
                        // May leaves -400 in "mayo".
                        art[lcNombreMes] = System.Convert.ToDecimal(art[lcNombreMes]) - System.Convert.ToDecimal(ldrMeses["haber"]);
                    });
                }
            }
            return ldtResultado;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its SQL string literal: "a'b" becomes
        /// "a''b". Null becomes an empty string.
        /// </summary>
        private static string _EscaparSql(string valor)
        {
            return (valor ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Adds twelve decimal columns named with lowercase Spanish month names, each defaulting to
        /// 0. These names must match what "MMMM" yields under es-ES, because the month loops use
        /// that output as the column name. Calling it twice on one table fails, because the names
        /// would repeat.
        /// </summary>
        private void ColumnasMeses(System.Data.DataTable ldtDatos)
        {
            System.Data.DataColumn ldcMeses_Enero = new DataColumn("enero", typeof(decimal));
            ldcMeses_Enero.DefaultValue = 0.0m;
            ldtDatos.Columns.Add(ldcMeses_Enero);

            System.Data.DataColumn ldcMeses_Febrero = new DataColumn("febrero", typeof(decimal));
            ldcMeses_Febrero.DefaultValue = 0.0m;
            ldtDatos.Columns.Add(ldcMeses_Febrero);

            System.Data.DataColumn ldcMeses_Marzo = new DataColumn("marzo", typeof(decimal));
            ldcMeses_Marzo.DefaultValue = 0.0m;
            ldtDatos.Columns.Add(ldcMeses_Marzo);

            System.Data.DataColumn ldcMeses_Abril = new DataColumn("abril", typeof(decimal));
            ldcMeses_Abril.DefaultValue = 0.0m;
            ldtDatos.Columns.Add(ldcMeses_Abril);

            System.Data.DataColumn ldcMeses_Mayo = new DataColumn("mayo", typeof(decimal));
            ldcMeses_Mayo.DefaultValue = 0.0m;
            ldtDatos.Columns.Add(ldcMeses_Mayo);

            System.Data.DataColumn ldcMeses_Junio = new DataColumn("junio", typeof(decimal));
            ldcMeses_Junio.DefaultValue = 0.0m;
            ldtDatos.Columns.Add(ldcMeses_Junio);

            System.Data.DataColumn ldcMeses_Julio = new DataColumn("julio", typeof(decimal));
            ldcMeses_Julio.DefaultValue = 0.0m;
            ldtDatos.Columns.Add(ldcMeses_Julio);

            System.Data.DataColumn ldcMeses_Agosto = new DataColumn("agosto", typeof(decimal));
            ldcMeses_Agosto.DefaultValue = 0.0m;
            ldtDatos.Columns.Add(ldcMeses_Agosto);

            System.Data.DataColumn ldcMeses_Septiembre= new DataColumn("septiembre", typeof(decimal));
            ldcMeses_Septiembre.DefaultValue = 0.0m;
            ldtDatos.Columns.Add(ldcMeses_Septiembre);

            System.Data.DataColumn ldcMeses_Octubre = new DataColumn("octubre", typeof(decimal));
            ldcMeses_Octubre.DefaultValue = 0.0m;
            ldtDatos.Columns.Add(ldcMeses_Octubre);

            System.Data.DataColumn ldcMeses_Noviembre = new DataColumn("noviembre", typeof(decimal));
            ldcMeses_Noviembre.DefaultValue = 0.0m;
            ldtDatos.Columns.Add(ldcMeses_Noviembre);

            System.Data.DataColumn ldcMeses_Diciembre = new DataColumn("diciembre", typeof(decimal));
            ldcMeses_Diciembre.DefaultValue = 0.0m;
            ldtDatos.Columns.Add(ldcMeses_Diciembre);
        }

        //Procedimiento que ordena un DataTable por el nombre de una columna especificada (Nombre columna) con un orden determinado (Crearente o Descrediente)
        protected void _OrdenarDataTable(ref System.Data.DataTable dt, string nombreColumna, tipoOrdenacion modo)
        {
            // A null or empty table, or a missing column, leaves dt unchanged.
            if (dt != null &&
                dt.Rows != null &&
                dt.Rows.Count > 0 &&
                dt.Columns != null &&
                dt.Columns.Contains(nombreColumna))
            {
                System.Data.DataView dataView = dt.DefaultView;
                // The tipoOrdenacion value's name is written into the sort expression, so it must
                // be a keyword that DataView.Sort accepts.
                dataView.Sort = string.Format("{0} {1}", nombreColumna, modo);
                // ToTable builds a new sorted table, and the ref parameter hands that new instance
                // back to the caller. The old instance keeps its row order, with its DefaultView
                // sort set.
                dt = dataView.ToTable();
            }
        }

        //Completa el nombre de la cuentas cuando se quiere editar el contenido.
        protected void _CompletarNombresCuentasParaEdicion(ref System.Data.DataTable dt)
        {
            // Every row must have cuenta, varia, nombre and nombre_varia columns. Each name is
            // looked up with nivelSeleccionado and numDigitosDeTrabajo.
            if (dt != null &&
                dt.Rows != null &&
                dt.Rows.Count > 0)
            {
                string lcNombre = string.Empty;
                foreach (System.Data.DataRow lr in dt.Rows)
                {
                    // Aquí cargamos el Nombre
                    lcNombre = _GetNombreCuenta(lr["cuenta"].ToString(), nivelSeleccionado, numDigitosDeTrabajo);
                    // Each assignment is wrapped in its own BeginEdit and EndEdit pair, so it is
                    // committed before the next lookup.
                    lr.BeginEdit();
                    lr["nombre"] = lcNombre;
                    lr.EndEdit();

                    lcNombre = _GetNombreCuenta(lr["varia"].ToString(), nivelSeleccionado, numDigitosDeTrabajo);
                    lr.BeginEdit();
                    lr["nombre_varia"] = lcNombre;
                    lr.EndEdit();
                }
            }
        }

        /// <summary>
        /// Reuses the existing table when there is one. Rows are cleared first, then columns, so
        /// the layout is rebuilt from scratch and follows the current _incluiracumulado setting.
        /// </summary>
        protected void _CrearDataTable()
        {
            if (dtBalancePerdidasYGanancias == null)
            {
                dtBalancePerdidasYGanancias = new System.Data.DataTable();
            }
            else
            {
                dtBalancePerdidasYGanancias.Clear();
                dtBalancePerdidasYGanancias.Columns.Clear();
            }

            dtBalancePerdidasYGanancias.Columns.Add("cuenta", typeof(System.String));
            dtBalancePerdidasYGanancias.Columns.Add("definicion", typeof(System.String));
            dtBalancePerdidasYGanancias.Columns.Add("debe", typeof(decimal));
            dtBalancePerdidasYGanancias.Columns.Add("haber", typeof(decimal));
            dtBalancePerdidasYGanancias.Columns.Add("saldodeudor", typeof(decimal));
            dtBalancePerdidasYGanancias.Columns.Add("saldoacreedor", typeof(decimal));


            // The four accumulated-total columns exist only when _incluiracumulado is set, so code
            // reading them must check the same flag.
            if (_incluiracumulado)
            {
                dtBalancePerdidasYGanancias.Columns.Add("debetotal", typeof(decimal));
                dtBalancePerdidasYGanancias.Columns.Add("habertotal", typeof(decimal));
                dtBalancePerdidasYGanancias.Columns.Add("saldodeudortotal", typeof(decimal));
                dtBalancePerdidasYGanancias.Columns.Add("saldoacreedortotal", typeof(decimal));
            }

            // Check Bold
            if (!dtBalancePerdidasYGanancias.Columns.Contains("bold"))
            {
                // Right after Columns.Clear or a new table, no "bold" column exists yet, so this
                // branch always runs here.
                System.Data.DataColumn ldcBold = new System.Data.DataColumn("bold", typeof(bool));
                dtBalancePerdidasYGanancias.Columns.Add(ldcBold);
            }

            // Unlike ColumnasMeses, these month columns have no default. Rows added without
            // setting them hold DBNull rather than 0.
            dtBalancePerdidasYGanancias.Columns.Add("enero", typeof(decimal));
            dtBalancePerdidasYGanancias.Columns.Add("febrero", typeof(decimal));
            dtBalancePerdidasYGanancias.Columns.Add("marzo", typeof(decimal));
            dtBalancePerdidasYGanancias.Columns.Add("abril", typeof(decimal));
            dtBalancePerdidasYGanancias.Columns.Add("mayo", typeof(decimal));
            dtBalancePerdidasYGanancias.Columns.Add("junio", typeof(decimal));
            dtBalancePerdidasYGanancias.Columns.Add("julio", typeof(decimal));
            dtBalancePerdidasYGanancias.Columns.Add("agosto", typeof(decimal));
            dtBalancePerdidasYGanancias.Columns.Add("septiembre", typeof(decimal));
            dtBalancePerdidasYGanancias.Columns.Add("octubre", typeof(decimal));
            dtBalancePerdidasYGanancias.Columns.Add("noviembre", typeof(decimal));
            dtBalancePerdidasYGanancias.Columns.Add("diciembre", typeof(decimal));
        }
        #endregion
    }
}
