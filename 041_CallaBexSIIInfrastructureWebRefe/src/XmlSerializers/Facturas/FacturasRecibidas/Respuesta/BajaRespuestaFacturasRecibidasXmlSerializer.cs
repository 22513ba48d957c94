namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Facturas.FacturasRecibidas.Respuesta
{
    using Domain.Services.Mappers;
    using Domain.Services.Serializer;
    using Domain.XmlSerializers;
    using eus.gipuzkoa.egoitza.factrecibidas;
    using Interfaces;
    using Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
    using Interfaces.Services.XmlSerializer;
    using Mappers.Facturas.FacturasRecibidas.Respuesta;

    /// <summary>
    ///  Serialziador de respuestas de Baja de facturas recibidas.
    /// </summary>
    public class BajaRespuestaFacturasRecibidasXmlSerializer : XmlSerializer<IRespuestaBajaFacturasRecibidas, RespuestaLRBajaFRecibidasType>, IBajaRespuestaFacturasRecibidasXmlSerializer
    {
        /// <summary>
        /// Nuevo serializador de respuestas de Baja de facturas recibidas.
        /// </summary>
        /// <param name="config">Configuración del SII.</param>
        public BajaRespuestaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            // This class has no overload taking a serialization service, so the base's
            // parameterless constructor always supplies it on this path. The mapper reads
            // cancellation responses for received invoices and is built from the given
            // configuration.
            this.Mapper = new FacturasRecibidasBajaRespuestaMapper(config);
        }
        
        /// <summary>
        /// Nuevo serializador de respuestas de Baja de facturas recibidas.
        /// </summary>
        /// <param name="mapper">Mapper para convertir los datos a la entidad interxna.</param>
        public BajaRespuestaFacturasRecibidasXmlSerializer(MapperBase<IRespuestaBajaFacturasRecibidas, RespuestaLRBajaFRecibidasType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The caller's mapper reaches the base and is assigned to Mapper again, so both refer
            // to the same instance. A new SerializeToXmlService is created for each serializer
            // built this way, and no configuration is needed.
            this.Mapper = mapper;
        }
    }
}
