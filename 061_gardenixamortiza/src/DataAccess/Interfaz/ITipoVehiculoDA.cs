using brinoria.interficies;
using System.Data;

namespace gardenix.amortiza.DataAccess.Interfaz
{
    /// <summary>
    /// Unlike the asset-type check, this returns rows; an empty table means the vehicle type is
    /// unused.
    /// </summary>
    public interface ITipoVehiculoDA : IBaseDA
    {
        /// <summary>
        /// Consulta si existe el tipo de vehiculo en una partida de inventario y utilización activa.
        /// </summary>
        /// <param name="tcCodigo">Código del Tipo de vehiculo</param>
        /// <returns>Devuelve el código del tipo de vehículo si hay alguna partida de inventario asociada y utilización activa.</returns>
        DataTable ExisteEnInventario(string tcCodigo);

    }
}
