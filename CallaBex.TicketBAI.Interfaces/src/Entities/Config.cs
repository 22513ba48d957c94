using System.ComponentModel;
using System.Runtime.InteropServices;

// The configuration that callers hand to CallaBex.TicketBAI.Entities.Process, and its value lists.
// Each list member's Description is the text the signer (CallaBex.ERP.SignXAdES) or the time-zone
// lookup takes.
namespace CallaBex.TicketBAI.Interfaces.Entities
{
    [ComVisible(true)]
    public enum VersionXAd
    {
        [Description("1.3.2")]
        v1_3
    }

    [ComVisible(true)]
    public enum CertificateStore
    {
        [Description("MY")]
        CurrentUser,
        [Description("MY")]
        CurrentUser_My
    }

    [ComVisible(true)]
    public enum SignatureAlgorithm
    {
        [Description("SHA512")]
        ECDSAwithSHA512,
        // Written from its caller in 024 (CertificationAdapterTbai): RSA signing with SHA-256, as the signer names it.
        [Description("SHA256")]
        Sha256
    }

    [ComVisible(true)]
    public enum ZonaHoraria
    {
        [Description("Romance Standard Time")]
        Europe_Madrid,
        [Description("Central Standard Time")]
        central_standar_time
    }

    [ComVisible(true)]
    public interface ISendFact
    {
        string XmlFact { get; set; }
        string Territorio { get; set; }
        string Host { get; set; }
        string MsgAnswerRequest { get; set; }
    }

    [ComVisible(true)]
    public interface IConfig
    {
        string TraceAdditionalInfo { get; set; }
        string TraceConfigFile { get; set; }
        string TraceFile { get; set; }
        string TraceHeaderSeparator { get; set; }
        string TraceMaxArchivedFiles { get; set; }
        string TraceMode { get; set; }
        string TracePatternDateTime { get; set; }
        string TraceRollSizeKB { get; set; }
        string Certificate { get; set; }
        string CertificateFileName { get; set; }
        string CertificatePassword { get; set; }
        string CertificateThumbprint { get; set; }
        VersionXAd VersionXAd { get; set; }
        CertificateStore CertificateStore { get; set; }
        SignatureAlgorithm SignatureAlgorithm { get; set; }
        string SigPolicyId_Identifier { get; set; }
        string SigPolicyId_Description { get; set; }
        string SigPolicyHash_DigestValue { get; set; }
        bool DeleteFiles { get; set; }
        bool EnvioDiferido { get; set; }
        ISendFact SendFact { get; set; }
        string UrlQR { get; set; }
        string getDateTime(ZonaHoraria zoneHora = ZonaHoraria.central_standar_time);
    }
}
