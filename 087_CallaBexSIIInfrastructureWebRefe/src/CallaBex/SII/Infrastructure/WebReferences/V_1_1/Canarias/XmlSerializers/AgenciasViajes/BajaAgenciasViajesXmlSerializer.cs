// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/AgenciasViajes/BajaAgenciasViajesXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.AgenciasViajes;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.AgenciasViajes
{
    /// <summary>
    /// Serializes travel-agency cancellations into BajaLRAgenciasViajes. It mirrors the
    /// registration serializer, with a cancellation mapper.
    /// </summary>
    public class BajaAgenciasViajesXmlSerializer : XmlSerializer<IBajaAgenciasViajes, BajaLRAgenciasViajes>, IBajaAgenciasViajesXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor con parámetros. El servicio de mapeado es inicializado por defecto
        /// </summary>
        /// <param name="serializeToXmlService">servicio de serializacion</param>
        public BajaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            // The supplied serialization service is kept, and only the mapper comes from config.
            Mapper = new AgenciasViajesBajaMapper(config);
        }

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public BajaAgenciasViajesXmlSerializer(ISiiConfig config)
        {
            // Relies on the base class's parameterless constructor for the serialization service.
            Mapper = new AgenciasViajesBajaMapper(config);
        }


        /// <summary>
        /// Constructor con parámetros.
        /// </summary>
        /// <param name="mapper">servicio de mapeado</param>
        public BajaAgenciasViajesXmlSerializer(MapperBase<IBajaAgenciasViajes, BajaLRAgenciasViajes> mapper)
            : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            // Same instance as the one passed to the base constructor.
            Mapper = mapper;
        }

        #endregion
    }
}
