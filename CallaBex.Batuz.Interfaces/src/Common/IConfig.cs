using CallaBex.Batuz.Interfaces.Entities;
using System;
using System.Runtime.InteropServices;

// What COM callers and the mappers use of Config (CallaBex.Batuz).
namespace CallaBex.Batuz.Interfaces.Entities
{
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
        bool EnvioDiferido { get; set; }
        ISendFact SendFact { get; set; }
    }
}
