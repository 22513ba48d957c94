using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.Intracomunitarias;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Intracomunitarias
{
    /// <summary>
    /// Implementación del serializador de la entidad de Alta Intracomunitarias
    /// </summary>
    public class AltaIntracomunitariasXmlSerializer : XmlSerializer<IAltaIntracomunitarias, SuministroLRDetOperacionIntracomunitaria>, IAltaIntracomunitariasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serializeToXmlService">Servicio de serialización de objeto a Xml</param>
        /// <param name="config">Configuración del módulo</param>
        public AltaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The base receives only the XML service, so the intra-community submission mapper
            // must be set here from config.
            Mapper = new IntracomunitariasAltaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper por defecto
        /// </summary>
        /// <param name="config">Configuración del módulo</param>
        public AltaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            // No base constructor is named, so the parameterless base constructor runs first. The
            // default intra-community mapper is then built from config.
            Mapper = new IntracomunitariasAltaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper mockeado
        /// </summary>
        /// <param name="mapper">Mapper</param>
        public AltaIntracomunitariasXmlSerializer(MapperBase<IAltaIntracomunitarias, SuministroLRDetOperacionIntracomunitaria> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The injected mapper is passed to the base and stored again here, so both hold one
            // instance and no config is needed.
            Mapper = mapper;
        }

        #endregion
    }
}
