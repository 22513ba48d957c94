using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.OperacionesSeguros;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.OperacionesSeguros
{
    /// <summary>
    /// Implementación del serializador de la entidad de Consulta Operaciones Seguro
    /// </summary>
    public class ConsultaOperacionesSegurosXmlSerializer : XmlSerializer<IConsultaOperacionesSeguros, LRConsultaLROperacionesSegurosType>, IConsultaOperacionesSegurosXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serializeToXmlService">Servicio de serialización de objeto a Xml</param>
        /// <param name="config">Configuración del módulo</param>
        public ConsultaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The base receives only the XML service, so the insurance query mapper must be set
            // here from config.
            Mapper = new OperacionesSegurosConsultaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper por defecto
        /// </summary>
        /// <param name="config">Configuración del módulo</param>
        public ConsultaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            // No base constructor is named, so the parameterless base constructor runs first. The
            // default query mapper is then built from config.
            Mapper = new OperacionesSegurosConsultaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper mockeado
        /// </summary>
        /// <param name="mapper">Mapper</param>
        public ConsultaOperacionesSegurosXmlSerializer(MapperBase<IConsultaOperacionesSeguros, LRConsultaLROperacionesSegurosType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The injected query mapper is passed to the base and reassigned here, so one shared
            // instance serves both.
            Mapper = mapper;
        }

        #endregion
    }
}
