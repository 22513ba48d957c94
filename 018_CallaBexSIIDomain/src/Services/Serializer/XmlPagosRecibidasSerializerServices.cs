using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializerServices;

namespace CallaBex.SII.Domain.Services.Serializer
{
    /// <summary>
    /// Serializer service for the received-invoice payment records; all behaviour comes from the
    /// XmlSerializerServices base class.
    /// </summary>
    public class XmlPagosRecibidasSerializerServices : XmlSerializerServices, IXmlPagosRecibidasSerializerServices
    {
        public XmlPagosRecibidasSerializerServices(IXmlSerializer defaultXmlSerializer, IXmlSerializer[] serializers)
            : base(defaultXmlSerializer, serializers)
        {
        }
    }
}
