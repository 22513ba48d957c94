/*
 * Declares the controller contract for BienesInversion records. Alta and Baja take request
 * entities whose records travel in an IBienInversionList, and Consulta takes an entity built
 * around an IFiltroBienesInversion filter. Each method returns its own Respuesta interface.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja.Respuesta;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta;

    public interface IControllerBienesInversion
    {
        IRespuestaAltaBienesInversion Alta(IAltaBienesInversion altaBienesInversion);

        IRespuestaBajaBienesInversion Baja(IBajaBienesInversion bajaBienesInversion);

        IRespuestaConsultaBienesInversion Consulta(IConsultaBienesInversion consultaFacturas);
    }
}
