/*
 * Contract for checking whether any service still references a solution code, returning their
 * count and highest number.
 */
using brinoria.interficies;

using System.Data;


namespace gardenix.services.DataAccess.Interfaz
{
    public interface ISolucionDA : IBaseDA
    {
        DataTable Tabla_VerificaSiExistenRegistrosEnServiciosConEstaSolucion(string tcCodigo);
    }
}
