/*
 * Connects IAltaCobrosMetalicos entities to the SuministroLRCobrosMetalico web-reference type by
 * handing the generic XmlSerializer base a mapper; the conversion and XML writing happen in that
 * base. Every constructor sets Mapper, either to a CobrosMetalicosAltaMapper built from ISiiConfig
 * or to one the caller provides.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.CobrosMetalicos;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Alta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.CobrosMetalicos
{
    public class
        AltaCobrosMetalicosXmlSerializer :
            XmlSerializer
                <IAltaCobrosMetalicos,
                    SuministroLRCobrosMetalico>, IAltaCobrosMetalicosXmlSerializer
    {
        #region Constructors

        public AltaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new CobrosMetalicosAltaMapper(config);
        }


        /// <summary>
        /// With no serialization service passed, the base class's parameterless constructor
        /// determines which one is used.
        /// </summary>
        public AltaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosMetalicosAltaMapper(config);
        }

        /// <summary>
        /// Takes any mapper for the same type pair instead of config, paired with a fresh
        /// SerializeToXmlService.
        /// </summary>
        public AltaCobrosMetalicosXmlSerializer(MapperBase<IAltaCobrosMetalicos, SuministroLRCobrosMetalico> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
