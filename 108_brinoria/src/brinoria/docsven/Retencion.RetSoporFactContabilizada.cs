/*
 * Supplies withholding-tax data for invoices. One method builds a one-row rate and mode table from
 * the first linked delivery note of an accounted invoice. The other loads withholding rows per
 * company and invoice from a year-specific database and caches them in _DicRetSoporFact.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using brinoria.db;
using brinoria.docventatpv;

namespace brinoria.docsven
{
	public partial class Retencion : IDisposable
	{
		private bool _Informacion_RetSoporFactContabilizada(object toDocumento, ref DataTable tdtDataTable)
		{
			if (toDocumento is obveVanFRA && ((dynamic)toDocumento)._Asi.Trim() == "CONTABILIZADA")
			{
				Dictionary<string, obveVanTPV> dictionary = ((dynamic)toDocumento)._dicAlbaranes;
				// A null or empty dictionary returns false before any columns are added.
				if (dictionary == null || dictionary.Count <= 0)
				{
					return false;
				}
				// Columns go into the caller's table, so it must not already contain them.
				tdtDataTable.Columns.Add("tipo_ret", typeof(decimal));
				tdtDataTable.Columns.Add("modo_ret", typeof(int));
				DataRow dataRow = tdtDataTable.NewRow();
				// Only the first entry's footer is read.
				dataRow["tipo_ret"] = dictionary.First().Value._Pie._RetencionPorcen;
				dataRow["modo_ret"] = dictionary.First().Value._Pie._RetencionModo;
				tdtDataTable.Rows.Add(dataRow);
				return true;
			}
			return false;
		}

		private DataTable _Informacion_RetSoporFactTabla(string tcEmpresa, string tcFactura)
		{
			DataTable dataTable = new DataTable();
			if (string.IsNullOrWhiteSpace(tcEmpresa) || string.IsNullOrWhiteSpace(tcFactura))
			{
				return dataTable;
			}
			// Cache key is company and invoice joined by "/", e.g. "01/F5"; empty results are
			// cached too.
			if (!_DicRetSoporFact.ContainsKey(tcEmpresa + "/" + tcFactura))
			{
				string text = "GESTION";
				// Stays "GESTION" unless _EjercicioDB is non-blank, not "GESTION", and differs
				// from _cAny.
				dynamic flag = !string.IsNullOrWhiteSpace(((dynamic)_oDocRef)._EjercicioDB) && ((dynamic)_oDocRef)._EjercicioDB.Trim() != "GESTION";
				if (flag && ((dynamic)_oDocRef)._EjercicioDB.Trim() != _cAny.Trim())
				{
					text = ((dynamic)_oDocRef)._EjercicioDB.Trim();
				}
				// The inner join drops rows whose CODIGO_RET has no TIPO_RET match.
				string tcComando = "SELECT a.* FROM " + DB.SQLDatabase(text, "RETSOPOR") + " a INNER JOIN " + DB.SQLDatabase(text, "TIPO_RET") + " b ON a.CODIGO_RET=b.CODIGO WHERE a.empresa = " + DB.SQLString(tcEmpresa, 0, ' ', false) + " and a.numfra = " + DB.SQLString(tcFactura, 0, ' ', false);
				DB.SQLExec(tcComando, ref dataTable, 0, false);
				_DicRetSoporFact.Add(tcEmpresa + "/" + tcFactura, dataTable);
			}
			return _DicRetSoporFact[tcEmpresa + "/" + tcFactura];
		}
	}
}
