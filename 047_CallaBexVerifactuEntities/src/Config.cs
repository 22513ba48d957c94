/*
 * Provides a COM-visible settings object that carries trace, certificate, XAdES signing and
 * sending options through IConfig. TraceUtils.InitializeTraceSource reads its trace strings and
 * turns TraceMaxArchivedFiles and TraceRollSizeKB into integers, with unparseable text becoming 0.
 * It also gives the current local time in the zone named by a ZonaHoraria value.
 */
using CallaBex.Verifactu.Interfaces.Entities;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IConfig))]
    [Guid("C62ADD54-75FE-40B9-8511-9666DE3B197D")]
    [ComVisible(true)]
    [ProgId("CallaBex_Verifactu.Config")]
    public class Config : IConfig
    {
        #region members

        public string TraceAdditionalInfo { get; set; }
        public string TraceConfigFile { get; set; }
        public string TraceFile { get; set; }
        public string TraceHeaderSeparator { get; set; }
        public string TraceMaxArchivedFiles { get; set; }
        public string TraceMode { get; set; }
        public string TracePatternDateTime { get; set; }
        public string TraceRollSizeKB { get; set; }
        public bool UsarCertificadoInterno { get; set; }
        public string Certificate { get; set; }
        public string CertificateFileName { get; set; }
        public string CertificatePassword { get; set; }
        public string CertificateThumbprint { get; set; }
        public VersionXAd VersionXAd { get; set; }
        public CertificateStore CertificateStore { get; set; }
        public SignatureAlgorithm SignatureAlgorithm { get; set; }
        public string SigPolicyId_Identifier { get; set; }
        public string SigPolicyId_Description { get; set; }
        public string SigPolicyHash_DigestValue { get; set; }
        public string SigPolicyQualifierSPURI { get; set; }
        public bool DeleteFiles { get; set; }
        public bool EnvioDiferido { get; set; }
        public ISendFact SendFact { get; set; }
        public string UrlQR { get; set; }

        #endregion

        #region properties
        /// <summary>
        /// Defaults to true. Every other property starts at its type's default: null, false or the
        /// zero enum value.
        /// </summary>
        public bool FirmarDocumento { get; set; } = true;

        #endregion

        #region public methods
        /// <summary>
        /// Looks up the system time zone whose id is the Description of zoneHora, converts the
        /// current UTC time to it and formats the result with DateTime.ToString in the current
        /// culture. When the zone is missing or its data is invalid, the return is a fixed message
        /// instead of a time, and it is still a plain string.
        /// </summary>
        public string getDateTime(ZonaHoraria zoneHora = ZonaHoraria.PeninsulaBaleares)
        {
            string currentTime;
            try
            {
                var utcNow = DateTime.UtcNow;

                var zone = TimeZoneInfo.FindSystemTimeZoneById(GetVauleEnum(zoneHora, zoneHora.ToString()));
                var localTime = TimeZoneInfo.ConvertTimeFromUtc(utcNow, zone);

                currentTime = localTime.ToString();

            }
            catch (TimeZoneNotFoundException)
            {
                currentTime = "The registry does not define the Central Standard Time zone.";
            }
            catch (InvalidTimeZoneException)
            {
                currentTime = "Registry data on the Central Standard Time zone has been corrupted.";
            }

            return currentTime;
        }
        /// <summary>
        /// Returns the DescriptionAttribute text of the named enum member, or an empty string when
        /// it has none.
        /// </summary>
        private static string GetVauleEnum(Enum e, string fieldEnum)
        {
            string value = "";
            if (e.GetType().GetMember(fieldEnum)[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false).FirstOrDefault() is System.ComponentModel.DescriptionAttribute attribute)
                value = attribute.Description;
            return value;
        }
        #endregion
    }
}
