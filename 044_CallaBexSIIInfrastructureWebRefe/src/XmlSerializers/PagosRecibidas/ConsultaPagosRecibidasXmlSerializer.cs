/*
 * Links the received-payments query entity IConsultaPagosRecibidas to the web-reference type
 * ConsultaPagosType on top of the generic XmlSerializer base. The class chooses the mapper and the
 * XML service and nothing more. Each constructor sets the Mapper property, either from a
 * PagosRecibidasConsultaMapper built from config or from a mapper supplied by the caller.
 */
namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.PagosRecibidas
{
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.pagosrecibidas;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Domain.Services.Serializer;
    using System.Xml.Serialization;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.PagosRecibidas;
    using CallaBex.SII.Domain.XmlSerializers;

    public class ConsultaPagosRecibidasXmlSerializer : XmlSerializer<IConsultaPagosRecibidas, ConsultaPagosType>, IConsultaPagosRecibidasXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="ConsultaPagosRecibidasXmlSerializer"/>.
        /// </summary>
        /// <param name="serializeToXmlService">
        /// Servicio para <see cref="ISerializeToXmlService"/>.
        /// </param>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public ConsultaPagosRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The config given here feeds the new mapper, while the XML service goes to the base
            // constructor.
            this.Mapper = new PagosRecibidasConsultaMapper(config);
        }

        /// <summary>
        /// The base class's parameterless constructor runs here, so no XML service is supplied from
        /// this class.
        /// </summary>
        public ConsultaPagosRecibidasXmlSerializer(ISiiConfig config)
        {
            this.Mapper = new PagosRecibidasConsultaMapper(config);
        }

        /// <summary>
        /// Any MapperBase over these two types is accepted, and a new SerializeToXmlService is
        /// created for each instance.
        /// </summary>
        public ConsultaPagosRecibidasXmlSerializer(MapperBase<IConsultaPagosRecibidas, ConsultaPagosType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // The mapper is stored in Mapper as well as passed to the base constructor.
            this.Mapper = mapper;
        }
    }
}
