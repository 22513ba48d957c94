namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.PagosRecibidas.Respuesta
{
    using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta.Respuesta;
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
    ///  al Alta de operaciones 
    ///  del Suministro Inmediato de Información
    ///  Mapea de XML a Pagos Recibidas.
    /// </summary>
    public class AltaRespuestaPagosRecibidasXmlSerializer : XmlSerializer<IRespuestaPagosRecibidas, RespuestaLRPagosRecibidasType>, IAltaRespuestaPagosRecibidasXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="AltaRespuestaPagosRecibidasXmlSerializer"/>.
        /// </summary>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public AltaRespuestaPagosRecibidasXmlSerializer(ISiiConfig config)
        {
            // Responses are mapped from RespuestaLRPagosRecibidasType back to entities. There is
            // no overload taking a serialization service, so only this config-bound mapper and the
            // base class default decide the result.
            this.Mapper = new PagosRecibidasAltaRespuestaMapper(config);
        }

        /// <summary>
        /// This overload substitutes the response mapper and always pairs it with a new
        /// SerializeToXmlService.
        /// </summary>
        public AltaRespuestaPagosRecibidasXmlSerializer(MapperBase<IRespuestaPagosRecibidas, RespuestaLRPagosRecibidasType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // The mapper is stored on Mapper as well as passed to the base, so both references
            // name the injected instance.
            this.Mapper = mapper;
        }
    }
}
