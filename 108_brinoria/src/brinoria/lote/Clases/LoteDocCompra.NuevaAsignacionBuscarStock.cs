/*
 * Looks up stock for a new assignment on a purchase document. When the restrictions object is a
 * string dictionary holding exactly five entries, it builds a query on LTALBCO from those entries
 * and loads the rows into _oDataTable; otherwise it uses the base Lote lookup.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using brinoria.db;
using brinoria.interficies;
using brinoria.lote.Clases;
using brinoria.reports;

namespace brinoria.lote.Clases
{
	public partial class LoteDocCompra : Lote, IComprasExtendidas, ILinVenDetOperable
	{
		protected override void _Nueva_Asignacion_Buscar_Stock()
		{
			// Both checks must pass, so a null or differently sized restriction set goes to the
			// base lookup.
			if (_oRestricciones as IDictionary<string, string> != null && ((IDictionary<string, string>)_oRestricciones).Count == 5)
			{
				string text = string.Empty;
				// The placeholder columns start every row at zero, blank or false; "WHERE 1=1"
				// lets each filter begin with AND.
				text = "SELECT *,   0.00000000000 AS UNIASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PESASIG, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + DB.SQLDatabase("LOTES", "LTALBCO") + "  WHERE 1=1 ";
				if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Empresa"))
				{
					text = text + " AND EMPRESA = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Empresa"]);
				}
				if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Numero"))
				{
					text = text + " AND NUMERO = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Numero"]);
				}
				if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Proveedor"))
				{
					text = text + " AND PROVEEDOR = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Proveedor"]);
				}
				if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Linia"))
				{
					text = text + " AND LINIA = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Linia"]);
				}
				if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Periodo"))
				{
					text = text + " AND PERIODO = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Periodo"]);
				}
				else
				{
					text = text + " AND PERIODO = " + DB.SQLString(_cPeriodo);
				}
				text = text + " AND TRASPAS   = " + DB.SQLString(0);
				// Only rows whose TRASPAS is 0 reach _oDataTable.
				DB.SQLExec(text, ref _oDataTable);
			}
			else
			{
				base._Nueva_Asignacion_Buscar_Stock();
			}
		}
	}
}
