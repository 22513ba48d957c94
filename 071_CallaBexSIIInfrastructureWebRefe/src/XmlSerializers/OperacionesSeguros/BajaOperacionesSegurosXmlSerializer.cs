using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.Mappers.OperacionesSeguros;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Gipuzkoa.XmlSerializers.OperacionesSeguros
{
    /// <summary>
    /// Implementación del serializador de la entidad de Baja Operaciones Seguro
    /// </summary>
    public class BajaOperacionesSegurosXmlSerializer : XmlSerializer<IBajaOperacionesSeguros, BajaLROperacionesSeguros>, IBajaOperacionesSegurosXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serializeToXmlService">Servicio de serialización de objeto a Xml</param>
        /// <param name="config">Configuración del módulo</param>
        public BajaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The base receives only the XML service, so the cancellation mapper must be set here.
            // It is always built from config.
            Mapper = new OperacionesSegurosBajaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper por defecto
        /// </summary>
        /// <param name="config">Configuración del módulo</param>
        public BajaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            // No base constructor is named, so the parameterless base constructor runs first. The
            // default cancellation mapper is then created from config.
            Mapper = new OperacionesSegurosBajaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper mockeado
        /// </summary>
        /// <param name="mapper">Mapper</param>
        public BajaOperacionesSegurosXmlSerializer(MapperBase<IBajaOperacionesSeguros, BajaLROperacionesSeguros> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The injected cancellation mapper is given to the base and also stored in this
            // property, so both refer to the same object.
            Mapper = mapper;
        }

        #endregion
    }
}
