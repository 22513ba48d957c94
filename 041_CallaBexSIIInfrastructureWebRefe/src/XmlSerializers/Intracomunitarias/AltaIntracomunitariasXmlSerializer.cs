/*
 * Plugs IAltaIntracomunitarias and the SuministroLRDetOperacionIntracomunitaria type into the
 * generic XmlSerializer base, and each constructor either builds the mapper from config or takes
 * one from the caller.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.Intracomunitarias;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Alta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Intracomunitarias
{
	public class AltaIntracomunitariasXmlSerializer : XmlSerializer<IAltaIntracomunitarias, SuministroLRDetOperacionIntracomunitaria>, IAltaIntracomunitariasXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// Takes a serialize service from the caller, and only the mapper comes from config.
        /// </summary>
        public AltaIntracomunitariasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config) : base(serializeToXmlService)
        {
            Mapper = new IntracomunitariasAltaMapper(config);
        }
		
        /// <summary>
        /// No base initializer is written, so the parameterless base constructor runs implicitly
        /// and no serialize service is passed on here.
        /// </summary>
        public AltaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            Mapper = new IntracomunitariasAltaMapper(config);
        }

		/// <summary>
		/// The assignment in the body runs after the base call, so the given mapper is what Mapper
		/// holds at the end.
		/// </summary>
		public AltaIntracomunitariasXmlSerializer(Domain.Services.Mappers.MapperBase<IAltaIntracomunitarias, SuministroLRDetOperacionIntracomunitaria> mapper) : base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

    }
}
