// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/PagosRecibidas/Respuesta/AltaRespuestaPagosRecibidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.pagosrecibidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.PagosRecibidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.PagosRecibidas.Respuesta
{
    /// <summary>
    /// Implementacion de xmlserializer para las respuestas de alta Pagos Recibidas
    /// </summary>
    public class AltaRespuestaPagosRecibidasXmlSerializer : XmlSerializer<IRespuestaPagosRecibidas, RespuestaLRPagosRecibidasType>, IAltaRespuestaPagosRecibidasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="config">Configuración del módulo</param>
        public AltaRespuestaPagosRecibidasXmlSerializer(ISiiConfig config)
        {
            // The parameterless base constructor runs first because none is named. The response
            // mapper is then built from config.
            Mapper = new PagosRecibidasAltaRespuestaMapper(config);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mapper">The mapper.</param>
        public AltaRespuestaPagosRecibidasXmlSerializer(MapperBase<IRespuestaPagosRecibidas, RespuestaLRPagosRecibidasType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The base gets a new SerializeToXmlService together with the injected mapper, and the
            // property is reassigned to that same instance.
            Mapper = mapper;
        }

        #endregion
    }
}
