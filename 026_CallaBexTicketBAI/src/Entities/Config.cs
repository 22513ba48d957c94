/*
 * Holds the settings the library runs on, settable through COM: trace-file options kept as
 * strings, certificate and signing choices, signature policy values, deferred-send flags with
 * their send data, and the QR URL. getDateTime is the only behaviour. It reads a Windows time zone
 * ID from the Description attribute of a ZonaHoraria member and returns the current time in that
 * zone as text, or an English error sentence when the zone can't be found or read.
 */
using CallaBex.TicketBAI.Interfaces.Entities;
using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_TicketBAI.Config")]
    [Guid("F11C0D97-04D5-4F8D-B2ED-BF2EE632CF3E")]
    [ComSourceInterfaces(typeof(IConfig))]
    public class Config : IConfig
    {

        public string TraceAdditionalInfo { get; set; }
        public string TraceConfigFile { get; set; }
        public string TraceFile { get; set; }
        public string TraceHeaderSeparator { get; set; }
        /// <summary>
        /// TraceMaxArchivedFiles and TraceRollSizeKB are strings here;
        /// TraceUtils.InitializeTraceSource parses them to int, turning empty or non-numeric text
        /// into 0.
        /// </summary>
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
        public SignatureAlgorithm SignatureAlgorithm { get; set; }

        public string SigPolicyId_Identifier { get; set; }
        public string SigPolicyId_Description { get; set; }
        public string SigPolicyHash_DigestValue { get; set; }
        public bool DeleteFiles { get; set; }
       
        /// <summary>
        /// Envio de facturas diferiado
        /// </summary>
        public bool EnvioDiferido { get; set; }

        /// <summary>
        /// Datos para el EnvioDiferido de facturas por envio manual.
        /// </summary>
        public ISendFact SendFact { get; set; }
        /// <summary>
        /// Url para el QR
        /// </summary>
        public string UrlQR { get; set; }

        public string getDateTime(ZonaHoraria zoneHora = ZonaHoraria.central_standar_time)
        {

            string fecha;
            try
            {
                DateTime utcNow = DateTime.UtcNow;
                // The lookup uses the member's Description text, not its name.
                TimeZoneInfo cstZone = TimeZoneInfo.FindSystemTimeZoneById(
                    GetVauleEnum(zoneHora, zoneHora.ToString())
                );
                DateTime cstTime = TimeZoneInfo.ConvertTimeFromUtc(utcNow, cstZone);
                // ToString() with no format uses the current culture's short date and long time
                // pattern, so the text differs between machines.
                fecha = cstTime.ToString();
            }
            catch (TimeZoneNotFoundException)
            {
                // On these two failures the caller gets an error sentence in place of a date
                // string, and no exception reaches it.
                fecha = "The registry does not define the Central Standard Time zone.";
            }
            catch (InvalidTimeZoneException)
            {
                fecha = "Registry data on the Central Standard Time zone has been corrupted.";
            }
            return fecha;
        }

        private static string GetVauleEnum(Enum e, string fieldEnum)
        {
            var r = "";
            // GetMember returns an empty array for a value with no named member, and the exception
            // from indexing it is not one that getDateTime catches.
            var memInfo = e.GetType().GetMember(fieldEnum);
            var descriptionAttribute =
                memInfo[0]
                    .GetCustomAttributes(typeof(DescriptionAttribute), false)
                    .FirstOrDefault() as DescriptionAttribute;

            if (descriptionAttribute != null)
            {
                r = descriptionAttribute.Description;
            }

            return r;
        }
    }
}
