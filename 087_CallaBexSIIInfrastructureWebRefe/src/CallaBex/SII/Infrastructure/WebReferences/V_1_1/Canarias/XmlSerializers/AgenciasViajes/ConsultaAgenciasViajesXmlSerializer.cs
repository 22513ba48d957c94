// Canarias (IGIC) copy of 071's (Gipuzkoa 1.1) src/XmlSerializers/AgenciasViajes/ConsultaAgenciasViajesXmlSerializer.cs, with this web reference's namespaces.
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.Mappers.AgenciasViajes;
using CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.es.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Consulta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.V_1_1.Canarias.XmlSerializers.AgenciasViajes
{
    /// <summary>
    /// Serializes travel-agency queries into LRConsultaAgenciasViajesType. The request shape is set
    /// entirely by the mapper.
    /// </summary>
    public class ConsultaAgenciasViajesXmlSerializer : XmlSerializer<IConsultaAgenciasViajes, LRConsultaAgenciasViajesType>, IConsultaAgenciasViajesXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// Constructor con parámetros. El servicio de mapeado es inicializado por defecto
        /// </summary>
        /// <param name="serializeToXmlService">servicio de serializacion</param>
        public ConsultaAgenciasViajesXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            // The injected serialization service is used, and the mapper is built from config.
            Mapper = new AgenciasViajesConsultaMapper(config);
        }

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public ConsultaAgenciasViajesXmlSerializer(ISiiConfig config)
        {
            // Relies on the base class's parameterless constructor for the serialization service.
            Mapper = new AgenciasViajesConsultaMapper(config);
        }


        /// <summary>
        /// Constructor con parámetros.
        /// </summary>
        /// <param name="mapper">servicio de mapeado</param>
        public ConsultaAgenciasViajesXmlSerializer(MapperBase<IConsultaAgenciasViajes, LRConsultaAgenciasViajesType> mapper)
            : base(new Domain.Services.Serializer.SerializeToXmlService(), mapper)
        {
            // Same instance as the one passed to the base constructor.
            Mapper = mapper;
        }

        #endregion
    }
}
