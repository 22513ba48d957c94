namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Intracomunitarias.Respuesta
{
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Consulta.Respuesta;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.opintracomunitarias;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Domain.Services.Serializer;
    using System.Xml.Serialization;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.Intracomunitarias.Respuesta;
    using CallaBex.SII.Domain.XmlSerializers;

    /// <summary>
    ///  Representa el serializador de la Respuesta 
    ///  a la Consulta de Consultas 
    ///  del Suministro Inmediato de Información
    ///  Mapea de XML a Respuesta Consulta Intracomunitarias.
    /// </summary>
    public class ConsultaRespuestaIntracomunitariasXmlSerializer : XmlSerializer<IRespuestaConsultaIntracomunitarias, RespuestaConsultaLRDetOperIntracomunitariasType>, IConsultaRespuestaIntracomunitariasXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="ConsultaRespuestaIntracomunitariasXmlSerializer"/>.
        /// </summary>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public ConsultaRespuestaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            // Query responses are mapped from RespuestaConsultaLRDetOperIntracomunitariasType with
            // a config-bound mapper. The base class default supplies the serialization behaviour.
            this.Mapper = new IntracomunitariasConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// This overload lets callers replace the mapper, always alongside a new
        /// SerializeToXmlService.
        /// </summary>
        public ConsultaRespuestaIntracomunitariasXmlSerializer(MapperBase<IRespuestaConsultaIntracomunitarias, RespuestaConsultaLRDetOperIntracomunitariasType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Mapper is set to the injected instance after the base receives it.
            this.Mapper = mapper;
        }
    }
}
