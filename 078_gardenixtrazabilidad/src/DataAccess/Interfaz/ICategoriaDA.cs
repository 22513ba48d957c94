// Written from its callers (DataAccess/Classes/CategoriaDA.cs, Negocio/Mantes/Categoria.cs), as IFormulaDA
// beside it: the categories' data access, which adds nothing to the base data access.
using brinoria.interficies;

namespace gardenix.trazabilidad.DataAccess.Interfaz
{
    /// <summary>
    /// Data access for categories.
    /// </summary>
    public interface ICategoriaDA : IBaseDA
    {
    }
}
