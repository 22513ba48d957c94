// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/InmueblesAdicionales/ConsultaInmueblesAdicionalesXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.InmueblesAdicionales;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.InmueblesAdicionales.Consulta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using S = CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.inmueblesadicionales;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.InmueblesAdicionales
{
    /// <summary>
    /// Maps a query on extra property records to the generated query type. The constructors differ
    /// only in where the serialization service and mapper come from, so keep them in step when one
    /// changes.
    /// </summary>
    public class ConsultaInmueblesAdicionalesXmlSerializer :
        XmlSerializer<IConsultaInmueblesAdicionales, S.ConsultaInmueblesAdicionalesType>,
    IConsultaInmueblesAdicionalesXmlSerializer
    {
        /// <summary>
        /// The caller chooses the serialization service, but the mapper is always built from config
        /// here and cannot be injected through this overload.
        /// </summary>
        public ConsultaInmueblesAdicionalesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new InmueblesAdicionalesConsultaMapper(config);
        }

        /// <summary>
        /// Leaves the serialization service to the parameterless base constructor. Only the mapper
        /// is set here.
        /// </summary>
        public ConsultaInmueblesAdicionalesXmlSerializer(ISiiConfig config)
        {
            Mapper = new InmueblesAdicionalesConsultaMapper(config);
        }

        /// <summary>
        /// Takes a ready-made mapper and always pairs it with a new SerializeToXmlService. No
        /// config is involved.
        /// </summary>
        public ConsultaInmueblesAdicionalesXmlSerializer(MapperBase<IConsultaInmueblesAdicionales, S.ConsultaInmueblesAdicionalesType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // Sets Mapper explicitly after the base call, so the injected instance is the one in
            // use.
            this.Mapper = mapper;
        }
    }
}
