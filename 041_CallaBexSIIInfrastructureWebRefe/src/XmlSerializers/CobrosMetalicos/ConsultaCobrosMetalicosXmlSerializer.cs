namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.CobrosMetalicos
{
    using Domain.Services.Mappers;
    using Domain.Services.Serializer;
    using Domain.XmlSerializers;
    using eus.gipuzkoa.egoitza.optrascendtribu;
    using Interfaces;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
    using Interfaces.Services;
    using Interfaces.Services.XmlSerializer;
    using Mappers.CobrosMetalicos;

    /// <summary>
    /// Serialziador de cobros en metálico facturas emitidas para consulta de cobros.
    /// </summary>
    public class ConsultaCobrosMetalicosXmlSerializer : XmlSerializer<IConsultaCobrosMetalicos, LRConsultaCobrosMetalicoType>, IConsultaCobrosMetalicosXmlSerializer
    {
        /// <summary>
        /// Serializador para consultas de cobros en metálicos y sus respectivas respuestas
        /// </summary>
        /// <param name="serializeToXmlService">Servicio de serialización.</param>
        /// <param name="config">Configuración del SII.</param>
        public ConsultaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The base constructor receives only the serialization service, so in this overload
            // the mapper comes solely from this assignment. It is a cash-collection query mapper
            // from the optrascendtribu namespace, built once from the given configuration and
            // reused for every query.
            this.Mapper = new CobrosMetalicosConsultaMapper(config);
        }

        /// <summary>
        /// Nuevo serializador para consulta de datos
        /// </summary>
        /// <param name="config">Configuración del SII.</param>
        public ConsultaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            // No arguments reach the base, so its parameterless constructor decides which
            // serialization service is used. Only the mapper is chosen here, built from the given
            // configuration for querying cash collections.
            this.Mapper = new CobrosMetalicosConsultaMapper(config);
        }

        /// <summary>
        /// Nuevo serializador para consulta de datos
        /// </summary>
        /// <param name="mapper">Mapper para convertir los datos a la entidad interna.</param>
        public ConsultaCobrosMetalicosXmlSerializer(MapperBase<IConsultaCobrosMetalicos, LRConsultaCobrosMetalicoType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The same mapper is passed to the base and also assigned to Mapper, so both point at
            // the caller's instance. No configuration is read in this overload and no default
            // mapper is created.
            this.Mapper = mapper;
        }
    }
}
