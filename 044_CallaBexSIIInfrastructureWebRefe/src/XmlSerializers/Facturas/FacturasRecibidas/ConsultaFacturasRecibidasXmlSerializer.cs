/*
 * Prepares the generic XmlSerializer for IConsultaFacturasRecibidas queries and the
 * LRConsultaRecibidasType web-reference type. Apart from picking the serialization service handed
 * to the base, its constructors only set Mapper, by default to a FacturasRecibidasConsultaMapper
 * created from ISiiConfig, otherwise to a caller-supplied MapperBase for the same pair.
 */
#region

using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Serializer;
using CallaBex.SII.Domain.XmlSerializers;
using CallaBex.SII.Infrastructure.WebReferences.Mappers.Facturas.FacturasRecibidas;
using CallaBex.SII.Infrastructure.WebReferences.es.gob.agenciatributaria.www.factrecibidas;
using CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasEmitidas;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializer;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.XmlSerializers.Facturas.FacturasRecibidas
{
    public class
        ConsultaFacturasRecibidasXmlSerializer :
            XmlSerializer
                <IConsultaFacturasRecibidas,
                    LRConsultaRecibidasType>, IConsultaFacturasRecibidasXmlSerializer
    {
        #region Constructors

        public ConsultaFacturasRecibidasXmlSerializer(ISerializeToXmlService serializeToXmlService, ISiiConfig config)
            : base(serializeToXmlService)
        {
            Mapper = new FacturasRecibidasConsultaMapper(config);
        }


        /// <summary>
        /// Calls no base constructor explicitly, so the parameterless one supplies whatever
        /// serialization service the base uses.
        /// </summary>
        public ConsultaFacturasRecibidasXmlSerializer(ISiiConfig config)
        {
            Mapper = new FacturasRecibidasConsultaMapper(config);
        }

        /// <summary>
        /// Here the base gets a fresh SerializeToXmlService alongside the given mapper.
        /// </summary>
        public ConsultaFacturasRecibidasXmlSerializer(
            MapperBase<IConsultaFacturasRecibidas, LRConsultaRecibidasType> mapper)
            :
                base(new SerializeToXmlService(), mapper)
        {
            Mapper = mapper;
        }

        #endregion
    }
}
