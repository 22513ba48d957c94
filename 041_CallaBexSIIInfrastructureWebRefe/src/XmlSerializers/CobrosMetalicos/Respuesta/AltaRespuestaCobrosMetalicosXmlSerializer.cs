namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.CobrosMetalicos.Respuesta
{
    using Domain.Services.Mappers;
    using Domain.Services.Serializer;
    using Domain.XmlSerializers;
    using eus.gipuzkoa.egoitza.optrascendtribu;
    using Interfaces;
    using Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta.Respuesta;
    using Interfaces.Services.XmlSerializer;
    using Mappers.CobrosMetalicos.Respuesta;

    /// <summary>
    ///  Serialziador de respuestas de aceptado de cobros en metálico de facturas emitidas.
    /// </summary>
    public class AltaRespuestaCobrosMetalicosXmlSerializer : XmlSerializer<IRespuestaAltaCobrosMetalicos, RespuestaLRIMetalicoType>, IAltaRespuestaCobrosMetalicosXmlSerializer
    {
        /// <summary>
        /// Nuevo serializador de respuestas de aceptado de cobros en metálico de facturas emitidas.
        /// </summary>
        /// <param name="config">Configuración del SII.</param>
        public AltaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            // This class has no overload taking a serialization service, so the base's
            // parameterless constructor always supplies it on this path. The mapper reads
            // registration responses for cash collections and is built from the given
            // configuration.
            this.Mapper = new CobrosMetalicosAltaRespuestaMapper(config);
        }
        
        /// <summary>
        /// Nuevo serializador de respuestas de aceptado de cobros en metálico de facturas emitidas.
        /// </summary>
        /// <param name="mapper">Mapper para convertir los datos a la entidad interxna.</param>
        public AltaRespuestaCobrosMetalicosXmlSerializer(MapperBase<IRespuestaAltaCobrosMetalicos, RespuestaLRIMetalicoType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The caller's mapper reaches the base and is assigned to Mapper again, so both refer
            // to the same instance. A new SerializeToXmlService is created for each serializer
            // built this way, and no configuration is needed.
            this.Mapper = mapper;
        }
    }
}
