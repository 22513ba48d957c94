// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/BienesInversion/BajaBienesInversionXmlSerializer.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.BienesInversion
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.bienesinversion;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.BienesInversion;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Turns an IBajaBienesInversion capital-goods cancellation into a BajaLRBienesInversion
    /// message.
    /// </summary>
    public class BajaBienesInversionXmlSerializer : XmlSerializer<IBajaBienesInversion, BajaLRBienesInversion>, IBajaBienesInversionXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// Uses the caller's XML service and builds the cancellation mapper from config.
        /// </summary>
        public BajaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new BienesInversionBajaMapper(config);
        }

        /// <summary>
        /// The XML service comes from the base parameterless constructor, and the mapper is built
        /// from config.
        /// </summary>
        public BajaBienesInversionXmlSerializer(ISiiConfig config)
        {
            Mapper = new BienesInversionBajaMapper(config);
        }

        /// <summary>
        /// Lets a caller inject the mapper, for example in tests; the XML service is always a new
        /// SerializeToXmlService.
        /// </summary>
        public BajaBienesInversionXmlSerializer(MapperBase<IBajaBienesInversion, BajaLRBienesInversion> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
