/*
 * Ties IRespuestaBajaOperacionesSeguros to the RespuestaLRBajaOperacionesSegurosType for the
 * XmlSerializer base. The two constructors take the mapper either from config or from the caller.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.OperacionesSeguros.Respuesta;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.OperacionesSeguro.Baja.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.OperacionesSeguros.Respuesta
{
    /// <summary>
    /// Can be used as IBajaRespuestaOperacionesSegurosXmlSerializer or as IXmlSerializer.
    /// </summary>
    public class BajaRespuestaOperacionesSegurosXmlSerializer : XmlSerializer<IRespuestaBajaOperacionesSeguros, RespuestaLRBajaOperacionesSegurosType>, IBajaRespuestaOperacionesSegurosXmlSerializer, IXmlSerializer
    {
        /// <summary>
        /// There is no base initializer, so the parameterless base constructor runs before config
        /// is used.
        /// </summary>
        public BajaRespuestaOperacionesSegurosXmlSerializer(ISiiConfig config)
        {
            Mapper = new OperacionesSegurosBajaRespuestaMapper(config);
        }

        /// <summary>
        /// Config is not needed here, and the given mapper is passed to the base and also kept as
        /// Mapper.
        /// </summary>
        public BajaRespuestaOperacionesSegurosXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaBajaOperacionesSeguros, RespuestaLRBajaOperacionesSegurosType> mapper) : base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }
    }
}
