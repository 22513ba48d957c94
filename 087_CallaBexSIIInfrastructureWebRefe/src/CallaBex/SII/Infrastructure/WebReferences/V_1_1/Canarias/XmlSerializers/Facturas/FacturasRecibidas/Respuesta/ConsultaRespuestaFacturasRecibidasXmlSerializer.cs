// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/Facturas/FacturasRecibidas/Respuesta/ConsultaRespuestaFacturasRecibidasXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.Facturas.FacturasRecibidas.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.factrecibidas;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.Facturas.FacturasRecibidas.Respuesta
{
    /// <summary>
    /// Maps the received-invoice query reply. Only the config and injected-mapper overloads exist.
    /// </summary>
    public class ConsultaRespuestaFacturasRecibidasXmlSerializer : XmlSerializer<IRespuestaConsultaFacturasRecibidas, S.RespuestaConsultaLRFacturasRecibidasType>, IConsultaRespuestaFacturasRecibidasXmlSerializer
    {
        /// <summary>
        /// Relies on the parameterless base constructor for serialization and builds the reply
        /// mapper from config.
        /// </summary>
        public ConsultaRespuestaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasRecibidasConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// Takes a ready-made reply mapper and always creates a fresh SerializeToXmlService. Config
        /// is ignored.
        /// </summary>
        public ConsultaRespuestaFacturasRecibidasXmlSerializer(
            MapperBase<IRespuestaConsultaFacturasRecibidas, S.RespuestaConsultaLRFacturasRecibidasType>
                mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Sets the injected mapper explicitly after the base call.
            this.Mapper = mapper;
        }
    }
}
