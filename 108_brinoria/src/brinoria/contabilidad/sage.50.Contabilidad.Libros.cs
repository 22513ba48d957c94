/*
 * Builds the SQL text for a ledger-style listing of ASIENTOS lines, and adds bold total rows and
 * row navigation to its result table. ObtenerQuerySql picks a select list from a QuerySinAgrupar
 * or QueryAgrupar… method. It then appends joins to CUENTAS and nivel3, optional observation, VAT
 * and analytic joins, the company, entry-type, currency and form filters, and finally the clauses
 * returned by Group and Order. The incluirObservaciones, incluirDatosIva, incluirSecundarias and
 * usarFiltroSecundarias flags must be the same for the select list and for Group, because the
 * GROUP BY must name the same columns. InsertRowEx and InsertRowExt share one row cursor, iRow,
 * which each call advances by one.
 */
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
	public partial class LibroMayor : Listados
	{
		/// <summary>
		/// Inserts one bold total row at position iRow. Its label column is set to texto + " " +
		/// codigoplan. Its amounts come from one of tot's dictionaries: subtotales reads
		/// subTotales, totales reads TotalesGenerales, and any other value, including the default,
		/// reads valores. Every key in the chosen dictionary must name a column of ldtResultados,
		/// or the DataRow indexer throws.
		/// </summary>
		private DataRow InsertRowEx(ref DataTable ldtResultados, ref int iRowEdit, ref int iRow, string codigoplan, string codigocuenta, Totalizar tot, string campo, string texto, LibroMayor.TipoTotalizacion ttot = LibroMayor.TipoTotalizacion.valores)
		{
			DataRow dataRow = ldtResultados.NewRow();
			dataRow[campo] = texto + " " + codigoplan;
			dataRow["bold"] = true;
			// This empty dictionary is always replaced by one of the three below, so it is never
			// what gets copied.
			Dictionary<string, decimal> dictionary = new Dictionary<string, decimal>();
			if (ttot != LibroMayor.TipoTotalizacion.subtotales)
			{
				if (ttot != LibroMayor.TipoTotalizacion.totales)
				{
					dictionary = tot.valores;
				}
				else
				{
					dictionary = tot.TotalesGenerales;
				}
			}
			else
			{
				dictionary = tot.subTotales;
			}
			checked
			{
				// Only the keys present are written; columns not in the dictionary stay DBNull in
				// the new row.
				foreach (KeyValuePair<string, decimal> current in dictionary)
				{
					dataRow[current.Key] = current.Value;
				}
				// InsertAt shifts the rows from iRow onward down by one. Example: with iRow = 5,
				// the row goes to index 5, the old row 5 becomes 6, and iRow and iRowEdit both end
				// at 6, so the next insert lands right after this one.
				ldtResultados.Rows.InsertAt(dataRow, iRow);
				iRow++;
				iRowEdit = iRow;
				return dataRow;
			}
		}

		/// <summary>
		/// Works like InsertRowEx, but writes explicit debe/haber amounts into columns whose names
		/// the caller passes in. The second pair and its currency pair are written only when their
		/// debe column name is non-empty. Any name that is given must be a real column of the
		/// table.
		/// </summary>
		private DataRow InsertRowExt(ref DataTable ldtResultados, ref int iRowEdit, ref int iRow, string codigoplan, string campo, string texto, string debe, decimal dDebe, string haber, decimal dHaber, string saldo, decimal dSaldo, string debeDivisa, decimal dDebeDivisa, string haberDivisa, decimal dHaberDivisa, string saldoDivisa, decimal dSaldoDivisa, string debe2 = "", decimal dDebe2 = 0m, string haber2 = "", decimal dHaber2 = 0m, string saldo2 = "", decimal dSaldo2 = 0m, string debe2Divisa = "", decimal dDebe2Divisa = 0m, string haber2Divisa = "", decimal dHaber2Divisa = 0m, string saldo2Divisa = "", decimal dSaldo2Divisa = 0m)
		{
			checked
			{
				DataRow dataRow = ldtResultados.NewRow();
				dataRow[campo] = texto + " " + codigoplan;
				dataRow["bold"] = true;
				dataRow[debe] = dDebe;
				dataRow[haber] = dHaber;
				dataRow[debeDivisa] = dDebeDivisa;
				dataRow[haberDivisa] = dHaberDivisa;
				// The haber2 column is skipped together with debe2, so a haber2 name passed with
				// an empty debe2 is ignored.
				bool flag = !string.IsNullOrEmpty(debe2);
				if (flag)
				{
					dataRow[debe2] = dDebe2;
					dataRow[haber2] = dHaber2;
				}
				// The same rule applies to the currency pair: debe2Divisa decides whether
				// haber2Divisa is written.
				bool flag2 = !string.IsNullOrEmpty(debe2Divisa);
				if (flag2)
				{
					dataRow[debe2Divisa] = dDebe2Divisa;
					dataRow[haber2Divisa] = dHaber2Divisa;
				}
				ldtResultados.Rows.InsertAt(dataRow, iRow);
				iRow++;
				iRowEdit = iRow;
				return dataRow;
			}
		}

		public override Dictionary<string, string> _NavigateButtons
		{
			get
			{
				// The keys "Asiento" and "Cuenta" must match the strings that _Navigate compares
				// against tcKeyNavigate; the values are the button captions.
				return new Dictionary<string, string>
				{
					{
						"Asiento",
						"Ver asiento"
					},
					{
						"Cuenta",
						"Ver cuenta"
					}
				};
			}
			// A value assigned here is stored in the base property, but the getter above still
			// returns its own two entries.
			set
			{
				base._NavigateButtons = value;
			}
		}

		/// <summary>
		/// Opens the entry or account screen for the selected row and does nothing for a null row
		/// or an unknown key. The row must have the columns it reads, or the DataRow indexer
		/// throws.
		/// </summary>
		public override void _Navigate(string tcKeyNavigate, DataRow trRow)
		{
			bool flag = trRow == null;
			checked
			{
				if (!flag)
				{
					bool flag2 = tcKeyNavigate == "Asiento";
					if (flag2)
					{
						// Convert.ToString turns DBNull into an empty string, so rows with no
						// entry number fall through to the blank check instead of throwing.
						string text = Convert.ToString(trRow["numero"]);
						string text2 = Convert.ToString(trRow["empresa"]);
						string text3 = Convert.ToString(trRow["ejercicio"]);
						// Empresa may be blank, but numero and ejercicio must not be. They are
						// passed in the order empresa, numero, ejercicio.
						bool flag3 = !string.IsNullOrWhiteSpace(text) && !string.IsNullOrWhiteSpace(text3);
						if (flag3)
						{
							this._Navegar(Listados.Pantalla.Asientos, new List<string>
							{
								text2,
								text,
								text3
							});
						}
					}
					else
					{
						bool flag4 = tcKeyNavigate == "Cuenta";
						if (flag4)
						{
							// TrimEnd with an empty array removes trailing whitespace, so padded
							// codes such as "4300001   " are measured as "4300001".
							string text4 = Convert.ToString(trRow["cuenta"]).TrimEnd(Array.Empty<char>());
							// Only codes of exactly _lnLenCuenta characters navigate. Example:
							// with _lnLenCuenta = 10, the trimmed code "4300001" has length 7 and
							// is ignored.
							bool flag5 = !string.IsNullOrWhiteSpace(text4) && this._lnLenCuenta == text4.Length;
							if (flag5)
							{
								this._Navegar(Listados.Pantalla.Cuentas, new List<string>
								{
									text4
								});
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the whole query into tcQuery. tcfiltrosFormulario is appended as-is after the
		/// WHERE conditions, so it must begin with a connective such as AND, or be empty.
		/// </summary>
		private void ObtenerQuerySql(string tcfiltrosFormulario, ref string tcQuery)
		{
			string text = string.Empty;
			string text2 = string.Empty;
			// Both branches below overwrite this default. In the else branch, Order returns an
			// empty string for an enum value it does not list.
			string text3 = "ORDER BY ASIENTOS.cuenta, ASIENTOS.fecha, ASIENTOS.numero";
			// Without analytic sub-accounts, the ungrouped select, ungrouped GROUP BY and account
			// order are used whatever _tipoAgrupacion and _tipoOrden hold.
			bool flag = !this.incluirSecundarias;
			checked
			{
				if (flag)
				{
					text = this.QuerySinAgrupar();
					text2 = this.Group(LibroMayor.TipoAgrupacion.Sin_agrupar);
					text3 = this.Order(LibroMayor.TipoOrden.Cuenta_contable);
				}
				else
				{
					// An enum value not listed here leaves the select text empty.
					switch (this._tipoAgrupacion)
					{
					case LibroMayor.TipoAgrupacion.Sin_agrupar:
						text = this.QuerySinAgrupar();
						break;
					case LibroMayor.TipoAgrupacion.Plan:
						text = this.QueryAgruparPlan();
						break;
					case LibroMayor.TipoAgrupacion.Nivel_1:
						text = this.QueryAgruparNivel1();
						break;
					case LibroMayor.TipoAgrupacion.Nivel_2:
						text = this.QueryAgruparNivel2();
						break;
					case LibroMayor.TipoAgrupacion.Codigo_analitico:
						text = this.QueryAgruparCodigoAnalitico();
						break;
					}
					// The grouped GROUP BY clauses reference DatosSecundaria. That join is always
					// added in this branch, because incluirSecundarias is true here.
					text2 = this.Group(this._tipoAgrupacion);
					text3 = this.Order(this._tipoOrden);
				}
				text += Environment.NewLine;
				// nivel3 is matched on the first three characters of the account code. Its cliente
				// and proveedor flags feed the currency filter below and the ungrouped GROUP BY.
				text = text 
					+ "FROM " 
					+ DB.SQLDatabase("", "ASIENTOS") 
					+ " ASIENTOS " 
					+ Environment.NewLine 
					+ "LEFT JOIN " 
					+ DB.SQLDatabase("", "CUENTAS") 
					+ " CUENTAS ON ASIENTOS.CUENTA = CUENTAS.CODIGO " 
					+ Environment.NewLine 
					+ "LEFT JOIN " 
					+ DB.SQLDatabase("", "NIVEL3") 
					+ " nivel3 ON SUBSTRING(ASIENTOS.CUENTA,1,3) = nivel3.CODIGO " 
					+ Environment.NewLine;
				bool flag2 = this.incluirObservaciones;
				if (flag2)
				{
					text += Environment.NewLine;
					text = text 
						+ "LEFT JOIN " 
						+ DB.SQLDatabase("", "OBSERASI") 
						+ " obserasi ON  ASIENTOS.ASI = obserasi.Asi ";
				}
				bool flag3 = this.incluirDatosIva;
				if (flag3)
				{
					text += Environment.NewLine;
					// DatosIva unions the invoice number, account and account name from IVASOPOR
					// and IVAREPER, each restricted by _Consolida on Empresa. UNION drops
					// identical rows. The result is matched to each line by ASI and Empresa.
					text = text 
						+ "LEFT JOIN (SELECT empresa, \r\n                                                NUMFRA, \r\n                                                CUENTA , \r\n                                                CUENTAS.NOMBRE, \r\n                                                ASI\r\n                                         FROM " 
						+ DB.SQLDatabase("", "IVASOPOR") 
						+ "\r\n                                         LEFT JOIN " 
						+ DB.SQLDatabase("", "CUENTAS") 
						+ " CUENTAS ON CUENTA = CUENTAS.CODIGO\r\n                                         WHERE " 
						+ EW_GLOBAL._Consolida("Empresa", false, false, "") 
						+ "\r\n                                         UNION\r\n                                         SELECT empresa, \r\n                                                NUMFRA, \r\n                                                CUENTA , \r\n                                                CUENTAS.NOMBRE, \r\n                                                ASI\r\n                                         FROM " 
						+ DB.SQLDatabase("", "IVAREPER") 
						+ "\r\n                                         LEFT JOIN " 
						+ DB.SQLDatabase("", "CUENTAS") 
						+ " CUENTAS ON CUENTA = CUENTAS.CODIGO\r\n                                         WHERE " 
						+ EW_GLOBAL._Consolida("Empresa", false, false, "") 
						+ "\r\n                                        ) DatosIva on ASIENTOS.ASI = DatosIva.Asi AND ASIENTOS.Empresa = DatosIva.Empresa ";
					// The counterpart account name is joined only for lines with a non-empty
					// CONTRAPAR.
					text = text 
						+ "LEFT JOIN " 
						+ DB.SQLDatabase("", "CUENTAS") 
						+ " CTACTRAPAR ON ASIENTOS.CONTRAPAR = CTACTRAPAR.CODIGO AND ASIENTOS.CONTRAPAR != '' ";
				}
				// DatosSecundaria is also joined when only usarFiltroSecundarias is set, so form
				// filters can use its columns. An ASIENTOS line matching several OTRASIEN rows
				// appears once per row. OTRASIEN rows whose DEBE + HABER is zero are left out.
				// codigoanalitico joins the trimmed level-1 code with "." and the level-2 code
				// only when a level-2 code exists. Example: "A10 " and "B2" give "A10.B2", while
				// "A10" alone stays "A10".
				bool flag4 = this.incluirSecundarias || this.usarFiltroSecundarias;
				if (flag4)
				{
					text += Environment.NewLine;
					text = text 
						+ "LEFT JOIN (SELECT OTRASIEN.EMPRESA, \r\n                                                OTRASIEN.ASI, \r\n                                                COALESCE(PLANS.CODIGO,'') as codplan, \r\n                                                COALESCE(PLANS.NOMBRE,'') as nomplan,\r\n                                                COALESCE(SECUNDARN1.CODIGO,'') AS codigona1, \r\n                                                COALESCE(SECUNDARN1.NOMBRE,'') AS nombrena1,\r\n                                                CAST(0 AS DECIMAL) AS debena1, \r\n                                                CAST(0 AS DECIMAL) AS haberna1,\r\n                                                CAST(0 AS DECIMAL) AS divisa_debena1, \r\n                                                CAST(0 AS DECIMAL) AS divisa_haberna1,\r\n                                                COALESCE(SECUNDARN2.CODIGO,'') AS codigona2, \r\n                                                COALESCE(SECUNDARN2.NOMBRE,'') AS nombrena2,\r\n                                                COALESCE(RTRIM(SECUNDARN1.CODIGO), '') + case when(COALESCE(SECUNDARN2.CODIGO, '') != '') then('.' + COALESCE(RTRIM(SECUNDARN2.CODIGO), '')) else ('') end as codigoanalitico,\r\n\t\t\t\t\t                            COALESCE(RTrim(SECUNDARN1.NOMBRE), '') + case when(COALESCE(SECUNDARN2.NOMBRE, '') != '') then('.' + COALESCE(RTrim(SECUNDARN2.NOMBRE), '')) else ('') end as nombreanalitico,\r\n                                                CAST(0 AS DECIMAL) AS debena2, \r\n                                                CAST(0 AS DECIMAL) AS haberna2,\r\n                                                CAST(0 AS DECIMAL) AS divisa_debena2, \r\n                                                CAST(0 AS DECIMAL) AS divisa_haberna2,\r\n                                                OTRASIEN.DEBE as debeanaliticas, \r\n                                                OTRASIEN.HABER as haberanaliticas,\r\n                                                OTRASIEN.DEBEDIV as divisa_debeanaliticas, \r\n                                                OTRASIEN.HABERDIV as divisa_haberanaliticas\r\n                                         FROM " 
						+ DB.SQLDatabase("", "OTRASIEN") 
						+ " OTRASIEN\r\n                                         LEFT JOIN " 
						+ DB.SQLDatabase("", "SECUNDAR") 
						+ " SECUNDARN1 ON OTRASIEN.SECUNDAR = SECUNDARN1.CODIGO and SECUNDARN1.NIVEL = 1\r\n                                         LEFT JOIN " 
						+ DB.SQLDatabase("", "SECUNDAR") 
						+ " SECUNDARN2 ON OTRASIEN.SECNIVEL2 = SECUNDARN2.CODIGO and SECUNDARN2.NIVEL = 2\r\n                                         LEFT JOIN " 
						+ DB.SQLDatabase("", "PLANS") 
						+ " PLANS ON PLANS.CODIGO = OTRASIEN.PLANCONT\r\n                                         WHERE " 
						+ EW_GLOBAL._Consolida("OTRASIEN.Empresa", false, false, "") 
						+ "  AND OTRASIEN.DEBE + OTRASIEN.HABER != 0\r\n                                        ) DatosSecundaria on ASIENTOS.ASI = DatosSecundaria.Asi AND ASIENTOS.Empresa = DatosSecundaria.Empresa ";
				}
				text += Environment.NewLine;
				text += ("WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false, ""));
				// Appends the entry-type conditions that AsientoTipo.Libros builds from the two
				// exclude flags.
				text += AsientoTipo.Libros(this.excluirAsientoApertura, this.excluirAsientoCierre, "ASIENTOS");
				// The currency filter applies only when a currency is used and the configuration
				// is not set to all currencies.
				bool flag5 = this._usarDivisa && !this._DivisaConfig._DivisaTodas;
				if (flag5)
				{
					bool esMonedaEmpresa = this._DivisaConfig._DivisaCodigo == EW_GLOBAL._Moneda._Codigo;
					// Single quotes are doubled so the code stays inside its SQL literal; a null
					// code becomes an empty one.
					string divisaCodigo = (this._DivisaConfig._DivisaCodigo ?? string.Empty).Replace("'", "''");
					if (esMonedaEmpresa)
					{
						// For the company currency, tipo_mov 33 and 34 are dropped everywhere, and
						// 23 to 26 are dropped on client or supplier accounts. When there is no
						// nivel3 match, the NULL comparisons are unknown, so the line is kept only
						// if its tipo_mov is outside 23 to 26 and 33 to 34.
						text = text + " and asientos.divisa = '" + divisaCodigo + "'  and ((nivel3.cliente != 1 AND nivel3.proveedor != 1)  OR asientos.tipo_mov not in (23,24,25,26,33,34)) AND asientos.tipo_mov not in (33,34) ";
					}
					else
					{
						string monedaCodigo = Convert.ToString((object)EW_GLOBAL._Moneda._Codigo).Replace("'", "''");
						// For another currency, the query keeps that currency's lines plus the
						// company-currency lines the other branch drops: those with tipo_mov 33 or
						// 34, and those with 23 to 26 on client or supplier accounts.
						text = text 
							+ " and (asientos.divisa = '" 
							+ divisaCodigo 
							+ "' " 
							+ string.Format("OR (asientos.divisa = '{0}' and ", monedaCodigo) 
							+ " ((asientos.tipo_mov in (23,24,25,26,33,34) and  (nivel3.cliente = 1 OR nivel3.proveedor = 1)) OR asientos.tipo_mov in (33,34)))) " 
							+ Environment.NewLine;
					}
				}
				text += tcfiltrosFormulario;
				// With Plan_analitico order, lines without a plan are dropped, and with Nivel_2 so
				// are lines without a level-2 code. In the other order, Nivel_2 drops only lines
				// that have a plan but no level-2 code. Example: a line with plan "P1" and no
				// level-2 code is dropped, while a line with no plan is kept.
				if (this.incluirSecundarias)
				{
					bool flag6 = this._tipoOrden == LibroMayor.TipoOrden.Plan_analitico;
					if (flag6)
					{
						text += " AND codplan != ''";
						bool flag7 = this._tipoAgrupacion == LibroMayor.TipoAgrupacion.Nivel_2;
						if (flag7)
						{
							text += " AND codigona2 != ''";
						}
					}
					else
					{
						bool flag8 = this._tipoAgrupacion == LibroMayor.TipoAgrupacion.Nivel_2;
						if (flag8)
						{
							text += " AND (( codigona2 != '' AND COALESCE(codplan, '') != '') OR (COALESCE(codplan, '') = ''))";
						}
					}
				}
				// The order of these parts is fixed: WHERE conditions, then GROUP BY, then ORDER
				// BY, each on its own line.
				tcQuery = 
					text 
					+ Environment.NewLine 
					+ text2 
					+ Environment.NewLine 
					+ text3;
			}
		}

		/// <summary>
		/// Returns an empty string for an enum value not listed, which leaves the query without an
		/// ORDER BY. Plan_analitico sorts by date and entry number only, so lines from different
		/// accounts are interleaved.
		/// </summary>
		private string Order(LibroMayor.TipoOrden tipoOrdenacion)
		{
			string result = string.Empty;
			switch (tipoOrdenacion)
			{
			case LibroMayor.TipoOrden.Cuenta_contable:
				result = "ORDER BY ASIENTOS.cuenta, ASIENTOS.fecha, ASIENTOS.numero";
				break;
			case LibroMayor.TipoOrden.Plan_analitico:
				result = "ORDER BY ASIENTOS.fecha, ASIENTOS.numero";
				break;
			}
			return result;
		}

		/// <summary>
		/// The grouped columns follow _tipoOrden (account order when analytic sub-accounts are not
		/// included) rather than the order passed to Order. For the
		/// ungrouped case the column lists must match, one to one, the select lists built by the
		/// Query methods together with the same include flags.
		/// </summary>
		private string Group(LibroMayor.TipoAgrupacion tipoAgrupacion)
		{
			string result = string.Empty;
			checked
			{
				switch (this.incluirSecundarias ? this._tipoOrden : LibroMayor.TipoOrden.Cuenta_contable)
				{
				case LibroMayor.TipoOrden.Cuenta_contable:
					switch (tipoAgrupacion)
					{
					case LibroMayor.TipoAgrupacion.Sin_agrupar:
						// Every non-aggregated column of the ungrouped select must appear here. A
						// column added to the select without being added here makes SQL Server
						// reject the query.
						result = "GROUP BY ASIENTOS.EMPRESA, ASIENTOS.CUENTA, CUENTAS.NOMBRE, ASIENTOS.NUMERO, ASIENTOS.linea, ASIENTOS.DEFINICION, ASIENTOS.FECHA, ASIENTOS.DEBE, ASIENTOS.HABER,\r\n                                   ASIENTOS.divisa, ASIENTOS.DEBEDIV, ASIENTOS.HABERDIV, ASIENTOS.TIPO_MOV, nivel3.CLIENTE, nivel3.PROVEEDOR, ASIENTOS.punteo";
						bool flag = this.incluirObservaciones;
						if (flag)
						{
							// Each optional block begins with a comma, because the base list above
							// never ends with one.
							result = result + "," + Environment.NewLine;
							result += "CAST(COALESCE(OBSERASI.OBSERVACIO, '') as nvarchar(max)) ";
						}
						bool flag2 = this.incluirSecundarias || this.usarFiltroSecundarias;
						if (flag2)
						{
							result = result + "," + Environment.NewLine;
							result += "ASIENTOS.ASI, COALESCE(DatosSecundaria.codplan,''), COALESCE(DatosSecundaria.nomplan,''),\r\n                                              COALESCE(DatosSecundaria.codigona1,''), COALESCE(DatosSecundaria.nombrena1,''),\r\n                                              COALESCE(DatosSecundaria.debena1, CAST(0 AS DECIMAL)), COALESCE(DatosSecundaria.haberna1,CAST(0 AS DECIMAL)),\r\n                                              COALESCE(DatosSecundaria.divisa_debena1, CAST(0 AS DECIMAL)), COALESCE(DatosSecundaria.divisa_haberna1,CAST(0 AS DECIMAL)),\r\n                                              COALESCE(DatosSecundaria.codigona2,''), COALESCE(DatosSecundaria.nombrena2,''),\r\n                                              COALESCE(DatosSecundaria.codigoanalitico, ''),\r\n\t\t                                      COALESCE(DatosSecundaria.nombreanalitico, ''),\r\n                                              COALESCE(DatosSecundaria.debena2, CAST(0 AS DECIMAL)), COALESCE(DatosSecundaria.haberna2,CAST(0 AS DECIMAL)),\r\n                                              COALESCE(DatosSecundaria.divisa_debena2, CAST(0 AS DECIMAL)), COALESCE(DatosSecundaria.divisa_haberna2,CAST(0 AS DECIMAL)),\r\n                                              COALESCE(DatosSecundaria.debeanaliticas, CAST(0 AS DECIMAL)), COALESCE(DatosSecundaria.haberanaliticas,CAST(0 AS DECIMAL)),\r\n                                              COALESCE(DatosSecundaria.divisa_debeanaliticas, CAST(0 AS DECIMAL)), COALESCE(DatosSecundaria.divisa_haberanaliticas,CAST(0 AS DECIMAL)) ";
						}
						bool flag3 = this.incluirDatosIva;
						if (flag3)
						{
							result = result + "," + Environment.NewLine;
							result += "DatosIva.NUMFRA, DatosIva.CUENTA, DatosIva.NOMBRE, ASIENTOS.contrapar, CTACTRAPAR.nombre ";
						}
						break;
					case LibroMayor.TipoAgrupacion.Plan:
						// The grouped variants merge rows sharing empresa, numero, linea, fecha
						// and cuenta into one row per plan, or per plan and level-1, level-2 or
						// analytic code. Example: one entry line split into two OTRASIEN rows with
						// the same plan gives a single row under Plan.
						result = " GROUP BY ASIENTOS.empresa, ASIENTOS.numero, ASIENTOS.linea, ASIENTOS.fecha, ASIENTOS.cuenta, DatosSecundaria.codplan ";
						break;
					case LibroMayor.TipoAgrupacion.Nivel_1:
						result = " GROUP BY ASIENTOS.empresa, ASIENTOS.numero, ASIENTOS.linea, ASIENTOS.fecha, ASIENTOS.cuenta, DatosSecundaria.codplan, DatosSecundaria.codigona1 ";
						break;
					case LibroMayor.TipoAgrupacion.Nivel_2:
						result = " GROUP BY ASIENTOS.empresa, ASIENTOS.numero, ASIENTOS.linea, ASIENTOS.fecha, ASIENTOS.cuenta, DatosSecundaria.codplan, DatosSecundaria.codigona2 ";
						break;
					case LibroMayor.TipoAgrupacion.Codigo_analitico:
						result = " GROUP BY ASIENTOS.empresa, ASIENTOS.numero, ASIENTOS.linea, ASIENTOS.fecha, ASIENTOS.cuenta, DatosSecundaria.codplan, DatosSecundaria.codigoanalitico ";
						break;
					}
					break;
				case LibroMayor.TipoOrden.Plan_analitico:
					switch (tipoAgrupacion)
					{
					case LibroMayor.TipoAgrupacion.Sin_agrupar:
						// This list has no TIPO_MOV or nivel3 columns, so the matching ungrouped
						// select for this order must not select them either.
						result = "GROUP BY ASIENTOS.EMPRESA, DatosSecundaria.codplan, DatosSecundaria.codigona1, DatosSecundaria.codigona2, ASIENTOS.NUMERO, ASIENTOS.linea, ASIENTOS.FECHA, ASIENTOS.CUENTA, CUENTAS.NOMBRE, ASIENTOS.DEFINICION, ASIENTOS.DEBE, ASIENTOS.HABER,\r\n                                   ASIENTOS.divisa, ASIENTOS.DEBEDIV, ASIENTOS.HABERDIV, DatosSecundaria.codigoanalitico, ASIENTOS.punteo";
						bool flag4 = this.incluirObservaciones;
						if (flag4)
						{
							result = result + "," + Environment.NewLine;
							result += "CAST(COALESCE(OBSERASI.OBSERVACIO, '') as nvarchar(max)) ";
						}
						bool flag5 = this.incluirSecundarias || this.usarFiltroSecundarias;
						if (flag5)
						{
							result = result + "," + Environment.NewLine;
							result += "ASIENTOS.ASI, COALESCE(DatosSecundaria.codplan,''), COALESCE(DatosSecundaria.nomplan,''),\r\n                                              COALESCE(DatosSecundaria.codigona1,''), COALESCE(DatosSecundaria.nombrena1,''),\r\n                                              COALESCE(DatosSecundaria.debena1, CAST(0 AS DECIMAL)), \r\n                                              COALESCE(DatosSecundaria.haberna1,CAST(0 AS DECIMAL)),\r\n                                              COALESCE(DatosSecundaria.divisa_debena1, CAST(0 AS DECIMAL)), \r\n                                              COALESCE(DatosSecundaria.divisa_haberna1,CAST(0 AS DECIMAL)),\r\n                                              COALESCE(DatosSecundaria.codigona2,''), COALESCE(DatosSecundaria.nombrena2,''),\r\n                                              COALESCE(DatosSecundaria.codigoanalitico, ''),\r\n\t\t                                      COALESCE(DatosSecundaria.nombreanalitico, ''),\r\n                                              COALESCE(DatosSecundaria.debena2, CAST(0 AS DECIMAL)), COALESCE(DatosSecundaria.haberna2,CAST(0 AS DECIMAL)),\r\n                                              COALESCE(DatosSecundaria.divisa_debena2, CAST(0 AS DECIMAL)), COALESCE(DatosSecundaria.divisa_haberna2,CAST(0 AS DECIMAL)),\r\n                                              COALESCE(DatosSecundaria.debeanaliticas, CAST(0 AS DECIMAL)), COALESCE(DatosSecundaria.haberanaliticas,CAST(0 AS DECIMAL)),\r\n                                              COALESCE(DatosSecundaria.divisa_debeanaliticas, CAST(0 AS DECIMAL)), COALESCE(DatosSecundaria.divisa_haberanaliticas,CAST(0 AS DECIMAL)) ";
						}
						bool flag6 = this.incluirDatosIva;
						if (flag6)
						{
							result = result + "," + Environment.NewLine;
							result += "DatosIva.NUMFRA, DatosIva.CUENTA, DatosIva.NOMBRE, ASIENTOS.contrapar, CTACTRAPAR.nombre  ";
						}
						break;
					case LibroMayor.TipoAgrupacion.Plan:
						// These lists name the same columns as the account-order variants, with
						// the plan and level codes placed right after empresa.
						result = " GROUP BY ASIENTOS.empresa, DatosSecundaria.codplan, ASIENTOS.numero, ASIENTOS.linea, ASIENTOS.fecha, ASIENTOS.cuenta ";
						break;
					case LibroMayor.TipoAgrupacion.Nivel_1:
						result = " GROUP BY ASIENTOS.empresa, DatosSecundaria.codplan, DatosSecundaria.codigona1, ASIENTOS.numero, ASIENTOS.linea, ASIENTOS.fecha, ASIENTOS.cuenta ";
						break;
					case LibroMayor.TipoAgrupacion.Nivel_2:
						result = " GROUP BY ASIENTOS.empresa, DatosSecundaria.codplan, DatosSecundaria.codigona2, ASIENTOS.numero, ASIENTOS.linea, ASIENTOS.fecha, ASIENTOS.cuenta ";
						break;
					case LibroMayor.TipoAgrupacion.Codigo_analitico:
						result = " GROUP BY ASIENTOS.empresa, DatosSecundaria.codplan, DatosSecundaria.codigoanalitico, ASIENTOS.numero, ASIENTOS.linea, ASIENTOS.fecha, ASIENTOS.cuenta ";
						break;
					}
					break;
				}
				return result;
			}
		}
	}
}
