/*
 * Configuration assistant that adds nothing to its base class.
 */
using brinoria.@global;
using gardenix.offline.Negocio.Interficies;

namespace gardenix.offline.Negocio.Clases
{
    internal class AsistenteOffConfiguracion : AsistenteOffBase
    {
    }
}
