/*
 * Binds the generic XmlSerializer base to IRespuestaAltaOperacionesSeguros and the web reference
 * type RespuestaLROperacionesSegurosType. The only state this class sets is the inherited Mapper,
 * which is built either from configuration or from a mapper the caller provides.
 */
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.OperacionesSeguros.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.OperacionesSeguros.Respuesta
{
    /// <summary>
    /// Implementacion de xmlserializer para las respuestas de alta Operaciones Seguro
    /// </summary>
    public class AltaRespuestaOperacionesSegurosXmlSerializer : XmlSerializer<IRespuestaAltaOperacionesSeguros, RespuestaLROperacionesSegurosType>, IAltaRespuestaOperacionesSegurosXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="config">Configuración del módulo</param>
        public AltaRespuestaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            // The serialization service is left to the base's parameterless constructor.
            // Configuration is used only to build the alta response mapper and is not stored by
            // this class.
            Mapper = new OperacionesSegurosAltaRespuestaMapper(config);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mapper">The mapper.</param>
        public AltaRespuestaOperacionesSegurosXmlSerializer(MapperBase<IRespuestaAltaOperacionesSeguros, RespuestaLROperacionesSegurosType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // A new SerializeToXmlService is created for every instance built this way. Mapper is
            // reassigned after the base call so it refers to the given mapper.
            Mapper = mapper;
        }

        #endregion
    }
}
