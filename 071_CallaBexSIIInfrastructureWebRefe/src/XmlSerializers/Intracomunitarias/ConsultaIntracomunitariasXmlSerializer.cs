using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.Intracomunitarias;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.Intracomunitarias
{
    /// <summary>
    /// Implementación del serializador de la entidad de Consulta Intracomunitarias
    /// </summary>
    public class ConsultaIntracomunitariasXmlSerializer : XmlSerializer<IConsultaIntracomunitarias, LRConsultaDetOperIntracomunitariasType>, IConsultaIntracomunitariasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serializeToXmlService">Servicio de serialización de objeto a Xml</param>
        /// <param name="config">Configuración del módulo</param>
        public ConsultaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The base receives only the XML service, so the intra-community query mapper must be
            // set here from config.
            Mapper = new IntracomunitariasConsultaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper por defecto
        /// </summary>
        /// <param name="config">Configuración del módulo</param>
        public ConsultaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            // No base constructor is named, so the parameterless base constructor runs first. The
            // default query mapper is then built from config.
            Mapper = new IntracomunitariasConsultaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper mockeado
        /// </summary>
        /// <param name="mapper">Mapper</param>
        public ConsultaIntracomunitariasXmlSerializer(MapperBase<IConsultaIntracomunitarias, LRConsultaDetOperIntracomunitariasType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The injected query mapper is given to the base and reassigned here, so one instance
            // is shared by both.
            Mapper = mapper;
        }

        #endregion
    }
}
