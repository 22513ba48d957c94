namespace CallaBex.ERP.SignXAdES
{
    /// <summary>
    /// What the signing and validating parts call on SignXAdES.
    /// </summary>
    public interface ISignXAdES
    {
        string InputFile { get; set; }
        string[] InputFiles { get; set; }
        string OutputFile { get; set; }
        string[] OutputFiles { get; set; }
        string ErrorDescription { get; }
        bool SelectCertificate { get; set; }
        string CertificateName { get; set; }
        string CertificateThumbprint { get; set; }
        string CertificateFileName { get; set; }
        string CertificatePassword { get; set; }
        string CertificateStore { get; set; }
        string XAdESVersion { get; set; }
        string SignatureAlgorithm { get; set; }
        string SigPolicyId_Description { get; set; }
        string SigPolicyId_Identifier { get; set; }
        string SigPolicyHash_DigestValue { get; set; }
        string SigPolicyQualifierSPURI { get; set; }
        string SignatureNode { get; set; }
        string Charset { get; set; }
        bool IsVerifactu { get; set; }

        bool Signature();
        object ValidateExt();
        object GetX509Certificate(string certificateName, string thumbprint);
        object GetX509Certificate(string certificateName);
    }
}
