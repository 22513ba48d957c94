/*
 * Writes lot stock movements for a purchase document line into the LOTES LTALBCO table by building
 * SQL text with DB.SQLString and running it through DB.SQLExec. When _oRestricciones is a string
 * dictionary with five entries, matching lot rows are looked up first and one negated row is
 * inserted per match. Otherwise a single row is inserted with the detail's own quantities.
 * Document fields come from _oDocLin and lot fields from the LinVenDetLotes argument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.lote;
namespace brinoria.lote.Clases
{
	public partial class LoteDocCompra : Lote, brinoria.interficies.IComprasExtendidas, ILinVenDetOperable
	{
		/// <summary>
		/// toDetCodigo supplies the lot code, location, units, weight, expiry and ASI. _oDocLin
		/// must already be set, since its fields feed both branches.
		/// </summary>
		protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
		{
			string str = string.Empty;
			// Both a string dictionary and exactly five entries are needed; any other count or
			// type falls through to the plain insert below.
			if (this._oRestricciones is IDictionary<string, string> && (this._oRestricciones as IDictionary<string, string>).Count == 5)
			{
				// str1 collects the key filters. A missing key adds no clause, so fewer keys widen
				// the SELECT.
				string str1 = string.Empty;
				if ((this._oRestricciones as IDictionary<string, string>).ContainsKey("Empresa"))
				{
					str1 = string.Concat(str1, " AND EMPRESA = ", DB.SQLString((this._oRestricciones as IDictionary<string, string>)["Empresa"]));
				}
				if ((this._oRestricciones as IDictionary<string, string>).ContainsKey("Numero"))
				{
					str1 = string.Concat(str1, " AND NUMERO = ", DB.SQLString((this._oRestricciones as IDictionary<string, string>)["Numero"]));
				}
				if ((this._oRestricciones as IDictionary<string, string>).ContainsKey("Proveedor"))
				{
					str1 = string.Concat(str1, " AND PROVEEDOR = ", DB.SQLString((this._oRestricciones as IDictionary<string, string>)["Proveedor"]));
				}
				if ((this._oRestricciones as IDictionary<string, string>).ContainsKey("Linia"))
				{
					str1 = string.Concat(str1, " AND LINIA = ", DB.SQLString((this._oRestricciones as IDictionary<string, string>)["Linia"]));
				}
				if ((this._oRestricciones as IDictionary<string, string>).ContainsKey("Linia"))
				{
					str1 = string.Concat(str1, " AND LINIA = ", DB.SQLString((this._oRestricciones as IDictionary<string, string>)["Linia"]));
				}
				// The period filter is kept apart in str. A Periodo entry overrides _cPeriodo for
				// the lookup only, while the inserts below always write _cPeriodo.
				if ((this._oRestricciones as IDictionary<string, string>).ContainsKey("Periodo"))
				{
					str = string.Concat(str, " AND PERIODO = ", DB.SQLString((this._oRestricciones as IDictionary<string, string>)["Periodo"]));
				}
				else
				{
					str = string.Concat(str, " AND PERIODO = ", DB.SQLString(this._cPeriodo));
				}
				DataTable dataTable = new DataTable();
				// "WHERE 1=1" lets every collected fragment start with " AND". Only rows with
				// TRASPAS 0 and the current line's size, colour, lot and location are matched.
				string str4 = string.Concat(new string[] { " SELECT * FROM ", DB.SQLDatabase("LOTES", "LTALBCO"), "  WHERE 1=1 ", str1, " AND TALLA     = ", DB.SQLString(this._oDocLin._Talla), " AND COLOR     = ", DB.SQLString(this._oDocLin._Color), str, " AND LOTE      = ", DB.SQLString(toDetCodigo._Codigo), " AND UBICA     = ", DB.SQLString(toDetCodigo._Ubicacion), " AND TRASPAS   = ", DB.SQLString(0) });
				DB.SQLExec(str4, ref dataTable, 0, false);
				if (dataTable.Rows.Count > 0)
				{
					// The found rows serve only as a count. Every insert takes its values from
					// _oDocLin and toDetCodigo, so three matches write three equal rows that
					// differ only in ASI.
					foreach (DataRow row in dataTable.Rows)
					{
						// Each reversing row gets a new 20-character value from _Random_Asi
						// instead of toDetCodigo._Asi.
						string str5 = functions.FUNCTIONS._Random_Asi(20, '0');
						string[] strArrays = new string[] { "INSERT INTO ", DB.SQLDatabase("LOTES", "LTALBCO"), "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI", null, null };
						DateTime? nullable = this._dOldCreated;
						// CREATED is added unless _dOldCreated holds exactly default(DateTime). A
						// null value or any other date keeps the column.
						string str6 = (((nullable.GetValueOrDefault() == new DateTime()) && nullable.HasValue ? false : true) ? ",CREATED" : "");
						strArrays[3] = str6;
						strArrays[4] = ") VALUES (";
						string str7 = string.Concat(strArrays);
						// Units and weight are multiplied by -1, so 5 units with weight 2.5 are
						// written as -5 and -2.5. The CREATED value is appended only when str6
						// named the column, which keeps the column and value counts equal.
						str7 = string.Concat(new string[] { str7, DB.SQLString(this._oDocLin._Empresa), ", ", DB.SQLString(this._oDocLin._Proveedor), ", ", DB.SQLString(this._oDocLin._Numero), ", ", DB.SQLString(this._oDocLin._Fecha), ", ", DB.SQLString(this._oDocLin._Articulo), ", ", DB.SQLString(this._oDocLin._LineaReal), ", ", DB.SQLString(toDetCodigo._Codigo), ", ", DB.SQLString(toDetCodigo._Unidades * -1), ", ", DB.SQLString(this._cPeriodo), ", ", DB.SQLString(this._oDocLin._Almacen), ", ", DB.SQLString(toDetCodigo._Caducidad), ", ", DB.SQLString(toDetCodigo._Ubicacion), ", ", DB.SQLString(DateTime.Now), ", ", DB.SQLString(toDetCodigo._Peso * -1), ", ", DB.SQLString(this._oDocLin._Talla), ", ", DB.SQLString(this._oDocLin._Color), ", ", DB.SQLString(str5), " ", (string.IsNullOrEmpty(str6) ? "" : string.Concat(", ", DB.SQLString(this._dOldCreated))), ") " });
						DB.SQLExec(str7);
					}
				}
			}
			else
			{
				string[] strArrays = new string[] { "INSERT INTO ", DB.SQLDatabase("LOTES", "LTALBCO"), "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI", null, null };
				DateTime? nullable = this._dOldCreated;
				// The CREATED column follows the same rule as in the reversing branch.
				string str9 = (((nullable.GetValueOrDefault() == new DateTime()) && nullable.HasValue ? false : true) ? ",CREATED" : "");
				strArrays[3] = str9;
				strArrays[4] = ") VALUES (";
				string str10 = string.Concat(strArrays);
				// Here quantities are written unchanged, and the detail's own ASI is kept.
				str10 = string.Concat(new string[] { str10, DB.SQLString(this._oDocLin._Empresa), ", ", DB.SQLString(this._oDocLin._Proveedor), ", ", DB.SQLString(this._oDocLin._Numero), ", ", DB.SQLString(this._oDocLin._Fecha), ", ", DB.SQLString(this._oDocLin._Articulo), ", ", DB.SQLString(this._oDocLin._LineaReal), ", ", DB.SQLString(toDetCodigo._Codigo), ", ", DB.SQLString(toDetCodigo._Unidades), ", ", DB.SQLString(this._cPeriodo), ", ", DB.SQLString(this._oDocLin._Almacen), ", ", DB.SQLString(toDetCodigo._Caducidad), ", ", DB.SQLString(toDetCodigo._Ubicacion), ", ", DB.SQLString(DateTime.Now), ", ", DB.SQLString(toDetCodigo._Peso), ", ", DB.SQLString(this._oDocLin._Talla), ", ", DB.SQLString(this._oDocLin._Color), ", ", DB.SQLString(toDetCodigo._Asi), " ", (string.IsNullOrEmpty(str9) ? "" : string.Concat(", ", DB.SQLString(this._dOldCreated))), ") " });
				DB.SQLExec(str10);
			}
		}
	}
}
