// Stand-in for the SecureBlackbox library (commercial, not on NuGet): the XML-DSig references,
// transforms and key info of its SBXMLSec and SBXMLTransform units.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.Xml;
using SBX509;

namespace SBXMLSec
{
    public static class __Global
    {
        /// <summary>
        /// The XML-DSig URI of a digest method code: 1 SHA-1, 3 SHA-256, 4 SHA-384, 5 SHA-512.
        /// </summary>
        public static string DigestMethodToURI(int digestMethod)
        {
            switch (digestMethod)
            {
                case 1: return SignedXml.XmlDsigSHA1Url;
                case 3: return "http://www.w3.org/2001/04/xmlenc#sha256";
                case 4: return "http://www.w3.org/2001/04/xmldsig-more#sha384";
                case 5: return "http://www.w3.org/2001/04/xmlenc#sha512";
                default: throw new NotSupportedException(string.Format("Digest method {0} is not supported.", digestMethod));
            }
        }
    }

    public class TElXMLTransformChain
    {
        internal readonly List<SBXMLTransform.TElXMLTransform> Transforms = new List<SBXMLTransform.TElXMLTransform>();

        public void Add(SBXMLTransform.TElXMLTransform transform)
        {
            Transforms.Add(transform);
        }
    }

    /// <summary>
    /// One reference of a signature; its digest is taken when the signature is saved.
    /// </summary>
    public class TElXMLReference : IDisposable
    {
        private readonly TElXMLTransformChain _transformChain = new TElXMLTransformChain();

        public int DigestMethod { get; set; }
        public SBXMLCore.TElXMLDOMNode URINode { get; set; }
        public string URI { get; set; }
        public string ID { get; set; }

        public TElXMLTransformChain TransformChain
        {
            get { return _transformChain; }
        }

        public void Dispose()
        {
        }
    }

    public class TElXMLReferenceList : IDisposable
    {
        internal readonly List<TElXMLReference> References = new List<TElXMLReference>();

        public void Add(TElXMLReference reference)
        {
            References.Add(reference);
        }

        public void Dispose()
        {
        }
    }

    public abstract class TElXMLKeyInfoData : IDisposable
    {
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The signer's certificate in the signature's KeyInfo. IncludeDataParams bit 8 writes the
    /// certificate itself; IncludeKeyValue also writes its public key.
    /// </summary>
    public class TElXMLKeyInfoX509Data : TElXMLKeyInfoData
    {
        private readonly TElX509CertificateStorage _certStorage = new TElX509CertificateStorage();

        public TElXMLKeyInfoX509Data(bool ownCertificate)
        {
        }

        public bool IncludeKeyValue { get; set; }
        public TElX509Certificate Certificate { get; set; }
        public int IncludeDataParams { get; set; }

        /// <summary>
        /// Every certificate the signature's KeyInfo carries.
        /// </summary>
        public TElX509CertificateStorage CertStorage
        {
            get { return _certStorage; }
        }
    }

    public class TElXMLKeyInfoPGPData : TElXMLKeyInfoData
    {
    }
}

namespace SBXMLTransform
{
    public abstract class TElXMLTransform
    {
        internal abstract System.Security.Cryptography.Xml.Transform Create();
    }

    public class TElXMLEnvelopedSignatureTransform : TElXMLTransform
    {
        internal override System.Security.Cryptography.Xml.Transform Create()
        {
            return new XmlDsigEnvelopedSignatureTransform();
        }
    }
}
