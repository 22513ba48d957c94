// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/Facturas/FacturasRecibidas/ConsultaFacturasRecibidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasRecibidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.Facturas.FacturasRecibidas
{
    /// <summary>
    /// Maps received-invoice queries to the generated query type. The domain interface lives in the
    /// shared Factura namespace, not a Consulta subfolder.
    /// </summary>
    public class ConsultaFacturasRecibidasXmlSerializer : XmlSerializer<IConsultaFacturasRecibidas, S.LRConsultaRecibidasType>, IConsultaFacturasRecibidasXmlSerializer
    {
        /// <summary>
        /// The serialization service comes from the caller, and the query mapper is always built
        /// from config.
        /// </summary>
        public ConsultaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new FacturasRecibidasConsultaMapper(config);
        }

        /// <summary>
        /// Uses the parameterless base constructor for the serialization service and builds the
        /// mapper from config.
        /// </summary>
        public ConsultaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasRecibidasConsultaMapper(config);
        }

        /// <summary>
        /// Injects a query mapper together with a new SerializeToXmlService, ignoring config.
        /// </summary>
        public ConsultaFacturasRecibidasXmlSerializer(MapperBase<IConsultaFacturasRecibidas, S.LRConsultaRecibidasType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Reassigns Mapper after the base call, so the injected instance is used.
            this.Mapper = mapper;
        }
    }
}
