// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/PagosRecibidas/AltaPagosRecibidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.pagosrecibidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.PagosRecibidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Alta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.PagosRecibidas
{
    /// <summary>
    /// Implementación del serializador de la entidad de Alta Pagos Recibidas
    /// </summary>
    public class AltaPagosRecibidasXmlSerializer : XmlSerializer<IPagosRecibidas, SuministroLRPagosRecibidas>, IAltaPagosRecibidasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serializeToXmlService">Servicio de serialización de objeto a Xml</param>
        /// <param name="config">Configuración del módulo</param>
        public AltaPagosRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The base receives only the XML service, so the mapper must be set here. It is built
            // from config, so every instance of this constructor maps with the module settings of
            // that moment.
            Mapper = new PagosRecibidasAltaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper por defecto
        /// </summary>
        /// <param name="config">Configuración del módulo</param>
        public AltaPagosRecibidasXmlSerializer(ISiiConfig config)
        {
            // No base constructor is named, so the parameterless base constructor runs first. The
            // default mapper is then built from config.
            Mapper = new PagosRecibidasAltaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper mockeado
        /// </summary>
        /// <param name="mapper">Mapper</param>
        public AltaPagosRecibidasXmlSerializer(MapperBase<IPagosRecibidas, SuministroLRPagosRecibidas> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The mapper goes both to the base constructor and to this property, so both hold the
            // same injected instance. Tests can supply a mock without any config.
            Mapper = mapper;
        }

        #endregion
    }
}
