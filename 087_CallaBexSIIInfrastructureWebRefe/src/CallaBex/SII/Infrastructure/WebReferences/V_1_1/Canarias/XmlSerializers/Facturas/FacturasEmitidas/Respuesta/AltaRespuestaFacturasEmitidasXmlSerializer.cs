// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/Facturas/FacturasEmitidas/Respuesta/AltaRespuestaFacturasEmitidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasEmitidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factemitidas;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.Facturas.FacturasEmitidas.Respuesta
{
    /// <summary>
    /// Maps the issued-invoice registration reply. No overload accepts a serialization service.
    /// </summary>
    public class AltaRespuestaFacturasEmitidasXmlSerializer : XmlSerializer<IRespuestaAltaFacturasEmitidas, S.RespuestaLRFEmitidasType>, IAltaRespuestaFacturasEmitidasXmlSerializer
    {
        /// <summary>
        /// Builds the reply mapper from config and uses the parameterless base constructor's
        /// serialization setup.
        /// </summary>
        public AltaRespuestaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasEmitidasAltaRespuestaMapper(config);
        }

        /// <summary>
        /// Takes a prebuilt reply mapper and always creates its own SerializeToXmlService, ignoring
        /// config.
        /// </summary>
        public AltaRespuestaFacturasEmitidasXmlSerializer(
            MapperBase<IRespuestaAltaFacturasEmitidas, S.RespuestaLRFEmitidasType> mapper) : base(
                new SerializeToXmlService(), mapper)
        {
            // Stores the injected mapper after the base call, so it is the one used.
            this.Mapper = mapper;
        }
    }
}
