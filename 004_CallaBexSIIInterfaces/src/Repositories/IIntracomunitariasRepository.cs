/*
 * Declares Alta, Baja and Consulta operations for one entity family, each mapping a request
 * interface to its own response interface.
 */
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja.Respuesta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;

namespace CallaBex.SII.Interfaces.Repositories
{
    public interface IIntracomunitariasRepository
    {
        IRespuestaAltaIntracomunitarias AltaIntracomunitarias(IAltaIntracomunitarias altaIntracomunitarias);
        IRespuestaBajaIntracomunitarias BajaIntracomunitarias(IBajaIntracomunitarias bajaIntracomunitarias);
        /// <summary>
        /// These three signatures match AltaIntracomunitarias, BajaIntracomunitarias and
        /// ConsultaIntracomunitarias as declared in ISiiServices.
        /// </summary>
        IRespuestaConsultaIntracomunitarias ConsultaIntracomunitarias(IConsultaIntracomunitarias consultaFacturasFacturas);
    }
}
