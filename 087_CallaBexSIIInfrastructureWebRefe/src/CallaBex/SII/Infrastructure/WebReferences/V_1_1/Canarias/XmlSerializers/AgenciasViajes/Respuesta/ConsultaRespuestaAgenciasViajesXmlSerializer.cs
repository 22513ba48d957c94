// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/AgenciasViajes/Respuesta/ConsultaRespuestaAgenciasViajesXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.AgenciasViajes.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.AgenciasViajes.Respuesta
{

    /// <summary>
    /// Converts the service's query response into IRespuestaConsultaAgenciasViajes.
    /// </summary>
    public class ConsultaRespuestaAgenciasViajesXmlSerializer : XmlSerializer<IRespuestaConsultaAgenciasViajes, RespuestaConsultaLRAgenciasViajesType>, IConsultaRespuestaAgenciasViajesXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public ConsultaRespuestaAgenciasViajesXmlSerializer(ISiiConfig config)
        {
            // The response mapper is built from config, with the serialization service coming from
            // the base parameterless constructor.
            Mapper = new AgenciasViajesConsultaRespuestaMapper(config);
        }


        /// <summary>
        /// Constructor con parámetros.
        /// </summary>
        /// <param name="mapper">servicio de mapeado</param>
        public ConsultaRespuestaAgenciasViajesXmlSerializer(MapperBase<IRespuestaConsultaAgenciasViajes, RespuestaConsultaLRAgenciasViajesType> mapper)
            : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            // Same instance as the one passed to the base constructor.
            Mapper = mapper;
        }

        #endregion
    }
}
