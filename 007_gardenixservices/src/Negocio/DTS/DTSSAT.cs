/*
 * Copies the technical service records in SERATTEC from the SERVEIS database into the SERVICES
 * database. It uses a single INSERT ... SELECT, returning _SQLExec's result. Only the listed code,
 * address, e-mail, name and phone columns are transferred. Every one is passed by column name
 * alone.
 */
using brinoria.db;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.services.Negocio.DTS
{
    public class DTSSAT : BaseDTS
    {
        public override string _NombreProceso() { return "SAT"; }
        /// <summary>
        /// The only table this process handles. tcTable is also used as the source table name.
        /// </summary>
        protected override List<string> _Tables { get { return new List<string> { "SERATTEC" }; } }
        protected override bool _Import(string tcTable, Dictionary<string, object> toParams)
        {
            string lcSQL;
            List<TraspasColumn> loColumnsSelect = new List<TraspasColumn>();

            loColumnsSelect.Add(new TraspasColumn("CODIGO"));
            loColumnsSelect.Add(new TraspasColumn("CODPOS"));
            loColumnsSelect.Add(new TraspasColumn("DIRECCION"));
            loColumnsSelect.Add(new TraspasColumn("EMAIL"));
            loColumnsSelect.Add(new TraspasColumn("NOMBRE"));
            loColumnsSelect.Add(new TraspasColumn("POBLACION"));
            loColumnsSelect.Add(new TraspasColumn("PROVINCIA"));
            loColumnsSelect.Add(new TraspasColumn("TELEFONO"));
            loColumnsSelect.Add(new TraspasColumn("TELEFONO2"));
            loColumnsSelect.Add(new TraspasColumn("TELEFONO3"));

            // The two column lists are joined in identical order. Adding a column to the list adds
            // it to both the INSERT column list and the SELECT list.
            lcSQL = string.Format("INSERT INTO {0} ({2}) SELECT {3} FROM  {1};",
              DB.SQLDatabase("SERVICES", tcTable),
              DB.SQLDatabase("SERVEIS", tcTable),
              string.Join(",", loColumnsSelect.Select(f => f._ColumnNameDest)),
              string.Join(",", loColumnsSelect.Select(f => f._ColumnNameOri)));
            return _SQLExec(lcSQL);
        }
    }
}
