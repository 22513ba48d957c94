/*
 * Builds the SELECT column lists for SQL over ASIENTOS entry lines, then works in memory on the
 * DataTable the finished query returns. There is one ungrouped list and four grouped lists, keyed
 * by codplan, codigona1, codigona2 or codigoanalitico. The grouped lists return the same column
 * names as the ungrouped one except punteo. saldo and divisa_saldo come back as zero.
 * CalcularSaldo or CalcularSaldoAnaliticas then fills them as per-account running totals of debe
 * minus haber, walking the rows in table order. Optional blocks depend on the incluir* and
 * usarFiltroSecundarias flags and name aliases such as OBSERASI, DatosIva, CTACTRAPAR and
 * DatosSecundaria, which the rest of the statement must define when the matching flag is set.
 */
using System;
using System.Data;

using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.reports;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.contabilidad;
using brinoria.empresa;

namespace brinoria.contabilidad
{
	public partial class LibroMayor : brinoria.listados.Clases.Listados
	{
		#region Filtros
		
		/// <summary>
		/// Returns a SQL expression that the query builders multiply into every currency amount
		/// (debediv, haberdiv and the divisa_* analytic amounts). It is rebuilt from _DivisaConfig
		/// on each call, so all fragments of one query agree only while that configuration stays
		/// unchanged during the build.
		/// </summary>
		private string GetCoeficienteDivisa()
		{
			string lcCoeficienteDivisa = string.Empty;

			// When all currencies are listed, or the chosen currency is the global one, every
			// amount keeps its value (factor 1).
			if (_DivisaConfig._DivisaTodas || (_DivisaConfig._DivisaCodigo == brinoria.@global.EW_GLOBAL._Moneda._Codigo))
			{
				lcCoeficienteDivisa = " CAST(1 AS DECIMAL) ";
			}
			else
			{
				// Per-row factor of 0 or 1 that blanks currency amounts for some movement types.
				// If the nivel3 row has CLIENTE or PROVEEDOR set, tipo_mov 23 to 26 give 0;
				// otherwise tipo_mov 33 or 34 give 0. For example, debediv 100 on a client account
				// with tipo_mov 24 yields divisa_debe 0, while tipo_mov 24 on an account with
				// neither flag yields 100. The text refers to the aliases nivel3 and asientos, so
				// the statement it is spliced into must join tables under those names.
				lcCoeficienteDivisa = @"(CASE WHEN nivel3.CLIENTE = 1 OR nivel3.PROVEEDOR = 1
                                        THEN(CASE WHEN asientos.tipo_mov = 23 OR asientos.tipo_mov = 24 OR asientos.tipo_mov = 25 OR asientos.tipo_mov = 26
                                                   THEN CAST(0 AS BIT)
                                             ELSE CAST(1 AS BIT)
                                             END)
                                  ELSE(CASE WHEN asientos.tipo_mov = 33 OR asientos.tipo_mov = 34
                                             THEN CAST(0 AS BIT)
                                       ELSE CAST(1 AS BIT)
                                       END)
                                  END)";
			}
			return lcCoeficienteDivisa;
		}

		/// <summary>
		/// Returns only the SELECT column list of the ungrouped query, with one output row per
		/// joined row and no aggregation of amounts. The caller must still append FROM, joins,
		/// WHERE and ORDER BY.
		/// </summary>
		private string QuerySinAgrupar()
		{
			string lcQuery = string.Empty;

			// GroupSageReports2 is a row number turned into text and GroupSageReports3 is an empty
			// string. saldo, divisa_saldo and acumulable_analitica are typed placeholders that
			// start at zero; the balance routines overwrite saldo and divisa_saldo later.
			lcQuery = @"SELECT CONVERT(varchar(10), ROW_NUMBER() OVER(ORDER BY ASIENTOS.EMPRESA DESC)) AS 'GroupSageReports2', 
                              '' AS 'GroupSageReports3',
                              ASIENTOS.empresa, 
                              ASIENTOS.cuenta, 
                              CUENTAS.NOMBRE as nombrecuenta, 
                              ASIENTOS.numero, 
                              ASIENTOS.linea, 
                              ASIENTOS.definicion, 
                              ASIENTOS.fecha,
                              ASIENTOS.debe, 
                              ASIENTOS.divisa, 
                              ASIENTOS.debediv * " + GetCoeficienteDivisa() + @" as divisa_debe, 
                              ASIENTOS.haber, 
                              ASIENTOS.haberdiv * " + GetCoeficienteDivisa() + @" as divisa_haber,
                              CAST(0 AS DECIMAL) AS saldo, 
                              CAST(0 AS DECIMAL) AS divisa_saldo, 
                              CAST(0 AS bit) AS acumulable_analitica,
                              ASIENTOS.punteo  ";

			// Each optional block starts with its own comma, so the blocks can be appended in any
			// combination after the fixed list, which ends with a column and no comma.
			if (incluirreferencia)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += "MAX(ASIENTOS.referencia) as referencia ";
			}

