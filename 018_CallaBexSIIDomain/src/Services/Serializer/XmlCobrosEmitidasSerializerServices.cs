/*
 * Binds XmlSerializerServices to IXmlCobrosEmitidasSerializerServices, forwarding the default
 * serializer and serializer array to the base constructor without any extra logic.
 */
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializerServices;

namespace CallaBex.SII.Domain.Services.Serializer
{
    public class XmlCobrosEmitidasSerializerServices : XmlSerializerServices, IXmlCobrosEmitidasSerializerServices
    {
        public XmlCobrosEmitidasSerializerServices(IXmlSerializer defaultXmlSerializer, IXmlSerializer[] serializers)
            : base(defaultXmlSerializer, serializers)
        {
        }
    }
}
