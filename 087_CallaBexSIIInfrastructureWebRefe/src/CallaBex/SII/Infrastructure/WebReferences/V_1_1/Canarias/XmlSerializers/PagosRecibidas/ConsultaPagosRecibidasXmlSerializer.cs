// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/PagosRecibidas/ConsultaPagosRecibidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.pagosrecibidas;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.PagosRecibidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Entities.PagosCobros.PagosRecibidas.Consulta;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.PagosRecibidas
{
    /// <summary>
    /// Implementación del serializador de la entidad de Consulta Pagos Recibidos
    /// </summary>
    public class ConsultaPagosRecibidasXmlSerializer : XmlSerializer<IConsultaPagosRecibidas, ConsultaPagosType>, IConsultaPagosRecibidasXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serializeToXmlService">Servicio de serialización de objeto a Xml</param>
        /// <param name="config">Configuración del módulo</param>
        public ConsultaPagosRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The base receives only the XML service, so the query mapper must be set here. It is
            // created from config and never taken from the caller.
            Mapper = new PagosRecibidasConsultaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper por defecto
        /// </summary>
        /// <param name="config">Configuración del módulo</param>
        public ConsultaPagosRecibidasXmlSerializer(ISiiConfig config)
        {
            // No base constructor is named, so the parameterless base constructor runs first.
            // Afterwards the default query mapper is created from config.
            Mapper = new PagosRecibidasConsultaMapper(config);
        }

        /// <summary>
        /// Constructor con el mapper mockeado
        /// </summary>
        /// <param name="mapper">Mapper</param>
        public ConsultaPagosRecibidasXmlSerializer(MapperBase<IConsultaPagosRecibidas, ConsultaPagosType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // The property is set again after the base has received the same mapper. A mocked
            // mapper for query entities therefore replaces the default one.
            Mapper = mapper;
        }

        #endregion
    }
}
