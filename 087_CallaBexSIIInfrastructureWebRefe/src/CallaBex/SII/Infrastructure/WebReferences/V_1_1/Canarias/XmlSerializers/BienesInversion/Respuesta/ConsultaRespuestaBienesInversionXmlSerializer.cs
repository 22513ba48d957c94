// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/BienesInversion/Respuesta/ConsultaRespuestaBienesInversionXmlSerializer.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.BienesInversion.Respuesta
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.bienesinversion;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.BienesInversion.Respuesta;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta.Respuesta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Handles the reply to a capital-goods query, between IRespuestaConsultaBienesInversion and
    /// RespuestaConsultaLRBienesInversionType. Callers cannot pass their own XML service.
    /// </summary>
    public class ConsultaRespuestaBienesInversionXmlSerializer : XmlSerializer<IRespuestaConsultaBienesInversion, RespuestaConsultaLRBienesInversionType>, IConsultaRespuestaBienesInversionXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// Builds the query-reply mapper from config and leaves the XML service to the base
        /// parameterless constructor.
        /// </summary>
        public ConsultaRespuestaBienesInversionXmlSerializer(ISiiConfig config)
        {
            Mapper = new BienesInversionConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// Lets a caller inject the mapper, for example in tests; the XML service is always a new
        /// SerializeToXmlService.
        /// </summary>
        public ConsultaRespuestaBienesInversionXmlSerializer(MapperBase<IRespuestaConsultaBienesInversion, RespuestaConsultaLRBienesInversionType> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
