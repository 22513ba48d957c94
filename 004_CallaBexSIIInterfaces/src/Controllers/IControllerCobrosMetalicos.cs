/*
 * Declares the controller contract for CobrosMetalicos records with Alta, Baja and Consulta
 * methods. The request and response types come from the OperacionTributaria.CobrosMetalico
 * namespaces, singular, while the interface and its types use the plural CobrosMetalicos. Each
 * method maps one request entity to its own Respuesta interface.
 */
namespace CallaBex.SII.Interfaces.Controllers
{
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;

    public interface IControllerCobrosMetalicos
    {
        IRespuestaAltaCobrosMetalicos Alta(IAltaCobrosMetalicos altaCobrosMetalicoses);

        IRespuestaBajaCobrosMetalicos Baja(IBajaCobrosMetalicos bajaCobrosMetalicoses);

        IRespuestaConsultaCobrosMetalicos Consulta(IConsultaCobrosMetalicos consultaFacturas);
    }
}
