using brinoria.interficies;
using System.Data;

namespace gardenix.amortiza.DataAccess.Interfaz
{
    /// <summary>
    /// Returns rows like the vehicle-type check; an empty table means no item uses the title.
    /// </summary>
    public interface ITituloDA : IBaseDA     
    {
        /// <summary>
        /// Consulta si existe el título en una partida de inventario y utilización activa.
        /// </summary>
        /// <param name="tcCodigo">Código del Título</param>
        /// <returns>Devuelve el código del título si hay alguna partida de inventario asociada y utilización activa</returns>
        DataTable ExisteEnInventario(string tcCodigo);

    }
}
