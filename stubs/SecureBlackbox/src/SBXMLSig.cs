// Stand-in for the SecureBlackbox library (commercial, not on NuGet): the XML-DSig signer and
// verifier of its SBXMLSig unit, built on System.Security.Cryptography.Xml.SignedXml.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using SBX509;
using SBXMLAdESIntf;
using SBXMLCore;
using SBXMLSec;

namespace SBXMLSig
{
    public class TElXMLSignatureValue
    {
        public string ID { get; set; }
    }

    public class TElXMLKeyInfo
    {
        public string ID { get; set; }
    }

    /// <summary>
    /// The signature made by GenerateSignature; the ids set on it are written by Save.
    /// </summary>
    public class TElXMLSignature
    {
        private readonly TElXMLKeyInfo _keyInfo = new TElXMLKeyInfo();
        private readonly TElXMLSignatureValue _signatureValue = new TElXMLSignatureValue();

        internal TElXMLSignature()
        {
            ID = "Signature-" + Guid.NewGuid().ToString();
        }

        internal string ID { get; private set; }

        public TElXMLKeyInfo KeyInfo
        {
            get { return _keyInfo; }
        }

        public TElXMLSignatureValue SignatureValue
        {
            get { return _signatureValue; }
        }
    }

    /// <summary>
    /// A SignedXml that also finds the elements of the signature being made (its KeyInfo and its
    /// XAdES properties), placed under copies of the ancestors the signature will have, so that
    /// they are canonicalized as they will be read.
    /// </summary>
    internal class ContextSignedXml : SignedXml
    {
        internal XmlElement Detached;

        internal ContextSignedXml(XmlElement context) : base(context)
        {
        }

        public override XmlElement GetIdElement(XmlDocument document, string idValue)
        {
            XmlElement element = base.GetIdElement(document, idValue);
            if (element != null || Detached == null)
                return element;
            foreach (XmlElement candidate in Detached.GetElementsByTagName("*"))
                if (candidate.GetAttribute("Id") == idValue)
                    return candidate;
            return null;
        }
    }

    internal static class Methods
    {
        internal static string SignatureMethodToURI(int signatureMethod)
        {
            switch (signatureMethod)
            {
                case 2: return SignedXml.XmlDsigRSASHA1Url;
                case 3: return "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
                case 4: return "http://www.w3.org/2001/04/xmldsig-more#rsa-sha384";
                case 5: return "http://www.w3.org/2001/04/xmldsig-more#rsa-sha512";
                default: throw new NotSupportedException(string.Format("Signature method {0} is not supported.", signatureMethod));
            }
        }
    }

    /// <summary>
    /// Makes an enveloped XML-DSig signature (SignatureType 4, canonicalization 1 = C14N) with
    /// the RSA key of KeyData's certificate, and with XAdES properties when XAdESProcessor is set.
    /// Digests and signature value are computed in Save, once every id is known.
    /// </summary>
    public class TElXMLSigner : IDisposable
    {
        public TElXMLReferenceList References { get; set; }
        public int SignatureMethod { get; set; }
        public int SignatureType { get; set; }
        public int CanonicalizationMethod { get; set; }
        public bool IncludeKey { get; set; }
        public TElXAdESSigner XAdESProcessor { get; set; }
        public TElXMLKeyInfoData KeyData { get; set; }

        /// <summary>
        /// Null until GenerateSignature.
        /// </summary>
        public TElXMLSignature Signature { get; private set; }

        /// <summary>
        /// Digests are taken in Save, when the ids that references point at are all set, so there
        /// is nothing to update before.
        /// </summary>
        public void UpdateReferencesDigest()
        {
        }

        public void GenerateSignature()
        {
            TElXMLKeyInfoX509Data keyData = KeyData as TElXMLKeyInfoX509Data;
            if (keyData == null || keyData.Certificate == null || !keyData.Certificate.PrivateKeyExists)
                throw new InvalidOperationException("No signing certificate with a private key.");
            if (SignatureType != 4)
                throw new NotSupportedException(string.Format("Signature type {0} is not supported.", SignatureType));
            if (CanonicalizationMethod != 1)
                throw new NotSupportedException(string.Format("Canonicalization method {0} is not supported.", CanonicalizationMethod));
            Methods.SignatureMethodToURI(SignatureMethod);
            Signature = new TElXMLSignature();
        }

