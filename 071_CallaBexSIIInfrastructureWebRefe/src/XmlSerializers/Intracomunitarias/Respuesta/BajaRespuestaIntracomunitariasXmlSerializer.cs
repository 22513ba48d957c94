/*
 * Configures the generic XmlSerializer base for IRespuestaBajaIntracomunitarias and its web
 * reference counterpart RespuestaLRBajaOComunitariasType. There are two ways to build it: from
 * configuration, which creates the baja response mapper, or from a mapper given directly, such as
 * a test double.
 */
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.Intracomunitarias.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja.Respuesta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Intracomunitarias.Respuesta
{
    /// <summary>
    /// Implementacion de xmlserializer para las respuestas de baja Intracomunitarias
    /// </summary>
    public class BajaRespuestaIntracomunitariasXmlSerializer : XmlSerializer<IRespuestaBajaIntracomunitarias, RespuestaLRBajaOComunitariasType>, IBajaRespuestaIntracomunitariasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="config">Configuración del módulo</param>
        public BajaRespuestaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            // Only config is taken, so the serialization service comes from whatever the base's
            // parameterless constructor sets up. The mapper receives the config, and this class
            // keeps no reference to it.
            Mapper = new IntracomunitariasBajaRespuestaMapper(config);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mapper">The mapper.</param>
        public BajaRespuestaIntracomunitariasXmlSerializer(MapperBase<IRespuestaBajaIntracomunitarias, RespuestaLRBajaOComunitariasType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // Each call creates its own SerializeToXmlService for the base. The explicit
            // assignment leaves Mapper pointing at the supplied instance, whatever the base
            // constructor did with it.
            Mapper = mapper;
        }

        #endregion
    }
}
