/*
 * Maps replies to travel-agency cancellations between RespuestaLRBajaAgenciasViajesType and
 * IRespuestaBajaAgenciasViajes on top of the generic XmlSerializer. There are two constructors and
 * no injected serialization service. One relies on the base default and builds its mapper from
 * config. The other takes a ready mapper together with a new SerializeToXmlService.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.AgenciasViajes.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.AgenciasViaje.Baja.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.AgenciasViajes.Respuesta
{
    public class BajaRespuestaAgenciasViajesXmlSerializer : XmlSerializer<IRespuestaBajaAgenciasViajes, RespuestaLRBajaAgenciasViajesType>, IBajaRespuestaAgenciasViajesXmlSerializer
    {
        /// <summary>
        /// The parameterless base supplies the serialization service, and the mapper is new per
        /// instance.
        /// </summary>
        public BajaRespuestaAgenciasViajesXmlSerializer(ISiiConfig config)
            : base()
        {
            Mapper = new AgenciasViajesBajaRespuestaMapper(config);
        }

        /// <summary>
        /// Pairs the supplied mapper with a newly created SerializeToXmlService.
        /// </summary>
        public BajaRespuestaAgenciasViajesXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaBajaAgenciasViajes, RespuestaLRBajaAgenciasViajesType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // Sets the same mapper the base already received.
            Mapper = mapper;
        }
    }
}
