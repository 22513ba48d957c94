using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.OperacionesSeguros;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.OperacionesSeguros
{
    /// <summary>
    /// Implementación del serializador de la entidad de Alta Operaciones Seguro
    /// </summary>
    public class AltaOperacionesSegurosXmlSerializer : XmlSerializer<IAltaOperacionesSeguros, SuministroLROperacionesSeguros>, IAltaOperacionesSegurosXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serializeToXmlService">Servicio de serialización de objeto a Xml</param>
        /// <param name="config">Configuración del módulo</param>
        public AltaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The base receives only the XML service, so the insurance submission mapper must be
            // set here. It is created from config on every construction.
            Mapper = new OperacionesSegurosAltaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper por defecto
        /// </summary>
        /// <param name="config">Configuración del módulo</param>
        public AltaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            // No base constructor is named, so the parameterless base constructor runs first. The
            // default insurance mapper is then assigned from config.
            Mapper = new OperacionesSegurosAltaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper mockeado
        /// </summary>
        /// <param name="mapper">Mapper</param>
        public AltaOperacionesSegurosXmlSerializer(MapperBase<IAltaOperacionesSeguros, SuministroLROperacionesSeguros> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The injected mapper is passed to the base and stored again here. Both therefore
            // refer to one instance, typically a mock.
            Mapper = mapper;
        }

        #endregion
    }
}
