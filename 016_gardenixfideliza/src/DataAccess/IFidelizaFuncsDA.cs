/*
 * Declares a data-access contract whose queries return DataTable results for document lines and
 * billing lines, plus three string getters and an insert that reports success as a bool. The
 * grouped billing queries take select, where and order strings of the same shape that the dated
 * billing query hands back.
 */
using System;
using System.Data;

namespace gardenix.fideliza.DataAccess
{
    public interface IFidelizaFuncsDA
    {
        DataTable GetLineasVenta(string empresa, string numero, string letra, string any);

        /// <summary>
        /// Besides the table, this yields the select, where and order clauses through out
        /// parameters, so a caller can pass them unchanged to any grouped query below.
        /// </summary>
        DataTable GetLineasFacturacionPtos(string empresa, string numero, string letra, DateTime fecha, out string lcSelect, out string lcWhere, out string lcOrder);
        
        DataTable GetLineasFacturacionPtosPorCliente(string lcSelect, string lcWhere, string lcOrder);
        DataTable GetLineasFacturacionPtosPorTarifa(string lcSelect, string lcWhere, string lcOrder);
        DataTable GetLineasFacturacionPtosPorArticulos(string lcSelect, string lcWhere, string lcOrder);
        DataTable GetLineasFacturacionPorFamilias(string lcSelect, string lcWhere, string lcOrder);
        DataTable GetLineasFacturacionPorSubFamilia(string lcSelect, string lcWhere, string lcOrder);
        DataTable GetLineasFacturacionPorMarcas(string lcSelect, string lcWhere, string lcOrder);
        DataTable GetLineasFacturacionPorFamiliaYSubfamilia(string lcSelect, string lcWhere, string lcOrder);
        DataTable GetLineasFacturacionPorFamiliaYMarca(string lcSelect, string lcWhere, string lcOrder);
        DataTable GetLineasFacturacionPorSubfamiliaYMarca(string lcSelect, string lcWhere, string lcOrder);
        DataTable GetLineasFacturacionPorFamiliaSubfamiliaYMarca(string lcSelect, string lcWhere, string lcOrder);

        string GetEntorno();

        string GetProtocoloWeb();
        bool InsertProtocoloWeb();
    }
}
