/*
 * Declares Alta and Consulta operations only, each taking a request interface and returning its
 * own response interface.
 */
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta.Respuesta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta;

namespace CallaBex.SII.Interfaces.Repositories
{
    public interface IInmueblesAdicionalesRepository
    {
        IRespuestaAltaInmueblesAdicionales AltaInmueblesAdicionales(IAltaInmueblesAdicionales altaInmueblesAdicionales);

        /// <summary>
        /// Returns IRespuestaConsultaInmueblesAdicionales for the given query, and this interface
        /// declares no Baja operation.
        /// </summary>
        IRespuestaConsultaInmueblesAdicionales ConsultaInmueblesAdicionales(
            IConsultaInmueblesAdicionales consultaPagos);
    }
}
