/*
 * Exposes XmlSerializerServices through IXmlBienesInversionSerializerServices; the default
 * serializer and serializer array go straight to the base constructor, matching what
 * RegisterSerializerService injects.
 */
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializerServices;

namespace CallaBex.SII.Domain.Services.Serializer
{
    public class XmlBienesInversionSerializerServices : XmlSerializerServices, IXmlBienesInversionSerializerServices
    {
        public XmlBienesInversionSerializerServices(IXmlSerializer defaultXmlSerializer, IXmlSerializer[] serializers)
            : base(defaultXmlSerializer, serializers)
        {
        }
    }
}
