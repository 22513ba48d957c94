/*
 * Copies the service types from the SERVEIS TIPOSERV table into the SERVICES CLASIFICACION table.
 * Only CODIGO and NOMBRE are taken, with one INSERT ... SELECT executed through _SQLExec.
 */
using brinoria.db;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.services.Negocio.DTS
{
    public class DTSTipos : BaseDTS
    {
        public override string _NombreProceso() { return "tipos"; }
        protected override List<string> _Tables { get { return new List<string> { "CLASIFICACION" }; } }
        protected override bool _Import(string tcTable, Dictionary<string, object> toParams)
        {
            List<TraspasColumn> loColumnsSelect = new List<TraspasColumn>();

            loColumnsSelect.Add(new TraspasColumn("CODIGO"));
            loColumnsSelect.Add(new TraspasColumn("NOMBRE"));

            // The source table is fixed as TIPOSERV, unlike the destination, which follows
            // tcTable.
            string lcSQL = string.Format("INSERT INTO {0} ({2}) SELECT {3} FROM  {1};",
                     DB.SQLDatabase("SERVICES", tcTable),
                     DB.SQLDatabase("SERVEIS", "TIPOSERV"),
                     string.Join(",", loColumnsSelect.Select(f => f._ColumnNameDest)),
                     string.Join(",", loColumnsSelect.Select(f => f._ColumnNameOri)));
            return _SQLExec(lcSQL);
        }
    }
}
