// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/CobrosEmitidas/AltaCobrosEmitidasXmlSerializer.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.CobrosEmitidas
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.cobrosemitidas;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosEmitidas;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Turns ICobrosEmitidas, collections on issued invoices, into a SuministroLRCobrosEmitidas
    /// message. It uses the cobrosemitidas proxy types, not the cash-collection ones.
    /// </summary>
    public class AltaCobrosEmitidasXmlSerializer : XmlSerializer<ICobrosEmitidas, SuministroLRCobrosEmitidas>, IAltaCobrosEmitidasXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// The caller picks the XML service, and the entry mapper is built from config.
        /// </summary>
        public AltaCobrosEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new CobrosEmitidasAltaMapper(config);
        }

        /// <summary>
        /// Leaves the XML service to the base parameterless constructor and builds the mapper from
        /// config.
        /// </summary>
        public AltaCobrosEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosEmitidasAltaMapper(config);
        }

        /// <summary>
        /// Takes an outside mapper, as tests may, with a new SerializeToXmlService each time.
        /// </summary>
        public AltaCobrosEmitidasXmlSerializer(MapperBase<ICobrosEmitidas, SuministroLRCobrosEmitidas> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
