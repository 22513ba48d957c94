/*
 * Binds IConsultaOperacionesSeguros to the LRConsultaLROperacionesSegurosType on the XmlSerializer
 * base. The class adds only constructors, and each one ends with Mapper set.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.OperacionesSeguros;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.OperacionesSeguros
{
    public class ConsultaOperacionesSegurosXmlSerializer : XmlSerializer<IConsultaOperacionesSeguros, LRConsultaLROperacionesSegurosType>, IConsultaOperacionesSegurosXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// Config is used only to build OperacionesSegurosConsultaMapper, and the injected service
        /// is handed to the base.
        /// </summary>
        public ConsultaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new OperacionesSegurosConsultaMapper(config);
        }

        /// <summary>
        /// With no base initializer, the parameterless base constructor runs before the mapper is
        /// created.
        /// </summary>
        public ConsultaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            Mapper = new OperacionesSegurosConsultaMapper(config);
        }

        /// <summary>
        /// The mapper argument reaches both the base and Mapper. The body runs last, so this mapper
        /// is what remains.
        /// </summary>
        public ConsultaOperacionesSegurosXmlSerializer(Domain.Services.Mappers.MapperBase<IConsultaOperacionesSeguros, LRConsultaLROperacionesSegurosType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
    }
}
