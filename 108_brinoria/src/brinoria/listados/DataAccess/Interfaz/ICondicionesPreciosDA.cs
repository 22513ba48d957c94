/*
 * Data-access contract with one query over client and article code lists, empresa, fechaDesde and
 * ejercicios, returning a DataTable.
 */
using System.Collections.Generic;
using System.Data;
namespace brinoria.listados.DataAccess.Interfaz
{
    public interface ICondicionesPreciosDA
    {
        DataTable GetArticulosVendidosPorClientes(List<string> codigosClientes, List<string> codigosArticulos, string empresa, string fechaDesde, string[] ejercicios);
    }
}
