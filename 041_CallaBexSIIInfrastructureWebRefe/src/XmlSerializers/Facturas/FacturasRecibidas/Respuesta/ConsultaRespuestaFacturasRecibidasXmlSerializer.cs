namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Facturas.FacturasRecibidas.Respuesta
{
    using Domain.Services.Mappers;
    using Domain.Services.Serializer;
    using Domain.XmlSerializers;
    using eus.gipuzkoa.egoitza.factrecibidas;
    using Interfaces;
    using Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
    using Interfaces.Services.XmlSerializer;
    using Mappers.Facturas.FacturasRecibidas.Respuesta;

    /// <summary>
    ///  Serialziador de respuestas de Consulta de facturas recibidas.
    /// </summary>
    public class ConsultaRespuestaFacturasRecibidasXmlSerializer : XmlSerializer<IRespuestaConsultaFacturasRecibidas, RespuestaConsultaLRFacturasRecibidasType>, IConsultaRespuestaFacturasRecibidasXmlSerializer
    {
        /// <summary>
        /// Nuevo serializador de respuestas de Consulta de facturas recibidas.
        /// </summary>
        /// <param name="config">Configuración del SII.</param>
        public ConsultaRespuestaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            // This class has no overload taking a serialization service, so the base's
            // parameterless constructor always supplies it on this path. The mapper turns query
            // responses for received invoices into internal entities and is built from the given
            // configuration.
            this.Mapper = new FacturasRecibidasConsultaRespuestaMapper(config);
        }
        
        /// <summary>
        /// Nuevo serializador de respuestas de Consulta de facturas recibidas.
        /// </summary>
        /// <param name="mapper">Mapper para convertir los datos a la entidad interxna.</param>
        public ConsultaRespuestaFacturasRecibidasXmlSerializer(MapperBase<IRespuestaConsultaFacturasRecibidas, RespuestaConsultaLRFacturasRecibidasType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The caller's mapper reaches the base and is assigned to Mapper again, so both refer
            // to the same instance. A new SerializeToXmlService is created for each serializer
            // built this way, and no configuration is needed.
            this.Mapper = mapper;
        }
    }
}
