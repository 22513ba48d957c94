using CallaBex.SII.Interfaces.Services;
using CallaBex.SII.Interfaces.Services.XmlSerializerServices;

namespace CallaBex.SII.Domain.Services.Serializer
{
    /// <summary>
    /// Serializer service for the received-invoice records; all behaviour comes from the
    /// XmlSerializerServices base class.
    /// </summary>
    public class XmlFacturasRecibidasSerializerServices : XmlSerializerServices, IXmlFacturasRecibidasSerializerServices
    {
        public XmlFacturasRecibidasSerializerServices(IXmlSerializer defaultXmlSerializer, IXmlSerializer[] serializers)
            : base(defaultXmlSerializer, serializers)
        {
        }
    }
}
