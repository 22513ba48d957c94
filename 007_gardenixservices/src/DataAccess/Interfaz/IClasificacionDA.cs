using brinoria.interficies;

// Written from its callers (Clasificacion, ClasificacionDA): the classification data access
// declares nothing beyond IBaseDA, like its siblings IEstServDA and IProblemaDA declare little more.
namespace gardenix.services.DataAccess.Interfaz
{
    public interface IClasificacionDA : IBaseDA
    {
    }
}
