/*
 * Travel agency operation record that inherits all its fields from OperacionTributaria.
 */
namespace CallaBex.SII.Domain.Entities.OperacionTributaria.AgenciasViaje.Alta
{
    using Entities.COM;
    using Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;

    public class AgenciasViaje : OperacionTributaria, IAgenciasViaje { }
}
