/*
 * Signs XML invoice files with the XAdES signer library, using settings held in static fields, and
 * returns a prefix of the resulting signature value. Callers set FilesXml and the certificate and
 * policy properties first; the values persist across calls until they are overwritten.
 * SignatureXml passes them to a new SignXAdES and writes .xsig outputs next to the inputs. It
 * records the output names in FilesXsig and reports failures in MsgError as a 4001 string.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using CallaBex.ERP.SignXAdES;
using CallaBex.TicketBAI.Interfaces.Entities;

namespace CallaBex.TicketBAI.Tools
{
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    public static class SignatureXML
    {
        /// <summary>
        /// May hold several paths separated by CRLF; SignatureXml derives both the input and the
        /// output lists from it.
        /// </summary>
        private static string _filesXml = string.Empty;
        private static string _filesXsig = string.Empty;
        private static string _certificate = string.Empty;
        private static string _versionXAd = string.Empty;
        private static string _certificateStore = string.Empty;
        private static string _signatureAlgorithm = string.Empty;
        private static string _sigPolicyId_Description = string.Empty;
        private static string _sigPolicyId_Identifier = string.Empty;
        private static string _sigPolicyHash_DigestValue = string.Empty;
        private static string _certificateFileName = string.Empty;
        private static string _certificatePassword = string.Empty;
        private static string _certificateThumbprint = string.Empty;
        private static string _msgError;

        public static string MsgError { get => _msgError; }

        public static string FilesXml { set => _filesXml = value; }
        public static string FilesXsig { get => _filesXsig; }
        public static string Certificate { set => _certificate = value; }
        public static string CertificateFileName { set => _certificateFileName = value; }
        public static string CertificatePassword { set => _certificatePassword = value; }
        public static string CertificateThumbprint { set => _certificateThumbprint = value; }
        /// <summary>
        /// Enum settings are stored as their Description text, which is what the signer receives; a
        /// member without a Description becomes an empty string.
        /// </summary>
        public static VersionXAd VersionXAd { set => _versionXAd = GetDescriptionEnum(value, value.ToString()); }
        public static CertificateStore CertificateStore { set => _certificateStore = GetDescriptionEnum(value, value.ToString()); }
        public static SignatureAlgorithm SignatureAlgorithm { set => _signatureAlgorithm = GetDescriptionEnum(value, value.ToString()); }
        public static string SigPolicyId_Identifier { set => _sigPolicyId_Identifier = value; }
        public static string SigPolicyId_Description { set => _sigPolicyId_Description = value; }
        public static string SigPolicyHash_DigestValue { set => _sigPolicyHash_DigestValue = value; }

        public static string SignatureXml()
        {
            // Reset so that a successful call leaves MsgError null.
            _msgError = null;
            string hashXmlFact = string.Empty;
            ISignXAdES signXades = null;

            /*Creamos instancia del firmador*/
            signXades = new SignXAdES();

            /*Cargar configuración firmador**/
            signXades.SelectCertificate = false;
            signXades.InputFiles = _filesXml.Replace("\r\n",",").Split(',');
            // Outputs are the input names with ".xml" replaced by ".xsig". Example:
            // "a.xml\r\nb.xml" gives inputs a.xml and b.xml and outputs a.xsig and b.xsig.
            signXades.OutputFiles = _filesXml.Replace(".xml",".xsig").Replace("\r\n", ",").Split(',');     
            signXades.CertificateName = _certificate;
            signXades.XAdESVersion = _versionXAd;
            signXades.CertificateFileName = _certificateFileName;
            signXades.CertificatePassword = _certificatePassword;
            signXades.CertificateStore = _certificateStore;
            signXades.CertificateThumbprint = _certificateThumbprint;
            signXades.SignatureAlgorithm = _signatureAlgorithm;
            signXades.SigPolicyId_Description = _sigPolicyId_Description;
            signXades.SigPolicyId_Identifier = _sigPolicyId_Identifier;
            signXades.SigPolicyHash_DigestValue = _sigPolicyHash_DigestValue;
            signXades.Charset = "UTF-8";                                     
            // Signature() returning true is not enough on its own: a non-empty ErrorDescription
            // still leads to a null result and a 4001 message.
            if (signXades.Signature())
            {
                // FilesXsig changes only when Signature() returns true; otherwise it keeps the
                // previous call's value.
                _filesXsig = string.Join(",",signXades.OutputFiles);
                if (signXades.ErrorDescription != string.Empty)
                {
                    _msgError = "4001" + " | " + "Exception: " + signXades.ErrorDescription;
                    hashXmlFact = null;
                }
                else
                {
                    // Returns the first 100 characters of the SignatureValue in the first output
                    // file; Substring throws if that value is shorter.
                    hashXmlFact = ValueTag(_filesXml.Replace(".xml", ".xsig").Replace("\r\n", ",").Split(',')[0]).Substring(0, 100);
                }

            }
               
            else
            {
                _msgError = "4001" + " | " + "Exception: " + signXades.ErrorDescription;
                hashXmlFact = null;
            }
            signXades = null;
            return hashXmlFact;
            
        }
        private static string ValueTag(string xsig)
        {
            string _strValueTag = "";
            var xDoc = XDocument.Load(xsig);
            // Matches SignatureValue by local name, so any namespace is accepted, among the
            // children of the root and of every descendant.
            var strResult = (from d in xDoc.Root.DescendantsAndSelf().Elements()
                             where d.Name.LocalName == "SignatureValue"
                             select d).ToList();

            // When several elements match, the last one's text is kept; no match returns an empty
            // string.
            foreach (var item in strResult)
            {
                _strValueTag = item.Value;
            }
            return _strValueTag;
        }

        private static string GetDescriptionEnum(Enum e, string fieldEnum)
        {
            string _DescriptionEnum = "";
            // Looks up the enum member by its name and reads its Description attribute; the result
            // stays empty when there is no attribute.
            var attribute = e.GetType().GetMember(fieldEnum)[0].GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;
            if (attribute != null)
            {
                _DescriptionEnum = attribute.Description;
            }
            return _DescriptionEnum;
        }
    }
}
