/*
 * Plugs IAltaOperacionesSeguros and the SuministroLROperacionesSeguros type into the XmlSerializer
 * base. The three constructors differ only in where the serialize service and the mapper come
 * from.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.OperacionesSeguros;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.OperacionesSeguros
{
    public class AltaOperacionesSegurosXmlSerializer : XmlSerializer<IAltaOperacionesSeguros, SuministroLROperacionesSeguros>, IAltaOperacionesSegurosXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// Takes the injected serialize service and builds the mapper from config.
        /// </summary>
        public AltaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new OperacionesSegurosAltaMapper(config);
        }

        /// <summary>
        /// Neither a service nor a mapper is injected here, and the base's parameterless
        /// constructor runs first.
        /// </summary>
        public AltaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            Mapper = new OperacionesSegurosAltaMapper(config);
        }

        /// <summary>
        /// The supplied mapper is given to the base and then assigned to Mapper, because the body
        /// runs after the base call.
        /// </summary>
        public AltaOperacionesSegurosXmlSerializer(Domain.Services.Mappers.MapperBase<IAltaOperacionesSeguros, SuministroLROperacionesSeguros> mapper) : base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

    }
}
