// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/Facturas/FacturasRecibidas/Respuesta/AltaRespuestaFacturasRecibidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasRecibidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.Facturas.FacturasRecibidas.Respuesta
{
    /// <summary>
    /// Maps the received-invoice registration reply. No overload takes a serialization service, so
    /// it comes from base defaults or the new instance below.
    /// </summary>
    public class AltaRespuestaFacturasRecibidasXmlSerializer : XmlSerializer<IRespuestaAltaFacturasRecibidas, S.RespuestaLRFRecibidasType>, IAltaRespuestaFacturasRecibidasXmlSerializer
    {
        /// <summary>
        /// Builds the reply mapper from config and uses the parameterless base constructor's
        /// serialization setup.
        /// </summary>
        public AltaRespuestaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasRecibidasAltaRespuestaMapper(config);
        }

        /// <summary>
        /// Takes a prebuilt reply mapper and always creates its own SerializeToXmlService. Config
        /// is not used.
        /// </summary>
        public AltaRespuestaFacturasRecibidasXmlSerializer(
            MapperBase<IRespuestaAltaFacturasRecibidas, S.RespuestaLRFRecibidasType> mapper) : base(
                new SerializeToXmlService(), mapper)
        {
            // Stores the injected mapper after the base call, so it takes effect.
            this.Mapper = mapper;
        }
    }
}
