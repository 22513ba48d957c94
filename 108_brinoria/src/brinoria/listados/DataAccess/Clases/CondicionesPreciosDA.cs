/*
 * Returns the distinct cliente/articulo pairs found in c_albven headers joined to d_albven details
 * for one company, from a start date onward. The result can be narrowed to given articles. The
 * client list is required. Each client or article code becomes its own numbered parameter, so the
 * IN lists contain only parameter names, never the codes. When fiscal years are given, the query
 * runs through SQLExecEjerParams with them. Otherwise SQLExecParams runs it once. Both calls share
 * the same parameter list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.listados.DataAccess.Interfaz;

namespace brinoria.listados.DataAccess.Clases
{
    public class CondicionesPreciosDA : ICondicionesPreciosDA
    {
        public DataTable GetArticulosVendidosPorClientes(List<string> codigosClientes, List<string> codigosArticulos,
            string empresa, string fechaDesde, string[] ejercicios)
        {
            DataTable ldtRetorno = new DataTable();
            // A null or empty client list returns a new table with no columns and no rows, and no
            // query is run. Callers must check Rows.Count before reading any columns.
            if (codigosClientes == null || (codigosClientes != null && codigosClientes.Count == 0)) { return ldtRetorno; }
            
            // Parámetros iniciales.
            List<DB.QueryParams> lpParams = new List<DB.QueryParams>();
            // @empresa filters both the header and the detail table, because the join matches on
            // numero alone.
            lpParams.Add(new DB.QueryParams("@empresa", empresa, SqlDbType.NVarChar));
            lpParams.Add(new DB.QueryParams("@fechaDesde", fechaDesde, SqlDbType.DateTime));

            // Código del cliente.
            string lcFiltroClientes = string.Empty;
            // For example, clients ["A","B"] become " AND albc.cliente IN (@cliente0,@cliente1)",
            // with @cliente0="A" and @cliente1="B" added to lpParams.
            if (codigosClientes.Count > 0)
            {
                List<string> codigosClientesManejables = new List<string>();
                for (int i = 0; i < codigosClientes.Count; i++)
                {
                    string parametroCliente = string.Format("@cliente{0}", i);
                    codigosClientesManejables.Add(parametroCliente);
                    lpParams.Add(new DB.QueryParams(parametroCliente, codigosClientes[i], SqlDbType.NVarChar));
                }
                lcFiltroClientes = $" AND albc.cliente IN ({string.Join(",", codigosClientesManejables)})";
            }

            // Código artículo, si lo hubiera.
            string lcFiltroArticulos = string.Empty;
            // The article filter is optional. If it is null or empty, the filter is left out and
            // every article sold to the listed clients is returned.
            if (codigosArticulos != null && codigosArticulos.Count > 0)
            {
                List<string> codigosArticulosManejables = new List<string>();
                for (int i = 0; i < codigosArticulos.Count; i++)
                {
                    string parametroArticulo = string.Format("@articulo{0}", i);
                    codigosArticulosManejables.Add(parametroArticulo);
                    lpParams.Add(new DB.QueryParams(parametroArticulo, codigosArticulos[i], SqlDbType.NVarChar));
                }
                lcFiltroArticulos = $" AND albd.articulo IN ({string.Join(",", codigosArticulosManejables)})";
            }

            // Se crea la consulta final con los parámetros manejados
            string consulta = $@"SELECT albc.cliente, albd.articulo
                              FROM {DB.SQLDatabase("", "c_albven")} AS albc
                              INNER JOIN {DB.SQLDatabase("", "d_albven")} albd ON albc.numero = albd.numero
                              WHERE albc.empresa = @empresa 
                                AND albd.empresa = @empresa 
                                AND albc.fecha >= @fechaDesde
                                {lcFiltroClientes}
                                {lcFiltroArticulos}
                              GROUP BY albc.cliente, albd.articulo";

            // Ejecución paramétrica
            if (ejercicios != null && ejercicios.Length > 0)
            {
                DB.SQLExecEjerParams(consulta, ref ldtRetorno, ejercicios, lpParams);
            }
            else
            {
                DB.SQLExecParams(consulta, ref ldtRetorno, lpParams);
            }
            return ldtRetorno;
        }
    }
}
