/*
 * COM-visible settings bag read by Process. The string Trace* values feed trace setup. The
 * certificate fields choose between a password-protected file and a store lookup. SendFact carries
 * the file to send, the host, and the results that come back.
 */
using CallaBex.Batuz.Interfaces.Entities;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities
{
    [ComVisible(true)]
    [Guid("29AE7B6A-E1FF-443D-9864-7900718D213E")]
    [ProgId("CallaBex_Batuz.Config")]
    [ComSourceInterfaces(typeof(IConfig))]
    [ClassInterface(ClassInterfaceType.None)]
    public class Config : IConfig
    {
        public string TraceAdditionalInfo { get; set; }
        public string TraceConfigFile { get; set; }
        public string TraceFile { get; set; }
        public string TraceHeaderSeparator { get; set; }
        public string TraceMaxArchivedFiles { get; set; }
        public string TraceMode { get; set; }
        public string TracePatternDateTime { get; set; }
        public string TraceRollSizeKB { get; set; }

        public string Certificate { get; set; }
        public string CertificateFileName { get; set; }
        public string CertificatePassword { get; set; }
        public string CertificateThumbprint { get; set; }
        public VersionXAd VersionXAd { get; set; }
        public CertificateStore CertificateStore { get; set; }
        /// <summary>
        /// When true, Process.Generate stops after validation, and Process.Send must be called
        /// later. Send then reruns the configuration and certificate checks and makes its own
        /// "_Send" copy of XmlFact.
        /// </summary>
        public bool EnvioDiferido { get; set; }
        public ISendFact SendFact { get; set; }
    }
}
