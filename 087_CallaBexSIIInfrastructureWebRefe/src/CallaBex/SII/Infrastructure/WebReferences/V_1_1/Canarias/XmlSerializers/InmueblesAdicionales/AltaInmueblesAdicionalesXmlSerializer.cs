// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/InmueblesAdicionales/AltaInmueblesAdicionalesXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.InmueblesAdicionales;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Alta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.InmueblesAdicionales
{
    /// <summary>
    /// Pairs the registration interface for extra property records with the generated supply type
    /// under the S alias. Each constructor chooses its own mapper source, so the serialization
    /// service and mapper depend on which overload the caller picks.
    /// </summary>
    public class AltaInmueblesAdicionalesXmlSerializer : XmlSerializer<IAltaInmueblesAdicionales, S.SuministroLRInmueblesAdicionales>, IAltaInmueblesAdicionalesXmlSerializer
    {
        /// <summary>
        /// Uses the supplied serialization service, then always builds a mapper from config,
        /// replacing any mapper the base class may have set.
        /// </summary>
        public AltaInmueblesAdicionalesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new InmueblesAdicionalesAltaMapper(config);
        }

        /// <summary>
        /// Runs the parameterless base constructor, so the serialization service in use is whatever
        /// the base class sets up by default.
        /// </summary>
        public AltaInmueblesAdicionalesXmlSerializer(ISiiConfig config)
        {
            Mapper = new InmueblesAdicionalesAltaMapper(config);
        }

        /// <summary>
        /// For injecting a mapper directly. A fresh SerializeToXmlService is always created here,
        /// and config is never read.
        /// </summary>
        public AltaInmueblesAdicionalesXmlSerializer(MapperBase<IAltaInmueblesAdicionales, S.SuministroLRInmueblesAdicionales> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Assigns the mapper again after the base call, so Mapper holds this instance even if
            // the base constructor stores it some other way.
            this.Mapper = mapper;
        }
    }
}
