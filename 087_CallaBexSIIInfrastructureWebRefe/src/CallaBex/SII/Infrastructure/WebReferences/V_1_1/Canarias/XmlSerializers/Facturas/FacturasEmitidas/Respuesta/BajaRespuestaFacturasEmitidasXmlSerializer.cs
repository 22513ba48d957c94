// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/Facturas/FacturasEmitidas/Respuesta/BajaRespuestaFacturasEmitidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasEmitidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factemitidas;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.Facturas.FacturasEmitidas.Respuesta
{
    /// <summary>
    /// Maps the issued-invoice cancellation reply. Only the config and injected-mapper overloads
    /// exist.
    /// </summary>
    public class BajaRespuestaFacturasEmitidasXmlSerializer : XmlSerializer<IRespuestaBajaFacturasEmitidas, S.RespuestaLRBajaFEmitidasType>, IBajaRespuestaFacturasEmitidasXmlSerializer
    {
        /// <summary>
        /// Serialization comes from the base defaults, and the reply mapper is created from config.
        /// </summary>
        public BajaRespuestaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasEmitidasBajaRespuestaMapper(config);
        }

        /// <summary>
        /// Injects a reply mapper together with a new SerializeToXmlService. Config is not read.
        /// </summary>
        public BajaRespuestaFacturasEmitidasXmlSerializer(
            MapperBase<IRespuestaBajaFacturasEmitidas, S.RespuestaLRBajaFEmitidasType> mapper) : base(
                new SerializeToXmlService(), mapper)
        {
            // Reassigns Mapper so the injected instance takes effect.
            this.Mapper = mapper;
        }
    }
}
