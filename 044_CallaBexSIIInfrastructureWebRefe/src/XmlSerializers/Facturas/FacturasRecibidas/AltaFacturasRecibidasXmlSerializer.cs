namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasRecibidas
{
    using CallaBex.SII.Domain.Services.Mappers;
    using CallaBex.SII.Interfaces.Services.XmlSerializer;
    using CallaBex.SII.Interfaces.Services;
    using CallaBex.SII.Interfaces;
    using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas;
    using CallaBex.SII.Domain.XmlSerializers;
    using FacturasRecibidasEntity = CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
    using FacturasRecibidasMapperBase = CallaBex.SII.Domain.Services.Mappers.MapperBase<CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta.IAltaFacturasRecibidas, CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas.SuministroLRFacturasRecibidas>;
    using FacturasRecibidasMapper = CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasRecibidas.FacturasRecibidasAltaMapper;
    using CallaBex.SII.Domain.Services.Serializer;

    /// <summary>
    /// Representa el serializador del Alta de Factura Recibidas 
    /// del Suministro Inmediato de Información
    /// Mapea de Facturas Recibidas a XML.
    /// </summary>
    public class AltaFacturasRecibidasXmlSerializer : XmlSerializer<FacturasRecibidasEntity.IAltaFacturasRecibidas, es.gob.agenciatributaria.www.factrecibidas.SuministroLRFacturasRecibidas>, IAltaFacturasRecibidasXmlSerializer
    {
        /// <summary>
        /// Inicializa una nueva instancia de tipo <see cref="AltaFacturasRecibidasXmlSerializer"/>.
        /// </summary>
        /// <param name="serializeToXmlService">
        /// Servicio para <see cref="ISerializeToXmlService"/>.
        /// </param>
        /// <param name="config">
        /// Servicio para <see cref="ISiiConfig"/>.
        /// </param>
        public AltaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            // FacturasRecibidasMapper is an alias for FacturasRecibidasAltaMapper, so received
            // invoices are mapped to SuministroLRFacturasRecibidas with config. The injected
            // service only writes the XML.
            this.Mapper = new FacturasRecibidasMapper(config);
        }

        /// <summary>
        /// No service is given, so the base class's parameterless constructor decides how XML is
        /// produced.
        /// </summary>
        public AltaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            // The alias keeps this line short. Changing the using alias above changes which mapper
            // every config-only instance uses.
            this.Mapper = new FacturasRecibidasMapper(config);
        }

        /// <summary>
        /// FacturasRecibidasMapperBase is the alias for MapperBase from IAltaFacturasRecibidas to
        /// SuministroLRFacturasRecibidas, so any mapper with that exact type pair can be injected.
        /// A new SerializeToXmlService is always created with it.
        /// </summary>
        public AltaFacturasRecibidasXmlSerializer(FacturasRecibidasMapperBase mapper) : base(new SerializeToXmlService(), mapper)
        {
            // The injected mapper is kept on Mapper as well as in the base, so it replaces the
            // default FacturasRecibidasAltaMapper.
            this.Mapper = mapper;
        }
    }
}
