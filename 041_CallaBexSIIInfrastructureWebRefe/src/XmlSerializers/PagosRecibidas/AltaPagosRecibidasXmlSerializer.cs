/*
 * Plugs IPagosRecibidas and the SuministroLRPagosRecibidas type into the XmlSerializer base. Its
 * constructors only decide where the serialize service and the mapper come from.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.PagosRecibidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.PagosRecibidas
{
    public class AltaPagosRecibidasXmlSerializer : XmlSerializer<IPagosRecibidas, SuministroLRPagosRecibidas>, IAltaPagosRecibidasXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// Forwards the caller's serialize service, and the mapper here is always a
        /// PagosRecibidasAltaMapper built from config.
        /// </summary>
        public AltaPagosRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new PagosRecibidasAltaMapper(config);
        }

        /// <summary>
        /// Implicitly calls the parameterless base constructor before setting the mapper.
        /// </summary>
        public AltaPagosRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new PagosRecibidasAltaMapper(config);
        }

        /// <summary>
        /// The body assignment follows the base call, so the passed mapper is what Mapper holds
        /// afterwards.
        /// </summary>
        public AltaPagosRecibidasXmlSerializer(Domain.Services.Mappers.MapperBase<IPagosRecibidas, SuministroLRPagosRecibidas> mapper) : base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

    }
}
