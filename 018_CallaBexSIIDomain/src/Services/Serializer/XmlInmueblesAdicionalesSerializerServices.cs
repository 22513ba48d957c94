using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializerServices;

namespace CallaBex.SII.Domain.Services.Serializer
{
    /// <summary>
    /// Serializer service for the additional-property records; all behaviour comes from the
    /// XmlSerializerServices base class.
    /// </summary>
    public class XmlInmueblesAdicionalesSerializerServices : XmlSerializerServices, IXmlInmueblesAdicionalesSerializerServices
    {
        public XmlInmueblesAdicionalesSerializerServices(IXmlSerializer defaultXmlSerializer, IXmlSerializer[] serializers)
            : base(defaultXmlSerializer, serializers)
        {
        }
    }
}
