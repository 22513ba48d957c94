/*
 * Pairs IBajaIntracomunitarias with the BajaLRDetOperacionIntracomunitaria type on the
 * XmlSerializer base. The class adds no methods, only constructors that choose how the mapper is
 * obtained.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.Intracomunitarias;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Intracomunitarias
{
	public class BajaIntracomunitariasXmlSerializer : XmlSerializer<IBajaIntracomunitarias, BajaLRDetOperacionIntracomunitaria>, IBajaIntracomunitariasXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// Forwards the injected serialize service to the base and builds the mapper from config.
        /// </summary>
        public BajaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new IntracomunitariasBajaMapper(config);
        }
		
        /// <summary>
        /// No base initializer is written, so the base's parameterless constructor runs before the
        /// mapper is set.
        /// </summary>
        public BajaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            Mapper = new IntracomunitariasBajaMapper(config);
        }

		/// <summary>
		/// A new SerializeToXmlService is created for each instance, and the supplied mapper goes
		/// both to the base and to Mapper.
		/// </summary>
		public BajaIntracomunitariasXmlSerializer(Domain.Services.Mappers.MapperBase<IBajaIntracomunitarias, BajaLRDetOperacionIntracomunitaria> mapper) : base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
    }
}