			if (incluirObservaciones)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += "CAST(COALESCE(OBSERASI.OBSERVACIO, '') as nvarchar(max)) AS comentario ";
			}

			if (incluirDatosIva)
			{
				lcQuery += "," + Environment.NewLine;
				// contrapartida falls back from DatosIva.CUENTA to ASIENTOS.contrapar and then to
				// an empty string. nombrecontrapartida falls back the same way from
				// DatosIva.NOMBRE to CTACTRAPAR.nombre, then has trailing spaces removed.
				lcQuery += @"DatosIva.Numfra as documento, 
                            COALESCE(DatosIva.CUENTA, COALESCE(ASIENTOS.contrapar, '')) as contrapartida,
                            RTRIM(COALESCE(DatosIva.NOMBRE, COALESCE(CTACTRAPAR.nombre,''))) as nombrecontrapartida ";
			}

			// Added when secondary data is shown or used for filtering. Each analytic column is
			// coalesced to an empty string or zero, so rows without a DatosSecundaria match still
			// yield values, and each currency amount gets the same per-row factor as divisa_debe.
			if (incluirSecundarias || usarFiltroSecundarias)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += @"ASIENTOS.ASI, 
                            COALESCE(DatosSecundaria.codplan,'') as codplan, 
                            COALESCE(DatosSecundaria.nomplan,'') as nomplan,
                            COALESCE(DatosSecundaria.codigona1,'') as codigona1, 
                            COALESCE(DatosSecundaria.nombrena1,'') as nombrena1,
                            COALESCE(DatosSecundaria.debena1, CAST(0 AS DECIMAL)) as debena1, 
                            COALESCE(DatosSecundaria.haberna1,CAST(0 AS DECIMAL)) as haberna1,
                            COALESCE(DatosSecundaria.divisa_debena1, CAST(0 AS DECIMAL)) * " + GetCoeficienteDivisa() + @" as divisa_debena1, 
                            COALESCE(DatosSecundaria.divisa_haberna1,CAST(0 AS DECIMAL)) * " + GetCoeficienteDivisa() + @" as divisa_haberna1,
                            COALESCE(DatosSecundaria.codigona2,'') as codigona2, 
                            COALESCE(DatosSecundaria.nombrena2,'') as nombrena2,
                            COALESCE(DatosSecundaria.codigoanalitico, '') as codigoanalitico,
                            COALESCE(DatosSecundaria.nombreanalitico, '') as nombreanalitico,
                            COALESCE(DatosSecundaria.debena2, CAST(0 AS DECIMAL)) as debena2, 
                            COALESCE(DatosSecundaria.haberna2,CAST(0 AS DECIMAL)) as haberna2,
                            COALESCE(DatosSecundaria.divisa_debena2, CAST(0 AS DECIMAL)) * " + GetCoeficienteDivisa() + @" as divisa_debena2, 
                            COALESCE(DatosSecundaria.divisa_haberna2,CAST(0 AS DECIMAL)) * " + GetCoeficienteDivisa() + @" as divisa_haberna2,
                            COALESCE(DatosSecundaria.debeanaliticas, CAST(0 AS DECIMAL)) as debeanaliticas, 
                            COALESCE(DatosSecundaria.haberanaliticas,CAST(0 AS DECIMAL)) as haberanaliticas,
                            COALESCE(DatosSecundaria.divisa_debeanaliticas, CAST(0 AS DECIMAL)) * " + GetCoeficienteDivisa() + @" as divisa_debeanaliticas, 
                            COALESCE(DatosSecundaria.divisa_haberanaliticas,CAST(0 AS DECIMAL)) * " + GetCoeficienteDivisa() + @" as divisa_haberanaliticas ";
			}
			return lcQuery;
		}

		/// <summary>
		/// Grouped SELECT list keyed by codplan. Every column from ASIENTOS and CUENTAS that is not
		/// one of empresa, cuenta, numero, linea or fecha is wrapped in MAX. By SQL rules, those
		/// five columns and codplan must then appear in the GROUP BY of the finished statement.
		/// </summary>
		private string QueryAgruparPlan()
		{
			string lcQuery = string.Empty;

			// Line amounts use MAX, not SUM. When one group holds several joined secondary rows of
			// the same line, MAX returns the line's debe or haber once, where SUM would multiply
			// it by the number of joined rows.
			lcQuery = @"SELECT CONVERT(varchar(10), ROW_NUMBER() OVER(ORDER BY ASIENTOS.EMPRESA DESC)) AS 'GroupSageReports2', 
                              '' AS 'GroupSageReports3',
                              ASIENTOS.empresa, 
                              ASIENTOS.cuenta, 
                              MAX(CUENTAS.NOMBRE) as nombrecuenta, 
                              ASIENTOS.numero, 
                              ASIENTOS.linea, 
                              MAX(ASIENTOS.definicion) as definicion, 
                              ASIENTOS.fecha,
                              MAX(ASIENTOS.debe) as debe, 
                              MAX(ASIENTOS.divisa) as divisa, 
                              MAX(ASIENTOS.debediv * " + GetCoeficienteDivisa() + @") as divisa_debe, 
                              MAX(ASIENTOS.haber) as haber, 
                              MAX(ASIENTOS.haberdiv * " + GetCoeficienteDivisa() + @") divisa_haber,
                              CAST(0 AS DECIMAL) AS saldo, 
                              CAST(0 AS DECIMAL) AS divisa_saldo, 
                              CAST(0 AS bit) AS acumulable_analitica ";

			if (incluirreferencia)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += "MAX(ASIENTOS.referencia) as referencia ";
			}

			if (incluirObservaciones)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += "MAX(CAST(COALESCE(OBSERASI.OBSERVACIO, '') as nvarchar(max))) AS comentario ";
			}

			if (incluirDatosIva)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += @"MAX(DatosIva.Numfra) as documento, 
                            MAX(COALESCE(DatosIva.CUENTA ,COALESCE(ASIENTOS.contrapar, ''))) as contrapartida,
                            MAX(RTRIM(COALESCE(DatosIva.NOMBRE ,COALESCE(CTACTRAPAR.nombre,'')))) as nombrecontrapartida ";
			}

			if (incluirSecundarias || usarFiltroSecundarias)
			{
				lcQuery += "," + Environment.NewLine;
				// Level columns other than codplan are blanked to an empty string or zero so the
				// column set matches the ungrouped query. Only the analytic totals are summed. The
				// currency factor is applied per row inside SUM: rows of 50 and 30 where the
				// second has a factor of 0 give 50.
				lcQuery += @"MAX(ASIENTOS.ASI) as asi, 
                            COALESCE(DatosSecundaria.codplan,'') as codplan, 
                            MAX(COALESCE(DatosSecundaria.nomplan,'')) as nomplan,
                            '' as codigona1, 
                            '' as nombrena1,
                            CAST(0 AS DECIMAL)  as debena1, 
                            CAST(0 AS DECIMAL) as haberna1,
                            CAST(0 AS DECIMAL) as divisa_debena1, 
                            CAST(0 AS DECIMAL) as divisa_haberna1,
                            '' as codigona2, 
                            '' as nombrena2,
                            '' as codigoanalitico,
                            '' as nombreanalitico,
                            CAST(0 AS DECIMAL) as debena2, 
                            CAST(0 AS DECIMAL) as haberna2,
                            CAST(0 AS DECIMAL) as divisa_debena2, 
                            CAST(0 AS DECIMAL) as divisa_haberna2,
                            SUM(COALESCE(DatosSecundaria.debeanaliticas, CAST(0 AS DECIMAL))) as debeanaliticas, 
                            SUM(COALESCE(DatosSecundaria.haberanaliticas,CAST(0 AS DECIMAL))) as haberanaliticas,
                            SUM(COALESCE(DatosSecundaria.divisa_debeanaliticas, CAST(0 AS DECIMAL)) * " + GetCoeficienteDivisa() + @") as divisa_debeanaliticas, 
                            SUM(COALESCE(DatosSecundaria.divisa_haberanaliticas,CAST(0 AS DECIMAL)) * " + GetCoeficienteDivisa() + @") as divisa_haberanaliticas ";
			}
			return lcQuery;
		}

		/// <summary>
		/// Same as QueryAgruparPlan except that codigona1 and nombrena1 are kept. codigona1 is left
		/// unaggregated, so it must join codplan in the GROUP BY.
		/// </summary>
		private string QueryAgruparNivel1()
		{
			string lcQuery = string.Empty;

			lcQuery = @"SELECT CONVERT(varchar(10), ROW_NUMBER() OVER(ORDER BY ASIENTOS.EMPRESA DESC)) AS 'GroupSageReports2', 
                              '' AS 'GroupSageReports3',
                              ASIENTOS.empresa, 
                              ASIENTOS.cuenta, 
                              MAX(CUENTAS.NOMBRE) as nombrecuenta, 
                              ASIENTOS.numero, 
                              ASIENTOS.linea, 
                              MAX(ASIENTOS.definicion) as definicion, 
                              ASIENTOS.fecha,
                              MAX(ASIENTOS.debe) as debe, 
                              MAX(ASIENTOS.divisa) as divisa, 
                              MAX(ASIENTOS.debediv * " + GetCoeficienteDivisa() + @") as divisa_debe, 
                              MAX(ASIENTOS.haber) as haber, 
                              MAX(ASIENTOS.haberdiv * " + GetCoeficienteDivisa() + @") divisa_haber,
                              CAST(0 AS DECIMAL) AS saldo, 
                              CAST(0 AS DECIMAL) AS divisa_saldo, 
                              CAST(0 AS bit) AS acumulable_analitica ";

			if (incluirreferencia)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += "MAX(ASIENTOS.referencia) as referencia ";
			}

			if (incluirObservaciones)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += "MAX(CAST(COALESCE(OBSERASI.OBSERVACIO, '') as nvarchar(max))) AS comentario ";
			}

			if (incluirDatosIva)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += @"MAX(DatosIva.Numfra) as documento, 
                            MAX(COALESCE(DatosIva.CUENTA ,COALESCE(ASIENTOS.contrapar, ''))) as contrapartida,
                            MAX(RTRIM(COALESCE(DatosIva.NOMBRE ,COALESCE(CTACTRAPAR.nombre,'')))) as nombrecontrapartida ";
			}

			if (incluirSecundarias || usarFiltroSecundarias)
			{
				lcQuery += "," + Environment.NewLine;
				// Unlike the ungrouped list, debena1 and haberna1 are zero here; only the summed
				// debeanaliticas and haberanaliticas carry amounts for the group.
				lcQuery += @"MAX(ASIENTOS.ASI) as asi, 
                            COALESCE(DatosSecundaria.codplan,'') as codplan, 
                            MAX(COALESCE(DatosSecundaria.nomplan,'')) as nomplan,
                            COALESCE(DatosSecundaria.codigona1,'') as codigona1, 
                            MAX(COALESCE(DatosSecundaria.nombrena1,'')) as nombrena1,
                            CAST(0 AS DECIMAL) as debena1, 
                            CAST(0 AS DECIMAL) as haberna1,
                            CAST(0 AS DECIMAL) as divisa_debena1, 
                            CAST(0 AS DECIMAL) as divisa_haberna1,
                            '' as codigona2, 
                            '' as nombrena2,
                            '' as codigoanalitico,
                            '' as nombreanalitico,
                            CAST(0 AS DECIMAL) as debena2, 
                            CAST(0 AS DECIMAL) as haberna2,
                            CAST(0 AS DECIMAL) as divisa_debena2, 
                            CAST(0 AS DECIMAL) as divisa_haberna2,
                            SUM(COALESCE(DatosSecundaria.debeanaliticas, CAST(0 AS DECIMAL))) as debeanaliticas, 
                            SUM(COALESCE(DatosSecundaria.haberanaliticas,CAST(0 AS DECIMAL))) as haberanaliticas,
                            SUM(COALESCE(DatosSecundaria.divisa_debeanaliticas, CAST(0 AS DECIMAL)) * " + GetCoeficienteDivisa() + @") as divisa_debeanaliticas, 
                            SUM(COALESCE(DatosSecundaria.divisa_haberanaliticas,CAST(0 AS DECIMAL)) * " + GetCoeficienteDivisa() + @") as divisa_haberanaliticas ";
			}
			return lcQuery;
		}

		/// <summary>
		/// Variant keyed by codplan and codigona2, keeping nombrena2 through MAX. Level 1 and
		/// analytic-code columns are blanked.
		/// </summary>
		private string QueryAgruparNivel2()
		{
			string lcQuery = string.Empty;

			lcQuery = @"SELECT CONVERT(varchar(10), ROW_NUMBER() OVER(ORDER BY ASIENTOS.EMPRESA DESC)) AS 'GroupSageReports2', 
                              '' AS 'GroupSageReports3',
                              ASIENTOS.empresa, 
                              ASIENTOS.cuenta, 
                              MAX(CUENTAS.NOMBRE) as nombrecuenta, 
                              ASIENTOS.numero, 
                              ASIENTOS.linea, 
                              MAX(ASIENTOS.definicion) as definicion, 
                              ASIENTOS.fecha,
                              MAX(ASIENTOS.debe) as debe, 
                              MAX(ASIENTOS.divisa) as divisa, 
                              MAX(ASIENTOS.debediv * " + GetCoeficienteDivisa() + @") as divisa_debe, 
                              MAX(ASIENTOS.haber) as haber, 
                              MAX(ASIENTOS.haberdiv * " + GetCoeficienteDivisa() + @") as divisa_haber,
                              CAST(0 AS DECIMAL) AS saldo, 
                              CAST(0 AS DECIMAL) AS divisa_saldo, 
                              CAST(0 AS bit) AS acumulable_analitica ";

			if (incluirreferencia)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += "MAX(ASIENTOS.referencia) as referencia ";
			}

			if (incluirObservaciones)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += "MAX(CAST(COALESCE(OBSERASI.OBSERVACIO, '') as nvarchar(max))) AS comentario ";
			}

			if (incluirDatosIva)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += @"MAX(DatosIva.Numfra) as documento, 
                            MAX(COALESCE(DatosIva.CUENTA ,COALESCE(ASIENTOS.contrapar, ''))) as contrapartida,
                            MAX(RTRIM(COALESCE(DatosIva.NOMBRE ,COALESCE(CTACTRAPAR.nombre,'')))) as nombrecontrapartida ";
			}

			if (incluirSecundarias || usarFiltroSecundarias)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += @"MAX(ASIENTOS.ASI) as asi, 
                            COALESCE(DatosSecundaria.codplan,'') as codplan, 
                            MAX(COALESCE(DatosSecundaria.nomplan,'')) as nomplan,
                            '' as codigona1, 
                            '' as nombrena1,
                            CAST(0 AS DECIMAL) as debena1, 
                            CAST(0 AS DECIMAL) as haberna1,
                            CAST(0 AS DECIMAL) as divisa_debena1, 
                            CAST(0 AS DECIMAL) as divisa_haberna1,
                            COALESCE(DatosSecundaria.codigona2,'') as codigona2, 
                            MAX(COALESCE(DatosSecundaria.nombrena2,'')) as nombrena2,
                            '' as codigoanalitico,
                            '' as nombreanalitico,
                            CAST(0 AS DECIMAL) as debena2, 
                            CAST(0 AS DECIMAL) as haberna2,
                            CAST(0 AS DECIMAL) as divisa_debena2, 
                            CAST(0 AS DECIMAL) as divisa_haberna2,
                            SUM(COALESCE(DatosSecundaria.debeanaliticas, CAST(0 AS DECIMAL))) as debeanaliticas, 
                            SUM(COALESCE(DatosSecundaria.haberanaliticas,CAST(0 AS DECIMAL))) as haberanaliticas,
                            SUM(COALESCE(DatosSecundaria.divisa_debeanaliticas, CAST(0 AS DECIMAL)) * " + GetCoeficienteDivisa() + @") as divisa_debeanaliticas, 
                            SUM(COALESCE(DatosSecundaria.divisa_haberanaliticas,CAST(0 AS DECIMAL)) * " + GetCoeficienteDivisa() + @") as divisa_haberanaliticas ";
			}
			return lcQuery;
		}

		/// <summary>
		/// Variant keyed by codplan and codigoanalitico, keeping nombreanalitico through MAX. Both
		/// level columns are blanked.
		/// </summary>
		private string QueryAgruparCodigoAnalitico()
		{
			string lcQuery = string.Empty;

			lcQuery = @"SELECT CONVERT(varchar(10), ROW_NUMBER() OVER(ORDER BY ASIENTOS.EMPRESA DESC)) AS 'GroupSageReports2', 
                              '' AS 'GroupSageReports3',
                              ASIENTOS.empresa, 
                              ASIENTOS.cuenta, 
                              MAX(CUENTAS.NOMBRE) as nombrecuenta, 
                              ASIENTOS.numero, 
                              ASIENTOS.linea, 
                              MAX(ASIENTOS.definicion) as definicion, 
                              ASIENTOS.fecha,
                              MAX(ASIENTOS.debe) as debe, 
                              MAX(ASIENTOS.divisa) as divisa, 
                              MAX(ASIENTOS.debediv * " + GetCoeficienteDivisa() + @") as divisa_debe, 
                              MAX(ASIENTOS.haber) as haber, 
                              MAX(ASIENTOS.haberdiv * " + GetCoeficienteDivisa() + @") divisa_haber,
                              CAST(0 AS DECIMAL) AS saldo, 
                              CAST(0 AS DECIMAL) AS divisa_saldo, 
                              CAST(0 AS bit) AS acumulable_analitica ";

			if (incluirreferencia)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += "MAX(ASIENTOS.referencia) as referencia ";
			}

			if (incluirObservaciones)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += "MAX(CAST(COALESCE(OBSERASI.OBSERVACIO, '') as nvarchar(max))) AS comentario ";
			}

			if (incluirDatosIva)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += @"MAX(DatosIva.Numfra) as documento, 
                            MAX(COALESCE(DatosIva.CUENTA ,COALESCE(ASIENTOS.contrapar, ''))) as contrapartida,
                            MAX(RTRIM(COALESCE(DatosIva.NOMBRE ,COALESCE(CTACTRAPAR.nombre,'')))) as nombrecontrapartida ";
			}

			if (incluirSecundarias || usarFiltroSecundarias)
			{
				lcQuery += "," + Environment.NewLine;
				lcQuery += @"MAX(ASIENTOS.ASI) as asi, 
                            COALESCE(DatosSecundaria.codplan,'') as codplan, 
                            MAX(COALESCE(DatosSecundaria.nomplan,'')) as nomplan,
                            '' as codigona1, 
                            '' as nombrena1,
                            CAST(0 AS DECIMAL) as debena1, 
                            CAST(0 AS DECIMAL) as haberna1,
                            CAST(0 AS DECIMAL) as divisa_debena1, 
                            CAST(0 AS DECIMAL) as divisa_haberna1,
                            '' as codigona2, 
                            '' as nombrena2,
                            COALESCE(DatosSecundaria.codigoanalitico, '') as codigoanalitico,
                            MAX(COALESCE(DatosSecundaria.nombreanalitico, '')) as nombreanalitico,
                            CAST(0 AS DECIMAL) as debena2, 
                            CAST(0 AS DECIMAL) as haberna2,
                            CAST(0 AS DECIMAL) as divisa_debena2, 
                            CAST(0 AS DECIMAL) as divisa_haberna2,
                            SUM(COALESCE(DatosSecundaria.debeanaliticas, CAST(0 AS DECIMAL))) as debeanaliticas, 
                            SUM(COALESCE(DatosSecundaria.haberanaliticas,CAST(0 AS DECIMAL))) as haberanaliticas,
                            SUM(COALESCE(DatosSecundaria.divisa_debeanaliticas, CAST(0 AS DECIMAL)) * " + GetCoeficienteDivisa() + @") as divisa_debeanaliticas, 
                            SUM(COALESCE(DatosSecundaria.divisa_haberanaliticas,CAST(0 AS DECIMAL)) * " + GetCoeficienteDivisa() + @") as divisa_haberanaliticas ";
			}
			return lcQuery;
		}

		

		
		/// <summary>
		/// Writes a running debe-minus-haber balance into saldo, and the same for divisa_debe and
		/// divisa_haber into divisa_saldo, updating the rows in place. The balance restarts
		/// whenever cuenta changes from the previous processed row, so the table must already be
		/// sorted by account. For example, debe 100 then haber 40 on one account give 100 and 60.
		/// debe, haber and the currency amounts must not be DBNull, because Convert.ToDecimal
		/// throws on it.
		/// </summary>
		private void CalcularSaldo(ref System.Data.DataTable tdtResultados, bool tlSaldoCero = false)
		{
			Decimal lnSaldo;
			Decimal lnSaldoDivisa;
			// Starting value for the current account, so that the first row normally counts as a
			// new account and resets the totals.
			string lcCtaActual = "|@#~~";
			string lcAsi = "";
			// Without an asi column, every row is processed. With one, consecutive duplicates of
			// the same entry are skipped.
			bool lbExisteAsi = tdtResultados.Columns.Contains("asi");
			bool lbPrimerValor = true;

			lnSaldo = 0.0M;
			lnSaldoDivisa = 0.0M;

			foreach (DataRow ldrFila in tdtResultados.Rows)
			{
				// A row is processed when there is no asi column, when its asi differs from the
				// last processed row's, or when an AcumularSaldo column exists and is true for it.
				// Skipped rows keep whatever saldo they already hold, usually the query's zero.
				if (!lbExisteAsi || Convert.ToString(ldrFila["asi"]) != lcAsi || (tdtResultados.Columns.Contains("AcumularSaldo") && Convert.ToBoolean(ldrFila["AcumularSaldo"])))
				{
					// lcCtaActual changes only on processed rows, so skipped rows never trigger a
					// reset.
					if (lcCtaActual != Convert.ToString(ldrFila["cuenta"]))
					{
						lnSaldo = 0.0M;
						lnSaldoDivisa = 0.0M;
						lcCtaActual = Convert.ToString(ldrFila["cuenta"]);
					}
					// With tlSaldoCero false, every processed row adds to the balance. With it
					// true, a row adds only if its incoming saldo is nonzero, its numero is 0, or
					// the table has no asi column and the row is not the first processed. In all
					// cases the current total is still written to the row.
					if (!tlSaldoCero || (tlSaldoCero && ((!lbExisteAsi && !lbPrimerValor) || (Convert.ToDecimal(ldrFila["saldo"]) != 0.0M || Convert.ToInt32(ldrFila["numero"]) == 0))))
					{
						lnSaldo = lnSaldo + Convert.ToDecimal(ldrFila["debe"]) - Convert.ToDecimal(ldrFila["haber"]);
						lnSaldoDivisa = lnSaldoDivisa + Convert.ToDecimal(ldrFila["divisa_debe"]) - Convert.ToDecimal(ldrFila["divisa_haber"]);
					}
					
					// Written after the add, so each row shows the balance including its own
					// amounts.
					ldrFila["saldo"] = lnSaldo;
					ldrFila["divisa_saldo"] = lnSaldoDivisa;

					if (lbExisteAsi)
					{
						lcAsi = Convert.ToString(ldrFila["asi"]);
					}

					lbPrimerValor = false;
				}
			}
		}

		/// <summary>
		/// Running balance for results that carry secondary analytic columns. It needs codplan,
		/// codigoanalitico, codigona1 and codigona2, because the DataRow indexer throws when a
		/// named column is missing. Asi skipping, the reset on account change and the tlSaldoCero
		/// rule follow CalcularSaldo. In addition, within an account only rows with an empty
		/// codplan, or rows matching one captured codplan/codigoanalitico/codigona2 triple, are
		/// added to the balance and have it written to them.
		/// </summary>
		private void CalcularSaldoAnaliticas(ref System.Data.DataTable tdtResultados, bool tlSaldoCero = false)
		{
			Decimal lnSaldo;
			Decimal lnSaldoDivisa;
			string lcCtaActual = "|@#~~";
			// The captured triple for the current account: codplan, codigoanalitico and codigona2.
			// Rows must match all three to join the balance.
			String  lcNcTActual = string.Empty, lcCodigoAnalitico = string.Empty, lcNaCdActual = string.Empty;
			string lcAsi = "";
			bool lbExisteAsi = tdtResultados.Columns.Contains("asi");
			bool lbPrimerValor = true;

			// When true, the next row with a non-empty codplan replaces the captured triple.
			bool lbCogerValoresCodPlan = true;

			lnSaldo = 0.0M;
			lnSaldoDivisa = 0.0M;

			foreach (DataRow ldrFila in tdtResultados.Rows)
			{
				if (!lbExisteAsi || Convert.ToString(ldrFila["asi"]) != lcAsi || (tdtResultados.Columns.Contains("AcumularSaldo") && Convert.ToBoolean(ldrFila["AcumularSaldo"])))
				{
					if (lcCtaActual != Convert.ToString(ldrFila["cuenta"]))
					{
						lnSaldo = 0.0M;
						lnSaldoDivisa = 0.0M;
						lcCtaActual = Convert.ToString(ldrFila["cuenta"]);
						lcNcTActual = string.Empty;
						lcCodigoAnalitico = string.Empty;
						lcNaCdActual = string.Empty;
						lbCogerValoresCodPlan = true;
					}
					else
					{
						// Within the same account, a row without codplan allows the triple to be
						// captured again. For example, P1 rows, then an empty row, then P2 rows:
						// the P2 rows are matched against P2.
						if (string.IsNullOrEmpty(Convert.ToString(ldrFila["codplan"])))
						{
							lbCogerValoresCodPlan = true;
						}
					}

					// Takes the triple from the first row with a codplan after an account change
					// or re-arm. Later rows with another triple in the same stretch are neither
					// added nor given a saldo.
					if ((!string.IsNullOrEmpty(Convert.ToString(ldrFila["codplan"])) & lbCogerValoresCodPlan))
					{
						lcNcTActual = Convert.ToString(ldrFila["codplan"]);
						lcCodigoAnalitico = Convert.ToString(ldrFila["codigoanalitico"]);
						lcNaCdActual = Convert.ToString(ldrFila["codigona2"]);
						lbCogerValoresCodPlan = false;

					}

					// Same as the tlSaldoCero test in CalcularSaldo, with one extra pass case: a
					// table with an asi column whose row has a blank codigona1.
					if (!tlSaldoCero || (tlSaldoCero && ((!lbExisteAsi && !lbPrimerValor) || (Convert.ToDecimal(ldrFila["saldo"]) != 0.0M || Convert.ToInt32(ldrFila["numero"]) == 0
						|| (lbExisteAsi && string.IsNullOrWhiteSpace(ldrFila["codigona1"].ToString()))))))
					{
						// Rows without codplan always add to the balance. A row with a different
						// plan, analytic code or level-2 code is left out of this account's total.
						if ((Convert.ToString(ldrFila["codplan"]) == "") || ((Convert.ToString(ldrFila["codplan"]) == lcNcTActual) && (Convert.ToString(ldrFila["codigoanalitico"]) == lcCodigoAnalitico) && (Convert.ToString(ldrFila["codigona2"]) == lcNaCdActual)))
						{
							lnSaldo = lnSaldo + Convert.ToDecimal(ldrFila["debe"]) - Convert.ToDecimal(ldrFila["haber"]);
							lnSaldoDivisa = lnSaldoDivisa + Convert.ToDecimal(ldrFila["divisa_debe"]) - Convert.ToDecimal(ldrFila["divisa_haber"]);
						}
					}

					// The same match test decides whether saldo is written. Non-matching rows keep
					// their incoming saldo and divisa_saldo.
					if ((Convert.ToString(ldrFila["codplan"]) == "") || ((Convert.ToString(ldrFila["codplan"]) == lcNcTActual) && (Convert.ToString(ldrFila["codigoanalitico"]) == lcCodigoAnalitico) && (Convert.ToString(ldrFila["codigona2"]) == lcNaCdActual)))
					{
						ldrFila["saldo"] = lnSaldo;
						ldrFila["divisa_saldo"] = lnSaldoDivisa;
					}

					if (lbExisteAsi)
					{
						lcAsi = Convert.ToString(ldrFila["asi"]);
					}

					lbPrimerValor = false;
				}
			}
		}

		#endregion
		
		#region Métodos Privados

		/// <summary>
		/// Removes trailing whitespace from one column in every row, in place; does nothing if the
		/// column is absent.
		/// </summary>
		private void SuprimirEspaciosCampo(string tcNombreCampo, ref System.Data.DataTable ldtResultados)
		{
			if (ldtResultados.Columns.Contains(tcNombreCampo))
			{
				foreach (DataRow ldrFila in ldtResultados.Rows)
				{
					// Convert.ToString turns a DBNull cell into an empty string, so null cells end
					// up holding an empty string.
					ldrFila[tcNombreCampo] = Convert.ToString(ldrFila[tcNombreCampo]).TrimEnd();
				}
			}
		}
		#endregion
	}
}
