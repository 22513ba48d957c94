// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/Facturas/FacturasEmitidas/Respuesta/ConsultaRespuestaFacturasEmitidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasEmitidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factemitidas;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.Facturas.FacturasEmitidas.Respuesta
{
    /// <summary>
    /// Maps the issued-invoice query reply. It can be built only from config or from an injected
    /// mapper.
    /// </summary>
    public class ConsultaRespuestaFacturasEmitidasXmlSerializer : XmlSerializer<IRespuestaConsultaFacturasEmitidas, S.RespuestaConsultaLRFacturasEmitidasType>, IConsultaRespuestaFacturasEmitidasXmlSerializer
    {
        /// <summary>
        /// Relies on the parameterless base constructor for serialization and builds the reply
        /// mapper from config.
        /// </summary>
        public ConsultaRespuestaFacturasEmitidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasEmitidasConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// Takes a ready-made reply mapper and always pairs it with a fresh SerializeToXmlService,
        /// without config.
        /// </summary>
        public ConsultaRespuestaFacturasEmitidasXmlSerializer(
            MapperBase<IRespuestaConsultaFacturasEmitidas, S.RespuestaConsultaLRFacturasEmitidasType> mapper) : base(
                new SerializeToXmlService(), mapper)
        {
            // Sets the injected mapper explicitly after the base call.
            this.Mapper = mapper;
        }
    }
}
