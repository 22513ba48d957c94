namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.CobrosMetalicos
{
    using Domain.Services.Mappers;
    using Domain.Services.Serializer;
    using Domain.XmlSerializers;
    using eus.gipuzkoa.egoitza.optrascendtribu;
    using Interfaces;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
    using Interfaces.Services;
    using Interfaces.Services.XmlSerializer;
    using Mappers.CobrosMetalicos;

    /// <summary>
    /// Serialziador de cobros en metálico facturas emitidas para baja.
    /// </summary>
    public class BajaCobrosMetalicosXmlSerializer : XmlSerializer<IBajaCobrosMetalicos, BajaLRCobrosMetalico>, IBajaCobrosMetalicosXmlSerializer
    {
        /// <summary>
        /// Nuevo serializador para baja de cobros en metálico en facturas emitidas.
        /// </summary>
        /// <param name="serializeToXmlService">Servicio de serialización.</param>
        /// <param name="config">Configuración del SII.</param>
        public BajaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The base constructor receives only the serialization service, so in this overload
            // the mapper comes solely from this assignment. It is a cash-collection cancellation
            // mapper from the optrascendtribu namespace, built once from the given configuration
            // and reused for every call.
            this.Mapper = new CobrosMetalicosBajaMapper(config);
        }

        /// <summary>
        /// Nuevo serializador para baja de cobros en metálico en facturas emitidas.
        /// </summary>
        /// <param name="config">Configuración del SII.</param>
        public BajaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            // No arguments reach the base, so its parameterless constructor decides which
            // serialization service is used. Only the mapper is chosen here, built from the given
            // configuration for cancelling cash collections.
            this.Mapper = new CobrosMetalicosBajaMapper(config);
        }

        /// <summary>
        /// Nuevo serializador para baja de cobros en metálico en facturas emitidas.
        /// </summary>
        /// <param name="mapper">Mapper para convertir los datos a la entidad interna.</param>
        public BajaCobrosMetalicosXmlSerializer(MapperBase<IBajaCobrosMetalicos, BajaLRCobrosMetalico> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The same mapper is passed to the base and also assigned to Mapper, so both point at
            // the caller's instance. No configuration is read in this overload and no default
            // mapper is created.
            this.Mapper = mapper;
        }
    }
}
