// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/AgenciasViajes/AltaAgenciasViajesXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.AgenciasViajes;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Alta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.AgenciasViajes
{
    /// <summary>
    /// Serializes travel-agency registration records into the message type of the optrascendtribu
    /// service. All conversion logic lives in the Mapper each constructor assigns.
    /// </summary>
    public class AltaAgenciasViajesXmlSerializer : XmlSerializer<IAltaAgenciasViajes, es.agenciatributaria.www.optrascendtribu.SuministroLRAgenciasViajes>, IAltaAgenciasViajesXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor por defecto.
        /// Utiliza implementaciones por defecto para el servicio de serializacion y mapeado.
        /// </summary>
        public AltaAgenciasViajesXmlSerializer(ISiiConfig config)
        {
            // Only the mapper is set here. The serialization service is whatever the base class's
            // parameterless constructor provides.
            Mapper = new AgenciasViajesAltaMapper(config);
        }

        /// <summary>
        /// Constructor con parámetros. El servicio de mapeado es inicializado por defecto
        /// </summary>
        /// <param name="serializeToXmlService">servicio de serializacion</param>
        public AltaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // The mapper is built from config, so the mapping follows the configuration passed to
            // this instance.
            Mapper = new AgenciasViajesAltaMapper(config);
        }

        /// <summary>
        /// Constructor con parámetros.
        /// </summary>
        /// <param name="mapper">servicio de mapeado</param>
        public AltaAgenciasViajesXmlSerializer(MapperBase<IAltaAgenciasViajes, es.agenciatributaria.www.optrascendtribu.SuministroLRAgenciasViajes> mapper)
            : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            // Assigns the same mapper instance already handed to the base constructor, so both
            // references point to one object.
            Mapper = mapper;
        }

        #endregion
    }
}
