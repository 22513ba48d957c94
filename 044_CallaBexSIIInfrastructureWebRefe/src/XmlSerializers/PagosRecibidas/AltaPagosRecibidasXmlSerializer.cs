namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.PagosRecibidas
{
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.pagosrecibidas;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Domain.Services.Serializer;
    using System.Xml.Serialization;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.PagosRecibidas;
    using CallaBex.SII.Domain.XmlSerializers;

    /// <summary>
    /// Representa el serializador del Alta de operaciones 
    /// del Suministro Inmediato de Información
    /// Mapea de Pagos Recibidas a XML
    /// </summary>
    public class AltaPagosRecibidasXmlSerializer : XmlSerializer<IPagosRecibidas, SuministroLRPagosRecibidas>, IAltaPagosRecibidasXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="AltaPagosRecibidasXmlSerializer"/>.
        /// </summary>
        /// <param name="serializeToXmlService">
        /// Servicio para <see cref="ISerializeToXmlService"/>.
        /// </param>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public AltaPagosRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The mapper is created here rather than passed in, so every instance built this way
            // maps received payments with a PagosRecibidasAltaMapper bound to the given config.
            // The injected service only affects how the mapped SuministroLRPagosRecibidas is
            // written out as XML.
            this.Mapper = new PagosRecibidasAltaMapper(config);
        }

        /// <summary>
        /// This overload passes no serialization service, so the base class's parameterless
        /// constructor decides how XML is written. Only the mapper and its config are fixed here.
        /// </summary>
        public AltaPagosRecibidasXmlSerializer(ISiiConfig config)
        {
            // The config reaches the message only through this mapper. A change to ISiiConfig
            // therefore shows up in the mapped payments and not in the serializer itself.
            this.Mapper = new PagosRecibidasAltaMapper(config);
        }

        /// <summary>
        /// This overload lets a caller or a test supply any MapperBase for IPagosRecibidas to
        /// SuministroLRPagosRecibidas, and it always pairs it with a new SerializeToXmlService.
        /// </summary>
        public AltaPagosRecibidasXmlSerializer(MapperBase<IPagosRecibidas, SuministroLRPagosRecibidas> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // The same mapper goes both to the base constructor and to Mapper, so both hold the
            // injected instance and not a config-built one.
            this.Mapper = mapper;
        }
    }
}
