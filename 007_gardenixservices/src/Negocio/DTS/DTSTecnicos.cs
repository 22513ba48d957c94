/*
 * Copies technicians from the COMUNES database, and the articles they charge from
 * SERVEIS.ARTICASO, into the SERVICES database. Each call to _Import handles one table from
 * _Tables and sends the resulting SQL to _SQLExec. Null text columns are stored as empty strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.db;

namespace gardenix.services.Negocio.DTS
{
    public class DTSTecnicos : BaseDTS
    {
        public override string _NombreProceso()
        {
            return "técnicos";
        }
        /// <summary>
        /// TECNICOS and TEC_ART each have a case in _Import. Any other name leaves the SQL empty.
        /// </summary>
        protected override List<string> _Tables => new List<string> { "TECNICOS", "TEC_ART" };

        protected override bool _Import(string tcTable, Dictionary<string, object> toParams)
        {  
            string lcSqlInsert = "";
            List<string> laConsultas = new List<string>();
            List<TraspasColumn> laColumns = new List<TraspasColumn>();
            switch (tcTable)
            {
                case "TECNICOS":
                    laColumns.Add(new TraspasColumn("CODIGO"));
                    laColumns.Add(new TraspasColumn("NOMBRE"));
                    // EMPLEADO, RUTA, ZONA and EMAIL are turned from NULL into empty strings.
                    laColumns.Add(new TraspasColumn("ISNULL(EMPLEADO, '')", "EMPLEADO"));
                    laColumns.Add(new TraspasColumn("ISNULL(RUTA, '')", "RUTA"));
                    laColumns.Add(new TraspasColumn("ISNULL(ZONA, '')", "ZONA"));
                    laColumns.Add(new TraspasColumn("ISNULL(EMAIL, '')", "EMAIL"));
                    // The LEFT JOIN to ARTICASO adds no selected column; DISTINCT keeps a technician
                    // with several ARTICASO rows to a single insert.
                    lcSqlInsert = string.Format("INSERT INTO {0} ({3}) SELECT DISTINCT {4} FROM {1} t " +
                        "LEFT JOIN {2} a ON t.CODIGO = a.TECNICO ;", DB.SQLDatabase("SERVICES", tcTable), 
                        DB.SQLDatabase("COMUNES", "TECNICOS"),
                        DB.SQLDatabase("SERVEIS", "ARTICASO"),
                        string.Join(",", laColumns.Select(f => f._ColumnNameDest)),
                        string.Join(",", laColumns.Select(f => f._ColumnNameOri)));
                    break;
                // Each ARTICASO row can give two TEC_ART rows: one for its ARTICULO and one for
                // its ARTI_KM. Each is skipped when that column is null or blank.
                case "TEC_ART":
                    laColumns.Add(new TraspasColumn("TECNICO"));
                    laColumns.Add(new TraspasColumn("a.ARTICULO", "ARTICULO"));
                    // TIPOGASTO is read from the destination's TIPOGASTOS by article. It is empty
                    // when the article is not listed there.
                    laColumns.Add(new TraspasColumn("ISNULL(g.CODIGO, '')", "TIPOGASTO"));
                    laConsultas.Add(string.Format("INSERT INTO {0} ({3}) SELECT {4} FROM {1} a " +
                        "LEFT JOIN {2} g ON a.ARTICULO = g.ARTICULO " +
                        "WHERE not a.ARTICULO is null AND RTRIM(a.ARTICULO) <> ''; ", DB.SQLDatabase("SERVICES", tcTable),
                        DB.SQLDatabase("SERVEIS", "ARTICASO"),
                        DB.SQLDatabase("SERVICES", "TIPOGASTOS"),
                        string.Join(",", laColumns.Select(f => f._ColumnNameDest)),
                        string.Join(",", laColumns.Select(f => f._ColumnNameOri))));
                    laColumns = new List<TraspasColumn>();
                    laColumns.Add(new TraspasColumn("TECNICO"));
                    // The same insert repeated for the kilometre article, with ARTI_KM stored
                    // under ARTICULO.
                    laColumns.Add(new TraspasColumn("a.ARTI_KM", "ARTICULO"));
                    laColumns.Add(new TraspasColumn("ISNULL(g.CODIGO, '')", "TIPOGASTO"));
                    laConsultas.Add(string.Format("INSERT INTO {0} ({3}) SELECT {4} FROM {1} a " +
                        "LEFT JOIN {2} g ON a.ARTI_KM = g.ARTICULO " +
                        "WHERE not a.ARTI_KM is null AND RTRIM(a.ARTI_KM) <> ''; ", DB.SQLDatabase("SERVICES", tcTable),
                        DB.SQLDatabase("SERVEIS", "ARTICASO"),
                        DB.SQLDatabase("SERVICES", "TIPOGASTOS"),
                        string.Join(",", laColumns.Select(f => f._ColumnNameDest)),
                        string.Join(",", laColumns.Select(f => f._ColumnNameOri))));

                    // Both INSERT statements end in ';' and are joined with newlines, so they go
                    // to _SQLExec as one string.
                    lcSqlInsert = string.Join(Environment.NewLine, laConsultas);
                    break;
            }
            return _SQLExec(lcSqlInsert);
            
        }
    }
}
