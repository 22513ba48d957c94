/*
 * Reports whether a code belongs to a customer in CLIENTES whose contado flag is true, using a
 * parameterized query with the code sent as Char.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using CallaBex.S50.CloudId;



namespace brinoria.cliente.DataAccess
{
    public class ClienteDA : IClienteDA
    {
        public bool esClienteContado(string tcCodigo)
        {

            List<DB.QueryParams> orParams = new List<DB.QueryParams>();
            orParams.Add(new DB.QueryParams("@codigo", tcCodigo, SqlDbType.Char));

            string lcQuery = "SELECT codigo\r\n" +
                   "                   FROM " +
                                    DB.SQLDatabase("GESTION", "CLIENTES") +
                            "  \r\n" +
                   "                   WHERE codigo = @codigo" +
                   " AND contado = " +
                                    DB.SQLTrue() + "";

            DataTable jdDatos = new DataTable();

            // Gives false both when the query fails and when no row matches, because && skips the
            // row check on failure. The table is disposed only after the result has been taken.
            bool lbRetorno = DB.SQLExecParams(lcQuery, ref jdDatos, orParams) && jdDatos.Rows.Count > 0;

            FUNCTIONS._DisposeDatatable(jdDatos);
            return lbRetorno;
        }


    }


}
