namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Facturas.FacturasEmitidas
{
    using Domain.Services.Mappers;
    using Domain.Services.Serializer;
    using Domain.XmlSerializers;
    using eus.gipuzkoa.egoitza.factemitidas;
    using Interfaces;
    using Interfaces.Entities.Factura;
    using Interfaces.Services;
    using Interfaces.Services.XmlSerializer;
    using Mappers.Facturas.FacturasEmitidas;

    /// <summary>
    /// Serialziador de facturas emitidas para consultar.
    /// </summary>
    public class ConsultaFacturasEmitidasXmlSerializer : XmlSerializer<IConsultaFacturasEmitidas, LRConsultaEmitidasType>, IConsultaFacturasEmitidasXmlSerializer
    {
        /// <summary>
        /// Serializador para consultas de facturas emitidas y sus respectivas respuestas
        /// </summary>
        /// <param name="serializeToXmlService">Servicio de serialización.</param>
        /// <param name="config">Configuración del SII.</param>
        public ConsultaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The base constructor receives only the serialization service, so in this overload
            // the mapper comes solely from this assignment. It is an issued-invoice query mapper
            // built once from the given configuration, and the serializer reuses it for every
            // query.
            this.Mapper = new FacturasEmitidasConsultaMapper(config);
        }

        /// <summary>
        /// Nuevo serializador para consulta de datos
        /// </summary>
        /// <param name="config">Configuración del SII.</param>
        public ConsultaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            // No arguments reach the base, so its parameterless constructor decides which
            // serialization service is used. Only the mapper is chosen here, built from the given
            // configuration for querying issued invoices.
            this.Mapper = new FacturasEmitidasConsultaMapper(config);
        }

        /// <summary>
        /// Nuevo serializador para consulta de datos
        /// </summary>
        /// <param name="mapper">Mapper para convertir los datos a la entidad interna.</param>
        public ConsultaFacturasEmitidasXmlSerializer(MapperBase<IConsultaFacturasEmitidas, LRConsultaEmitidasType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The same mapper is passed to the base and also assigned to Mapper, so both point at
            // the caller's instance. No configuration is read in this overload and no default
            // mapper is created.
            this.Mapper = mapper;
        }
    }
}
