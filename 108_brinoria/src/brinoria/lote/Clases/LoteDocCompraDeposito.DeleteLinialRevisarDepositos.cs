/*
 * When a line of document type 3 is deleted, returns the quantities it moved back to their source
 * deposit lines in the LOTES.LTDEPCO table. The deleted line's lot rows are read first. For each
 * one, any untransferred rows on the referenced document line with the same lot, location, size
 * and colour are summed and deleted. Their units and weight are then added back onto the lot row,
 * which is marked as not transferred.
 */
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;
using CallaBex.SII.Interfaces;
using CallaBex.ERP.SEPA;
using System.Security.Cryptography;
using CallaBex.ERP.SignXAdES;

namespace brinoria.lote.Clases
{
	public partial class LoteDocCompraDeposito:Lote, IComprasExtendidas, ILinVenDetOperable
	{

		private void _Delete_Linial_Revisar_Depositos(dynamic toDocumentoLinea)
		{
			DataTable tlLialDep = new DataTable();
			DataTable tlLialDepT = new DataTable();
			string	 lQry = string.Empty;
			string 	 lWhereN = string.Empty;

			// Lines of any other document type leave the table untouched.
			if (toDocumentoLinea._Doc == 3)
			{
				lQry = "SELECT * FROM " + DB.SQLDatabase("LOTES", "LTDEPCO")
					+ "   WHERE PERIODO = " + DB.SQLString(_cPeriodo)
					+ "  AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + " "
					+ " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Numero) + " "
					+ " AND LINIA = " + DB.SQLString(toDocumentoLinea._LineaReal);
				DB.SQLExec(lQry, ref tlLialDep);

				foreach (DataRow row in tlLialDep.Rows)
				{
					// Matches on the referenced document and line (_Doc_Num, _Doc_Lin), not on the
					// deleted line's own number, with the same lot, location, size and colour and
					// TRASPAS 0.
					lQry = "SELECT * FROM " + DB.SQLDatabase("LOTES", "LTDEPCO")
					+ "   WHERE PERIODO = " + DB.SQLString(_cPeriodo)
					+ "  AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + " "
					+ " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Doc_Num) + " "
					+ " AND LINIA = " + DB.SQLString(toDocumentoLinea._Doc_Lin) + " "
					+ " AND LOTE = " + DB.SQLString(row["lote"]) + " "
					+ " AND UBICA = " + DB.SQLString(row["ubica"]) + " "
					+ " AND TALLA = " + DB.SQLString(row["talla"]) + " "
					+ " AND COLOR = " + DB.SQLString(row["color"]) + " "
					+ " AND TRASPAS = " + DB.SQLString(0);
					DB.SQLExec(lQry, ref tlLialDepT);

					if (tlLialDepT != null && tlLialDepT.Rows.Count > 0)
					{
						decimal lUnidades = 0;
						decimal lPeso = 0;
						foreach (DataRow oRow in tlLialDepT.Rows)
						{
							lUnidades += oRow.Field<decimal>("unidades");
							lPeso += oRow.Field<decimal>("peso");
							// The totals are running sums, so after the loop the SET clause holds
							// the sum of all matched rows: units 5 and 3 give UNIDADES + 8.
							lWhereN = ", UNIDADES = UNIDADES + " + DB.SQLString(lUnidades);
							lWhereN += ", PESO = PESO + " + DB.SQLString(lPeso);

							lQry = " DELETE FROM " + DB.SQLDatabase("LOTES", "LTDEPCO")
							+ "   WHERE PERIODO = " + DB.SQLString(_cPeriodo)
							+ "  AND EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + " "
							+ " AND NUMERO = " + DB.SQLString(toDocumentoLinea._Doc_Num) + " "
							+ " AND LINIA = " + DB.SQLString(toDocumentoLinea._Doc_Lin) + " "
							+ " AND LOTE = " + DB.SQLString(oRow["lote"]) + " "
							+ " AND UBICA = " + DB.SQLString(oRow["ubica"]) + " "
							+ " AND TALLA = " + DB.SQLString(oRow["talla"]) + " "
							+ " AND COLOR = " + DB.SQLString(oRow["color"]) + " "
							+ " AND TRASPAS = " + DB.SQLString(0);
							DB.SQLExec(lQry);
						}
					}

					// With no matching rows, lWhereN is empty and only TRASPAS and TFECHA are
					// reset on the row identified by its ASI value.
					DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTDEPCO")
						+ " SET TRASPAS = 0, TFECHA = null "
						+ lWhereN
						+ " WHERE ASI = " + DB.SQLString(row["asi"])
						+ " ");
					// Cleared so the next lot row doesn't add this row's totals.
					lWhereN = string.Empty;
				}
			}
		}
	}
}
