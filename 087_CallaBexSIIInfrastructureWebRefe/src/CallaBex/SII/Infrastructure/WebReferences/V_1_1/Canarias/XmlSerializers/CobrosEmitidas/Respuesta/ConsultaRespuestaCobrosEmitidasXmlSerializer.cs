// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/CobrosEmitidas/Respuesta/ConsultaRespuestaCobrosEmitidasXmlSerializer.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.CobrosEmitidas.Respuesta
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.cobrosemitidas;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosEmitidas.Respuesta;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta.Respuesta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Handles the reply to an issued-invoice collection query, between
    /// IRespuestaConsultaCobrosEmitidas and RespuestaConsultaCobrosType. It has no constructor that
    /// takes an XML service.
    /// </summary>
    public class ConsultaRespuestaCobrosEmitidasXmlSerializer : XmlSerializer<IRespuestaConsultaCobrosEmitidas, RespuestaConsultaCobrosType>, IConsultaRespuestaCobrosEmitidasXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// The XML service comes from the base parameterless constructor, and the query-reply
        /// mapper is built from config.
        /// </summary>
        public ConsultaRespuestaCobrosEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosEmitidasConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// Takes a caller's mapper, such as a test double, with a new SerializeToXmlService.
        /// </summary>
        public ConsultaRespuestaCobrosEmitidasXmlSerializer(MapperBase<IRespuestaConsultaCobrosEmitidas, RespuestaConsultaCobrosType> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
