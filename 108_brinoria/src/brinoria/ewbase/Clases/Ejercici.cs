// Written from its callers (the last sales/purchases/manufacturing documents screens): no file of
// the first commit held this class. They build it from "year|group" and read the fiscal year's
// PERIODOINI and PERIODOFIN.
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using static brinoria.db.DB;

namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// A fiscal year of a company group: its row of COMUNES.EJERCICI.
    /// </summary>
    public class Ejercici
    {
        private DataRow _oFila;

        /// <param name="tcCodigo">Year and group joined by '|', e.g. "2024|0001".</param>
        public Ejercici(string tcCodigo)
        {
            string[] laClave = (tcCodigo ?? "").Split('|');
            string lcAny = laClave[0].Trim();
            string lcGrupo = laClave.Length > 1 ? laClave[1].Trim() : "";

            DataTable ldtEjercicio = new DataTable();
            string lcSql = "SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = @any AND grupo = @grupo";
            List<QueryParams> loParams = new List<QueryParams>()
            {
                new QueryParams("@any", lcAny, SqlDbType.Char),
                new QueryParams("@grupo", lcGrupo, SqlDbType.Char),
            };
            if (DB.SQLExecParams(lcSql, ref ldtEjercicio, loParams) && ldtEjercicio.Rows.Count > 0)
            {
                _oFila = ldtEjercicio.Rows[0];
            }
        }

        /// <summary>
        /// Value of a column of the year's row; null when the year does not exist.
        /// </summary>
        public object _Campo(string tcNombreCampo)
        {
            if (_oFila == null || !_oFila.Table.Columns.Contains(tcNombreCampo)) return null;
            return _oFila[tcNombreCampo];
        }
    }
}
