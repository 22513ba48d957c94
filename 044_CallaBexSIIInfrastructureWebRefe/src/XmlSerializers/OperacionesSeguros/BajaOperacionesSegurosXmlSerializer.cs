namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.OperacionesSeguros
{
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Domain.Services.Serializer;
    using System.Xml.Serialization;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.OperacionesSeguros;
    using CallaBex.SII.Domain.XmlSerializers;

    /// <summary>
    /// Representa el serializador de la Baja de operaciones 
    /// del Suministro Inmediato de Información
    /// Mapea e Operaciones seguros a XML
    /// </summary>
    public class BajaOperacionesSegurosXmlSerializer : XmlSerializer<IBajaOperacionesSeguros, BajaLROperacionesSeguros>, IBajaOperacionesSegurosXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="BajaOperacionesSegurosXmlSerializer"/>.
        /// </summary>
        /// <param name="serializeToXmlService">
        /// Servicio para <see cref="ISerializeToXmlService"/>.
        /// </param>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public BajaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // Cancellations of insurance operations use OperacionesSegurosBajaMapper bound to
            // config. The injected service writes the resulting BajaLROperacionesSeguros.
            this.Mapper = new OperacionesSegurosBajaMapper(config);
        }

        /// <summary>
        /// This overload passes no service, so XML writing falls to the base class's parameterless
        /// constructor.
        /// </summary>
        public BajaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            // The config reaches the cancellation message only through this mapper.
            this.Mapper = new OperacionesSegurosBajaMapper(config);
        }

        /// <summary>
        /// This overload swaps in any mapper from IBajaOperacionesSeguros to
        /// BajaLROperacionesSeguros and always pairs it with a new SerializeToXmlService.
        /// </summary>
        public BajaOperacionesSegurosXmlSerializer(MapperBase<IBajaOperacionesSeguros, BajaLROperacionesSeguros> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Mapper ends up holding the injected instance, the same one given to the base.
            this.Mapper = mapper;
        }
    }
}
