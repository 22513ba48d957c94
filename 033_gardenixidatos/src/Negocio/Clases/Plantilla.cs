/*
 * Empty class that implements IPlantilla and adds no members of its own.
 */
using gardenix.idatos.Negocio.Interficies;

namespace gardenix.idatos.Negocio.Clases
{
    public class Plantilla : IPlantilla
    {
    }
}
