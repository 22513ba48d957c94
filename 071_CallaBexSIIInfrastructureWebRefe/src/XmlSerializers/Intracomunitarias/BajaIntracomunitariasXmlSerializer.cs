using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.Intracomunitarias;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Intracomunitarias
{
    /// <summary>
    /// Implementación del serializador de la entidad de Baja Intracomunitarias
    /// </summary>
    public class BajaIntracomunitariasXmlSerializer : XmlSerializer<IBajaIntracomunitarias, BajaLRDetOperacionIntracomunitaria>, IBajaIntracomunitariasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serializeToXmlService">Servicio de serialización de objeto a Xml</param>
        /// <param name="config">Configuración del módulo</param>
        public BajaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The base receives only the XML service, so the intra-community cancellation mapper
            // must be set here from config.
            Mapper = new IntracomunitariasBajaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper por defecto
        /// </summary>
        /// <param name="config">Configuración del módulo</param>
        public BajaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            // No base constructor is named, so the parameterless base constructor runs first. The
            // default cancellation mapper is then created from config.
            Mapper = new IntracomunitariasBajaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper mockeado
        /// </summary>
        /// <param name="mapper">Mapper</param>
        public BajaIntracomunitariasXmlSerializer(MapperBase<IBajaIntracomunitarias, BajaLRDetOperacionIntracomunitaria> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The injected cancellation mapper goes both to the base and to this property, so both
            // refer to the same object.
            Mapper = mapper;
        }

        #endregion
    }
}
