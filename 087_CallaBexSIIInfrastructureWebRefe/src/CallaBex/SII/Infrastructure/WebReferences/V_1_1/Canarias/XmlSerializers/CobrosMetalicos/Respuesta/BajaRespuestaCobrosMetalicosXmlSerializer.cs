// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/CobrosMetalicos/Respuesta/BajaRespuestaCobrosMetalicosXmlSerializer.cs, with this web reference's namespaces.
namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.CobrosMetalicos.Respuesta
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Domain.XmlSerializers;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu;
    using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.CobrosMetalicos.Respuesta;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja.Respuesta;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;

    /// <summary>
    /// Handles the reply to a cash-collection cancellation, between IRespuestaBajaCobrosMetalicos
    /// and RespuestaLRBajaIMetalicoType. There is no constructor that takes an XML service.
    /// </summary>
    public class BajaRespuestaCobrosMetalicosXmlSerializer : XmlSerializer<IRespuestaBajaCobrosMetalicos, RespuestaLRBajaIMetalicoType>, IBajaRespuestaCobrosMetalicosXmlSerializer
    {
        #region Constructors
        /// <summary>
        /// Relies on the base parameterless constructor for the XML service and builds the
        /// cancellation-reply mapper from config.
        /// </summary>
        public BajaRespuestaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosMetalicosBajaRespuestaMapper(config);
        }

        /// <summary>
        /// Takes an injected mapper, for example in tests, and pairs it with a new
        /// SerializeToXmlService.
        /// </summary>
        public BajaRespuestaCobrosMetalicosXmlSerializer(MapperBase<IRespuestaBajaCobrosMetalicos, RespuestaLRBajaIMetalicoType> mapper) : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
        #endregion
    }
}
