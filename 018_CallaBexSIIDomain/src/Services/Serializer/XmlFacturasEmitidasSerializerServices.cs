/*
 * Gives XmlSerializerServices the IXmlFacturasEmitidasSerializerServices interface; the default
 * serializer and the serializer array are handed unchanged to the base constructor.
 */
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializerServices;

namespace CallaBex.SII.Domain.Services.Serializer
{
    public class XmlFacturasEmitidasSerializerServices : XmlSerializerServices, IXmlFacturasEmitidasSerializerServices
    {
        public XmlFacturasEmitidasSerializerServices(IXmlSerializer defaultXmlSerializer, IXmlSerializer[] serializers)
            : base(defaultXmlSerializer, serializers)
        {
        }
    }
}
