// Written from its callers: RegisterTypesAddon registers Plantilla for it, and Plantilla adds no
// members.
namespace gardenix.idatos.Negocio.Interficies
{
    public interface IPlantilla
    {
    }
}
