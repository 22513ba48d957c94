namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Facturas.FacturasEmitidas
{
    using Domain.Services.Mappers;
    using Domain.Services.Serializer;
    using Domain.XmlSerializers;
    using Interfaces.Entities.Factura.FacturasEmitidas.Baja;
    using Interfaces.Services;
    using Interfaces.Services.XmlSerializer;
    using Mappers.Facturas.FacturasEmitidas;
    using eus.gipuzkoa.egoitza.factemitidas;
    using Interfaces;

    /// <summary>
    /// Serialziador de facturas emitidas para baja.
    /// </summary>
    public class BajaFacturasEmitidasXmlSerializer : XmlSerializer<IBajaFacturasEmitidas, BajaLRFacturasEmitidas>, IBajaFacturasEmitidasXmlSerializer
    {
        /// <summary>
        /// Nuevo serializador para baja de facturas emitidas.
        /// </summary>
        /// <param name="serializeToXmlService">Servicio de serialización.</param>
        /// <param name="config">Configuración del SII.</param>
        public BajaFacturasEmitidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The base constructor receives only the serialization service, so in this overload
            // the mapper comes solely from this assignment. It is an issued-invoice cancellation
            // mapper built once from the given configuration, and the serializer reuses it for
            // every call.
            this.Mapper = new FacturasEmitidasBajaMapper(config);
        }

        /// <summary>
        /// Nuevo serializador para baja de facturas emitidas.
        /// </summary>
        /// <param name="config">Configuración del SII.</param>
        public BajaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            // No arguments reach the base, so its parameterless constructor decides which
            // serialization service is used. Only the mapper is chosen here, built from the given
            // configuration for cancelling issued invoices.
            this.Mapper = new FacturasEmitidasBajaMapper(config);
        }

        /// <summary>
        /// Nuevo serializador para baja de facturas emitidas.
        /// </summary>
        /// <param name="mapper">Mapper para convertir los datos a la entidad interna.</param>
        public BajaFacturasEmitidasXmlSerializer(MapperBase<IBajaFacturasEmitidas, BajaLRFacturasEmitidas> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The same mapper is passed to the base and also assigned to Mapper, so both point at
            // the caller's instance. No configuration is read in this overload and no default
            // mapper is created.
            this.Mapper = mapper;
        }
    }
}
