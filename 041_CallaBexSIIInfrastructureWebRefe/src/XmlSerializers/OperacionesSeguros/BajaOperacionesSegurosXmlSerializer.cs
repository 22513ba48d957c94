/*
 * Connects IBajaOperacionesSeguros to the BajaLROperacionesSeguros type through the XmlSerializer
 * base, setting the mapper either from config or from an instance the caller passes in.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.OperacionesSeguros;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.OperacionesSeguros
{
    /// <summary>
    /// Resolvable as IBajaOperacionesSegurosXmlSerializer or as IXmlSerializer.
    /// </summary>
    public class BajaOperacionesSegurosXmlSerializer : XmlSerializer<IBajaOperacionesSeguros, BajaLROperacionesSeguros>, IBajaOperacionesSegurosXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// Only the mapper depends on config, and the serialize service goes straight to the base.
        /// </summary>
        public BajaOperacionesSegurosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new OperacionesSegurosBajaMapper(config);
        }

        /// <summary>
        /// Runs the base's parameterless constructor, because no base call is written.
        /// </summary>
        public BajaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            Mapper = new OperacionesSegurosBajaMapper(config);
        }

        /// <summary>
        /// Creates a new SerializeToXmlService for each instance and keeps the given mapper as
        /// Mapper.
        /// </summary>
        public BajaOperacionesSegurosXmlSerializer(Domain.Services.Mappers.MapperBase<IBajaOperacionesSeguros, BajaLROperacionesSeguros> mapper) : base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

    }
}
