namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Intracomunitarias.Respuesta
{
    using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja.Respuesta;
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
    ///  a la Baja de operaciones 
    ///  del Suministro Inmediato de Información
    ///  Mapea de XML a Respuesta Baja Intracomunitarias.
    /// </summary>
    public class BajaRespuestaIntracomunitariasXmlSerializer : XmlSerializer<IRespuestaBajaIntracomunitarias, RespuestaLRBajaOComunitariasType>, IBajaRespuestaIntracomunitariasXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="BajaRespuestaIntracomunitariasXmlSerializer"/>.
        /// </summary>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public BajaRespuestaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            // Baja responses are read as RespuestaLRBajaOComunitariasType and mapped by
            // IntracomunitariasBajaRespuestaMapper built from config.
            this.Mapper = new IntracomunitariasBajaRespuestaMapper(config);
        }

        /// <summary>
        /// This overload accepts any mapper for this response type pair and always creates a new
        /// SerializeToXmlService.
        /// </summary>
        public BajaRespuestaIntracomunitariasXmlSerializer(MapperBase<IRespuestaBajaIntracomunitarias, RespuestaLRBajaOComunitariasType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Storing the mapper here makes the injected instance the active mapper.
            this.Mapper = mapper;
        }
    }
}
