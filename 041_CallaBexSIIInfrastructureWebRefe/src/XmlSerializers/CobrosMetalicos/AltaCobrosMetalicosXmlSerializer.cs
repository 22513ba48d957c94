namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.CobrosMetalicos
{
    using Domain.Services.Mappers;
    using Domain.Services.Serializer;
    using Domain.XmlSerializers;
    using eus.gipuzkoa.egoitza.optrascendtribu;
    using Interfaces;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
    using Interfaces.Services;
    using Interfaces.Services.XmlSerializer;
    using Mappers.CobrosMetalicos;

    /// <summary>
    /// Serialziador de cobros en metálico facturas emitidas para alta.
    /// </summary>
    public class AltaCobrosMetalicosXmlSerializer : XmlSerializer<IAltaCobrosMetalicos, SuministroLRCobrosMetalico>, IAltaCobrosMetalicosXmlSerializer
    {
        /// <summary>
        /// Nuevo serializador para alta de cobros en metálico de facturas emitidas.
        /// </summary>
        /// <param name="serializeToXmlService">Servicio de serialización.</param>
        /// <param name="config">Configuración del SII.</param>
        public AltaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The base constructor receives only the serialization service, so in this overload
            // the mapper comes solely from this assignment. It is a cash-collection registration
            // mapper from the optrascendtribu namespace, built once from the given configuration
            // and reused for every call.
            this.Mapper = new CobrosMetalicosAltaMapper(config);
        }

        /// <summary>
        /// Nuevo serializador para alta de cobros en metálico de facturas emitidas.
        /// </summary>
        /// <param name="config">Configuración del SII.</param>
        public AltaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            // No arguments reach the base, so its parameterless constructor decides which
            // serialization service is used. Only the mapper is chosen here, built from the given
            // configuration for registering cash collections.
            this.Mapper = new CobrosMetalicosAltaMapper(config);
        }

        /// <summary>
        /// Nuevo serializador para alta de cobros en metálico de facturas emitidas.
        /// </summary>
        /// <param name="mapper">Mapper para convertir los datos a la entidad interna.</param>
        public AltaCobrosMetalicosXmlSerializer(MapperBase<IAltaCobrosMetalicos, SuministroLRCobrosMetalico> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The same mapper is passed to the base and also assigned to Mapper, so both point at
            // the caller's instance. No configuration is read in this overload and no default
            // mapper is created.
            this.Mapper = mapper;
        }
    }
}
