using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializerServices;

namespace CallaBex.SII.Domain.Services.Serializer
{
    /// <summary>
    /// Serializer service for the intra-community operation records; all behaviour comes from the
    /// XmlSerializerServices base class.
    /// </summary>
    public class XmlIntracomunitariasSerializerServices : XmlSerializerServices, IXmlIntracomunitariasSerializerServices
    {
        public XmlIntracomunitariasSerializerServices(IXmlSerializer defaultXmlSerializer, IXmlSerializer[] serializers)
            : base(defaultXmlSerializer, serializers)
        {
        }
    }
}
