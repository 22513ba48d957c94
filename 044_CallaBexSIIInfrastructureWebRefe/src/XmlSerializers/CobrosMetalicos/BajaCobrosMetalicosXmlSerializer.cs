/*
 * Lets the generic XmlSerializer base work with IBajaCobrosMetalicos entities and
 * BajaLRCobrosMetalico web-reference objects through the mapper each constructor assigns. The
 * config-based constructors build a CobrosMetalicosBajaMapper; the third accepts a ready mapper.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.CobrosMetalicos;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Baja;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.CobrosMetalicos
{
    public class
        BajaCobrosMetalicosXmlSerializer :
            XmlSerializer
                <IBajaCobrosMetalicos,
                    BajaLRCobrosMetalico>, IBajaCobrosMetalicosXmlSerializer
    {
        #region Constructors

        /// <summary>
        /// The injected service goes to the base, while the mapper still comes from config.
        /// </summary>
        public BajaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new CobrosMetalicosBajaMapper(config);
        }


        public BajaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosMetalicosBajaMapper(config);
        }

        /// <summary>
        /// Mapper ends up holding the caller's instance, and serialization uses a newly created
        /// SerializeToXmlService.
        /// </summary>
        public BajaCobrosMetalicosXmlSerializer(MapperBase<IBajaCobrosMetalicos, BajaLRCobrosMetalico> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
