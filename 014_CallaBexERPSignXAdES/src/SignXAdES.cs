/*
 * Signs XML files with an enveloped XAdES signature made from an X.509 certificate, and checks
 * such signatures, for COM callers. A caller sets the properties first: input and output paths,
 * where the certificate comes from, the policy fields, the XAdES version and the algorithm. It
 * then calls Signature(), Validate() or ValidateExt(). Each of these first runs an Initialize*
 * method that fills in defaults, splits pipe-separated input paths and derives output names,
 * writing the results back into the same fields. Signing goes through SignFile and checking goes
 * through ValidateSignFile. Results come back through ErrorDescription and InfoDescription and a
 * boolean or result object, so exceptions do not escape the public methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using SBHTTPCertRetriever;
using SBHTTPCRL;
using SBHTTPOCSPClient;
using System.Runtime.InteropServices;
using SBX509;
using SBXMLAdES;
using SBXMLAdESIntf;
 
namespace CallaBex.ERP.SignXAdES
{
    /// <summary>
    /// ClassInterfaceType.None stops .NET from generating a class interface, so COM clients created
    /// through this ProgId reach the members only through ISignXAdES. A change to the public
    /// members must therefore be matched in that interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ISignXAdES))]
    [ComVisible(true)]
    [ProgId("CallaBex_ERP_SignXAdES.SignXAdES")]
    [Guid("1837D971-9A1D-402A-BC76-D0BB3782C26D")]
    public class SignXAdES : ISignXAdES
    {
        #region Enums
        /// <summary>
        /// Short codes that are passed unchanged to TElXMLSigner.SignatureMethod. The numbering has
        /// gaps and is not in order, so a new member must use the library's own code and not the
        /// next free number.
        /// </summary>
        public enum SignatureMethod : short
        {
            xsmRSA_PSS_Whirlpool_MGF1 = 27,
            xsmRSA_PSS_SHA512_MGF1 = 25,
            xsmRSA_SHA256 = 3,
            xsmRSA_SHA1 = 2,
            xsmRSA_MD5 = 1,
            xsmRSA_PSS_RIPEMD160_MGF1 = 26,
            xsmRSA_SHA384 = 4,
            xsmRSA_SHA512 = 5,
            xsmRSA_RIPEMD160 = 6,
            xsmRSA_PSS_SHA256_MGF1 = 23,
            xsmRSA_PSS_SHA224_MGF1 = 22,
            xsmRSA_PSS_SHA1_MGF1 = 21,
            xsmRSA_PSS_MD5_MGF1 = 20,
            xsmRSA_PSS = 19,
            xsmRSA_PSS_SHA384_MGF1 = 24,
            xsmRSA_Whirlpool = 11,
            xsmRSA_SHA224 = 10
        };
        #endregion

        #region Constants
        /// <summary>
        /// XAdES version codes given to the XAdES processor and read back from the verifier. Zero
        /// is not among them and means "not set yet"; both Initialize* methods turn it into
        /// XADES_VERSION_1_3_2.
        /// </summary>
        private const short XADES_VERSION_1_1_1 = 1;
        private const short XADES_VERSION_1_2_2 = 2;
        private const short XADES_VERSION_1_3_2 = 3;
        private const short XADES_VERSION_1_4_1 = 4;
        /// <summary>
        /// Digest codes given to the library. SHA256 is 3 and not 2, so they cannot be derived from
        /// the order of the constants.
        /// </summary>
        private const short DIGEST_METHOD_SHA1 = 1;
        private const short DIGEST_METHOD_SHA256 = 3;
        /// <summary>
        /// Tells the library how the policy or object identifier should be qualified. SignFile
        /// picks one of these from the identifier's scheme.
        /// </summary>
        private const short QUALIFIER_OID = 1;
        private const short QUALIFIER_OID_AS_URN = 2;
        private const short QUALIFIER_OID_AS_URL = 3;
        /// <summary>
        /// Signature type, canonicalization, included-property and key-data flags passed as raw
        /// codes to the signer and to TElXMLKeyInfoX509Data.
        /// </summary>
        private const short SIGNATURE_TYPE_ENVELOPED = 4;
        private const short CANONICALIZATION_C14N = 1;
        private const short INCLUDED_SIGNER_ROLE = 1;
        private const short INCLUDE_DATA_CERTIFICATE = 8;
        #endregion

        #region Fields
        /// <summary>
        /// May hold a single path or several paths joined with '|'. The Initialize* methods split
        /// the joined form into _inputFileNames.
        /// </summary>
        private string _inputFileName;
        private string[] _inputFileNames;
        private string _outputFileName;
        private string[] _outputFileNames;
        /// <summary>
        /// When true, the certificate always comes from a selection dialog, and the name,
        /// thumbprint and file settings are ignored.
        /// </summary>
        private bool _selectCertificate;
        /// <summary>
        /// Both messages are cleared at the start of every operation and then filled by the code
        /// along the way. In multi-file runs, SetValue appends to them, so they can hold several
        /// lines.
        /// </summary>
        private string _errorDescription = string.Empty;
        private string _infoDescription = string.Empty;
        private string _certificateName = string.Empty;
        private string _certificateThumbprint = string.Empty;
        private string _certificateFileName = string.Empty;
        private string _certificatePassword = string.Empty;
        /// <summary>
        /// One of the store keys that GetCertificate understands: "MY", "SPC" or "ROOT". Any other
        /// value falls back to the current user's personal store.
        /// </summary>
        private string _certificateStore = "MY";
        /// <summary>
        /// Stays 0 until XAdESVersion is set or an Initialize* method applies the 1.3.2 default.
        /// </summary>
        private short _xadesVersion;
        private string _sigPolicyId_Identifier;
        private string _sigPolicyId_Description;
        private string _claimed_Role;
        private string _sigPolicyHash_DigestValue;
        private string _charset = string.Empty;
        /// <summary>
        /// Not set by callers. Both Initialize* methods recompute it on every call from InputFile
        /// and InputFiles, and Signature/Validate use it to choose a loop or a single file.
        /// </summary>
        private bool _multipleFiles;
        /// <summary>
        /// When false, ValidateSignFile skips checking the signer certificate's chain and
        /// revocation status and accepts any signer certificate it finds.
        /// </summary>
        private bool _validateCA = true;
        /// <summary>
        /// Name of the element that will receive the signature. When it is empty or not found, the
        /// document root is used.
        /// </summary>
        private string _signatureNode = string.Empty;
        /// <summary>
        /// Defaults are RSA-SHA1 (2) for the signature and SHA1 (1) for the policy-hash digest.
        /// Setting SignatureAlgorithm replaces both together.
        /// </summary>
        private short _signatureMethod = (short)SignatureMethod.xsmRSA_SHA1;
        private short _digestMethod = DIGEST_METHOD_SHA1;
        /// <summary>
        /// Kept in a field so that the finalizer can dispose of it. Every dialog call replaces the
        /// previous form without disposing of it first.
        /// </summary>
        private SelWinCertForm frmSelWinCert;
        /// <summary>
        /// A single string of one or more SPURI values joined with '|'. InitializeSignValues splits
        /// it into _sigPolicyQualifierSPURIs, but only when that array is still empty.
        /// </summary>
        private string _sigPolicyQualifierSPURI;
        private string[] _sigPolicyQualifierSPURIs;
        /// <summary>
        /// Switches signing to a second profile. It leaves out the claimed signer role, forces a
        /// fixed policy hash, policy identifier and object identifier, adds a DataObjectFormat, and
        /// makes UTF-8 the default charset.
        /// </summary>
        private bool _isVerifactu;
        /// <summary>
        /// Used only when _isVerifactu is set, and in that case InitializeSignValues overwrites it.
        /// SignFile reads its first four characters to choose the qualifier.
        /// </summary>
        private string _signedDataObjectIdentifier = "";
        #endregion

        #region Constructors
        /// <summary>
        /// Every instance sets the library license key and registers the HTTP retriever factories
        /// for CRLs, OCSP responses and certificates. This happens before any signer or certificate
        /// validator is created, and the validator later runs with online revocation checks.
        /// </summary>
        public SignXAdES()
        {
            try
            {
                SBUtils.__Global.SetLicenseKey("<SECUREBLACKBOX_LICENSE_KEY>");
                SBHTTPCRL.__Global.RegisterHTTPCRLRetrieverFactory();
                SBHTTPOCSPClient.__Global.RegisterHTTPOCSPClientFactory();
                SBHTTPCertRetriever.__Global.RegisterHTTPCertificateRetrieverFactory();
            }
            catch (Exception ex)
            {
                // A new exception is thrown that carries only the message of the original one, so
                // a COM caller sees creation fail with that text.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Disposes of the last selection dialog, if one was created, when the object is collected.
        /// </summary>
        ~SignXAdES()
        {
            if (frmSelWinCert != null)
            {
                frmSelWinCert.Dispose();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Either one path or several joined with '|'. When it is empty, InputFiles is used
        /// instead.
        /// </summary>
        public string InputFile
        {
            get { return _inputFileName; }
            set { _inputFileName = value; }
        }

        /// <summary>
        /// Read only when InputFile is empty. Splitting a pipe-joined InputFile also overwrites
        /// this array.
        /// </summary>
        public string[] InputFiles
        {
            get { return _inputFileNames; }
            set { _inputFileNames = value; }
        }

        /// <summary>
        /// When left empty, the Initialize* methods derive a name and store it here. The derived
        /// name therefore stays in place for later calls on the same object unless the caller
        /// resets it.
        /// </summary>
        public string OutputFile
        {
            get { return _outputFileName; }
            set { _outputFileName = value; }
        }

        /// <summary>
        /// When null or empty in a multi-file run, one derived name is created for each input.
        /// Otherwise its entries are paired with the inputs by index.
        /// </summary>
        public string[] OutputFiles
        {
            get { return _outputFileNames; }
            set { _outputFileNames = value; }
        }

        /// <summary>
        /// Read-only. Holds the most recent failure text or texts and is reset at the start of
        /// Signature, Validate and ValidateExt.
        /// </summary>
        public string ErrorDescription
        {
            get { return _errorDescription; }
        }

        public string InfoDescription
        {
            get { return _infoDescription; }
        }

        /// <summary>
        /// When true, Signature() shows the store dialog and ignores CertificateName,
        /// CertificateThumbprint and CertificateFileName.
        /// </summary>
        public bool SelectCertificate
        {
            get { return _selectCertificate; }
            set { _selectCertificate = value; }
        }

        /// <summary>
        /// Defaults to true, which makes validation also check the signer certificate's chain and
        /// revocation status.
        /// </summary>
        public bool ValidateCA
        {
            get { return _validateCA; }
            set { _validateCA = value; }
        }

        /// <summary>
        /// Subject name searched for in the store chosen by CertificateStore. It takes priority
        /// over CertificateFileName when both are set.
        /// </summary>
        public string CertificateName
        {
            get { return _certificateName; }
            set { _certificateName = value; }
        }

        /// <summary>
        /// Optional. When set, it chooses among several store certificates that match
        /// CertificateName; the comparison ignores case.
        /// </summary>
        public string CertificateThumbprint
        {
            get { return _certificateThumbprint; }
            set { _certificateThumbprint = value; }
        }

        /// <summary>
        /// Path of a certificate file with a private key. It is used only when SelectCertificate is
        /// false and CertificateName is empty.
        /// </summary>
        public string CertificateFileName
        {
            get { return _certificateFileName; }
            set { _certificateFileName = value; }
        }

        /// <summary>
        /// Password used together with CertificateFileName to open the file.
        /// </summary>
        public string CertificatePassword
        {
            get { return _certificatePassword; }
            set { _certificatePassword = value; }
        }

        public string SigPolicyId_Description
        {
            get { return _sigPolicyId_Description; }
            set { _sigPolicyId_Description = value; }
        }
        /// <summary>
        /// Its leading "urn:" (checked without regard to case) decides the qualifier SignFile
        /// writes. InitializeSignValues replaces it when IsVerifactu is set, and fills a default
        /// when it is empty.
        /// </summary>
        public string SigPolicyId_Identifier
        {
            get { return _sigPolicyId_Identifier; }
            set { _sigPolicyId_Identifier = value; }
        }
        public string Claimed_Role
        {
            get { return _claimed_Role; }
            set { _claimed_Role = value; }
        }
        /// <summary>
        /// Base64 text that SignFile decodes into the SigPolicyHash digest bytes. A default is
        /// filled when it is empty, and it is replaced when IsVerifactu is set.
        /// </summary>
        public string SigPolicyHash_DigestValue
        {
            get { return _sigPolicyHash_DigestValue; }
            set { _sigPolicyHash_DigestValue = value; }
        }
        /// <summary>
        /// Encoding used both to load the input XML and to save the signed output. When empty, it
        /// becomes "UTF-8" with IsVerifactu and "ISO-8859-1" without it.
        /// </summary>
        public string Charset
        {
            get { return _charset; }
            set { _charset = value; }
        }
        /// <summary>
        /// Must be set before Signature() is called, because InitializeSignValues and SignFile both
        /// branch on it.
        /// </summary>
        public bool IsVerifactu
        {
            get { return _isVerifactu; }
            set { _isVerifactu = value; }
        }
        /// <summary>
        /// Ignored unless IsVerifactu is set, and in that case InitializeSignValues overwrites it
        /// before signing.
        /// </summary>
        public string SignedDataObjectIdentifier
        {
            get { return _signedDataObjectIdentifier; }
            set { _signedDataObjectIdentifier = value; }
        }
        #endregion

        #region Propiedades con valores predeterminados

        /// <summary>
        /// Maps between the version string a caller sees and the short code given to the library.
        /// </summary>
        public string XAdESVersion
        {
            get
            {
                switch (_xadesVersion)
                {
                    case XADES_VERSION_1_1_1: return "1.1.1";
                    case XADES_VERSION_1_2_2: return "1.2.2";
                    case XADES_VERSION_1_4_1: return "1.4.1";
                    // Code 3 and the unset value 0 both read back as "1.3.2 / EPES". Writing that
                    // string back ends in the default branch and stores code 3, so a get/set round
                    // trip keeps the value.
                    default: return "1.3.2 / EPES";
                }
            }
            set
            {
                switch (value)
                {
                    case "1.1.1":
                        _xadesVersion = XADES_VERSION_1_1_1;
                        break;
                    case "1.2.2":
                        _xadesVersion = XADES_VERSION_1_2_2;
                        break;
                    case "1.4.1":
                        _xadesVersion = XADES_VERSION_1_4_1;
                        break;
                    // "EPES" and "1.3.2" both select the 1.3.2 code. Any unknown string does the
                    // same.
                    case "EPES":
                        _xadesVersion = XADES_VERSION_1_3_2;
                        break;
                    case "1.3.2":
                    default:
                        _xadesVersion = XADES_VERSION_1_3_2;
                        break;
                }

            }
        }
        /// <summary>
        /// Maps between algorithm names and SignatureMethod codes. The setter also derives the
        /// digest code used for the policy hash.
        /// </summary>
        public string SignatureAlgorithm
        {
            get
            {
                switch (_signatureMethod)
                {
                    case (short)SignatureMethod.xsmRSA_PSS_Whirlpool_MGF1: return "PSS_Whirlpool_MGF1";
                    case (short)SignatureMethod.xsmRSA_PSS_SHA512_MGF1: return "PSS_SHA512_MGF1";
                    case (short)SignatureMethod.xsmRSA_SHA256: return "SHA256";
                    case (short)SignatureMethod.xsmRSA_SHA1: return "SHA1";
                    case (short)SignatureMethod.xsmRSA_MD5: return "MD5";
                    case (short)SignatureMethod.xsmRSA_SHA384: return "SHA384";
                    case (short)SignatureMethod.xsmRSA_SHA512: return "SHA512";
                    case (short)SignatureMethod.xsmRSA_RIPEMD160: return "RIPEMD160";
                    case (short)SignatureMethod.xsmRSA_PSS_SHA256_MGF1: return "PSS_SHA256_MGF1";
                    case (short)SignatureMethod.xsmRSA_PSS_SHA224_MGF1: return "PSS_SHA224_MGF1";
                    case (short)SignatureMethod.xsmRSA_PSS_SHA1_MGF1: return "PSS_SHA1_MGF1";
                    case (short)SignatureMethod.xsmRSA_PSS_MD5_MGF1: return "PSS_MD5_MGF1";
                    case (short)SignatureMethod.xsmRSA_PSS: return "PSS";
                    case (short)SignatureMethod.xsmRSA_PSS_SHA384_MGF1: return "PSS_SHA384_MGF1";
                    case (short)SignatureMethod.xsmRSA_Whirlpool: return "Whirlpool";
                    case (short)SignatureMethod.xsmRSA_SHA224: return "SHA224";
                    // Codes without a case, including values outside the enum, are reported as
                    // "SHA1".
                    default: return "SHA1";
                }
            }
            // Only "SHA256" and "SHA1" set an explicit digest code. For every other name the
            // signature-method number itself is copied into _digestMethod. For example, "SHA512"
            // stores 5 as the signature method and 5 as the digest code.
            set
            {
                var digestMethod = -1;
                switch (value)
                {
                    case "PSS_Whirlpool_MGF1":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_PSS_Whirlpool_MGF1;
                        break;
                    case "PSS_SHA512_MGF1":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_PSS_SHA512_MGF1;
                        break;
                    case "SHA256":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_SHA256;
                        digestMethod = DIGEST_METHOD_SHA256;
                        break;
                    case "SHA1":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_SHA1;
                        digestMethod = DIGEST_METHOD_SHA1;
                        break;
                    case "MD5":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_MD5;
                        break;
                    case "SHA384":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_SHA384;
                        break;
                    case "SHA512":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_SHA512;
                        break;
                    case "RIPEMD160":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_RIPEMD160;
                        break;
                    case "PSS_SHA256_MGF1":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_PSS_SHA256_MGF1;
                        break;
                    case "PSS_SHA224_MGF1":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_PSS_SHA224_MGF1;
                        break;
                    case "PSS_SHA1_MGF1":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_PSS_SHA1_MGF1;
                        break;
                    case "PSS_MD5_MGF1":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_PSS_MD5_MGF1;
                        break;
                    case "PSS":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_PSS;
                        break;
                    case "PSS_SHA384_MGF1":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_PSS_SHA384_MGF1;
                        break;
                    case "Whirlpool":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_Whirlpool;
                        break;
                    case "SHA224":
                        _signatureMethod = (short)SignatureMethod.xsmRSA_SHA224;
                        break;
                    // An unrecognised name selects PSS_Whirlpool_MGF1 (27), not the SHA1 default
                    // that the getter reports for unknown codes.
                    default:
                        _signatureMethod = (short)SignatureMethod.xsmRSA_PSS_Whirlpool_MGF1;
                        break;
                }
                // A value of -1 here means the chosen case set no explicit digest code, so the
                // signature-method number is used instead.
                if (digestMethod < 0)
                {
                    digestMethod = _signatureMethod;
                }
                _digestMethod = (short)digestMethod;
            }
        }
        /// <summary>
        /// Key read by GetCertificate and handed to the selection dialog. "MY", "SPC" and "ROOT"
        /// are mapped; anything else is treated like "MY".
        /// </summary>
        public string CertificateStore
        {
            get { return _certificateStore; }
            set { _certificateStore = value; }
        }
        /// <summary>
        /// Pipe-separated SPURI values. InitializeSignValues splits this string only when
        /// SigPolicyQualifierSPURIs is still empty.
        /// </summary>
        public string SigPolicyQualifierSPURI
        {
            get { return _sigPolicyQualifierSPURI; }
            set { _sigPolicyQualifierSPURI = value; }
        }
        /// <summary>
        /// Each entry becomes its own SigPolicyQualifiers element in SignFile. When set by the
        /// caller, it takes precedence over SigPolicyQualifierSPURI.
        /// </summary>
        public string[] SigPolicyQualifierSPURIs
        {
            get { return _sigPolicyQualifierSPURIs; }
            set { _sigPolicyQualifierSPURIs = value; }
        }
        /// <summary>
        /// Element name searched in the loaded document to hold the signature. Lookup failures fall
        /// back to the document root.
        /// </summary>
        public string SignatureNode
        {
            get { return _signatureNode; }
            set { _signatureNode = value; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Entry point for signing. It validates and defaults the settings, obtains one
        /// certificate, then signs either the single input or every input in order. It returns true
        /// only when every file was signed; failures are reported through ErrorDescription, not
        /// thrown.
        /// </summary>
        public bool Signature()
        {
            bool signed = false;
            // One document object is reused for all files. Each iteration reloads it from the next
            // input before that input is signed.
            SBXMLCore.TElXMLDOMDocument document = new SBXMLCore.TElXMLDOMDocument();
            
            TElX509Certificate Certificate = new TElX509Certificate();
            try
            {
                this._errorDescription = string.Empty;
                this._infoDescription = string.Empty;
                // When initialization fails, nothing is signed, false is returned, and
                // ErrorDescription already holds the reason set by InitializeSignValues.
                if (InitializeSignValues())
                {
                    // Certificate source, in order of priority: the dialog when SelectCertificate
                    // is true, then a store lookup by name and optional thumbprint, then a
                    // certificate file. With none of these the call fails with "Certificate not
                    // found."
                    if (!_selectCertificate)
                    {
                        if (!string.IsNullOrEmpty(_certificateName))
                        {
                            // The store certificate is converted into the library's
                            // TElX509Certificate. Signing needs its private key, which is checked
                            // next.
                            Certificate.FromX509Certificate2(GetCertificate(_certificateName, _certificateThumbprint));
                            if (Certificate == null || !Certificate.PrivateKeyExists)
                            {
                                _errorDescription = string.Format("Certificate {0} doesn't contain a private key.", _certificateName);
                                throw new Exception(_errorDescription);
                            }
                        }
                        else if (!string.IsNullOrEmpty(_certificateFileName))
                        {
                            Certificate.FromX509Certificate2(GetFileCertificate(_certificateFileName, _certificatePassword));
                            if (Certificate == null || !Certificate.PrivateKeyExists)
                            {
                                _errorDescription = string.Format("Certificate {0} doesn't contain a private key.", _certificateName);
                                throw new Exception(_errorDescription);
                            }
                        }
                        else
                        {
                            _errorDescription = "Certificate not found.";
                            throw new Exception(_errorDescription);
                        }
                    }
                    else
                    {
                        // The dialog lists CertificateStore. Cancelling it or confirming with no
                        // certificate chosen ends the call with "Invalid certificate.".
                        frmSelWinCert = new SelWinCertForm();
                        frmSelWinCert.CertificateStore = _certificateStore;
                        if (frmSelWinCert.ShowDialog() == DialogResult.OK && frmSelWinCert.Certificate != null)
                        {
                            Certificate = frmSelWinCert.Certificate;
                        }
                        else
                        {
                            _errorDescription = "Invalid certificate.";
                            throw new Exception(_errorDescription);
                        }
                    }

                    // The single-file path uses InputFile and OutputFile. The multi-file path
                    // pairs InputFiles[i] with OutputFiles[i].
                    if (!this._multipleFiles)
                    {
                        using (FileStream fXml = new FileStream(_inputFileName, FileMode.Open, FileAccess.Read))
                        {
                            // The configured charset is applied while parsing. A document with
                            // empty outer XML is rejected before any signing is attempted.
                            document.LoadFromStream(fXml, _charset, true);
                            if (document.OuterXML.Length == 0)
                            {
                                _errorDescription = string.Format("Xml file {0} is empty.", _inputFileName);
                                throw new Exception(_errorDescription);
                            }
                            if (fXml != null) fXml.Close();
                        }

                        // The certificate, the algorithm and the version are the same for every
                        // file in a run.
                        signed = SignFile(document, this._outputFileName, Certificate, this._signatureMethod, this._xadesVersion);
                        if (signed)
                        {
                            _infoDescription = string.Format("XML file {0} signed successfully.", _inputFileName);
                        }
                        else
                        {
                            _errorDescription = string.Format("Failed to sign XML file {0}.", _inputFileName);
                        }
                    }
                    else
                    {
                        // Starts at true and is ANDed with each file's result. For example,
                        // results true, false, true leave it false, while the info and error texts
                        // list each file separately.
                        signed = true;
                        bool bXMLSigned = true;
                        for (int i = 0; i < _inputFileNames.Length; i++)
                        {
                            using (FileStream fXml = new FileStream(_inputFileNames[i], FileMode.Open, FileAccess.Read))
                            {
                                document.LoadFromStream(fXml, _charset, true);
                                if (document.OuterXML.Length == 0)
                                {
                                    _errorDescription = string.Format("Xml file {0} is empty.", _inputFileNames[i]);
                                    throw new Exception(_errorDescription);
                                }
                                if (fXml != null) fXml.Close();
                            }
                            // An exception from SignFile or from loading a file ends the whole
                            // loop, so later files are not processed, and the catch below replaces
                            // ErrorDescription.
                            bXMLSigned = SignFile(document, _outputFileNames[i], Certificate, _signatureMethod, _xadesVersion);
                            if (bXMLSigned)
                            {
                                _infoDescription = SetValue(_infoDescription, string.Format("XML file {0} signed successfully.", _inputFileNames[i]));
                            }
                            else
                            {
                                _errorDescription = SetValue(_errorDescription, string.Format("Failed to sign XML file {0}.", _inputFileNames[i]));
                            }
                            signed &= bXMLSigned;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message replaces any messages gathered earlier, so only the last
                // failure is reported.
                _errorDescription = ex.Message;
            }
            return signed;
        }
        /// <summary>
        /// Entry point for verification. After initialization it builds one strictly configured
        /// certificate validator, checks each input with ValidateSignFile, and for each valid file
        /// writes a Firma summary to the matching output. The result is the AND of all per-file
        /// results, writing the summary included.
        /// </summary>
        public bool Validate()
        {
            SBCertValidator.TElX509CertificateValidator certValidator = null;
            SBXMLCore.TElXMLDOMDocument document = new SBXMLCore.TElXMLDOMDocument();
            bool validate = false;
            ValidateSign signData = new ValidateSign();

            try
            {
                this._errorDescription = string.Empty;
                this._infoDescription = string.Empty;
                if (InitializeValidateValues())
                {
                    Firma certOut = new Firma();
                    // The same validator instance and its settings are shared by every file in a
                    // multi-file run.
                    certValidator = new SBCertValidator.TElX509CertificateValidator();
                    InitializeTElX509CertificateValidator(certValidator);
                    if (!this._multipleFiles)
                    {
                        using (FileStream fXml = new FileStream(_inputFileName, FileMode.Open, FileAccess.Read))
                        {
                            document.LoadFromStream(fXml, _charset, true);
                            if (document.OuterXML.Length == 0)
                            {
                                _errorDescription = string.Format("Xsig file {0} is empty.", _inputFileName);
                                throw new Exception(_errorDescription);
                            }
                            if (fXml != null) fXml.Close();
                        }
                        // certOut is replaced by ValidateSignFile. It is non-null only when the
                        // signature, the certificate and the references all passed.
                        validate = ValidateSignFile(document, certValidator, ref certOut, ref signData);
                        if (validate)
                        {
                            _infoDescription = SetValue(_infoDescription, string.Format("Valid XSig file {0}.", _inputFileName));
                            // When the report file cannot be written, the file counts as not
                            // validated even though its signature was valid.
                            validate = GenerateValidateOuputFile(certOut, _outputFileName);
                        }
                        else
                        {
                            _errorDescription = SetValue(_errorDescription, string.Format("Not valid XSig file {0}.", _inputFileName));
                        }
                    }
                    else
                    {
                        // Same accumulation as in Signature(): any failing file makes the overall
                        // result false, while the messages are appended for every file.
                        validate = true;
                        bool bXMLValidate = true;
                        for (int i = 0; i < _inputFileNames.Length; i++)
                        {
                            using (FileStream fXml = new FileStream(_inputFileNames[i], FileMode.Open, FileAccess.Read))
                            {
                                document.LoadFromStream(fXml, _charset, true);
                                if (document.OuterXML.Length == 0)
                                {
                                    _errorDescription = string.Format("Xml file {0} is empty.", _inputFileNames[i]);
                                    throw new Exception(_errorDescription);
                                }
                                if (fXml != null) fXml.Close();
                            }
                            bXMLValidate = ValidateSignFile(document, certValidator, ref certOut, ref signData);
                            if (bXMLValidate)
                            {
                                _infoDescription = SetValue(_infoDescription, string.Format("Valid XSig file {0}.", _inputFileNames[i]));
                                bXMLValidate = GenerateValidateOuputFile(certOut, _outputFileNames[i]);
                            }
                            else
                            {
                                _errorDescription = SetValue(_errorDescription, string.Format("Not valid XSig file {0}.", _inputFileNames[i]));
                            }
                            validate &= bXMLValidate;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Both the input file name and the exception text are appended on separate lines.
                // In a multi-file run, InputFile holds the pipe-joined list.
                _errorDescription = SetValue(ErrorDescription, _inputFileName);
                _errorDescription = SetValue(_errorDescription, ex.Message);
            }
            return validate;
        }
        /// <summary>
        /// Verifies only the single InputFile and returns the filled ValidateSign object, boxed as
        /// object for COM, instead of a boolean. Its valido flag, the validacion text and the file
        /// name and size tell the caller the outcome. ErrorDescription and InfoDescription are
        /// cleared by InitializeValidateValues.
        /// </summary>
        public object ValidateExt()
        {
            SBCertValidator.TElX509CertificateValidator certValidator = null;
            SBXMLCore.TElXMLDOMDocument document = new SBXMLCore.TElXMLDOMDocument();
            ValidateSign signData = new ValidateSign();
            try
            {
                // Set before anything else, so every early failure returns an object marked as not
                // valid.
                signData.valido = false;
                if (InitializeValidateValues())
                {
                    Firma certOut = new Firma();
                    certValidator = new SBCertValidator.TElX509CertificateValidator();
                    InitializeTElX509CertificateValidator(certValidator);
                    
                    // This method does not check _multipleFiles. A pipe-joined InputFile is opened
                    // as a single path, and the failure reaches the catch below.
                    using (FileStream fXml = new FileStream(_inputFileName, FileMode.Open, FileAccess.Read))
                    {
                        document.LoadFromStream(fXml, _charset, true);
                        if (document.OuterXML.Length == 0)
                        {
                            _errorDescription = string.Format("Xsig file {0} is empty.", _inputFileName);
                            throw new Exception(_errorDescription);
                        }
                        if (fXml != null) fXml.Close();
                    }
                    if (ValidateSignFile(document, certValidator, ref certOut, ref signData))
                    {
                        _infoDescription = SetValue(_infoDescription, string.Format("Valid XSig file {0}.", _inputFileName));
                        // The result of writing the report file is ignored here; signData.valido
                        // already reflects only the signature check.
                        GenerateValidateOuputFile(certOut, _outputFileName);

                        signData.validacion = _infoDescription;
                        signData.nombreFicheroFirmado = _inputFileName;
                        // The size is the signed file's length in bytes, rendered as a decimal
                        // string, and it is read again from disk.
                        signData.tamañoFicheroFirmado = System.IO.File.ReadAllBytes(_inputFileName).Length.ToString();
                        signData.ficheroXsl = "";
                    }
                    else
                    {
                        // On failure signData keeps valido = false, and validacion carries the
                        // accumulated error text.
                        _errorDescription = SetValue(_errorDescription, string.Format("Not valid XSig file {0}.", _inputFileName));

                        signData.validacion = _errorDescription;
                        signData.nombreFicheroFirmado = _inputFileName;
                        signData.tamañoFicheroFirmado = System.IO.File.ReadAllBytes(_inputFileName).Length.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The same message format as Validate(), also copied into the returned object so
                // COM callers see it without reading ErrorDescription.
                _errorDescription = SetValue(ErrorDescription, _inputFileName);
                _errorDescription = SetValue(_errorDescription, ex.Message);
                signData.validacion = _errorDescription;
            }
            return signData;
        }
        /// <summary>
        /// Returns the matching X509Certificate2 as an object, or null when the name is empty or
        /// the lookup fails. On failure, the reason is stored in ErrorDescription without clearing
        /// earlier text first.
        /// </summary>
        public object GetX509Certificate(string certificateName, string thumbprint)
        {
            object certificate = null;
            try
            {
                if (!string.IsNullOrEmpty(certificateName))
                {
                    if (!string.IsNullOrEmpty(thumbprint))
                    {
                        certificate = GetCertificate(certificateName, thumbprint);
                    }
                    else
                    {
                        certificate = GetCertificate(certificateName);
                    }
                }
            }
            catch (Exception ex)
            {
                _errorDescription = ex.Message;
            }
            return certificate;
        }
        /// <summary>
        /// Same as the overload above but without a thumbprint, so the first certificate in
        /// CertificateStore whose subject matches the name is returned.
        /// </summary>
        public object GetX509Certificate(string certificateName)
        {
            object certificate = null;
            try
            {
                if (!string.IsNullOrEmpty(certificateName))
                {
                    certificate = GetCertificate(certificateName);
                }
            }
            catch (Exception ex)
            {
                _errorDescription = ex.Message;
            }
            return certificate;
        }
        /// <summary>
        /// Shows the selection dialog for the given store, or for CertificateStore when the
        /// argument is empty. It returns the chosen certificate's subject common name, or an empty
        /// string on cancel or error.
        /// </summary>
        public string SelectCertificateName(string certificateStore)
        {
            string name = string.Empty;    
            try
            {
                if (string.IsNullOrEmpty(certificateStore))
                {
                    certificateStore = _certificateStore;
                }
                frmSelWinCert = new SelWinCertForm();
                frmSelWinCert.CertificateStore = certificateStore;
                if (frmSelWinCert.ShowDialog() == DialogResult.OK && frmSelWinCert.Certificate != null)
                {
                    // Only the common name comes back. Passing it later to CertificateName goes
                    // through another subject search, which can match a different certificate
                    // unless a thumbprint is given too.
                    name = frmSelWinCert.Certificate.SubjectName.CommonName;
                }
            }
            catch (Exception ex)
            {
                _errorDescription = ex.Message;
            }
            return name;
        }
        /// <summary>
        /// Lists names from the current user's personal store.
        /// </summary>
        public string[] GetListCertificatesName()
        {
            return GetListCertificatesName(StoreName.My, StoreLocation.CurrentUser);
        }
        /// <summary>
        /// Returns the sorted DNS names of certificates that have not expired. It returns null, not
        /// an empty array, when there are none or when the store cannot be read; in the error case,
        /// the reason is in ErrorDescription.
        /// </summary>
        public string[] GetListCertificatesName(StoreName name, StoreLocation location)
        {
            string[] listCertificateNames = null;
            try
            {
                listCertificateNames = GetCertificateNames(name, location);
            }
            catch (Exception ex)
            {
                _errorDescription = ex.Message;
            }
            return listCertificateNames;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds and writes one enveloped XAdES signature. It configures the signer and XAdES
        /// processor, fills the policy, role, signing-time and signing-certificate properties, adds
        /// a reference to the whole document and one to the KeyInfo, signs, inserts the Signature
        /// element, and saves the document. It throws on any failure and returns true otherwise.
        /// </summary>
        private bool SignFile(SBXMLCore.TElXMLDOMDocument FXMLDocument, string outFileName, TElX509Certificate certificate, short SignatureMethod, short XAdESVersion)
        {
            SBXMLSec.TElXMLReferenceList xmlReferenceList = new SBXMLSec.TElXMLReferenceList();
            SBXMLSec.TElXMLReference xmlReference = new SBXMLSec.TElXMLReference();
            SBXMLSec.TElXMLReference xmlReferenceCertificate = new SBXMLSec.TElXMLReference();
            SBXMLSig.TElXMLSigner xmlSigner = new SBXMLSig.TElXMLSigner();
            SBXMLAdESIntf.TElXAdESSigner xadesSigner = new SBXMLAdESIntf.TElXAdESSigner();
            SBXMLSec.TElXMLKeyInfoX509Data keyData = new SBXMLSec.TElXMLKeyInfoX509Data(false);

            // Shared by the document reference ID and, in the IsVerifactu case, by the
            // DataObjectFormat ObjectReference, so that the two stay linked.
            string sUniqueID = Guid.NewGuid().ToString();
            string randNum = null;
            bool okSigned = false;

            try
            {
                xmlSigner.References = xmlReferenceList;
                xmlSigner.SignatureMethod = 0;
                // The signature is enveloped inside the signed document and canonicalized with the
                // C14N code. The caller's signature method is applied after the provisional zero.
                xmlSigner.SignatureType = SIGNATURE_TYPE_ENVELOPED;
                xmlSigner.CanonicalizationMethod = CANONICALIZATION_C14N;
                xmlSigner.SignatureMethod = SignatureMethod;
                xmlSigner.IncludeKey = true;
                // Attaching the XAdES signer is what makes the signer emit QualifyingProperties.
                // All of the XAdESProcessor settings below go to this object.
                xmlSigner.XAdESProcessor = xadesSigner;
                xmlSigner.XAdESProcessor.XAdESVersion = XAdESVersion;
                // The claimed signer role, "emisor" by default, is written only outside the
                // IsVerifactu profile.
                if (!_isVerifactu)
                {
                    xmlSigner.XAdESProcessor.Included = INCLUDED_SIGNER_ROLE;
                    xmlSigner.XAdESProcessor.SignerRole.ClaimedRoles.AddText(xmlSigner.XAdESProcessor.XAdESVersion, FXMLDocument, _claimed_Role);
                }

                // The identifier always comes from the initialized field, so in the IsVerifactu
                // case it is the fixed urn value set by InitializeSignValues.
                xmlSigner.XAdESProcessor.PolicyId.SigPolicyId.Identifier = this._sigPolicyId_Identifier;
                if (_sigPolicyId_Identifier.Length > 0)
                {
                    if (_sigPolicyId_Identifier.Substring(0, 4).ToLower() == "urn:")
                    {
                        xmlSigner.XAdESProcessor.PolicyId.SigPolicyId.IdentifierQualifier = QUALIFIER_OID_AS_URN;
                    }
                    else
                    {
                        xmlSigner.XAdESProcessor.PolicyId.SigPolicyId.IdentifierQualifier = QUALIFIER_OID_AS_URL;
                    }
                }
                else
                {
                    xmlSigner.XAdESProcessor.PolicyId.SigPolicyId.IdentifierQualifier = QUALIFIER_OID;
                }
                // The qualifier that ends up written: with IsVerifactu, a "urn:" identifier gets
                // QUALIFIER_OID and any other gets QUALIFIER_OID_AS_URL; without IsVerifactu,
                // QUALIFIER_OID_AS_URL is always used.
                if (_isVerifactu)
                {
                    if (_sigPolicyId_Identifier.Substring(0, 4).ToLower() == "urn:")
                    {
                        xmlSigner.XAdESProcessor.PolicyId.SigPolicyId.IdentifierQualifier = QUALIFIER_OID;
                    }
                    else
                    {
                        xmlSigner.XAdESProcessor.PolicyId.SigPolicyId.IdentifierQualifier = QUALIFIER_OID_AS_URL;
                    }
                }
                else
                {
                    xmlSigner.XAdESProcessor.PolicyId.SigPolicyId.IdentifierQualifier = QUALIFIER_OID_AS_URL;
                }
                xmlSigner.XAdESProcessor.PolicyId.SigPolicyId.Description = this._sigPolicyId_Description;
                // The IsVerifactu profile always names SHA1 as the policy-hash digest. Otherwise
                // the digest code derived by the SignatureAlgorithm setter is turned into its URI.
                if (_isVerifactu)
                {
                    xmlSigner.XAdESProcessor.PolicyId.SigPolicyHash.DigestMethod = SBXMLSec.__Global.DigestMethodToURI(DIGEST_METHOD_SHA1);
                }
                else
                {
                    xmlSigner.XAdESProcessor.PolicyId.SigPolicyHash.DigestMethod = SBXMLSec.__Global.DigestMethodToURI(this._digestMethod);
                }
                // The configured Base64 text is decoded into raw bytes for the DigestValue. It is
                // not hashed here, so it must already be the digest of the policy document.
                xmlSigner.XAdESProcessor.PolicyId.SigPolicyHash.DigestValue = SBUtils.__Global.BytesOfString(SBEncoding.__Global.Base64DecodeString(this._sigPolicyHash_DigestValue));
                // The qualifiers are built in a separate scratch document. Each URI becomes its
                // own etsi:SigPolicyQualifiers element wrapping one etsi:SPURI text node, so three
                // URIs produce three qualifier entries.
                if (this._sigPolicyQualifierSPURIs != null && this._sigPolicyQualifierSPURIs.Length > 0)
                {
                    var doc = new SBXMLCore.TElXMLDOMDocument();
                    var xmlns = "";
                    var xmlElementContainer = "etsi:SigPolicyQualifiers";
                    var xmlElementPolicy = "etsi:SPURI";

                    foreach (var item in this._sigPolicyQualifierSPURIs)
                    {
                        var element = doc.CreateElementNS(xmlns, xmlElementContainer);
                        var elementChild = doc.CreateElementNS(xmlns, xmlElementPolicy);
                        var elementChildValue = doc.CreateTextNode(item);
                        elementChild.AppendChild(elementChildValue);
                        element.AppendChild(elementChild);
                        // Wrapping the element in TElXMLAnyType is how the library accepts custom
                        // XML for the qualifier list.
                        var anyType = new TElXMLAnyType(1, xmlElementContainer);
                        anyType.Value = element;
                        xmlSigner.XAdESProcessor.PolicyId.SigPolicyQualifiers.Add(anyType);
                    }
                }

                // The current time is converted to UTC before it is stored as SigningTime.
                xmlSigner.XAdESProcessor.SigningTime = System.DateTime.Now.ToUniversalTime();
                // The etsi prefix and the signing certificate are set on QualifyingProperties only
                // after Generate() has run.
                xmlSigner.XAdESProcessor.Generate();
                xmlSigner.XAdESProcessor.QualifyingProperties.XAdESPrefix = "etsi";
                xmlSigner.XAdESProcessor.QualifyingProperties.SignedProperties.SignedSignatureProperties.SigningCertificate.AddCertificate(certificate, _xadesVersion);
                // Only the IsVerifactu profile adds a DataObjectFormat. It describes the signed
                // document as text/xml and points to the document reference through its ID.
                if (_isVerifactu)
                {
                    TElXMLDataObjectFormat objectFormat = new TElXMLDataObjectFormat(3);
                    // Must match the "Reference-" ID given to xmlReference below, otherwise the
                    // format would describe no reference.
                    objectFormat.ObjectReference = "#Reference-" + sUniqueID;
                    objectFormat.Description = "";
                    TElXMLObjectIdentifier id = new TElXMLObjectIdentifier(3);
                    // A "urn:" object identifier is qualified as OID-as-URN, and anything else as
                    // a plain OID.
                    if (_signedDataObjectIdentifier.Substring(0, 4).ToLower() == "urn:")
                    {
                        id.IdentifierQualifier = QUALIFIER_OID_AS_URN;
                    }
                    else
                    {
                        id.IdentifierQualifier = QUALIFIER_OID;
                    }
                    id.Identifier = _signedDataObjectIdentifier;
                    id.Description = "";
                    objectFormat.ObjectIdentifier.Assign(id);
                    objectFormat.MimeType = "text/xml";
                    objectFormat.Encoding = "";
                    xmlSigner.XAdESProcessor.QualifyingProperties.SignedProperties.SignedDataObjectProperties.DataObjectFormats.Add(objectFormat);
                }
                // Digests are refreshed once the properties are complete, and again after the
                // document reference has been added below.
                xmlSigner.UpdateReferencesDigest();
                // KeyInfo carries both the public key value and the certificate, so a verifier can
                // find the signer certificate in the signature itself.
                keyData.IncludeKeyValue = true;
                keyData.Certificate = certificate;
                keyData.IncludeDataParams = INCLUDE_DATA_CERTIFICATE;
                xmlSigner.KeyData = keyData;

                // Create a record which references the whole document
                // and spedify that this reference have to be signed.
                xmlReference.DigestMethod = DIGEST_METHOD_SHA1;
                // An empty URI, together with the root element as URINode, makes the reference
                // cover the whole document, as in XML-DSig.
                xmlReference.URINode = FXMLDocument.DocumentElement;
                xmlReference.URI = "";
                xmlReference.ID = "Reference-" + sUniqueID;

                // Add enveloped signature transform to the reference's
                // transform chain
                xmlReference.TransformChain.Add(new SBXMLTransform.TElXMLEnvelopedSignatureTransform());
                // The enveloped-signature transform, added just before, strips the signature from
                // the digest input, so inserting it later does not break the digest.
                xmlReferenceList.Add(xmlReference);
                // Create the necessary reference for certificate.
                xmlSigner.UpdateReferencesDigest();
                // The random number makes the KeyInfo ID unique inside the document, and the same
                // value is used in both the reference URI and the ID set below.
                randNum = SBRandom.__Global.SBRndGenerate(0x7FFFFFFF).ToString();

                // This second reference covers the KeyInfo element. It resolves because KeyInfo.ID
                // is set to "Certificate" plus the same number after GenerateSignature.
                xmlReferenceCertificate.URI = "#Certificate" + randNum;
                xmlReferenceCertificate.DigestMethod = DIGEST_METHOD_SHA1;
                xmlReferenceList.Add(xmlReferenceCertificate);
                // The signature is computed here. The IDs set after this call apply to the
                // Signature object that Save writes out.
                xmlSigner.GenerateSignature();

                xmlSigner.Signature.KeyInfo.ID = "Certificate" + randNum;
                xmlSigner.Signature.SignatureValue.ID = "SignatureValue" + SBRandom.__Global.SBRndGenerate(0x7FFFFFFF).ToString();


                // Any exception from FindNode is ignored, so a bad or missing SignatureNode name
                // silently places the signature under the root element.
                SBXMLCore.TElXMLDOMNode signatureNode = null;
                try
                {
                    if (this._signatureNode != null && this._signatureNode.Length > 0)
                    {
                        signatureNode = FXMLDocument.FindNode(this._signatureNode, true);
                    }
                }
                catch
                {

                }
                if (signatureNode == null)
                {
                    signatureNode = FXMLDocument.DocumentElement;
                }

                try
                {
                    // Save inserts the Signature element under signatureNode in FXMLDocument, so
                    // the document in memory now holds the signature and can be written out as a
                    // whole.
                    xmlSigner.Save(ref signatureNode);
                }
                catch (Exception ex)
                {
                    _errorDescription = string.Format("Failed to sign data and to save the signature: ({0})", ex.Message);
                    throw new Exception(_errorDescription);
                }
                try
                {
                    // FileMode.Create overwrites an existing output file. The document is written
                    // with the configured charset.
                    using (FileStream ofs = new FileStream(outFileName, FileMode.Create, FileAccess.ReadWrite))
                    {
                        FXMLDocument.SaveToStream(ofs, 0, this._charset);
                        if (ofs != null) ofs.Close();
                    }
                }
                catch (Exception ex)
                {
                    _errorDescription = ex.Message;
                    throw new Exception(_errorDescription);
                }

                okSigned = true;
            }
            catch (Exception ex)
            {
                // Every failure leaves as a new exception that holds only the message, which
                // Signature() copies into ErrorDescription.
                throw new Exception(ex.Message);
            }
            finally
            {
                // All library objects created at the top are disposed of whether signing succeeded
                // or not.
                xmlSigner.Dispose();
                if (xmlReference != null) xmlReference.Dispose();
                if (xmlReferenceCertificate != null) xmlReferenceCertificate.Dispose();
                if (xadesSigner != null) xadesSigner.Dispose();
                if (xmlReferenceList != null) xmlReferenceList.Dispose();
                if (keyData != null) keyData.Dispose();
            }
            return okSigned;
        }
        /// <summary>
        /// Opens the store selected by CertificateStore read-only and searches it by subject name,
        /// including certificates that are not currently valid. Without a thumbprint, the first
        /// match is returned. With a thumbprint, the match whose thumbprint equals it (ignoring
        /// case) is returned, or null when none does. When nothing matches, it throws "Certificate
        /// ... not found.".
        /// </summary>
        private X509Certificate2 GetCertificate(string certificateName, string thumbprint = "")
        {
            X509Certificate2 certificate= null;
            X509Store store = null;
            StoreLocation location;
            try
            {
                // "MY" is the current user's personal store and "SPC" the machine's personal
                // store. "ROOT" uses the Root store with the default location, and any other key
                // is treated like "MY".
                switch (this._certificateStore)
                {
                    case "MY":
                        int storeName = (int)StoreName.My;
                        location = StoreLocation.CurrentUser;
                        store = new X509Store((StoreName)storeName, location);
                        break;
                    case "SPC":
                        storeName = (int)StoreName.My;
                        location = StoreLocation.LocalMachine;
                        store = new X509Store((StoreName)storeName, location);
                        break;
                    case "ROOT":
                        store = new X509Store(StoreName.Root);
                        break;
                    default:
                        storeName = (int)StoreName.My;
                        location = StoreLocation.CurrentUser;
                        store = new X509Store((StoreName)storeName, location);
                        break;
                }

                store.Open(OpenFlags.ReadOnly);
                // The last argument is false, so expired or untrusted certificates are returned
                // too, and the private-key check happens later in Signature().
                X509Certificate2Collection certCollection = store.Certificates.Find(X509FindType.FindBySubjectName, certificateName, false);

                if (certCollection != null && certCollection.Count > 0)
                {
                    if (string.IsNullOrEmpty(thumbprint))
                    {
                        certificate = certCollection[0];
                    }
                    else
                    {
                        for (int i = 0; i < certCollection.Count; i++)
                        {
                            if (string.Compare(thumbprint, certCollection[i].Thumbprint, true) == 0)
                            {
                                certificate = certCollection[i];
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Wrapped again by the catch below, so the message reaching callers reads "Get
                    // certificate. Certificate X not found.".
                    _errorDescription = string.Format("Certificate {0} not found.", certificateName);
                    throw new Exception(_errorDescription);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Get certificate. {0}", ex.Message));
            }
            finally
            {
                // The store is closed in every case, including after a failed Find.
                if (store != null) store.Close();
            }
            return certificate;
        }
        /// <summary>
        /// Loads a certificate file opened with the password. With PersistKeySet, the imported
        /// private key is kept in the key container after the certificate object is gone.
        /// </summary>
        private X509Certificate2 GetFileCertificate(string certificateFileName, string certificatePassword)
        {
            X509Certificate2 certificate= null;
            try
            {
                if (!string.IsNullOrEmpty(certificateFileName))
                {
                    certificate= new X509Certificate2(certificateFileName, certificatePassword, X509KeyStorageFlags.PersistKeySet);
                }
                // The certificate stays null only when the file name is empty. A wrong password or
                // a missing file throws from the constructor instead, and both cases end in the
                // "Get certificate." wrapper.
                if (certificate== null)
                {
                    _errorDescription = string.Format("Certificate {0} not found.", certificateFileName);
                    throw new Exception(_errorDescription);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Get certificate. {0}", ex.Message));
            }
            return certificate;
        }
        /// <summary>
        /// Opens the store read-only, keeps certificates whose expiry has not passed and that have
        /// a non-empty DNS name, and returns those names sorted. It returns null when none qualify.
        /// </summary>
        private string[] GetCertificateNames(StoreName name, StoreLocation location)
        {
            List<string> nameList = new List<string>();
            string[] names = null;
            X509Store store = null;
            try
            {
                // The single-argument constructor opens the current user's store, which matches
                // the CurrentUser branch.
                if (location == StoreLocation.CurrentUser)
                {
                    store = new X509Store(name);
                }
                else
                {
                    store = new X509Store(name, location);
                }
                store.Open(OpenFlags.ReadOnly);

                for (int i = 0; i < store.Certificates.Count; i++)
                {
                    // The expiry string is parsed back with the current culture and compared with
                    // local time. A certificate that expired a minute ago is skipped, while one
                    // that expires later today is kept.
                    if (DateTime.Parse(store.Certificates[i].GetExpirationDateString()) >= DateTime.Now)
                    {
                        // Certificates without a DNS-style name are left out of the list entirely.
                        string s = store.Certificates[i].GetNameInfo(X509NameType.DnsName, false);
                        if (!string.IsNullOrEmpty(s))
                        {
                            nameList.Add(s);
                        }
                    }
                }
                if (nameList != null && nameList.Count > 0)
                {
                    nameList.Sort();
                    names = nameList.ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Get certificate names. {0}", ex.Message));
            }
            finally
            {
                if (store != null) store.Close();
            }
            return names;
        }
        /// <summary>
        /// Prepares every field that Signature() and SignFile read. It fills policy, role, hash,
        /// version and charset defaults, applies the IsVerifactu overrides, decides single or
        /// multiple mode, checks that inputs and a certificate source exist, and derives output
        /// names. It returns false and sets ErrorDescription on the first problem.
        /// </summary>
        private bool InitializeSignValues()
        {
            bool initialized = false;
            string[] temp = new string[3];
            this._infoDescription = string.Empty;
            this._errorDescription = string.Empty;
            try
            {
                // Reset on every call, so the mode always follows the current InputFile and
                // InputFiles values.
                this._multipleFiles = false;

                // The default policy description applies only outside the IsVerifactu profile;
                // with it, an empty description stays empty.
                if (string.IsNullOrEmpty(_sigPolicyId_Description) && !_isVerifactu)
                {
                    _sigPolicyId_Description = "Pol&#237;tica de firma electr&#243;nica para facturaci&#243;n electr&#243;nica con formato Facturae";
                }
                if (string.IsNullOrEmpty(_sigPolicyId_Identifier))
                {
                    _sigPolicyId_Identifier = "http://www.facturae.es/politica_de_firma_formato_facturae/politica_de_firma_formato_facturae_v3_1.pdf";
                }
                if (string.IsNullOrEmpty(_claimed_Role))
                {
                    _claimed_Role = "emisor";
                }
                if (string.IsNullOrEmpty(_sigPolicyHash_DigestValue))
                {
                    _sigPolicyHash_DigestValue = "Ohixl6upD6av8N7pEvDABhEL6hM=";
                }
                // These three values are always overwritten in the IsVerifactu profile, whatever
                // the caller set, and SignFile then reads them to choose qualifiers.
                if (_isVerifactu)
                {
                    _sigPolicyHash_DigestValue = "G7roucf600+f03r/o0bAOQ6WAs0=";
                    _signedDataObjectIdentifier = "urn:oid:1.2.840.10003.5.109.10";
                    _sigPolicyId_Identifier = "urn:oid:2.16.724.1.3.1.1.2.1.9";
                }
                // An unset version becomes the 1.3.2 code, which is also what the XAdESVersion
                // getter reports for 0.
                if (this._xadesVersion == 0)
                {
                    this._xadesVersion = XADES_VERSION_1_3_2;
                }
                // The charset is defaulted here, before the input files are read, so a file is
                // always parsed with a charset.
                if (string.IsNullOrEmpty(_charset))
                {
                    if (_isVerifactu)
                    {
                        _charset = "UTF-8";
                    }
                    else
                    {
                        _charset = "ISO-8859-1";
                    }
                }
                
                // Input FileName/s
                if (string.IsNullOrEmpty(_inputFileName))
                {
                    // With InputFile empty, the run always uses multiple mode, even when
                    // InputFiles has only one entry.
                    _multipleFiles = true;
                    if (_inputFileNames == null || (_inputFileNames != null && _inputFileNames.Length == 0))
                    {
                        _errorDescription = "Input file name/s are required.";
                        throw new Exception(_errorDescription);
                    }
                }
                else
                {
                    // For example, "a.xml|b.xml" becomes two inputs and multiple mode. A single
                    // path without '|' stays in single mode, and InputFiles is left untouched.
                    temp = _inputFileName.Split('|');
                    if (temp.Length > 1)
                    {
                      _inputFileNames = temp;
                      _multipleFiles = true;
                    }
                }

                // Every listed path must be non-empty. For example, "a.xml||b.xml" produces an
                // empty middle entry and fails.
                if (_multipleFiles)
                {
                    for (int i = 0; i < _inputFileNames.Length; i++)
                    {
                        if (string.IsNullOrEmpty(_inputFileNames[i]))
                        {
                            _errorDescription = "Input file name/s are required.";
                            throw new Exception(_errorDescription);
                        }
                    }
                }

                // At least one certificate source must be set unless the dialog will be used. A
                // name and a file name are both accepted, and the name wins.
                if (!_selectCertificate && string.IsNullOrEmpty(_certificateName) && string.IsNullOrEmpty(_certificateFileName))
                {
                    _errorDescription = "Certificate is required.";
                    throw new Exception(_errorDescription);
                }

                if (string.IsNullOrEmpty(_charset)) {
                    if (_isVerifactu)
                    {
                        _charset = "UTF-8";
                    }
                    else
                    {
                        _charset = "ISO-8859-1";
                    }
                    _infoDescription = string.Format("Charset is required. Assign default {0}", _charset);
                }
                
                // The default output is the input's directory and base name with ".xsig". For
                // example, C:\inv\f1.xml becomes C:\inv\f1.xsig, and the derived value stays in
                // OutputFile for later calls.
                if(!this._multipleFiles && string.IsNullOrEmpty(this._outputFileName))
                {
                    this._outputFileName = Path.Combine(_inputFileName.Replace(Path.GetFileName(_inputFileName), ""), Path.GetFileNameWithoutExtension(_inputFileName) + ".xsig");
                }

                // Output names are derived only when none were supplied. Supplied names are used
                // as they are and paired with the inputs by index.
                if (_multipleFiles)
                {
                    if (_outputFileNames == null || (_outputFileNames != null && _outputFileNames.Length == 0))
                    {
                        _outputFileNames = new string[_inputFileNames.Length];
                        for (int i = 0; i < _inputFileNames.Length; i++)
                        {
                            _outputFileNames[i] = Path.Combine(_inputFileNames[i].Replace(Path.GetFileName(_inputFileNames[i]), ""), Path.GetFileNameWithoutExtension(_inputFileNames[i]) + ".xsig");
                        }
                    }
                }
                
                // The pipe-separated form is converted only when no array was set. For example,
                // "u1|u2" yields two qualifier URIs.
                if (!string.IsNullOrEmpty(_sigPolicyQualifierSPURI) )
                {
                    if (_sigPolicyQualifierSPURIs == null || _sigPolicyQualifierSPURIs.Length == 0)
                    {
                        var uris = _sigPolicyQualifierSPURI.Split('|');
                        if(uris.Length > 0)
                        {
                            _sigPolicyQualifierSPURIs = uris;
                        }
                    }
                }
                initialized = true;
            }
            catch (Exception ex)
            {
                initialized = false;
                _errorDescription = ex.Message;
            }
            return initialized;
        }
        /// <summary>
        /// The validation counterpart of InitializeSignValues. It uses the same defaults except the
        /// IsVerifactu overrides, does not require a certificate, and derives "_validado.xsig"
        /// report names. Validate and ValidateExt call it and rely on its _multipleFiles result.
        /// </summary>
        private bool InitializeValidateValues()
        {
            bool initialized = false;
            string[] temp = new string[3];
            _infoDescription = string.Empty;
            _errorDescription = string.Empty;
            try
            {
                _multipleFiles = false;

                // Unlike the signing path, an empty policy description is always replaced here,
                // even with IsVerifactu.
                if (string.IsNullOrEmpty(_sigPolicyId_Description))
                {
                    _sigPolicyId_Description = "Pol&#237;tica de firma electr&#243;nica para facturaci&#243;n electr&#243;nica con formato Facturae";
                }
                if (string.IsNullOrEmpty(_sigPolicyId_Identifier))
                {
                    _sigPolicyId_Identifier = "http://www.facturae.es/politica_de_firma_formato_facturae/politica_de_firma_formato_facturae_v3_1.pdf";
                }
                if (string.IsNullOrEmpty(_claimed_Role))
                {
                    _claimed_Role = "emisor";
                }
                if (string.IsNullOrEmpty(_sigPolicyHash_DigestValue))
                {
                    _sigPolicyHash_DigestValue = "Ohixl6upD6av8N7pEvDABhEL6hM=";
                }
                if (this._xadesVersion == 0)
                {
                    this._xadesVersion = XADES_VERSION_1_3_2;
                }
                if (string.IsNullOrEmpty(_charset))
                {
                    if (_isVerifactu)
                    {
                        _charset = "UTF-8";
                    }
                    else
                    {
                        _charset = "ISO-8859-1";
                    }
                }
                
                // Input FileName/s
                if (string.IsNullOrEmpty(_inputFileName))
                {
                    _multipleFiles = true;
                    if (_inputFileNames == null || (_inputFileNames != null && _inputFileNames.Length == 0))
                    {
                        _errorDescription = "Input file name/s are required.";
                        throw new Exception(_errorDescription);
                    }
                }
                else
                {
                    temp = _inputFileName.Split('|');
                    if (temp.Length > 1)
                    {
                      _inputFileNames = temp;
                      _multipleFiles = true;
                    }
                }

                if (_multipleFiles)
                {
                    for (int i = 0; i < _inputFileNames.Length; i++)
                    {
                        if (string.IsNullOrEmpty(_inputFileNames[i]))
                        {
                            _errorDescription = "Input file name/s are required.";
                            throw new Exception(_errorDescription);
                        }
                    }
                }
                if (string.IsNullOrEmpty(_charset)) {
                    if (_isVerifactu)
                    {
                        _charset = "UTF-8";
                    }
                    else
                    {
                        _charset = "ISO-8859-1";
                    }
                    _infoDescription = string.Format("Charset is required. Assign default {0}", _charset);
                }
                
                // The report name is also derived when OutputFile resolves to the same full path
                // as the input, ignoring case, so that the report never overwrites the signed
                // file. For example, C:\d\f.xsig gets the report C:\d\f_validado.xsig.
                if(!this._multipleFiles && (string.IsNullOrEmpty(this._outputFileName) || string.Equals(Path.GetFullPath(this._outputFileName), Path.GetFullPath(_inputFileName), StringComparison.OrdinalIgnoreCase)))
                {
                    this._outputFileName = Path.Combine(_inputFileName.Replace(Path.GetFileName(_inputFileName), ""), Path.GetFileNameWithoutExtension(_inputFileName) + "_validado.xsig");
                }

                // Only missing output lists are filled. A supplied OutputFiles array is not
                // compared with the inputs.
                if (_multipleFiles)
                {
                    if (_outputFileNames == null || (_outputFileNames != null && _outputFileNames.Length == 0))
                    {
                        _outputFileNames = new string[_inputFileNames.Length];
                        for (int i = 0; i < _inputFileNames.Length; i++)
                        {
                            _outputFileNames[i] = Path.Combine(_inputFileNames[i].Replace(Path.GetFileName(_inputFileNames[i]), ""), Path.GetFileNameWithoutExtension(_inputFileNames[i]) + "_validado.xsig");
                        }
                    }
                }
                initialized = true;
            }
            catch (Exception ex)
            {
                initialized = false;
                _errorDescription = ex.Message;
            }
            return initialized;
        }
        /// <summary>
        /// Appends a message to an existing multi-line text. An empty base returns the new value
        /// alone, and a null base returns an empty string because the exception is swallowed.
        /// </summary>
        private string SetValue(string basevalue, string value)
        {
            string t = string.Empty;
            try
            {
                if (basevalue.Length == 0)
                {
                    t = value;
                }
                else
                {
                    // Lines are separated by "\n\r", newline then carriage return; for example "A"
                    // and "B" become "A\n\rB".
                    t = string.Format("{0}\n\r{1}", basevalue, value);
                }
            }
            catch { }
            return t;
        }
        /// <summary>
        /// Sets up the validator used for the signer certificate. Both CRL and OCSP checks are
        /// mandatory and online, Windows system stores are trusted, and self-signed certificates
        /// are not implicitly trusted. Any exception is swallowed, so a partly configured validator
        /// can still be used.
        /// </summary>
        private void InitializeTElX509CertificateValidator(SBCertValidator.TElX509CertificateValidator CertifValidator)
        {
            try
            {
                // Revocation is required, not optional. When neither a CRL nor an OCSP response
                // can be obtained, the certificate is reported with the matching reason bits
                // instead of passing.
                CertifValidator.CheckCRL = true;
                CertifValidator.CheckOCSP = true;
                CertifValidator.CheckValidityPeriodForTrusted = true;
                CertifValidator.ForceCompleteChainValidationForTrusted = true;

                CertifValidator.ForceRevocationCheckForRoot = true;
                CertifValidator.IgnoreBadOCSPChains = false;
                CertifValidator.IgnoreCABasicConstraints = false;
                CertifValidator.IgnoreCAKeyUsage = false;
                CertifValidator.IgnoreCANameConstraints = false;
                CertifValidator.IgnoreRevocationKeyUsage = false;
                CertifValidator.IgnoreSSLKeyUsage = false;
                // System trust is kept and self-signed certificates are not trusted by default,
                // which is why ValidateSignFile reports cvSelfSigned separately.
                CertifValidator.IgnoreSystemTrust = false;
                CertifValidator.ImplicitlyTrustSelfSignedCertificates = false;
                CertifValidator.LookupCRLByNameIfDPNotPresent = true;
                CertifValidator.MandatoryCRLCheck = true;
                CertifValidator.MandatoryOCSPCheck = true;
                CertifValidator.MandatoryRevocationCheck = true;
                CertifValidator.OfflineMode = false;
                CertifValidator.PromoteLongOCSPResponses = false;
                // Both revocation sources are consulted. The grace period of 60 is passed to the
                // library without further use here.
                CertifValidator.RevocationCheckPreference = SBCertValidator.TSBX509RevocationCheckPreference.rcpCheckBoth;
                CertifValidator.RevocationMomentGracePeriod = 60;
                CertifValidator.SkipSubjectNameIfAltNameExists = true;
                CertifValidator.Tag = null;
                CertifValidator.UseSystemStorages = true;
                CertifValidator.ValidateInvalidCertificates = false;
                // Loads the Windows certificate stores into the validator so that chains can end
                // at system-trusted roots.
                CertifValidator.InitializeWinStorages();
            }
            catch { }
        }
        /// <summary>
        /// Verifies one loaded document in three steps that must all pass: the signature value,
        /// then the signer certificate (checked against the chain and revocation only when
        /// ValidateCA is set), then the references. On success it fills fCertOut and signData from
        /// the signer certificate. Messages are appended to the shared descriptions.
        /// </summary>
        private bool ValidateSignFile(SBXMLCore.TElXMLDOMDocument FXMLDocument, SBCertValidator.TElX509CertificateValidator CertificateValidator, ref Firma fCertOut, ref ValidateSign signData)
        {
            SBXMLSig.TElXMLVerifier xmlVerifier = null;
            SBXMLAdESIntf.TElXAdESVerifier xadesVerifier = null;
            SBXMLSec.TElXMLKeyInfoX509Data keyX509Data = null;
            SBXMLSec.TElXMLKeyInfoPGPData keyPGPData = null;
            SBXMLCore.TElXMLDOMNode targetNode;
            SBX509.TSBCertificateValidity validity = SBX509.TSBCertificateValidity.cvInvalid;
            int reason = 0;
            string reasonMessage = string.Empty;
            DateTime dateTime = DateTime.Now;

            bool validate = false;
            bool validSign = false;
            bool validCert = false;
            bool validReference = false;

            try
            {
                xmlVerifier = new SBXMLSig.TElXMLVerifier();
                xadesVerifier = new SBXMLAdESIntf.TElXAdESVerifier();
                // The signature is looked for under the document root element. A document whose
                // root is not an element fails with "No select Signature element for verifying.".
                targetNode = FXMLDocument.DocumentElement;

                if (targetNode is SBXMLCore.TElXMLDOMElement)
                {
                    // Verify that the document contains an xml signature
                    xmlVerifier.XAdESProcessor = xadesVerifier;

                    try
                    {
                        // Load failures are rethrown with their own prefix and then reported by
                        // the catch at the end of this method.
                        xmlVerifier.Load( (SBXMLCore.TElXMLDOMElement)targetNode);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(string.Format("Signature data loading failed. ({0})", ex.Message));
                    }
                    // The claimed signing time is read before validation and later used as the
                    // moment at which the certificate must have been valid.
                    dateTime = xadesVerifier.SigningTime;
                    // This checks the signature value against the signer key. The digests of the
                    // signed data are checked separately by ValidateReferences further down.
                    validSign = xmlVerifier.ValidateSignature();
                    if (validSign)
                    {
                        _infoDescription = SetValue(_infoDescription, "Signature validated successfully.");
                        validCert = true;
                        if (xmlVerifier.SignerCertificate != null)
                        {
                            // With ValidateCA false, validCert stays true for any signer
                            // certificate found, so only the signature and the references decide
                            // the result.
                            if (_validateCA)
                            {
                                CertificateValidator.CheckCRL = true;
                                CertificateValidator.CheckOCSP = true;
                                // The certificates embedded in the signature's KeyInfo are passed
                                // as extra chain material, and the check is made at the signing
                                // time, not at the current time.
                                CertificateValidator.Validate(xmlVerifier.SignerCertificate, (xmlVerifier.SignerKeyData as SBXMLSec.TElXMLKeyInfoX509Data).CertStorage, false, false, dateTime, ref validity, ref reason);
                                // A self-signed signer fails here, because the validator is set
                                // not to trust such certificates implicitly. The reason bits are
                                // turned into readable text by GetErrorReason.
                                if (validity == SBX509.TSBCertificateValidity.cvSelfSigned)
                                {
                                    reasonMessage = GetErrorReason(reason);
                                    _errorDescription = SetValue(_errorDescription, string.Format("The selected signature is signed by self-signed certificate which was not previously trusted. {0}", reasonMessage));
                                    validCert = false;
                                }
                                else
                                {
                                    // Any result other than cvOk fails the certificate step.
                                    // cvChainUnvalidated gets its own message, and all other
                                    // results get a generic one.
                                    if (validity != SBX509.TSBCertificateValidity.cvOk)
                                    {
                                        if (validity == TSBCertificateValidity.cvChainUnvalidated)
                                        {
                                            reasonMessage = GetErrorReason(reason);
                                            _errorDescription = SetValue(_errorDescription, string.Format("Signing certificate chain could not be validated completely. {0}", reasonMessage));
                                            validCert = false;
                                        }
                                        else
                                        {
                                            reasonMessage = GetErrorReason(reason);
                                            _errorDescription = SetValue(_errorDescription, string.Format("Signing certificate is not valid. {0}", reasonMessage));
                                            validCert = false;
                                        }
                                    }
                                    else
                                    {
                                        _infoDescription = SetValue(_infoDescription, "Signing certificate validated successfully.");
                                        validCert = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A signature without a signer certificate fails the certificate step
                            // even when ValidateCA is off.
                            validCert = false;
                        }
                        // References are checked only after the signature and the certificate have
                        // passed. A reference failure is written to InfoDescription, not
                        // ErrorDescription.
                        if (validCert)
                        {
                            validReference = false;
                            if (xmlVerifier.ValidateReferences())
                            {
                                _infoDescription = SetValue(_infoDescription, "Refences validated successfully.");
                                validReference = true;
                            }
                            else
                            {
                                _infoDescription = SetValue(_infoDescription, "Refences are not valid.");
                            }
                        }
                    }
                    else
                    {
                        _errorDescription = SetValue(_errorDescription, "Signature is not valid.");
                    }
                    // The non-short-circuit & gives true only when all three checks passed. For
                    // example, a valid signature and certificate with a bad reference gives false.
                    validate = validSign & validCert & validReference;

                    // The caller's Firma is always replaced: with null on failure, or with a new
                    // filled object on success.
                    fCertOut = null;
                    if (validate)
                    {
                        // The signer certificate is converted to X509Certificate2 so that its
                        // issuer, validity dates, serial number and subject can be read as
                        // strings.
                        X509Certificate2 cert = xmlVerifier.SignerCertificate.ToX509Certificate2(true);
                        if (cert!= null)
                        {
                            fCertOut = new Firma();
                            fCertOut.Emisor = cert.Issuer; //Emisor
                            // Signing time is formatted day-first, for example 05-03-2024 14:07:09
                            // for 5 March.
                            fCertOut.Fecha_Firma = string.Format("{0:dd-MM-yyyy HH:mm:ss}", xadesVerifier.SigningTime); //Fecha de la firma
                            fCertOut.Fecha_Valido_Desde = cert.GetEffectiveDateString(); //Fecha de Validez desde
                            fCertOut.Fecha_Valido_Hasta = cert.GetExpirationDateString(); //Fecha de Validez hasta
                            fCertOut.Numero_Serie = cert.GetSerialNumberString(); //Nº de serie
                            fCertOut.Sujeto = cert.SubjectName.Name;

                            signData.valido = true;
                            signData.emisor = fCertOut.Emisor;
                            signData.numeroSerie = fCertOut.Numero_Serie;
                            signData.nombreDescriptivo = cert.Subject;
                            signData.huellaDigital = cert.Thumbprint;
                            signData.validoDesde = fCertOut.Fecha_Valido_Desde;
                            signData.validoHasta = fCertOut.Fecha_Valido_Hasta;
                            // The version code is read from the signature itself, not from the
                            // configured XAdESVersion, and codes without a case are reported as
                            // 1.3.2.
                            switch (xadesVerifier.XAdESVersion)
                            {
                                case XADES_VERSION_1_1_1: signData.version = "1.1.1"; break;
                                case XADES_VERSION_1_2_2: signData.version = "1.2.2"; break;
                                case XADES_VERSION_1_4_1: signData.version = "1.4.1"; break;
                                default: signData.version = "1.3.2"; break;
                            }
                            signData.fechaHoraFirma = fCertOut.Fecha_Firma;
                        }
                        else
                        {
                            validate = false;
                        }
                    }
                }
                else
                {
                    // A document whose root is not an element ends here with this message and a
                    // false result.
                    throw new Exception("No select Signature element for verifying.");
                }
            }
            catch (Exception ex)
            {
                // Errors are appended, not replaced, so earlier messages from the same run stay
                // visible.
                validate = false;
                _errorDescription = SetValue(_errorDescription, ex.Message);
            }
            finally
            {
                xmlVerifier.Dispose();
                xadesVerifier.Dispose();
                if (keyX509Data != null) keyX509Data.Dispose();
                if (keyPGPData != null) keyPGPData.Dispose();

            }
            return validate;
        }
        /// <summary>
        /// Serializes the Firma summary as XML into the given path, replacing any existing file. It
        /// returns false and appends the error when writing fails.
        /// </summary>
        private bool GenerateValidateOuputFile(Firma certSign, string fileName)
        {
            System.Xml.Serialization.XmlSerializer serializer = null;
            bool ok = false;
            try
            {
                // The existing file is removed first; FileMode.Create would also truncate it.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
              using (FileStream ofs = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
              {
                        // The serializer is built from the runtime type of certSign, so a null
                        // Firma fails here and is reported as a write error.
                        serializer = new System.Xml.Serialization.XmlSerializer(certSign.GetType());
                        serializer.Serialize(ofs, certSign);
                        if (ofs != null) ofs.Close();
                }
                ok = true;
            }
            catch (Exception ex)
            {
                _errorDescription = SetValue(_errorDescription, ex.Message);
                ok = false;
            }
            finally
            {
                if (serializer != null) serializer = null;
            }
            return ok;
        }
        /// <summary>
        /// Turns the reason bit mask into readable text, one sentence per set bit, from bit 1
        /// upward. For example, 40 (8 + 32) gives "Certificate is expired. Issuer (CA) certificate
        /// was not found.", and 0 gives an empty string.
        /// </summary>
        private string GetErrorReason(int reason)
        {
            string message = string.Empty;

            try
            {
                // Each test is independent, so several reasons can be combined in one message, and
                // bits above 2048 add nothing.
                if ((reason & 1) == 1)
                    message += "Invalid certificate format or certificate is corrupted. ";
                if ((reason & 2) == 2)
                    message += "Certificate is revoked by Issuer. ";
                if ((reason & 4) == 4)
                    message += "Certificate is not valid yet. ";
                if ((reason & 8) == 8)
                    message += "Certificate is expired. ";
                if ((reason & 16) == 16)
                    message += "Certificate contains invalid digital signature, it could be corrupted. ";
                if ((reason & 32) == 32)
                    message += "Issuer (CA) certificate was not found. ";
                if ((reason & 64) == 64)
                    message += "Issuer (CA) certificate was found but it's key usage fields don't allow use of this certificate for signing other certificates. ";
                if ((reason & 128) == 128)
                    message += "Certificate Revocation List for this certificate could not be retrieved and/or validated. ";
                if ((reason & 256) == 256)
                    message += "OCSP response for this certificate could not be retrieved and/or validated. ";
                if ((reason & 512) == 512)
                    message += "Provided certificate doesn't include the specified name and / or IP address. Either the remote side in TLS or sender in S/MIME is misconfigured, or the certificate is misused by the remote side or sender, or authenticity of the remote side or sender is forged. ";
                if ((reason & 1024) == 1024)
                    message += "Provided certificate may not be used for chosen activity (identifying TLS server or client or S/MIME message sender). ";
                if ((reason & 2048) == 2048)
                    message += "Provided certificate has been found in the list of blocked certificates. ";
            }
            catch { }
            return message;
        }
        #endregion
    }
}
