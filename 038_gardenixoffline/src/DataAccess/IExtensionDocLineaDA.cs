/*
 * Declares lot and series queries that return DataTables, either per line using codigo and
 * lineaReal or for the header, with Documento selecting the document kind. GetSeriesCabecera takes
 * no ejercicio.
 */
using brinoria.interficies;
using System.Data;

namespace gardenix.offline.DataAccess
{
    public interface IExtensionDocLineaDA : IBaseDA
    {
        DataTable GetLotes(string ejercicio, string empresa, string numero, string codigo, int lineaReal, Documento documento);
        DataTable GetSeries(string ejercicio, string empresa, string numero, string codigo, int lineaReal, Documento documento);
        DataTable GetLotesCabecera(string ejercicio, string empresa, string numero, Documento documento);
        DataTable GetSeriesCabecera(string empresa, string numero, Documento documento);
    }
}
