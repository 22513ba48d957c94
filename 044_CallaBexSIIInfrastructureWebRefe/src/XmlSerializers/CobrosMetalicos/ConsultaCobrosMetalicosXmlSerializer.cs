/*
 * Specialises the generic XmlSerializer for IConsultaCobrosMetalicos entities and the
 * LRConsultaCobrosMetalicoType web-reference type. The base class does the work; this class only
 * chooses the mapper it uses, a CobrosMetalicosConsultaMapper created from ISiiConfig unless a
 * MapperBase for the same two types is handed in.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.CobrosMetalicos;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.optrascendtribu;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.OperacionTributaria.CobrosMetalico.Consulta;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.CobrosMetalicos
{
    public class
        ConsultaCobrosMetalicosXmlSerializer :
            XmlSerializer
                <IConsultaCobrosMetalicos,
                    LRConsultaCobrosMetalicoType>, IConsultaCobrosMetalicosXmlSerializer
    {
        #region Constructors

        public ConsultaCobrosMetalicosXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new CobrosMetalicosConsultaMapper(config);
        }


        /// <summary>
        /// Calls no base constructor explicitly, so the parameterless one runs before Mapper is
        /// set.
        /// </summary>
        public ConsultaCobrosMetalicosXmlSerializer(ISiiConfig config)
        {
            Mapper = new CobrosMetalicosConsultaMapper(config);
        }

        /// <summary>
        /// The serialization service cannot be chosen through this constructor; it is always a new
        /// SerializeToXmlService.
        /// </summary>
        public ConsultaCobrosMetalicosXmlSerializer(
            MapperBase<IConsultaCobrosMetalicos, LRConsultaCobrosMetalicoType> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
