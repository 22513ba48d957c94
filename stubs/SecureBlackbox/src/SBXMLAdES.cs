// Stand-in for the SecureBlackbox library (commercial, not on NuGet): the XAdES qualifying
// properties of its SBXMLAdES unit, written as ETSI TS 101 903 (XAdES) elements.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using SBX509;

namespace SBXMLAdES
{
    /// <summary>
    /// Free XML content: the child nodes of Value are written inside one XAdES element (for a
    /// policy qualifier, one SigPolicyQualifier). A prefix left without namespace on them is the
    /// XAdES prefix.
    /// </summary>
    public class TElXMLAnyType
    {
        public TElXMLAnyType(int xadesVersion, string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public SBXMLCore.TElXMLDOMElement Value { get; set; }
    }

    public class TElXMLObjectIdentifier
    {
        public TElXMLObjectIdentifier(int xadesVersion)
        {
        }

        public int IdentifierQualifier { get; set; }
        public string Identifier { get; set; }
        public string Description { get; set; }

        public void Assign(TElXMLObjectIdentifier source)
        {
            IdentifierQualifier = source.IdentifierQualifier;
            Identifier = source.Identifier;
            Description = source.Description;
        }
    }

    public class TElXMLDataObjectFormat
    {
        private readonly TElXMLObjectIdentifier _objectIdentifier;

        public TElXMLDataObjectFormat(int xadesVersion)
        {
            _objectIdentifier = new TElXMLObjectIdentifier(xadesVersion);
        }

        public string ObjectReference { get; set; }
        public string Description { get; set; }
        public string MimeType { get; set; }
        public string Encoding { get; set; }

        public TElXMLObjectIdentifier ObjectIdentifier
        {
            get { return _objectIdentifier; }
        }
    }

    public class TElXMLClaimedRoles
    {
        internal readonly List<string> Roles = new List<string>();

        public void AddText(int xadesVersion, SBXMLCore.TElXMLDOMDocument document, string role)
        {
            Roles.Add(role);
        }
    }

    public class TElXMLSignerRole
    {
        private readonly TElXMLClaimedRoles _claimedRoles = new TElXMLClaimedRoles();

        public TElXMLClaimedRoles ClaimedRoles
        {
            get { return _claimedRoles; }
        }
    }

    public class TElXMLSigPolicyId
    {
        public string Identifier { get; set; }
        public int IdentifierQualifier { get; set; }
        public string Description { get; set; }
    }

    public class TElXMLSigPolicyHash
    {
        public string DigestMethod { get; set; }
        public byte[] DigestValue { get; set; }
    }

    public class TElXMLSignaturePolicyId
    {
        private readonly TElXMLSigPolicyId _sigPolicyId = new TElXMLSigPolicyId();
        private readonly TElXMLSigPolicyHash _sigPolicyHash = new TElXMLSigPolicyHash();
        private readonly List<TElXMLAnyType> _sigPolicyQualifiers = new List<TElXMLAnyType>();

        public TElXMLSigPolicyId SigPolicyId
        {
            get { return _sigPolicyId; }
        }

        public TElXMLSigPolicyHash SigPolicyHash
        {
            get { return _sigPolicyHash; }
        }

        public List<TElXMLAnyType> SigPolicyQualifiers
        {
            get { return _sigPolicyQualifiers; }
        }
    }

    public class TElXMLSigningCertificate
    {
        internal readonly List<TElX509Certificate> Certificates = new List<TElX509Certificate>();

        public void AddCertificate(TElX509Certificate certificate, int xadesVersion)
        {
            Certificates.Add(certificate);
        }
    }

    public class TElXMLSignedSignatureProperties
    {
        private readonly TElXMLSigningCertificate _signingCertificate = new TElXMLSigningCertificate();

        public TElXMLSigningCertificate SigningCertificate
        {
            get { return _signingCertificate; }
        }
    }

    public class TElXMLSignedDataObjectProperties
    {
        private readonly List<TElXMLDataObjectFormat> _dataObjectFormats = new List<TElXMLDataObjectFormat>();

        public List<TElXMLDataObjectFormat> DataObjectFormats
        {
            get { return _dataObjectFormats; }
        }
    }

