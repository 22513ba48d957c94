namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.OperacionesSeguros
{
    using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Alta;
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Domain.Services.Serializer;
    using System.Xml.Serialization;
    using CallaBex.SII.Infrastructure.WebReferences.Mappers.OperacionesSeguros;
    using CallaBex.SII.Domain.XmlSerializers;

    /// <summary>
    /// Representa el serializador del Alta de operaciones 
    /// del Suministro Inmediato de Información
    /// Mapea de Operaciones Seguros a XML.
    /// </summary>
    public class AltaOperacionesSegurosXmlSerializer : XmlSerializer<IAltaOperacionesSeguros, SuministroLROperacionesSeguros>, IAltaOperacionesSegurosXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="AltaOperacionesSegurosXmlSerializer"/>.
        /// </summary>
        /// <param name="serializeToXmlService">
        /// Servicio para <see cref="ISerializeToXmlService"/>.
        /// </param>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public AltaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            // Insurance operations are mapped to SuministroLROperacionesSeguros with a mapper made
            // from config. The injected service is used only for writing the XML.
            this.Mapper = new OperacionesSegurosAltaMapper(config);
        }

        /// <summary>
        /// No serialization service is supplied here, so the base class's parameterless constructor
        /// determines how XML is produced.
        /// </summary>
        public AltaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            // Instances built from config alone always map through OperacionesSegurosAltaMapper.
            this.Mapper = new OperacionesSegurosAltaMapper(config);
        }

        /// <summary>
        /// Callers can supply their own mapper for IAltaOperacionesSeguros. A new
        /// SerializeToXmlService is created for it every time.
        /// </summary>
        public AltaOperacionesSegurosXmlSerializer(MapperBase<IAltaOperacionesSeguros, SuministroLROperacionesSeguros> mapper) : base(new SerializeToXmlService(), mapper)
        {
            // The injected mapper is stored on Mapper as well as given to the base, so it replaces
            // any default.
            this.Mapper = mapper;
        }
    }
}
