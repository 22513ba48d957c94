namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.OperacionesSeguros.Respuesta
{
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta;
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
    ///  a la Baja de operaciones 
    ///  del Suministro Inmediato de Información
    ///  Mapea de XML a Respuesta Baja Operaciones Seguros.
    /// </summary>
    public class BajaRespuestaOperacionesSegurosXmlSerializer : XmlSerializer<IRespuestaBajaOperacionesSeguros, RespuestaLRBajaOperacionesSegurosType>, IBajaRespuestaOperacionesSegurosXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="BajaRespuestaOperacionesSegurosXmlSerializer"/>.
        /// </summary>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public BajaRespuestaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            // Baja responses are read as RespuestaLRBajaOperacionesSegurosType and mapped with
            // OperacionesSegurosBajaRespuestaMapper built from config.
            this.Mapper = new OperacionesSegurosBajaRespuestaMapper(config);
        }

        /// <summary>
        /// This overload accepts any mapper for this response type pair and always pairs it with a
        /// fresh SerializeToXmlService.
        /// </summary>
        public BajaRespuestaOperacionesSegurosXmlSerializer(MapperBase<IRespuestaBajaOperacionesSeguros, RespuestaLRBajaOperacionesSegurosType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Storing the mapper here makes the injected instance the active one.
            this.Mapper = mapper;
        }
    }
}
