// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/CobrosMetalicos/Respuesta/AltaRespuestaCobrosMetalicosXmlSerializer.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.CobrosMetalicos.Respuesta
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosMetalicos.Respuesta;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Handles the reply to a cash-collection entry, between IRespuestaAltaCobrosMetalicos and
    /// RespuestaLRIMetalicoType. Unlike the request serializers, it has no constructor that takes
    /// an XML service.
    /// </summary>
    public class AltaRespuestaCobrosMetalicosXmlSerializer : XmlSerializer<IRespuestaAltaCobrosMetalicos, RespuestaLRIMetalicoType>, IAltaRespuestaCobrosMetalicosXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// The XML service comes from the base parameterless constructor, and the reply mapper is
        /// built from config.
        /// </summary>
        public AltaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosMetalicosAltaRespuestaMapper(config);
        }

        /// <summary>
        /// Lets a caller inject the reply mapper; the XML service is always a new
        /// SerializeToXmlService.
        /// </summary>
        public AltaRespuestaCobrosMetalicosXmlSerializer(MapperBase<IRespuestaAltaCobrosMetalicos, RespuestaLRIMetalicoType> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
