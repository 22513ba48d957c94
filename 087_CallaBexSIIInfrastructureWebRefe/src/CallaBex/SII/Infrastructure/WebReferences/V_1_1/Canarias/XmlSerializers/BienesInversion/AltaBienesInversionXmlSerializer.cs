// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/BienesInversion/AltaBienesInversionXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.BienesInversion;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.BienesInversion
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.bienesinversion;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Turns an IAltaBienesInversion capital-goods entry into a SuministroLRBienesInversion
    /// message, using the bienesinversion proxy types.
    /// </summary>
    public class AltaBienesInversionXmlSerializer : XmlSerializer<IAltaBienesInversion, SuministroLRBienesInversion>, IAltaBienesInversionXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// The caller supplies the XML service, and the entry mapper is built from config.
        /// </summary>
        public AltaBienesInversionXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new BienesInversionAltaMapper(config);
        }

        /// <summary>
        /// Relies on the base parameterless constructor for the XML service and builds the mapper
        /// from config.
        /// </summary>
        public AltaBienesInversionXmlSerializer(ISiiConfig config)
        {
            Mapper = new BienesInversionAltaMapper(config);
        }

        /// <summary>
        /// Accepts an outside mapper, as tests may, and always creates a new SerializeToXmlService.
        /// </summary>
        public AltaBienesInversionXmlSerializer(MapperBase<IAltaBienesInversion, SuministroLRBienesInversion> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
