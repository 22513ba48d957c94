/*
 * Contract for checking whether any service still references a problem code, returning their count
 * and highest number.
 */
using brinoria.interficies;

using System.Data;


namespace gardenix.services.DataAccess.Interfaz
{
    public interface IProblemaDA : IBaseDA
    {
        DataTable Tabla_VerificaSiExistenRegistrosEnServiciosConEsteProblema(string tcCodigo);
    }
}
