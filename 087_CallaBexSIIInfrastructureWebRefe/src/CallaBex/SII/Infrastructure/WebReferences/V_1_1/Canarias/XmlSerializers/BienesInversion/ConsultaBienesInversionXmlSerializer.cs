// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/BienesInversion/ConsultaBienesInversionXmlSerializer.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.BienesInversion
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.bienesinversion;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.BienesInversion;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Consulta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Turns an IConsultaBienesInversion query into an LRConsultaBienesInversionType message; the
    /// constructors choose only the XML service and the mapper.
    /// </summary>
    public class ConsultaBienesInversionXmlSerializer : XmlSerializer<IConsultaBienesInversion, LRConsultaBienesInversionType>, IConsultaBienesInversionXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// The caller provides the XML service, and the query mapper is built from config.
        /// </summary>
        public ConsultaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new BienesInversionConsultaMapper(config);
        }

        /// <summary>
        /// Leaves the XML service to the base parameterless constructor and builds the query mapper
        /// from config.
        /// </summary>
        public ConsultaBienesInversionXmlSerializer(ISiiConfig config)
        {
            Mapper = new BienesInversionConsultaMapper(config);
        }

        /// <summary>
        /// Takes a ready mapper, such as a test double, with a new SerializeToXmlService.
        /// </summary>
        public ConsultaBienesInversionXmlSerializer(MapperBase<IConsultaBienesInversion, LRConsultaBienesInversionType> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
