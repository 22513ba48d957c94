// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/CobrosMetalicos/AltaCobrosMetalicosXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosMetalicos;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.CobrosMetalicos
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Turns an IAltaCobrosMetalicos record into the SuministroLRCobrosMetalico message for the
    /// cash-collection web service; the mapper chosen here decides the message content.
    /// </summary>
    public class AltaCobrosMetalicosXmlSerializer : XmlSerializer<IAltaCobrosMetalicos, SuministroLRCobrosMetalico>, IAltaCobrosMetalicosXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// Takes the XML service from the caller and builds the mapper from config, so only the
        /// mapping is fixed here.
        /// </summary>
        public AltaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new CobrosMetalicosAltaMapper(config);
        }

        /// <summary>
        /// Relies on the base parameterless constructor for the XML service; only the mapper comes
        /// from config.
        /// </summary>
        public AltaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosMetalicosAltaMapper(config);
        }

        /// <summary>
        /// Lets a caller supply any mapper, for example a test double, while the XML service is
        /// always a new SerializeToXmlService.
        /// </summary>
        public AltaCobrosMetalicosXmlSerializer(MapperBase<IAltaCobrosMetalicos, SuministroLRCobrosMetalico> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
