/*
 * Binds IRespuestaBajaIntracomunitarias to the RespuestaLRBajaOComunitariasType for the
 * XmlSerializer base, with two ways to get the mapper: from config or from the caller.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.opintracomunitarias;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.Intracomunitarias.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Intracomunitarias.Baja.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.Intracomunitarias.Respuesta
{
	/// <summary>
	/// Reachable as IBajaRespuestaIntracomunitariasXmlSerializer or as IXmlSerializer.
	/// </summary>
	public class BajaRespuestaIntracomunitariasXmlSerializer : XmlSerializer<IRespuestaBajaIntracomunitarias, RespuestaLRBajaOComunitariasType>, IBajaRespuestaIntracomunitariasXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// Relies on the base's parameterless constructor, since no initializer names another one.
        /// </summary>
        public BajaRespuestaIntracomunitariasXmlSerializer(ISiiConfig config)
        {
            Mapper = new IntracomunitariasBajaRespuestaMapper(config);
        }

		/// <summary>
		/// The mapper reaches the base and Mapper alike, and config plays no part in this overload.
		/// </summary>
		public BajaRespuestaIntracomunitariasXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaBajaIntracomunitarias, RespuestaLRBajaOComunitariasType> mapper) : base(new SerializeToXmlService(), mapper)
		{
			Mapper = mapper;
        }
    }
}
