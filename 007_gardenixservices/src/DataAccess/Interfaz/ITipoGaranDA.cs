/*
 * Contract for checking whether any service still references a warranty-type code, returning their
 * count and highest number.
 */
using brinoria.interficies;

using System.Data;


namespace gardenix.services.DataAccess.Interfaz
{
    public interface ITipoGaranDA : IBaseDA
    {
        DataTable Tabla_VerificaSiExistenRegistrosEnServiciosConEsteTipoDeGarantia(string _Codigo);
    }
}
