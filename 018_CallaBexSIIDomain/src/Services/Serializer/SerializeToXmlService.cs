namespace CallaBex.SII.Domain.Services.Serializer
{
    /// <summary>
    /// Plain XML serialization: the SOAP service with no XSLT and no renamed operation node.
    /// </summary>
    public class SerializeToXmlService : SerializeToXmlSoapService
    {
        public SerializeToXmlService()
            : base(new XsltSelector(null), null)
        {
        }
    }
}
