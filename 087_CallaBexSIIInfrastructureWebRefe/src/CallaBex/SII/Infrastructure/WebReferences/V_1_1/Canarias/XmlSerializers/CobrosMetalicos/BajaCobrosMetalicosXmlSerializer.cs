// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/CobrosMetalicos/BajaCobrosMetalicosXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosMetalicos;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.CobrosMetalicos
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Turns an IBajaCobrosMetalicos cancellation into a BajaLRCobrosMetalico message; each
    /// constructor only picks the XML service and the mapper.
    /// </summary>
    public class BajaCobrosMetalicosXmlSerializer : XmlSerializer<IBajaCobrosMetalicos, BajaLRCobrosMetalico>, IBajaCobrosMetalicosXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// The caller chooses the XML service, and the cancellation mapper is built from config.
        /// </summary>
        public BajaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new CobrosMetalicosBajaMapper(config);
        }

        /// <summary>
        /// Leaves the XML service to the base parameterless constructor and builds the mapper from
        /// config.
        /// </summary>
        public BajaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosMetalicosBajaMapper(config);
        }

        /// <summary>
        /// Takes a ready mapper, as tests may, and always creates a fresh SerializeToXmlService for
        /// it.
        /// </summary>
        public BajaCobrosMetalicosXmlSerializer(MapperBase<IBajaCobrosMetalicos, BajaLRCobrosMetalico> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
