// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/CobrosEmitidas/ConsultaCobrosEmitidasXmlSerializer.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.CobrosEmitidas
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.cobrosemitidas;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosEmitidas;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Consulta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Turns an IConsultaCobrosEmitidas query into a ConsultaCobrosType message for the
    /// issued-invoice collections service.
    /// </summary>
    public class ConsultaCobrosEmitidasXmlSerializer : XmlSerializer<IConsultaCobrosEmitidas, ConsultaCobrosType>, IConsultaCobrosEmitidasXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// Uses the caller's XML service and builds the query mapper from config.
        /// </summary>
        public ConsultaCobrosEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new CobrosEmitidasConsultaMapper(config);
        }

        /// <summary>
        /// The XML service comes from the base parameterless constructor, and the query mapper is
        /// built from config.
        /// </summary>
        public ConsultaCobrosEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosEmitidasConsultaMapper(config);
        }

        /// <summary>
        /// Lets a caller inject the mapper, for example in tests; the XML service is always a new
        /// SerializeToXmlService.
        /// </summary>
        public ConsultaCobrosEmitidasXmlSerializer(MapperBase<IConsultaCobrosEmitidas, ConsultaCobrosType> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
