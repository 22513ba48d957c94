// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/BienesInversion/Respuesta/BajaRespuestaBienesInversionXmlSerializer.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.BienesInversion.Respuesta
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.bienesinversion;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.BienesInversion.Respuesta;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Baja.Respuesta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Handles the reply to a capital-goods cancellation, between IRespuestaBajaBienesInversion and
    /// RespuestaLRBajaBienesInversionType. There is no constructor that takes an XML service.
    /// </summary>
    public class BajaRespuestaBienesInversionXmlSerializer : XmlSerializer<IRespuestaBajaBienesInversion, RespuestaLRBajaBienesInversionType>, IBajaRespuestaBienesInversionXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// The base parameterless constructor provides the XML service, and the cancellation-reply
        /// mapper is built from config.
        /// </summary>
        public BajaRespuestaBienesInversionXmlSerializer(ISiiConfig config)
        {
            Mapper = new BienesInversionBajaRespuestaMapper(config);
        }

        /// <summary>
        /// Takes a caller's mapper, such as a test double, with a new SerializeToXmlService.
        /// </summary>
        public BajaRespuestaBienesInversionXmlSerializer(MapperBase<IRespuestaBajaBienesInversion, RespuestaLRBajaBienesInversionType> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
