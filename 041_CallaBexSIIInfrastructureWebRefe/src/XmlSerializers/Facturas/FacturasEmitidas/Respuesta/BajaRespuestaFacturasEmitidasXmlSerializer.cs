namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Facturas.FacturasEmitidas.Respuesta
{
    using Domain.Services.Mappers;
    using Domain.Services.Serializer;
    using Domain.XmlSerializers;
    using eus.gipuzkoa.egoitza.factemitidas;
    using Interfaces;
    using Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta;
    using Interfaces.Services.XmlSerializer;
    using Mappers.Facturas.FacturasEmitidas.Respuesta;

    /// <summary>
    ///  Serialziador de respuestas de Baja de facturas emitidas.
    /// </summary>
    public class BajaRespuestaFacturasEmitidasXmlSerializer : XmlSerializer<IRespuestaBajaFacturasEmitidas, RespuestaLRBajaFEmitidasType>, IBajaRespuestaFacturasEmitidasXmlSerializer
    {
        /// <summary>
        /// Nuevo serializador de respuestas de Baja de facturas emitidas.
        /// </summary>
        /// <param name="config">Configuración del SII.</param>
        public BajaRespuestaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            // This class has no overload taking a serialization service, so the base's
            // parameterless constructor always supplies it on this path. The mapper reads
            // cancellation responses for issued invoices and is built from the given
            // configuration.
            this.Mapper = new FacturasEmitidasBajaRespuestaMapper(config);
        }
        
        /// <summary>
        /// Nuevo serializador de respuestas de Baja de facturas emitidas.
        /// </summary>
        /// <param name="mapper">Mapper para convertir los datos a la entidad interxna.</param>
        public BajaRespuestaFacturasEmitidasXmlSerializer(MapperBase<IRespuestaBajaFacturasEmitidas, RespuestaLRBajaFEmitidasType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The caller's mapper reaches the base and is assigned to Mapper again, so both refer
            // to the same instance. A new SerializeToXmlService is created for each serializer
            // built this way, and no configuration is needed.
            this.Mapper = mapper;
        }
    }
}
