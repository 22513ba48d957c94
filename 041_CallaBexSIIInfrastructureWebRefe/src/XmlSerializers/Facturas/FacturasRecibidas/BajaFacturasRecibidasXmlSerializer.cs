namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Facturas.FacturasRecibidas
{
    using Domain.Services.Mappers;
    using Domain.Services.Serializer;
    using Domain.XmlSerializers;
    using eus.gipuzkoa.egoitza.factrecibidas;
    using Interfaces;
    using Interfaces.Entities.Factura.FacturasRecibidas.Baja;
    using Interfaces.Services;
    using Interfaces.Services.XmlSerializer;
    using Mappers.Facturas.FacturasRecibidas;

    /// <summary>
    /// Serialziador de facturas recibidas para baja.
    /// </summary>
    public class BajaFacturasRecibidasXmlSerializer : XmlSerializer<IBajaFacturasRecibidas, BajaLRFacturasRecibidas>, IBajaFacturasRecibidasXmlSerializer
    {
        /// <summary>
        /// Nuevo serializador para baja de facturas recibidas.
        /// </summary>
        /// <param name="serializeToXmlService">Servicio de serialización.</param>
        /// <param name="config">Configuración del SII.</param>
        public BajaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The base constructor receives only the serialization service, so in this overload
            // the mapper comes solely from this assignment. It is a received-invoice cancellation
            // mapper built once from the given configuration, and the serializer reuses it for
            // every call.
            this.Mapper = new FacturasRecibidasBajaMapper(config);
        }

        /// <summary>
        /// Nuevo serializador para baja de facturas recibidas.
        /// </summary>
        /// <param name="config">Configuración del SII.</param>
        public BajaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            // No arguments reach the base, so its parameterless constructor decides which
            // serialization service is used. Only the mapper is chosen here, built from the given
            // configuration for cancelling received invoices.
            this.Mapper = new FacturasRecibidasBajaMapper(config);
        }

        /// <summary>
        /// Nuevo serializador para baja de facturas recibidas.
        /// </summary>
        /// <param name="mapper">Mapper para convertir los datos a la entidad interna.</param>
        public BajaFacturasRecibidasXmlSerializer(MapperBase<IBajaFacturasRecibidas, BajaLRFacturasRecibidas> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The same mapper is passed to the base and also assigned to Mapper, so both point at
            // the caller's instance. No configuration is read in this overload and no default
            // mapper is created.
            this.Mapper = mapper;
        }
    }
}
