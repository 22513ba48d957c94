/*
 * Binds IConsultaPagosRecibidas to the ConsultaPagosType on the XmlSerializer base, setting the
 * mapper from config or taking one supplied by the caller.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.pagosrecibidas;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.PagosRecibidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.PagosRecibidas
{
    /// <summary>
    /// Exposed as IConsultaPagosRecibidasXmlSerializer and as IXmlSerializer.
    /// </summary>
    public class ConsultaPagosRecibidasXmlSerializer : XmlSerializer<IConsultaPagosRecibidas, ConsultaPagosType>, IConsultaPagosRecibidasXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// The injected serialize service goes to the base, and config only feeds the mapper.
        /// </summary>
        public ConsultaPagosRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new PagosRecibidasConsultaMapper(config);
        }

        /// <summary>
        /// No base call is named, so the parameterless base constructor runs first.
        /// </summary>
        public ConsultaPagosRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new PagosRecibidasConsultaMapper(config);
        }

        /// <summary>
        /// Needs no config. It creates its own SerializeToXmlService and keeps the given mapper as
        /// Mapper.
        /// </summary>
        public ConsultaPagosRecibidasXmlSerializer(Domain.Services.Mappers.MapperBase<IConsultaPagosRecibidas, ConsultaPagosType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
    }
}
