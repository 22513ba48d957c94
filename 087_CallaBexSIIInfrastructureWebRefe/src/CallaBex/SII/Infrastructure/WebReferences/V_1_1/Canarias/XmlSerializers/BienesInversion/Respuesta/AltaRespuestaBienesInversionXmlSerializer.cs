// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/BienesInversion/Respuesta/AltaRespuestaBienesInversionXmlSerializer.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.BienesInversion.Respuesta
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.bienesinversion;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.BienesInversion.Respuesta;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Handles the reply to a capital-goods entry, between IRespuestaAltaBienesInversion and
    /// RespuestaLRBienesInversionType. It has no constructor that takes an XML service.
    /// </summary>
    public class AltaRespuestaBienesInversionXmlSerializer : XmlSerializer<IRespuestaAltaBienesInversion, RespuestaLRBienesInversionType>, IAltaRespuestaBienesInversionXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// Builds the reply mapper from config; the XML service comes from the base parameterless
        /// constructor.
        /// </summary>
        public AltaRespuestaBienesInversionXmlSerializer(ISiiConfig config)
        {
            Mapper = new BienesInversionAltaRespuestaMapper(config);
        }

        /// <summary>
        /// Accepts an injected reply mapper, paired with a new SerializeToXmlService.
        /// </summary>
        public AltaRespuestaBienesInversionXmlSerializer(MapperBase<IRespuestaAltaBienesInversion, RespuestaLRBienesInversionType> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
