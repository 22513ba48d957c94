/*
 * Declares per-company configuration access. Callers can read the configuration or check that it
 * exists, both as tables, and can update or insert a prefix and counter.
 */
using brinoria.interficies;
using System.Data;

namespace gardenix.amortiza.DataAccess.Interfaz
{
    public interface IamortizaConfigDA : IBaseDA
    {
        DataTable ObtenerConfiguracion(string tcEmpresa);

        DataTable ExisteConfiguracion(string tcEmpresa);

        bool ActualizarConfiguracion(string tcEmpresa, string tcPrefijo, int tnContador);

        bool InsertarConfiguracion(string tcEmpresa, string tcPrefijo, int tnContador);
    }
}
