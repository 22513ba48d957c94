/*
 * Signs one or more XML files as XAdES signatures through the SignXAdES component and checks
 * existing signatures. Callers first set the write-only static properties, whose values sit in
 * static fields shared by every caller until overwritten, and then call SignatureXml. Enum
 * settings are stored as the text of their Description attribute. SignatureXml builds the input
 * and output file lists from FilesXml, runs the signer, exposes the written paths through
 * FilesXsig and returns the SignatureValue text of the first signed file, or null with Error set.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CallaBex.ERP.SignXAdES;
using CallaBex.ERP.SignXAdES.Interface;
using CallaBex.Verifactu.Interfaces.Entities;

namespace CallaBex.Verifactu.Tools
{
    [ExcludeFromCodeCoverage]
	public static class SignatureXML
    {
        #region members
        private static ErrorInfo _oError = null;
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
        private static string _sigPolicyQualifierSPURI = string.Empty;
        private static string _signatureNode = string.Empty;
        #endregion
        #region properties
        public static ErrorInfo Error => _oError;
		public static string FilesXml { set => _filesXml = value; }
		public static string FilesXsig { get => _filesXsig;}
		public static string Certificate { set => _certificate = value; }
		public static string CertificateFileName { set => _certificateFileName = value; }
		public static string CertificatePassword { set => _certificatePassword = value; }
		public static string  CertificateThumbprint  { set => _certificateThumbprint = value; }
		/// <summary>
		/// The stored text is the enum member's Description attribute, or an empty string when the
		/// member has none.
		/// </summary>
		public static VersionXAd VersionXAd { set => _versionXAd = GetDescriptionEnum(value, value.ToString()); }
		public static CertificateStore CertificateStore { set => _certificateStore = GetDescriptionEnum(value, value.ToString()); }
		public static SignatureAlgorithm SignatureAlgorithm { set => _signatureAlgorithm = GetDescriptionEnum(value, value.ToString()); }
		public static string SigPolicyId_Identifier { set => _sigPolicyId_Identifier = value; }
		public static string SigPolicyId_Description { set => _sigPolicyId_Description = value; }
		public static string SigPolicyHash_DigestValue { set => _sigPolicyHash_DigestValue = value; }
		public static string SigPolicyQualifierSPURI { set => _sigPolicyQualifierSPURI = value; }

		public static string SignatureNode { set => _signatureNode = value; }

		#endregion
		#region public methods
		public static string SignatureXml()
        {
            ISignXAdES oSigXAdES = null;
            string oXML_Base64 = null;
            // Cleared first so that Error reflects only this call.
            _oError = null;

            oSigXAdES = new SignXAdES();
            oSigXAdES.SelectCertificate = false;
            // Worked example: a.xml and b.xml joined by CRLF give inputs a.xml and b.xml, and the
            // next line gives outputs a.xsig and b.xsig, paired by position. Replace acts on every
            // ".xml" in the text, including one inside a folder name.
            oSigXAdES.InputFiles = _filesXml.Replace( "\r\n", "," ).Split( ',' );
            oSigXAdES.OutputFiles = _filesXml.Replace( ".xml", ".xsig" ).Replace( "\r\n", "," ).Split( ',' );
            oSigXAdES.CertificateName = _certificate;
            oSigXAdES.XAdESVersion = _versionXAd;
            oSigXAdES.CertificateFileName = _certificateFileName;
            oSigXAdES.CertificatePassword = _certificatePassword;
            oSigXAdES.CertificateStore = _certificateStore;
            oSigXAdES.CertificateThumbprint = _certificateThumbprint;
            oSigXAdES.SignatureAlgorithm = _signatureAlgorithm;
            oSigXAdES.SigPolicyId_Description = _sigPolicyId_Description;
            oSigXAdES.SigPolicyId_Identifier = _sigPolicyId_Identifier;
            oSigXAdES.SigPolicyHash_DigestValue = _sigPolicyHash_DigestValue;
            oSigXAdES.SigPolicyQualifierSPURI = _sigPolicyQualifierSPURI;
            oSigXAdES.SignatureNode = _signatureNode;
            oSigXAdES.IsVerifactu = true;
            oSigXAdES.Charset = "UTF-8";
            // A true result with a non-empty ErrorDescription is still handled as a failure.
            // FilesXsig is set before that check, so it holds the output names even then. On
            // success the returned text comes from the first output path, rebuilt from FilesXml.
            if ( oSigXAdES.Signature() )
            {
                _filesXsig = String.Join(",", oSigXAdES.OutputFiles);
                if ( oSigXAdES.ErrorDescription != string.Empty )
                {
                    _oError = ErrorManagement.ErrorDeFirma( "No se ha podido firmar el documento XML." + Environment.NewLine + "Exception: " + oSigXAdES.ErrorDescription );

                    oXML_Base64 = null;
                }
                else
                    oXML_Base64 = ValueTag( _filesXml.Replace( ".xml", ".xsig" ).Replace( "\r\n", "," ).Split( ',' )[0] ).TrimEnd();
            }
            else
            {
                _oError = ErrorManagement.ErrorDeFirma( "No se ha podido firmar el documento XML." + Environment.NewLine + "Exception: " + oSigXAdES.ErrorDescription );
                oXML_Base64 = null;
            }

            oSigXAdES = null;

            return oXML_Base64;
        }


        /// <summary>
        /// Returns false for a missing file, or when ValidateExt returns anything other than a
        /// ValidateSign. Otherwise it returns that object's valido flag.
        /// </summary>
        public static bool ValidateSignature( string filename )
        {
            if (!File.Exists( filename ))
                return false;
            ISignXAdES oSigXAdES = new SignXAdES()
            {
                InputFile = filename,
                IsVerifactu = true
            };
            object oValidateSign = oSigXAdES.ValidateExt();
            ValidateSign vRes = oValidateSign as ValidateSign;
            if (vRes != null)
            {
                // Deletes the "_validado.xsig" file the validator leaves next to the input, so
                // repeated checks do not pile up files. A name without ".xml" maps to itself, and
                // then nothing is deleted, so the signed input is never removed.
                if ( filename.Replace( ".xml", "_validado.xsig" ) != filename && File.Exists( filename.Replace( ".xml", "_validado.xsig" ) ) )
                {
                    File.Delete( filename.Replace( ".xml", "_validado.xsig" ) );
                }
                return vRes.valido;
            }
            return false;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Loads the signed file and returns the text of its SignatureValue element. Elements()
        /// over DescendantsAndSelf covers every element below the root. When there are several
        /// matches, the last in document order wins, and when there are none the result is an empty
        /// string.
        /// </summary>
        private static string ValueTag( string xsig )
        {
            string sValue = "";
            var Q = from d in XDocument.Load( xsig ).Root.DescendantsAndSelf().Elements()
                    where d.Name.LocalName == "SignatureValue"
                    select d;

            foreach ( XElement strText in Q )
            {
                sValue = strText.Value;
            }
            return sValue;
        }

		/// <summary>
		/// Reads the DescriptionAttribute from the enum member named fieldEnum. The value must be a
		/// single named member, because GetMember with any other name returns an empty array and
		/// the [0] index throws.
		/// </summary>
		private static string GetDescriptionEnum(Enum e, string fieldEnum)
		{
			string description = "";
			if (e.GetType().GetMember(fieldEnum)[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false).FirstOrDefault() is System.ComponentModel.DescriptionAttribute attribute)
				description = attribute.Description;
			return description;
		}
		#endregion
	}
}
