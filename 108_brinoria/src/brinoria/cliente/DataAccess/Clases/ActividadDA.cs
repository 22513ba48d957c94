/*
 * Checks whether an activity code is still referenced by counting matching rows in ACTI_CLI for
 * customers or ACTI_PRO for suppliers. Both methods run the same parameterized COUNT(*) query and
 * differ only in the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.ewbase.DataAccess;
using brinoria.db;
using brinoria.cliente.DataAccess.Interfaz;
using CallaBex.S50.CloudId;

namespace brinoria.cliente.DataAccess.Clases
{
    public class ActividadDA : BaseDA, IActividadDA
    {
        public bool EstaAsignadaAClientes(string tcCodigo)
        {
            DataTable oDatos = new DataTable();            
            string lcQuery = string.Format(  "SELECT COUNT(*) FROM {0} WHERE ACTIVIDAD = @codigo", DB.SQLDatabase("GESTION", "ACTI_CLI"));

            List<DB.QueryParams> orParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@codigo", tcCodigo, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lcQuery, ref oDatos, orParams);
            // A successful COUNT(*) returns one row, so the answer rests on its value: 0 gives
            // false and 3 gives true. A null or empty table also gives false.
            return oDatos != null && oDatos.Rows.Count > 0 && Convert.ToInt32(oDatos.Rows[0][0]) > 0;
        }

        public bool EstaAsignadaAProveedores(string tcCodigo)
        {
            DataTable oDatos = new DataTable();            
            string lcQuery = string.Format(   "SELECT COUNT(*) FROM {0} WHERE ACTIVIDAD = @codigo", DB.SQLDatabase("GESTION", "ACTI_PRO"));

            List<DB.QueryParams> orParams = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@codigo", tcCodigo, SqlDbType.VarChar)
            };

            DB.SQLExecParams(lcQuery, ref oDatos, orParams);
            return oDatos != null && oDatos.Rows.Count > 0 && Convert.ToInt32(oDatos.Rows[0][0]) > 0;
        }
    }

   
}
