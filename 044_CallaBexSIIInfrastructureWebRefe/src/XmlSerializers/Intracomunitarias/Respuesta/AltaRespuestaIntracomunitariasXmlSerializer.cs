namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Intracomunitarias.Respuesta
{
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta.Respuesta;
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
    ///  al Alta de operaciones 
    ///  del Suministro Inmediato de Información
    ///  Mapea de XML a Respuesta Alta Intracomunitarias.
    /// </summary>
    public class AltaRespuestaIntracomunitariasXmlSerializer : XmlSerializer<IRespuestaAltaIntracomunitarias, RespuestaLROComunitariasType>, IAltaRespuestaIntracomunitariasXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="AltaRespuestaIntracomunitariasXmlSerializer"/>.
        /// </summary>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public AltaRespuestaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            // Alta responses are mapped from RespuestaLROComunitariasType with a config-bound
            // mapper. No serialization service can be injected here.
            this.Mapper = new IntracomunitariasAltaRespuestaMapper(config);
        }

        /// <summary>
        /// This overload replaces the response mapper and always creates a new
        /// SerializeToXmlService.
        /// </summary>
        public AltaRespuestaIntracomunitariasXmlSerializer(MapperBase<IRespuestaAltaIntracomunitarias, RespuestaLROComunitariasType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Mapper refers to the same injected instance given to the base.
            this.Mapper = mapper;
        }
    }
}
