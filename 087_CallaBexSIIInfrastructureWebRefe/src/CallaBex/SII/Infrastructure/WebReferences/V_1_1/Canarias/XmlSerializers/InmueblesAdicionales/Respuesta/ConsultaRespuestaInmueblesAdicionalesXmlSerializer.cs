// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/InmueblesAdicionales/Respuesta/ConsultaRespuestaInmueblesAdicionalesXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.InmueblesAdicionales.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.InmueblesAdicionales.Respuesta
{
    /// <summary>
    /// Maps the query reply for extra property records. Only config-based and mapper-injecting
    /// overloads exist, so a serialization service can be supplied only through the base defaults
    /// or the new instance below.
    /// </summary>
    public class ConsultaRespuestaInmueblesAdicionalesXmlSerializer :
        XmlSerializer<IRespuestaConsultaInmueblesAdicionales, S.RespuestaConsultaInmueblesAdicionalesType>, IConsultaRespuestaInmueblesAdicionalesXmlSerializer
    {
        /// <summary>
        /// The serialization service comes from the parameterless base constructor, and the mapper
        /// is built from config.
        /// </summary>
        public ConsultaRespuestaInmueblesAdicionalesXmlSerializer(ISiiConfig config)
        {
            Mapper = new InmueblesAdicionalesConsultaRespuestaMapper(config);
        }

        /// <summary>
        /// Injects a reply mapper alongside a newly created SerializeToXmlService. Config is not
        /// used on this path.
        /// </summary>
        public ConsultaRespuestaInmueblesAdicionalesXmlSerializer(
            MapperBase<IRespuestaConsultaInmueblesAdicionales, S.RespuestaConsultaInmueblesAdicionalesType>
                mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Stores the injected mapper after the base call, so it is the one actually used.
            this.Mapper = mapper;
        }
    }
}