    public class TElXMLSignedProperties
    {
        private readonly TElXMLSignedSignatureProperties _signedSignatureProperties = new TElXMLSignedSignatureProperties();
        private readonly TElXMLSignedDataObjectProperties _signedDataObjectProperties = new TElXMLSignedDataObjectProperties();

        public TElXMLSignedSignatureProperties SignedSignatureProperties
        {
            get { return _signedSignatureProperties; }
        }

        public TElXMLSignedDataObjectProperties SignedDataObjectProperties
        {
            get { return _signedDataObjectProperties; }
        }
    }

    public class TElXMLQualifyingProperties
    {
        private readonly TElXMLSignedProperties _signedProperties = new TElXMLSignedProperties();

        public string XAdESPrefix { get; set; }

        public TElXMLSignedProperties SignedProperties
        {
            get { return _signedProperties; }
        }
    }

    /// <summary>
    /// XAdES namespaces and the writing of the QualifyingProperties element.
    /// </summary>
    internal static class XAdES
    {
        internal const string SignedPropertiesType = "http://uri.etsi.org/01903#SignedProperties";

        internal static string Namespace(int version)
        {
            switch (version)
            {
                case 1: return "http://uri.etsi.org/01903/v1.1.1#";
                case 2: return "http://uri.etsi.org/01903/v1.2.2#";
                default: return "http://uri.etsi.org/01903/v1.3.2#";
            }
        }

        internal static int Version(string namespaceURI)
        {
            switch (namespaceURI)
            {
                case "http://uri.etsi.org/01903/v1.1.1#": return 1;
                case "http://uri.etsi.org/01903/v1.2.2#": return 2;
                case "http://uri.etsi.org/01903/v1.3.2#": return 3;
                default: return 0;
            }
        }

