namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.OperacionesSeguros.Respuesta
{
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Consulta.Respuesta;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Domain.Services.Serializer;
    using System.Xml.Serialization;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.OperacionesSeguros.Respuesta;
    using CallaBex.SII.Domain.XmlSerializers;

    /// <summary>
    ///  Representa el serializador de la Respuesta 
    ///  a la Consulta de Consultas 
    ///  del Suministro Inmediato de Información
    ///  Mapea de XML a Respuesta Consulta Operaciones Seguros.
    /// </summary>
    public class ConsultaRespuestaOperacionesSegurosXmlSerializer : XmlSerializer<IRespuestaConsultaOperacionesSeguros, RespuestaConsultaLROperacionesSegurosType>, IConsultaRespuestaOperacionesSegurosXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="ConsultaRespuestaOperacionesSegurosXmlSerializer"/>.
        /// </summary>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public ConsultaRespuestaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            // Query responses are mapped from RespuestaConsultaLROperacionesSegurosType with a
            // mapper bound to config. The base class default supplies the serialization behaviour.
            this.Mapper = new OperacionesSegurosConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// This overload lets tests or callers replace the mapper. A new SerializeToXmlService
        /// always accompanies it.
        /// </summary>
        public ConsultaRespuestaOperacionesSegurosXmlSerializer(MapperBase<IRespuestaConsultaOperacionesSeguros, RespuestaConsultaLROperacionesSegurosType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Mapper is set to the injected instance after the base receives it.
            this.Mapper = mapper;
        }
    }
}
