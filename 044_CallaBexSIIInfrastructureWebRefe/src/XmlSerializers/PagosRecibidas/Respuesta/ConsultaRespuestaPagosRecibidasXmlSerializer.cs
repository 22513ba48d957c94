namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.PagosRecibidas.Respuesta
{
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta.Respuesta;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.pagosrecibidas;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Domain.Services.Serializer;
    using System.Xml.Serialization;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.PagosRecibidas.Respuesta;
    using CallaBex.SII.Domain.XmlSerializers;

    /// <summary>
    ///  Representa el serializador de la Respuesta 
    ///  a la Consulta de Consultas 
    ///  del Suministro Inmediato de Información
    ///  Mapea de XML a Pagos Recibidas.
    /// </summary>
    public class ConsultaRespuestaPagosRecibidasXmlSerializer : XmlSerializer<IRespuestaConsultaPagosRecibidas, RespuestaConsultaPagosType>, IConsultaRespuestaPagosRecibidasXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="ConsultaRespuestaPagosRecibidasXmlSerializer"/>.
        /// </summary>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public ConsultaRespuestaPagosRecibidasXmlSerializer(ISiiConfig config)
        {
            // Query responses are read as RespuestaConsultaPagosType and turned into
            // IRespuestaConsultaPagosRecibidas with this config-bound mapper. No serialization
            // service can be injected on this path.
            this.Mapper = new PagosRecibidasConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// This overload takes any MapperBase with the same type pair and always uses a new
        /// SerializeToXmlService.
        /// </summary>
        public ConsultaRespuestaPagosRecibidasXmlSerializer(MapperBase<IRespuestaConsultaPagosRecibidas, RespuestaConsultaPagosType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Assigning Mapper after the base call keeps the injected mapper as the active one.
            this.Mapper = mapper;
        }
    }
}
