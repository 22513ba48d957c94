/*
 * Pairs the IRespuestaAltaBienesInversion entity with RespuestaLRBienesInversionType in the
 * generic XmlSerializer base. Unlike the request serializers, no constructor here accepts a
 * serialization service, so only the base default or a new SerializeToXmlService is used.
 */
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.BienesInversion.Respuesta
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.bienesinversion;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.BienesInversion.Respuesta;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.BienesInversion.Alta.Respuesta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    public class AltaRespuestaBienesInversionXmlSerializer : XmlSerializer<IRespuestaAltaBienesInversion, RespuestaLRBienesInversionType>, IAltaRespuestaBienesInversionXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// Builds a BienesInversionAltaRespuestaMapper from config, and the base parameterless
        /// constructor runs implicitly.
        /// </summary>
        public AltaRespuestaBienesInversionXmlSerializer(ISiiConfig config)
        {
            Mapper = new BienesInversionAltaRespuestaMapper(config);
        }

        /// <summary>
        /// Passes a freshly created SerializeToXmlService and the given mapper to the base, then
        /// sets Mapper to that same mapper.
        /// </summary>
        public AltaRespuestaBienesInversionXmlSerializer(MapperBase<IRespuestaAltaBienesInversion, RespuestaLRBienesInversionType> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
