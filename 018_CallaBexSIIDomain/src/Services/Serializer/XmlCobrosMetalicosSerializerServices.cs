/*
 * Exposes XmlSerializerServices under IXmlCobrosMetalicosSerializerServices; both constructor
 * arguments, the default serializer and the serializer array, pass straight to the base class.
 */
using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializerServices;

namespace CallaBex.SII.Domain.Services.Serializer
{
    public class XmlCobrosMetalicosSerializerServices : XmlSerializerServices, IXmlCobrosMetalicosSerializerServices
    {
        public XmlCobrosMetalicosSerializerServices(IXmlSerializer defaultXmlSerializer, IXmlSerializer[] serializers)
            : base(defaultXmlSerializer, serializers)
        {
        }
    }
}
