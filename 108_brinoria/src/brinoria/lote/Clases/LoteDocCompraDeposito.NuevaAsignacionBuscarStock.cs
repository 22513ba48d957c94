/*
 * When the restrictions are a string dictionary of exactly four entries, this override builds its
 * own stock query on the LTDEPCO table in LOTES and loads the rows into _oDataTable. Any other
 * restrictions go to the base search.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.db;
namespace brinoria.lote.Clases
{
public partial class LoteDocCompraDeposito : Lote, brinoria.interficies.IComprasExtendidas, ILinVenDetOperable
{
protected override void _Nueva_Asignacion_Buscar_Stock()
{
// Exactly four entries are needed, but each key is checked on its own, so an entry under another
// key counts toward four yet adds no filter.
if (_oRestricciones is IDictionary<string, string> && ((IDictionary<string, string>)_oRestricciones).Count == 4)
{
string text = string.Empty;
// Next to the stored columns, each row gets quantity, weight and cost columns set to zero, blank
// text columns and false flags.
text = "SELECT *,   0.00000000000 AS UNIASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PESASIG, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTDEPCO") + "  WHERE PERIODO = " + brinoria.db.DB.SQLString(this._cPeriodo) + " ";
if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Empresa"))
{
text = text + " AND EMPRESA = " + brinoria.db.DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Empresa"]);
}
if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Numero"))
{
text = text + " AND NUMERO = " + brinoria.db.DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Numero"]);
}
if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Proveedor"))
{
text = text + " AND PROVEEDOR = " + brinoria.db.DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Proveedor"]);
}
if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Linia"))
{
text = text + " AND LINIA = " + brinoria.db.DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Linia"]);
}
// Every query, whatever the keys, also requires TRASPAS to equal SQLString(0).
text = text + " AND TRASPAS   = " + brinoria.db.DB.SQLString(0);
brinoria.db.DB.SQLExec(text, ref this._oDataTable, 0, false);
}
else
{
base._Nueva_Asignacion_Buscar_Stock();
}
}
}
}
