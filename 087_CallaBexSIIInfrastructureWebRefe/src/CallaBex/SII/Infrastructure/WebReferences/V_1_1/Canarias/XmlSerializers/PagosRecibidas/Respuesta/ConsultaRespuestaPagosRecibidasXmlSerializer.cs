// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/PagosRecibidas/Respuesta/ConsultaRespuestaPagosRecibidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.pagosrecibidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.PagosRecibidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.PagosRecibidas.Respuesta
{
    /// <summary>
    /// Implementación de xmlserializer o las respuestas de la consulta
    /// </summary>
    public class ConsultaRespuestaPagosRecibidasXmlSerializer : XmlSerializer<IRespuestaConsultaPagosRecibidas, RespuestaConsultaPagosType>, IConsultaRespuestaPagosRecibidasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="config">Configuración del módulo</param>
        public ConsultaRespuestaPagosRecibidasXmlSerializer(ISiiConfig config)
        {
            // The parameterless base constructor runs first because none is named. The
            // query-response mapper is then built from config.
            Mapper = new PagosRecibidasConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mapper">The mapper.</param>
        public ConsultaRespuestaPagosRecibidasXmlSerializer(MapperBase<IRespuestaConsultaPagosRecibidas, RespuestaConsultaPagosType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The base gets a new SerializeToXmlService together with the injected mapper, and the
            // property holds that same instance.
            Mapper = mapper;
        }

        #endregion
    }
}
