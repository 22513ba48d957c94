namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.OperacionesSeguros.Respuesta
{
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta.Respuesta;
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
    ///  al Alta de operaciones 
    ///  del Suministro Inmediato de Información
    ///  Mapea de XML a Respuesta Alta Operaciones Seguros.
    /// </summary>
    public class AltaRespuestaOperacionesSegurosXmlSerializer : XmlSerializer<IRespuestaAltaOperacionesSeguros, RespuestaLROperacionesSegurosType>, IAltaRespuestaOperacionesSegurosXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="AltaRespuestaOperacionesSegurosXmlSerializer"/>.
        /// </summary>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public AltaRespuestaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            // Alta responses for insurance operations are mapped from
            // RespuestaLROperacionesSegurosType to entities by this config-bound mapper. There is
            // no service-injecting overload.
            this.Mapper = new OperacionesSegurosAltaRespuestaMapper(config);
        }

        /// <summary>
        /// This overload substitutes the response mapper and always uses a new
        /// SerializeToXmlService.
        /// </summary>
        public AltaRespuestaOperacionesSegurosXmlSerializer(MapperBase<IRespuestaAltaOperacionesSeguros, RespuestaLROperacionesSegurosType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Mapper refers to the same injected instance passed to the base.
            this.Mapper = mapper;
        }
    }
}
