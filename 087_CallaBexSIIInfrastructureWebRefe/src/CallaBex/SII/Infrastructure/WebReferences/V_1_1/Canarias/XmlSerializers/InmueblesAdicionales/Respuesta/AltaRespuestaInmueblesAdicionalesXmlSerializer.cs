// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/InmueblesAdicionales/Respuesta/AltaRespuestaInmueblesAdicionalesXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.InmueblesAdicionales.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.InmueblesAdicionales.Respuesta
{
    /// <summary>
    /// Maps the registration reply for extra property records. Unlike the request serializers, it
    /// has no overload that takes a serialization service.
    /// </summary>
    public class AltaRespuestaInmueblesAdicionalesXmlSerializer :
        XmlSerializer<IRespuestaAltaInmueblesAdicionales, S.RespuestaLRInmueblesType>, IAltaRespuestaInmueblesAdicionalesXmlSerializer
    {
        /// <summary>
        /// Relies on the parameterless base constructor for the serialization service and builds
        /// the reply mapper from config.
        /// </summary>
        public AltaRespuestaInmueblesAdicionalesXmlSerializer(ISiiConfig config)
        {
            Mapper = new InmueblesAdicionalesAltaRespuestaMapper(config);
        }

        /// <summary>
        /// Accepts a prebuilt reply mapper and always creates its own SerializeToXmlService,
        /// ignoring config.
        /// </summary>
        public AltaRespuestaInmueblesAdicionalesXmlSerializer(
            MapperBase<IRespuestaAltaInmueblesAdicionales, S.RespuestaLRInmueblesType> mapper) : base(
                new SerializeToXmlService(), mapper)
        {
            // Reassigns the injected mapper so Mapper refers to it regardless of what the base
            // constructor stored.
            this.Mapper = mapper;
        }
    }
}
