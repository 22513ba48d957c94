/*
 * Links replies to issued-invoice collection submissions, typed as RespuestaLRCobrosEmitidasType,
 * with IRespuestaCobrosEmitidas through the generic XmlSerializer. There is no constructor taking
 * a serialization service. It comes from the base default when the mapper is built from config, or
 * from a new SerializeToXmlService when a mapper is supplied.
 */
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.Mappers.CobrosEmitidas.Respuesta;
using CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.eus.gipuzkoa.egoitza.cobrosemitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.PagosCobros.CobrosEmitidas.Alta.Respuesta;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

namespace CallaBex.SII.Infrastructure.WebReferences.Gipuzkoa.XmlSerializers.CobrosEmitidas.Respuesta
{
    public class AltaRespuestaCobrosEmitidasXmlSerializer : XmlSerializer<IRespuestaCobrosEmitidas, RespuestaLRCobrosEmitidasType>, IAltaRespuestaCobrosEmitidasXmlSerializer
    {
        /// <summary>
        /// Explicitly chains to the parameterless base, then builds the mapper from config.
        /// </summary>
        public AltaRespuestaCobrosEmitidasXmlSerializer(ISiiConfig config)
            : base()
        {
            Mapper = new CobrosEmitidasAltaRespuestaMapper(config);
        }

        /// <summary>
        /// Pairs the caller's mapper with a newly created SerializeToXmlService.
        /// </summary>
        public AltaRespuestaCobrosEmitidasXmlSerializer(Domain.Services.Mappers.MapperBase<IRespuestaCobrosEmitidas, RespuestaLRCobrosEmitidasType> mapper)
            : base(new SerializeToXmlService(), mapper)
        {
            // Set again to the mapper already handed to the base.
            Mapper = mapper;
        }
    }
}
