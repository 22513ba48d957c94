using brinoria.interficies;

namespace gardenix.amortiza.DataAccess.Interfaz
{
    /// <summary>
    /// Contract for checking whether an asset type is in use; it answers with a bool.
    /// </summary>
    public interface ITipoBienDA:IBaseDA
    {
        /// <summary>
        /// Consulta si existe el tipo de bien en inventario.
        /// </summary>
        /// <param name="codigo">Código del Tipo de bien</param>
        /// <returns>True si existe el tipo de bien en inventario, False si no existe.</returns>
        bool ExisteEnInventario(string codigo);
    }
}
