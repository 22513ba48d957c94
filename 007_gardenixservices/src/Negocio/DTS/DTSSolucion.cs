/*
 * Copies the solution catalogue from the SERVEIS SOLUCION table into the SERVICES table of the
 * same name. It uses one INSERT ... SELECT and returns _SQLExec's result.
 */
using brinoria.db;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.services.Negocio.DTS
{
    public class DTSSolucion : BaseDTS
    {
        public override string _NombreProceso() { return "soluciones"; }
        protected override List<string> _Tables { get { return new List<string> { "SOLUCION" }; } }
        protected override bool _Import(string tcTable, Dictionary<string, object> toParams)
        {
            List<TraspasColumn> loColumnsSelect = new List<TraspasColumn>();

            loColumnsSelect.Add(new TraspasColumn("CODIGO"));
            loColumnsSelect.Add(new TraspasColumn("SOLUCION"));
            // NOMBRE is the solution text cast to VARCHAR(50), keeping at most the first 50
            // characters.
            loColumnsSelect.Add(new TraspasColumn("CAST(SOLUCION as VARCHAR(50))", "NOMBRE"));

            // Destination and source lists come from the same column list in the same order, so
            // the positions always match.
            string lcSQL = string.Format("INSERT INTO {0} ({2}) SELECT {3} FROM  {1};",
                     DB.SQLDatabase("SERVICES", tcTable),
                     DB.SQLDatabase("SERVEIS", tcTable),
                     string.Join(",", loColumnsSelect.Select(f => f._ColumnNameDest)),
                     string.Join(",", loColumnsSelect.Select(f => f._ColumnNameOri)));
            return _SQLExec(lcSQL);
        }
    }
}
