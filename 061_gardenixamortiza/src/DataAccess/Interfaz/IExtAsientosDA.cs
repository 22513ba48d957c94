/*
 * Declares one call that deletes a closing entry by its entry number.
 */
using brinoria.interficies;

namespace gardenix.amortiza.DataAccess.Interfaz
{
    public interface IExtAsientosDA : IBaseDA
    {
        bool EliminarAsientoCierre(string tcAsi);

    }
}
