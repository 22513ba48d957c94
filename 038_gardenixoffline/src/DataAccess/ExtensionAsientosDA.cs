/*
 * Keeps an offline control table of accounting entry lines and renumbers its rows to match the
 * general ledger. InsertarApuntesNuevos adds one row per entry line.
 * GetAsientosDeTablaControlConAsi joins the control table to the ledger on number and line, and
 * maps each control-table number to the ledger's ASI value. RenumeracionTablaControl takes a
 * dictionary of that same shape and sets each control number to the largest ledger number that
 * carries the same ASI value for the company. Its second, global pass turns every negative number
 * positive, so it assumes the table holds no other negative numbers when it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using brinoria.ewbase.DataAccess;
using brinoria.db;
using brinoria.interficies;

namespace gardenix.offline.DataAccess {
    public class ExtensionAsientosDA : BaseDA, IExtensionAsientosDA {
        public bool InsertarApuntesNuevos(IAsientosLinea apunte, string ejercicio, int idTabrel) {
            // Company and year are quoted through DB.SQLString, while number, line and idTabrel go
            // into the SQL as plain numeric text. ORIGEN is always written as an empty SQL string.
            // The return value is whatever SQLExec reports.
            return DB.SQLExec(string.Format(@"INSERT INTO {0} (EMPRESA, NUMERO, LINEA, EJERCICIO, ORIGEN, IDTABREL)
                                    VALUES( {1}, {2}, {3}, {4}, {5}, {6})",
                                    DB.SQLDatabase("OFFLINE", "CTRL_ASIEN"),
                                    DB.SQLString(apunte._Empresa),
                                    apunte._Numero,
                                    apunte._Linea,
                                    DB.SQLString(ejercicio),
                                    DB.SQLString(""),
                                    idTabrel
                                ));
        }

        public Dictionary<int, string> GetAsientosDeTablaControlConAsi(string empresa) {
            DataTable mdt = new DataTable();
            Dictionary<int, string> dicAsientos = new Dictionary<int, string>();

            // The join needs both number and line to match, so a control row whose line is not in
            // the ledger drops out. One number can still return several rows, one per matching
            // line.
            DB.SQLExec(@"SELECT ctrlasien.numero, 
                              asien.asi
                      FROM " + DB.SQLDatabase("OFFLINE", "CTRL_ASIEN") + @" ctrlasien
                      INNER JOIN " + DB.SQLDatabase("GESTION", "ASIENTOS") + @" asien ON asien.numero = ctrlasien.numero AND asien.linea = ctrlasien.linea
                      WHERE ctrlasien.empresa = " + DB.SQLString(empresa) + @"
                      ORDER BY numero", out mdt);

            if (mdt.Rows.Count > 0) {
                string valor = "";

                foreach (DataRow dr in mdt.Rows) {
                    // Only the first row seen for each number is kept, and later rows with that
                    // number are ignored. Example: rows (5,"A"), (5,"B"), (7,"C") give {5:"A",
                    // 7:"C"}. The key is read once through the column object and once through its
                    // caption; both refer to the first column.
                    if (!dicAsientos.TryGetValue(Convert.ToInt32(dr[dr.Table.Columns[0]]), out valor)) {
                        dicAsientos.Add(Convert.ToInt32(dr[dr.Table.Columns[0].Caption]), Convert.ToString(dr[dr.Table.Columns[1].Caption]));
                    }

                }
            }

            // When the query returns no rows, the dictionary comes back empty.
            return dicAsientos;
        }

        /// <summary>
        /// Worked example: asientos = {3:"X"}, and the ledger's highest number for "X" in this
        /// company is 8. The loop sets the control rows numbered 3 for this year and company to -8,
        /// and the final update turns -8 into 8.
        /// </summary>
        public bool RenumeracionTablaControl(string empresa, string ejercicio, Dictionary<int, string> asientos) {
            bool correcto = true;
            foreach (KeyValuePair<int, string> pair in asientos) {
                // Each number is first stored as the negative of the new number. This keeps a new
                // value from colliding with an old one that has not been processed yet. Failures
                // in this loop are recorded and reflected in the result.
                if (!DB.SQLExec("UPDATE " + DB.SQLDatabase("OFFLINE", "CTRL_ASIEN") + @"
				            SET Numero = (SELECT MAX(numero)
						                    FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + @"
							                WHERE empresa = " + DB.SQLString(empresa) + " AND ASI = " + DB.SQLString(pair.Value) + @") * -1
				            WHERE numero = " + DB.SQLString(pair.Key) + " AND ejercicio = " + DB.SQLString(ejercicio) + " AND empresa = " + DB.SQLString(empresa))) {
                    // The loop goes on after a failed update, so the remaining numbers are still
                    // processed.
                    correcto = false;
                }
            }

            // This step flips every negative number back to positive, for all companies and years.
            // Its result is combined with the result of the loop above.
            return (DB.SQLExec("UPDATE " + DB.SQLDatabase("OFFLINE", "CTRL_ASIEN") + @"
				            SET Numero = numero * -1
				            WHERE numero < 0") && correcto);
        }
    }
}
