/*
 * Declares company data-access calls on top of IBaseDA that return a code for an id or query
 * results as DataTable objects.
 */
using brinoria.interficies;
using System.Data;

namespace brinoria.ewbase.DataAccess.Clases
{
    public interface IEmpresaDA : IBaseDA
    {
        string GetCodigo(string empresaId);

        DataTable GetEjercicioPredeterminadoYSiguiente();

        DataTable GetFacturasNueveDiezDigitos(string empresa, string ejercicio, int longitudDigitos);

        DataTable GetUltimosCincoEjercicios();

    }
}
