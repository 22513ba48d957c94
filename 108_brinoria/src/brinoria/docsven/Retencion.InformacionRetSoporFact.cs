/*
 * Builds retention rows for a company and customer pair, caching each pair's query result, and
 * chooses retention data for a document either from the posted-document helper or from the invoice
 * table helper.
 */
using System;
using System.Data;

namespace brinoria.docsven
{
	public partial class Retencion : IDisposable
	{
		DataTable _Informacion_RetEmpCli(string tcEmpresa, string tcCliente) {
			DataTable lRetencion = new DataTable();
			// A blank company or customer returns an empty table, and nothing is cached for it.
			if (string.IsNullOrWhiteSpace(tcEmpresa) || string.IsNullOrWhiteSpace(tcCliente)) {
				return lRetencion;
			}
			if (!_DicRetEmpCli.ContainsKey(tcEmpresa + "/" + tcCliente)) {
				string loDb = "GESTION";
				// Uses the document's database only when it is set and, once trimmed, differs from
				// both "GESTION" and _cAny; otherwise the query reads "GESTION".
				if (!string.IsNullOrWhiteSpace(_oDocRef._EjercicioDB) && _oDocRef._EjercicioDB.Trim() != "GESTION" && _oDocRef._EjercicioDB.Trim() != _cAny.Trim()) {
					loDb = _oDocRef._EjercicioDB.Trim();
				}
				brinoria.db.DB.SQLExec("SELECT a.RETENCION, b.MODO_RET, " + brinoria.db.DB.SQLFalse() + " AS RECARGO, " + brinoria.db.DB.SQLString("", 2) + " AS TIPO_IVA " +
									  "FROM " + brinoria.db.DB.SQLDatabase(loDb, "TIPO_RET") + " a " +
									  "INNER JOIN " + brinoria.db.DB.SQLDatabase(loDb, "RET_EMP") + " b ON a.CODIGO=b.TIPO_RET " +
									  "WHERE b.empresa = " + brinoria.db.DB.SQLString(tcEmpresa) + " and " +
									  " b.cuenta = " + brinoria.db.DB.SQLString(tcCliente), ref lRetencion);
				// The key holds no database name, so whichever database the first query for a pair
				// used is what later calls get back.
				_DicRetEmpCli.Add(tcEmpresa + "/" + tcCliente, lRetencion);
			}
			return _DicRetEmpCli[tcEmpresa + "/" + tcCliente];
		}

		private DataTable _Informacion_RetSoporFact(dynamic toDocumento, string tcFactura) {
			DataTable lRetencion = new DataTable();
			// If the helper returns true, the table it filled is returned; otherwise the invoice
			// table lookup is used.
			if (_Informacion_RetSoporFactContabilizada(toDocumento, ref lRetencion)) {
				return lRetencion;
			}
			return _Informacion_RetSoporFactTabla(toDocumento._Empresa, tcFactura);
		}
	}
}
