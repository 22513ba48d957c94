// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/CobrosMetalicos/ConsultaCobrosMetalicosXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosMetalicos;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.CobrosMetalicos
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Turns an IConsultaCobrosMetalicos query into an LRConsultaCobrosMetalicoType message; the
    /// three constructors differ only in where the XML service and mapper come from.
    /// </summary>
    public class ConsultaCobrosMetalicosXmlSerializer : XmlSerializer<IConsultaCobrosMetalicos, LRConsultaCobrosMetalicoType>, IConsultaCobrosMetalicosXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// Uses the XML service the caller gives and builds the query mapper from config.
        /// </summary>
        public ConsultaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new CobrosMetalicosConsultaMapper(config);
        }

        /// <summary>
        /// Gets the XML service from the base parameterless constructor; the query mapper comes
        /// from config.
        /// </summary>
        public ConsultaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosMetalicosConsultaMapper(config);
        }

        /// <summary>
        /// Accepts an outside mapper, such as a test double; the XML service here is always a new
        /// SerializeToXmlService.
        /// </summary>
        public ConsultaCobrosMetalicosXmlSerializer(MapperBase<IConsultaCobrosMetalicos, LRConsultaCobrosMetalicoType> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
