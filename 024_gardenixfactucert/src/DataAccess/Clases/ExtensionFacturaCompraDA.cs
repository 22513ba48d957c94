using System;
using System.Collections.Generic;
using System.Data;

using gardenix.factucert.DataAccess.Interfaz;
using brinoria.db;
using brinoria.functions;

namespace gardenix.factucert.DataAccess.Clases
{

    /// <summary>
    /// Queries about purchase invoices that certification extends.
    /// </summary>
    public class ExtensionFacturaCompraDA : IExtensionFacturaCompraDA
    {

        /// <summary>
        /// Indica si existe la factura de recepción generada en la tabla FactCert
        /// </summary>
        /// <param name="empresa">Código de empresa</param>
        /// <param name="ejercicio">Ejercicio de la factura recibida</param>
        /// <param name="factura">Número de la factura recibida</param>
        /// <param name="proveedor">Proveedor de la factura recibida</param>
        public bool FacturaCompraCertificadaTieneAutoFacturaGenerada(string empresa, string ejercicio, string factura, string proveedor)
        {
            DataTable dt = new DataTable();
            
            List<DB.QueryParams> listQueryParams = new List<DB.QueryParams>
            {
                new DB.QueryParams("@empresa", empresa, SqlDbType.Char),
                new DB.QueryParams("@ejercicio", ejercicio, SqlDbType.Char),
                new DB.QueryParams("@factura", factura.TrimStart(), SqlDbType.Char),
                new DB.QueryParams("@proveedor", proveedor, SqlDbType.Char)
            };

            string sqlSelect = $@"SELECT idFcFactu
                              FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "autofactur")}
                              WHERE empresa = @empresa AND ejercicio = @ejercicio AND factura = @factura AND proveedor = @proveedor";

            // A failed query leaves the table empty, so it reads as "no self-invoice" rather than
            // as an error.
            DB.SQLExecParams(sqlSelect, ref dt, listQueryParams);
            bool tieneAutoFactura = dt.Rows.Count > 0;
            FUNCTIONS._DisposeDatatable(dt);
            return tieneAutoFactura;
        }

    }
}
