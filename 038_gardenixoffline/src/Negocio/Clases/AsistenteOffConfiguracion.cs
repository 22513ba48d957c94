using brinoria.grid.Helpers;
using brinoria.grid.Model;
using brinoria.@global;
using brinoria.@base;
using gardenix.offline.Negocio.Enumeradores;
using gardenix.offline.Negocio.Interficies;
using gardenix.offline.Presentacion.Controles;
using brinoria.businessrule.Model;
using brinoria.utilidades;

namespace gardenix.offline.Negocio.Clases
{
    /// <summary>
    /// Adds nothing to the base class; the configuration steps use the shared state and checks as
    /// they are.
    /// </summary>
    internal class AsistenteOffConfiguracion : AsistenteOffBase
    {
    }
}
