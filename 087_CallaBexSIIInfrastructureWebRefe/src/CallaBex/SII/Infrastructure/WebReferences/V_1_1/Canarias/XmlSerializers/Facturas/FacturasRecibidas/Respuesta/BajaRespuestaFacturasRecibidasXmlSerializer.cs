// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/Facturas/FacturasRecibidas/Respuesta/BajaRespuestaFacturasRecibidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasRecibidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Baja.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.Facturas.FacturasRecibidas.Respuesta
{
    /// <summary>
    /// Maps the received-invoice cancellation reply. Construction is limited to config-based or
    /// injected-mapper paths.
    /// </summary>
    public class BajaRespuestaFacturasRecibidasXmlSerializer : XmlSerializer<IRespuestaBajaFacturasRecibidas, S.RespuestaLRBajaFRecibidasType>, IBajaRespuestaFacturasRecibidasXmlSerializer
    {
        /// <summary>
        /// The serialization service comes from the base defaults, and the mapper is created from
        /// config.
        /// </summary>
        public BajaRespuestaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasRecibidasBajaRespuestaMapper(config);
        }

        /// <summary>
        /// Injects a reply mapper and always pairs it with a new SerializeToXmlService, without
        /// config.
        /// </summary>
        public BajaRespuestaFacturasRecibidasXmlSerializer(
            MapperBase<IRespuestaBajaFacturasRecibidas, S.RespuestaLRBajaFRecibidasType> mapper) : base(
                new SerializeToXmlService(), mapper)
        {
            // Reassigns Mapper so the injected instance is the one used.
            this.Mapper = mapper;
        }
    }
}
