// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/CobrosEmitidas/Respuesta/AltaRespuestaCobrosEmitidasXmlSerializer.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.CobrosEmitidas.Respuesta
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.cobrosemitidas;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosEmitidas.Respuesta;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Handles the reply to an issued-invoice collection entry, between IRespuestaCobrosEmitidas
    /// and RespuestaLRCobrosEmitidasType. It has no constructor that takes an XML service.
    /// </summary>
    public class AltaRespuestaCobrosEmitidasXmlSerializer : XmlSerializer<IRespuestaCobrosEmitidas, RespuestaLRCobrosEmitidasType>, IAltaRespuestaCobrosEmitidasXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// Builds the reply mapper from config and leaves the XML service to the base parameterless
        /// constructor.
        /// </summary>
        public AltaRespuestaCobrosEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosEmitidasAltaRespuestaMapper(config);
        }

        /// <summary>
        /// Accepts an injected reply mapper, paired with a new SerializeToXmlService.
        /// </summary>
        public AltaRespuestaCobrosEmitidasXmlSerializer(MapperBase<IRespuestaCobrosEmitidas, RespuestaLRCobrosEmitidasType> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
