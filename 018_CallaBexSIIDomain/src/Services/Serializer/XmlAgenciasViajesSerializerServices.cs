/*
 * Gives XmlSerializerServices the IXmlAgenciasViajesSerializerServices interface, passing the
 * default serializer and the serializer array straight to the base constructor unchanged.
 */
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializerServices;

namespace CallaBex.SII.Domain.Services.Serializer
{
    public class XmlAgenciasViajesSerializerServices : XmlSerializerServices, IXmlAgenciasViajesSerializerServices
    {
        public XmlAgenciasViajesSerializerServices(IXmlSerializer defaultXmlSerializer, IXmlSerializer[] serializers)
            : base(defaultXmlSerializer, serializers)
        {
        }
    }
}
