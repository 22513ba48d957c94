/*
 * Lists the codes of companies whose factuven or ivasopor counter, stored in the GESTION EMPRESA
 * table, is longer than a given number of digits. Only companies with an OPCEMP option row of type
 * 9020 and state 0 are considered. The counter column is chosen by name and written into the SQL
 * text, while the other values go in as query parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.db;
using System.Data;

namespace CallaBex.S50.NuevoEjercicio.DataAccess
{
    public class UserControlsDA:Interficies.IUserControlsDA
    {
        /// <summary>
        /// Example: with numeroDigitos 6, a company whose counter is "1234567" (length 7) is
        /// listed, while "123456" is not. Rows with no matching EMPRESA row give a null length, so
        /// the WHERE clause drops them.
        /// </summary>
        public List<string> GetEmpresasContadorFacturasSuperaDigitos(int numeroDigitos, string nombreCampoContador)
        {
            var listEmpresasContadorSuperado = new List<string>();
            // The field name is concatenated into the query, so only these two exact names are
            // accepted; any other value, null or empty returns the empty list without querying.
            if (string.IsNullOrEmpty(nombreCampoContador) || (nombreCampoContador != "factuven" && nombreCampoContador != "ivasopor"))
                return listEmpresasContadorSuperado;

            string consultaSQL = @"SELECT emp.codigo
                              FROM " + DB.SQLDatabase("COMUNES", "OPCEMP") + @" opc
                              LEFT JOIN " + DB.SQLDatabase("GESTION", "EMPRESA") + @" emp ON opc.EMPRESA = emp.codigo
                              WHERE opc.TIPO_OPC = @tipo_opc AND opc.ESTADO = @estado AND Len(emp." + nombreCampoContador + @") > @numeroDigitos";

            const string estado = "0";
            const string tipo_opc = "9020";
            string numeroDigitosString = Convert.ToString(numeroDigitos);

            List<brinoria.db.DB.QueryParams> queryParams = new List<brinoria.db.DB.QueryParams>()
                {
                    new brinoria.db.DB.QueryParams("@tipo_opc", tipo_opc, SqlDbType.Char),
                    new brinoria.db.DB.QueryParams("@estado", estado, SqlDbType.Int),
                    new brinoria.db.DB.QueryParams("@numeroDigitos", numeroDigitosString, SqlDbType.Int)
                };

            DataTable dtEmpresasContadorSuperado = new DataTable();
            // A failed query, a null table or zero rows all leave the result as an empty list.
            if (DB.SQLExecParams(consultaSQL, out dtEmpresasContadorSuperado, queryParams, timeout: 0) && dtEmpresasContadorSuperado != null && dtEmpresasContadorSuperado.Rows.Count > 0)
            {
                listEmpresasContadorSuperado = dtEmpresasContadorSuperado.AsEnumerable().Select(dr => dr["codigo"].ToString()).ToList();  
            }

            return listEmpresasContadorSuperado;
        }
    }
}
