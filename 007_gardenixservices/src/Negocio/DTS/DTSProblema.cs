/*
 * Copies the problem catalogue from the SERVEIS table into the SERVICES table of the same name. It
 * uses one INSERT ... SELECT run through _SQLExec, which also supplies the return value.
 */
using brinoria.db;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.services.Negocio.DTS
{
    public class DTSProblema : BaseDTS
    {
        public override string _NombreProceso() { return "problemas"; }
        protected override List<string> _Tables { get { return new List<string> { "PROBLEMA" }; } }
        protected override bool _Import(string tcTable, Dictionary<string, object> toParams)
        {
            List<TraspasColumn> loColumnsSelect = new List<TraspasColumn>();

            loColumnsSelect.Add(new TraspasColumn("CODIGO"));
            loColumnsSelect.Add(new TraspasColumn("PROBLEMA"));
            // NOMBRE is the problem text cast to VARCHAR(50), so it holds at most the first 50
            // characters.
            loColumnsSelect.Add(new TraspasColumn("CAST(PROBLEMA as VARCHAR(50))", "NOMBRE"));

            // Destination names and source expressions are joined in the same order, so each
            // column pairs with its expression by position.
            string lcSQL = string.Format("INSERT INTO {0} ({2}) SELECT {3} FROM  {1};",
                     DB.SQLDatabase("SERVICES", tcTable), 
                     DB.SQLDatabase("SERVEIS", tcTable),
                     string.Join(",", loColumnsSelect.Select(f => f._ColumnNameDest)),
                     string.Join(",", loColumnsSelect.Select(f => f._ColumnNameOri)));
            return _SQLExec(lcSQL);
        }
    }
}