        internal static XmlElement Build(XmlDocument doc, int version, string prefix, string target, string signedPropertiesId,
            DateTime signingTime, TElXMLQualifyingProperties properties, TElXMLSignaturePolicyId policy, TElXMLSignerRole signerRole, bool includeRole)
        {
            string ns = Namespace(version);
            Func<XmlNode, string, XmlElement> add = (parent, name) => (XmlElement)parent.AppendChild(doc.CreateElement(prefix, name, ns));
            Func<XmlNode, string, string, XmlElement> addText = (parent, name, text) =>
            {
                XmlElement e = add(parent, name);
                e.InnerText = text;
                return e;
            };
            Action<XmlNode, string, byte[]> addDigest = (parent, method, value) =>
            {
                XmlElement m = (XmlElement)parent.AppendChild(doc.CreateElement("ds", "DigestMethod", SignedXml.XmlDsigNamespaceUrl));
                m.SetAttribute("Algorithm", method);
                parent.AppendChild(doc.CreateElement("ds", "DigestValue", SignedXml.XmlDsigNamespaceUrl)).InnerText = Convert.ToBase64String(value);
            };
            Action<XmlElement, int> qualifier = (identifier, code) =>
            {
                if (code == 2) identifier.SetAttribute("Qualifier", "OIDAsURN");
                else if (code == 3) identifier.SetAttribute("Qualifier", "OIDAsURI");
            };

            XmlElement qualifying = doc.CreateElement(prefix, "QualifyingProperties", ns);
            qualifying.SetAttribute("Target", "#" + target);
            XmlElement signedProperties = add(qualifying, "SignedProperties");
            signedProperties.SetAttribute("Id", signedPropertiesId);
            XmlElement signatureProperties = add(signedProperties, "SignedSignatureProperties");
            addText(signatureProperties, "SigningTime", XmlConvert.ToString(signingTime, XmlDateTimeSerializationMode.Utc));

            XmlElement signingCertificate = add(signatureProperties, "SigningCertificate");
            foreach (TElX509Certificate certificate in properties.SignedProperties.SignedSignatureProperties.SigningCertificate.Certificates)
            {
                var cert = certificate.ToX509Certificate2(false);
                XmlElement certElement = add(signingCertificate, "Cert");
                using (var sha1 = SHA1.Create())
                    addDigest(add(certElement, "CertDigest"), SignedXml.XmlDsigSHA1Url, sha1.ComputeHash(cert.RawData));
                XmlElement issuerSerial = add(certElement, "IssuerSerial");
                issuerSerial.AppendChild(doc.CreateElement("ds", "X509IssuerName", SignedXml.XmlDsigNamespaceUrl)).InnerText = cert.Issuer;
                issuerSerial.AppendChild(doc.CreateElement("ds", "X509SerialNumber", SignedXml.XmlDsigNamespaceUrl)).InnerText = SerialNumber(cert);
            }

            XmlElement policyId = add(add(signatureProperties, "SignaturePolicyIdentifier"), "SignaturePolicyId");
            XmlElement sigPolicyId = add(policyId, "SigPolicyId");
            qualifier(addText(sigPolicyId, "Identifier", policy.SigPolicyId.Identifier ?? ""), policy.SigPolicyId.IdentifierQualifier);
            if (!string.IsNullOrEmpty(policy.SigPolicyId.Description))
                addText(sigPolicyId, "Description", policy.SigPolicyId.Description);
            addDigest(add(policyId, "SigPolicyHash"), policy.SigPolicyHash.DigestMethod, policy.SigPolicyHash.DigestValue ?? new byte[0]);
            if (policy.SigPolicyQualifiers.Count > 0)
            {
                XmlElement qualifiers = add(policyId, "SigPolicyQualifiers");
                foreach (TElXMLAnyType any in policy.SigPolicyQualifiers)
                {
                    XmlElement policyQualifier = add(qualifiers, "SigPolicyQualifier");
                    if (any.Value != null)
                        foreach (XmlNode child in any.Value.Element.ChildNodes)
                            policyQualifier.AppendChild(Import(doc, child, prefix, ns));
                }
            }

            if (includeRole && signerRole.ClaimedRoles.Roles.Count > 0)
            {
                XmlElement claimedRoles = add(add(signatureProperties, "SignerRole"), "ClaimedRoles");
                foreach (string role in signerRole.ClaimedRoles.Roles)
                    addText(claimedRoles, "ClaimedRole", role);
            }

            List<TElXMLDataObjectFormat> formats = properties.SignedProperties.SignedDataObjectProperties.DataObjectFormats;
            if (formats.Count > 0)
            {
                XmlElement dataObjectProperties = add(signedProperties, "SignedDataObjectProperties");
                foreach (TElXMLDataObjectFormat format in formats)
                {
                    XmlElement formatElement = add(dataObjectProperties, "DataObjectFormat");
                    formatElement.SetAttribute("ObjectReference", format.ObjectReference);
                    if (!string.IsNullOrEmpty(format.Description))
                        addText(formatElement, "Description", format.Description);
                    if (!string.IsNullOrEmpty(format.ObjectIdentifier.Identifier))
                    {
                        XmlElement objectIdentifier = add(formatElement, "ObjectIdentifier");
                        qualifier(addText(objectIdentifier, "Identifier", format.ObjectIdentifier.Identifier), format.ObjectIdentifier.IdentifierQualifier);
                        if (!string.IsNullOrEmpty(format.ObjectIdentifier.Description))
                            addText(objectIdentifier, "Description", format.ObjectIdentifier.Description);
                    }
                    if (!string.IsNullOrEmpty(format.MimeType))
                        addText(formatElement, "MimeType", format.MimeType);
                    if (!string.IsNullOrEmpty(format.Encoding))
                        addText(formatElement, "Encoding", format.Encoding);
                }
            }
            return qualifying;
        }

        // The serial number in decimal, as XML-DSig writes it.
        private static string SerialNumber(System.Security.Cryptography.X509Certificates.X509Certificate2 cert)
        {
            byte[] bigEndian = cert.GetSerialNumber();
            byte[] positive = new byte[bigEndian.Length + 1];
            Array.Copy(bigEndian, positive, bigEndian.Length);
            return new System.Numerics.BigInteger(positive).ToString();
        }

        // Copies caller-made content, giving XAdES names to elements written with the XAdES prefix
        // but no namespace.
        private static XmlNode Import(XmlDocument doc, XmlNode node, string prefix, string ns)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
                return doc.ImportNode(node, true);
            if (element.NamespaceURI.Length > 0 || element.Prefix != prefix)
                return doc.ImportNode(element, true);
            XmlElement copy = doc.CreateElement(prefix, element.LocalName, ns);
            foreach (XmlAttribute attribute in element.Attributes)
                copy.SetAttribute(attribute.Name, attribute.Value);
            foreach (XmlNode child in element.ChildNodes)
                copy.AppendChild(Import(doc, child, prefix, ns));
            return copy;
        }
    }
}