        /// <summary>
        /// Signs and writes the Signature element as the last child of the given element.
        /// </summary>
        public void Save(ref TElXMLDOMNode node)
        {
            if (Signature == null)
                throw new InvalidOperationException("The signature was not generated.");
            XmlElement parent = (XmlElement)node.Node;
            TElXMLKeyInfoX509Data keyData = (TElXMLKeyInfoX509Data)KeyData;
            X509Certificate2 certificate = keyData.Certificate.ToX509Certificate2(true);

            // Copies of the ancestors, then the signature's own elements beneath them.
            var scratch = new XmlDocument { PreserveWhitespace = true };
            var ancestors = new Stack<XmlElement>();
            for (XmlNode ancestor = parent; ancestor is XmlElement; ancestor = ancestor.ParentNode)
                ancestors.Push((XmlElement)ancestor);
            XmlNode holder = scratch;
            foreach (XmlElement ancestor in ancestors)
                holder = holder.AppendChild(scratch.ImportNode(ancestor, false));
            XmlElement detached = (XmlElement)holder.AppendChild(scratch.CreateElement("Signature", SignedXml.XmlDsigNamespaceUrl));

            var signedXml = new ContextSignedXml(parent) { Detached = detached };
            signedXml.SigningKey = certificate.GetRSAPrivateKey();
            signedXml.Signature.Id = Signature.ID;
            signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigC14NTransformUrl;
            signedXml.SignedInfo.SignatureMethod = Methods.SignatureMethodToURI(SignatureMethod);

            if (IncludeKey)
            {
                var keyInfo = new KeyInfo { Id = Signature.KeyInfo.ID };
                if ((keyData.IncludeDataParams & 8) == 8)
                    keyInfo.AddClause(new KeyInfoX509Data(certificate));
                if (keyData.IncludeKeyValue)
                    keyInfo.AddClause(new RSAKeyValue(certificate.GetRSAPublicKey()));
                signedXml.KeyInfo = keyInfo;
                detached.AppendChild(scratch.ImportNode(keyInfo.GetXml(), true));
            }

            string digestMethod = SignedXml.XmlDsigSHA1Url;
            if (References != null)
            {
                foreach (TElXMLReference item in References.References)
                {
                    var reference = new Reference(item.URI ?? "") { DigestMethod = SBXMLSec.__Global.DigestMethodToURI(item.DigestMethod) };
                    if (!string.IsNullOrEmpty(item.ID))
                        reference.Id = item.ID;
                    foreach (SBXMLTransform.TElXMLTransform transform in item.TransformChain.Transforms)
                        reference.AddTransform(transform.Create());
                    signedXml.AddReference(reference);
                    digestMethod = reference.DigestMethod;
                }
            }

            if (XAdESProcessor != null)
            {
                string signedPropertiesId = "SignedProperties-" + Signature.ID;
                XmlElement wrapper = scratch.CreateElement("Object", SignedXml.XmlDsigNamespaceUrl);
                wrapper.AppendChild(XAdESProcessor.Build(scratch, Signature.ID, signedPropertiesId));
                var dataObject = new DataObject { Data = wrapper.ChildNodes };
                signedXml.AddObject(dataObject);
                detached.AppendChild(scratch.ImportNode(dataObject.GetXml(), true));
                signedXml.AddReference(new Reference("#" + signedPropertiesId) { Type = SBXMLAdES.XAdES.SignedPropertiesType, DigestMethod = digestMethod });
            }

            signedXml.ComputeSignature();
            XmlElement signature = signedXml.GetXml();
            if (!string.IsNullOrEmpty(Signature.SignatureValue.ID))
                ((XmlElement)signature.GetElementsByTagName("SignatureValue", SignedXml.XmlDsigNamespaceUrl)[0]).SetAttribute("Id", Signature.SignatureValue.ID);
            parent.AppendChild(parent.OwnerDocument.ImportNode(signature, true));
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Reads the first XML-DSig signature under an element and checks it.
    /// </summary>
    public class TElXMLVerifier : IDisposable
    {
        private XmlElement _signature;
        private SignedXml _signedXml;

        public TElXAdESVerifier XAdESProcessor { get; set; }

        /// <summary>
        /// The first certificate of the signature's KeyInfo, or null.
        /// </summary>
        public TElX509Certificate SignerCertificate { get; private set; }

        public TElXMLKeyInfoData SignerKeyData { get; private set; }

        public void Load(TElXMLDOMElement element)
        {
            XmlElement root = element.Element;
            _signature = root.LocalName == "Signature" && root.NamespaceURI == SignedXml.XmlDsigNamespaceUrl
                ? root
                : (XmlElement)root.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
            if (_signature == null)
                throw new InvalidOperationException("The document holds no signature.");

            _signedXml = new SignedXml(root.OwnerDocument);
            _signedXml.LoadXml(_signature);

            var keyData = new TElXMLKeyInfoX509Data(true);
            foreach (KeyInfoClause clause in _signedXml.KeyInfo)
            {
                KeyInfoX509Data x509Data = clause as KeyInfoX509Data;
                if (x509Data == null || x509Data.Certificates == null)
                    continue;
                foreach (X509Certificate certificate in x509Data.Certificates)
                {
                    var item = new TElX509Certificate();
                    item.FromX509Certificate2(new X509Certificate2(certificate));
                    keyData.CertStorage.Certificates.Add(item);
                }
            }
            SignerCertificate = keyData.CertStorage.Certificates.Count > 0 ? keyData.CertStorage.Certificates[0] : null;
            keyData.Certificate = SignerCertificate;
            SignerKeyData = keyData;

            if (XAdESProcessor != null)
                XAdESProcessor.Load(_signature);
        }

        private AsymmetricAlgorithm PublicKey
        {
            get
            {
                if (SignerCertificate != null)
                    return SignerCertificate.ToX509Certificate2(false).GetRSAPublicKey();
                foreach (KeyInfoClause clause in _signedXml.KeyInfo)
                    if (clause is RSAKeyValue)
                        return ((RSAKeyValue)clause).Key;
                return null;
            }
        }

        /// <summary>
        /// Checks the signature value over the canonical SignedInfo, read with the namespaces in
        /// scope where the signature stands.
        /// </summary>
        public bool ValidateSignature()
        {
            AsymmetricAlgorithm key = PublicKey;
            if (key == null)
                return false;

            XmlElement signedInfo = (XmlElement)_signature.GetElementsByTagName("SignedInfo", SignedXml.XmlDsigNamespaceUrl)[0];
            var canonical = new XmlDocument { PreserveWhitespace = true };
            XmlElement copy = (XmlElement)canonical.AppendChild(canonical.ImportNode(signedInfo, true));
            for (XmlNode ancestor = signedInfo.ParentNode; ancestor is XmlElement; ancestor = ancestor.ParentNode)
                foreach (XmlAttribute attribute in ancestor.Attributes)
                    if ((attribute.Name == "xmlns" || attribute.Prefix == "xmlns" || attribute.Prefix == "xml") && !copy.HasAttribute(attribute.Name))
                        copy.SetAttributeNode((XmlAttribute)canonical.ImportNode(attribute, true));

            var description = CryptoConfig.CreateFromName(_signedXml.SignedInfo.SignatureMethod) as SignatureDescription;
            if (description == null)
                throw new NotSupportedException(string.Format("Signature method {0} is not supported.", _signedXml.SignedInfo.SignatureMethod));
            Transform c14n = _signedXml.SignedInfo.CanonicalizationMethodObject;
            c14n.LoadInput(canonical);
            byte[] digest = c14n.GetDigestedOutput(description.CreateDigest());
            return description.CreateDeformatter(key).VerifySignature(digest, _signedXml.SignatureValue);
        }

        /// <summary>
        /// Checks the digest of every reference. SignedXml checks the SignedInfo first, so this is
        /// only meaningful after ValidateSignature has passed.
        /// </summary>
        public bool ValidateReferences()
        {
            AsymmetricAlgorithm key = PublicKey;
            return key != null && _signedXml.CheckSignature(key);
        }

        public void Dispose()
        {
        }
    }
}
