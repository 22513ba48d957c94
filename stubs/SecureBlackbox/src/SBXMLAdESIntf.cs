// Stand-in for the SecureBlackbox library (commercial, not on NuGet): the XAdES signer and
// verifier of its SBXMLAdESIntf unit, which add and read the QualifyingProperties of a signature.
using System;
using System.Security.Cryptography.Xml;
using System.Xml;
using SBXMLAdES;

namespace SBXMLAdESIntf
{
    public class TElXAdESSigner : IDisposable
    {
        private readonly TElXMLSignerRole _signerRole = new TElXMLSignerRole();
        private readonly TElXMLSignaturePolicyId _policyId = new TElXMLSignaturePolicyId();

        public int XAdESVersion { get; set; }

        /// <summary>
        /// Which optional properties are written: bit 1 the signer role.
        /// </summary>
        public int Included { get; set; }

        public DateTime SigningTime { get; set; }

        public TElXMLSignerRole SignerRole
        {
            get { return _signerRole; }
        }

        public TElXMLSignaturePolicyId PolicyId
        {
            get { return _policyId; }
        }

        /// <summary>
        /// Null until Generate.
        /// </summary>
        public TElXMLQualifyingProperties QualifyingProperties { get; private set; }

        /// <summary>
        /// Starts new qualifying properties; the signer writes them when it saves the signature.
        /// </summary>
        public void Generate()
        {
            QualifyingProperties = new TElXMLQualifyingProperties();
        }

        internal XmlElement Build(XmlDocument doc, string signatureId, string signedPropertiesId)
        {
            if (QualifyingProperties == null)
                throw new InvalidOperationException("XAdES properties were not generated.");
            string prefix = string.IsNullOrEmpty(QualifyingProperties.XAdESPrefix) ? "xades" : QualifyingProperties.XAdESPrefix;
            return XAdES.Build(doc, XAdESVersion, prefix, signatureId, signedPropertiesId, SigningTime, QualifyingProperties, PolicyId, SignerRole, (Included & 1) == 1);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Reads the XAdES version and signing time of a loaded signature.
    /// </summary>
    public class TElXAdESVerifier : IDisposable
    {
        public int XAdESVersion { get; private set; }

        public DateTime SigningTime { get; private set; }

        internal void Load(XmlElement signature)
        {
            XAdESVersion = 0;
            SigningTime = DateTime.MinValue;
            foreach (XmlElement element in signature.GetElementsByTagName("QualifyingProperties", "*"))
            {
                int version = XAdES.Version(element.NamespaceURI);
                if (version == 0)
                    continue;
                XAdESVersion = version;
                XmlNodeList time = element.GetElementsByTagName("SigningTime", element.NamespaceURI);
                if (time.Count > 0)
                    SigningTime = XmlConvert.ToDateTime(time[0].InnerText, XmlDateTimeSerializationMode.Utc);
                break;
            }
        }

        public void Dispose()
        {
        }
    }
}
