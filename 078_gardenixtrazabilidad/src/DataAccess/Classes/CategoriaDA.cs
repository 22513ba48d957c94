/*
 * Data-access class for categories that adds nothing beyond what BaseDA provides.
 */
using brinoria.ewbase.DataAccess;

namespace gardenix.trazabilidad.DataAccess.Classes
{
    public class CategoriaDA : BaseDA, gardenix.trazabilidad.DataAccess.Interfaz.ICategoriaDA
    {
        public CategoriaDA()
        {
        }
    }
}
