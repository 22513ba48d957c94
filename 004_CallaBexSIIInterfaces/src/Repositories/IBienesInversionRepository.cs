/*
 * Declares Alta, Baja and Consulta operations for one entity family, and each method maps one
 * request interface to its own response interface.
 */
using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta;

namespace CallaBex.SII.Interfaces.Repositories
{
    public interface IBienesInversionRepository
    {
        /// <summary>
        /// These signatures match AltaBienesInversion, BajaBienesInversion and
        /// ConsultaBienesInversion as declared in ISiiServices.
        /// </summary>
        IRespuestaAltaBienesInversion AltaBienesInversion(IAltaBienesInversion altaBienesInversion);
        IRespuestaBajaBienesInversion BajaBienesInversion(IBajaBienesInversion bajaBienesInversion);
        IRespuestaConsultaBienesInversion ConsultaBienesInversion(IConsultaBienesInversion consultaBienesInversion);
    }
}
