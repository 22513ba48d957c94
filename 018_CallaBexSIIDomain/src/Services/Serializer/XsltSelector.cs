using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;

namespace CallaBex.SII.Domain.Services.Serializer
{
    /// <summary>
    /// Chooses the XSLT that wraps a serialized request in a SOAP envelope. With no namespace path
    /// (no plugin version) there is none and the plain XML is used.
    /// </summary>
    public class XsltSelector
    {
        private const string SoapXslt =
            "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform' xmlns:soapenv='http://schemas.xmlsoap.org/soap/envelope/'>" +
            "<xsl:output method='xml' encoding='utf-8' indent='no'/>" +
            "<xsl:template match='/'>" +
            "<soapenv:Envelope><soapenv:Header/><soapenv:Body>" +
            "<xsl:element name='siiLR:{{local-name(*)}}' namespace='{0}'><xsl:copy-of select='*/@*'/><xsl:copy-of select='*/node()'/></xsl:element>" +
            "</soapenv:Body></soapenv:Envelope>" +
            "</xsl:template></xsl:stylesheet>";

        private readonly Type _type;
        private readonly string _xmlNsPath;
        private XslCompiledTransform _xsltSoap;

        public XsltSelector(Type type)
            : this(type, null)
        {
        }

        public XsltSelector(Type type, string xmlNsPath)
        {
            _type = type;
            _xmlNsPath = xmlNsPath;
        }

        /// <summary>
        /// The SOAP wrapping: the request element goes into the body, in the namespace of the
        /// request type (or the plugin's SuministroLR.xsd).
        /// </summary>
        public XslCompiledTransform SelectXsltSoap()
        {
            if (string.IsNullOrEmpty(_xmlNsPath))
                return null;

            if (_xsltSoap == null)
            {
                var xslt = new XslCompiledTransform();
                using (var reader = XmlReader.Create(new StringReader(string.Format(SoapXslt, GetRequestNamespace()))))
                {
                    xslt.Load(reader);
                }
                _xsltSoap = xslt;
            }
            return _xsltSoap;
        }

        private string GetRequestNamespace()
        {
            var root = _type == null ? null : (XmlRootAttribute) Attribute.GetCustomAttribute(_type, typeof(XmlRootAttribute));
            if (root != null && !string.IsNullOrEmpty(root.Namespace))
                return root.Namespace;

            var xmlType = _type == null ? null : (XmlTypeAttribute) Attribute.GetCustomAttribute(_type, typeof(XmlTypeAttribute));
            if (xmlType != null && !string.IsNullOrEmpty(xmlType.Namespace))
                return xmlType.Namespace;

            return _xmlNsPath + "SuministroLR.xsd";
        }
    }
}
