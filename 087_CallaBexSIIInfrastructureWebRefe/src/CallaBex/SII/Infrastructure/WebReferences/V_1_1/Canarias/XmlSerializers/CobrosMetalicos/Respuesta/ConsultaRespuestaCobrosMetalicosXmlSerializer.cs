// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/CobrosMetalicos/Respuesta/ConsultaRespuestaCobrosMetalicosXmlSerializer.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.CobrosMetalicos.Respuesta
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosMetalicos.Respuesta;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta.Respuesta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Handles the reply to a cash-collection query, between IRespuestaConsultaCobrosMetalicos and
    /// RespuestaConsultaLRCobrosMetalicoType. Callers cannot pass their own XML service.
    /// </summary>
    public class ConsultaRespuestaCobrosMetalicosXmlSerializer : XmlSerializer<IRespuestaConsultaCobrosMetalicos, RespuestaConsultaLRCobrosMetalicoType>, IConsultaRespuestaCobrosMetalicosXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// The base parameterless constructor provides the XML service, and the query-reply mapper
        /// is built from config.
        /// </summary>
        public ConsultaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosMetalicosConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// Accepts a caller's mapper, such as a test double; the XML service is always a new
        /// SerializeToXmlService.
        /// </summary>
        public ConsultaRespuestaCobrosMetalicosXmlSerializer(MapperBase<IRespuestaConsultaCobrosMetalicos, RespuestaConsultaLRCobrosMetalicoType> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
