using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializerServices;

namespace CallaBex.SII.Domain.Services.Serializer
{
    /// <summary>
    /// Serializer service for the insurance operation records; all behaviour comes from the
    /// XmlSerializerServices base class.
    /// </summary>
    public class XmlOperacionesSegurosSerializerServices : XmlSerializerServices, IXmlOperacionesSegurosSerializerServices
    {
        public XmlOperacionesSegurosSerializerServices(IXmlSerializer defaultXmlSerializer, IXmlSerializer[] serializers)
            : base(defaultXmlSerializer, serializers)
        {
        }
    }
}
