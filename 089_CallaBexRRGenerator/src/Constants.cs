/*
 * Maps a report type and a reporting environment to an endpoint host, a signatory and an embedded
 * key resource name, and checks report-type codes against a fixed list. Every lookup branches on
 * the environment alone; the report type is accepted but never changes the chosen value. Any
 * environment not listed falls back to the production entries. ApiInfoProvider combines the three
 * lookups into its base address, its signatory and the source of its RSA key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using CallaBex.RegulatoryReporting.Enums;

namespace CallaBex.RRGenerator
{
    public static class Constants
    {
        /// <summary>
        /// Report-type codes; each one is in modelNamesList, the list IsValidSubmissionReportType
        /// searches.
        /// </summary>
        public const string ES_VAT420_GENERAL = "ES-VAT420-GENERAL";
        public const string ES_VAT417_GENERAL = "ES-VAT417-GENERAL";
        public const string ES_VAT425_GENERAL = "ES-VAT425-GENERAL";
        public const string ES_IT130_GENERAL = "ES-IT130-GENERAL";
        public const string ES_IT115_GENERAL = "ES-IT115-GENERAL";
        public const string ES_IT111_GENERAL = "ES-IT111-GENERAL";
        public const string ES_VAT303 = "ES-VAT303";
        public const string ES_VAT390 = "ES-VAT390";
        public const string ES_DEC349_GENERAL = "ES-DEC349-GENERAL";
        public const string ES_DEC347_GENERAL = "ES-DEC347-GENERAL";
        public const string ES_ANNUAL_ACCOUNTS = "ES-ANNUAL-ACCOUNTS";
        public const string ES_SII = "ES-SII";
        public const string ES_VAT415_GENERAL = "ES-VAT415-GENERAL";
        public const string ES_VAT322_GENERAL = "ES-VAT322-GENERAL";
        public const string ES_VAT353_GENERAL = "ES-VAT353-GENERAL";

        //Certificate Onboarding
        public const string UPLOAD_CERTIFICATE = "UPLOAD-CERTIFICATE";
        /// <summary>
        /// Both certificate codes are in modelNamesList as well, so they pass the same validity
        /// check as the report codes.
        /// </summary>
        public const string GLOBAL_DELETE_CERTIFICATE = "GLOBAL-DELETE-CERTIFICATE";

        //Pre-Debug UAT5
        private const string END_POINT_URL_PRE_DEBUG_UAT5 = "compliance05.qa.example";
        /// <summary>
        /// Every signatory constant in this class holds the same string, so EndPointSignatory
        /// returns one value whatever the environment.
        /// </summary>
        private const string END_POINT_SIGNATORY_PRE_DEBUG_UAT5 = "YOUR_SIGNATORY_ID";
        /// <summary>
        /// The four debug-style resource names hold the same value, and ResourceName reads only
        /// RESOURCE_NAME_PRE_DEBUG for all four environments.
        /// </summary>
        private const string RESOURCE_NAME_PRE_DEBUG_UAT5 = "CallaBex.RRGenerator.Resources.sage-50-es-data-debug";
        //Pre-Debug UAT2
        private const string END_POINT_URL_PRE_DEBUG_UAT2 = "compliance02.qa.example";
        private const string END_POINT_SIGNATORY_PRE_DEBUG_UAT2 = "YOUR_SIGNATORY_ID";
        private const string RESOURCE_NAME_PRE_DEBUG_UAT2 = "CallaBex.RRGenerator.Resources.sage-50-es-data-debug";
        //Pre-Debug
        private const string END_POINT_URL_PRE_DEBUG = "compliance04.qa.example";
        private const string END_POINT_SIGNATORY_PRE_DEBUG = "YOUR_SIGNATORY_ID";
        private const string RESOURCE_NAME_PRE_DEBUG = "CallaBex.RRGenerator.Resources.sage-50-es-data-debug";
        //Debug
        private const string END_POINT_URL_DEBUG = "compliance01.qa.example";
        private const string END_POINT_SIGNATORY_DEBUG =  "YOUR_SIGNATORY_ID";
        private const string RESOURCE_NAME_DEBUG = "CallaBex.RRGenerator.Resources.sage-50-es-data-debug";
        //Pre-Production        
        private const string END_POINT_URL_PREPROD = "pre-regulatory-reports.compliance.example";
        private const string END_POINT_SIGNATORY_PREPROD = "YOUR_SIGNATORY_ID";
        /// <summary>
        /// Pre-production and production each use their own resource, which must be embedded under
        /// exactly this manifest name for ApiInfoProvider to load the signing key.
        /// </summary>
        private const string RESOURCE_NAME_PREPROD = "CallaBex.RRGenerator.Resources.sage-50-es-data-preprod";
        //Production        
        private const string END_POINT_URL_PRO = "regulatory-reports.compliance.example";
        private const string END_POINT_SIGNATORY_PRO = "YOUR_SIGNATORY_ID";
        private const string RESOURCE_NAME_PRO = "CallaBex.RRGenerator.Resources.sage-50-es-data-pro";
        /// <summary>
        /// Order has no effect on the validity check, which only asks whether any entry matches.
        /// </summary>
        public static readonly List<string> modelNamesList = new List<string>
        {
            ES_VAT420_GENERAL,ES_VAT417_GENERAL,
            ES_VAT425_GENERAL,ES_IT130_GENERAL,
            ES_IT115_GENERAL,ES_IT111_GENERAL,
            ES_VAT303,ES_VAT390, ES_DEC349_GENERAL,
            ES_DEC347_GENERAL,ES_ANNUAL_ACCOUNTS,ES_SII, ES_VAT415_GENERAL,
            ES_VAT322_GENERAL, ES_VAT353_GENERAL,UPLOAD_CERTIFICATE, GLOBAL_DELETE_CERTIFICATE
        };

        /// <summary>
        /// Checks whether the report type is a known one.
        /// </summary>
        /// <param name="submissionReportType"></param>
        public static bool IsValidSubmissionReportType(string submissionReportType)
        {
            // The input is upper-cased before matching, so "es-vat303" is accepted; a null
            // argument throws here.
            submissionReportType = submissionReportType.ToUpper();
            // The match is a substring test, not equality: "VAT303" matches ES-VAT303, and "VAT4"
            // matches ES-VAT420-GENERAL, so partial codes pass.
            return Constants.modelNamesList.FirstOrDefault(stringToCheck => stringToCheck.Contains(submissionReportType)) != null;
        }
        public static string EndPointURL(string submissionReportType, CallaBex.RegulatoryReporting.Enums.RegulatoryReportingEnvironment mode)
        {
            string value = string.Empty;

            // The host depends on mode only; submissionReportType is not read.
            switch (mode)
            {
                case RegulatoryReportingEnvironment.PreDebugUAT5:
                    value = END_POINT_URL_PRE_DEBUG_UAT5;
                    break;

                case RegulatoryReportingEnvironment.PreDebugUAT2:
                    value = END_POINT_URL_PRE_DEBUG_UAT2;
                    break;

                case RegulatoryReportingEnvironment.PreDebug:
                    value = END_POINT_URL_PRE_DEBUG;
                    break;
                case RegulatoryReportingEnvironment.Debug:
                    value = END_POINT_URL_DEBUG;
                    break;
                case RegulatoryReportingEnvironment.PreProduction:
                    value = END_POINT_URL_PREPROD;
                    break;
                case RegulatoryReportingEnvironment.Production:
                    value = END_POINT_URL_PRO;
                    break;
                // An unlisted value, such as an out-of-range integer cast to the enum, gets the
                // production host instead of an error.
                default:
                    value = END_POINT_URL_PRO;
                    break;
            }
            return value;
        }

        public static string EndPointSignatory(string submissionReportType, CallaBex.RegulatoryReporting.Enums.RegulatoryReportingEnvironment mode)
        {
            string value = string.Empty;

            // Like EndPointURL, this selects on mode only and falls back to the production
            // signatory.
            switch (mode)
            {
                case RegulatoryReportingEnvironment.PreDebugUAT5:
                    value = END_POINT_SIGNATORY_PRE_DEBUG_UAT5;
                    break;

                case RegulatoryReportingEnvironment.PreDebugUAT2:
                    value = END_POINT_SIGNATORY_PRE_DEBUG_UAT2;
                    break;

                case RegulatoryReportingEnvironment.PreDebug:
                    value = END_POINT_SIGNATORY_PRE_DEBUG;
                    break;
                case RegulatoryReportingEnvironment.Debug:
                    value = END_POINT_SIGNATORY_DEBUG;
                    break;
                case RegulatoryReportingEnvironment.PreProduction:
                    value = END_POINT_SIGNATORY_PREPROD;
                    break;
                case RegulatoryReportingEnvironment.Production:
                    value = END_POINT_SIGNATORY_PRO;
                    break;
                default:
                    value = END_POINT_SIGNATORY_PRO;
                    break;
            }
            return value;
        }

        public static string ResourceName(string submissionReportType, CallaBex.RegulatoryReporting.Enums.RegulatoryReportingEnvironment mode)
        {
            string value = string.Empty;

            // Unlike the other lookups, four environments share one case here and resolve to the
            // single debug resource name.
            switch (mode)
            {
                case RegulatoryReportingEnvironment.PreDebug:
                case RegulatoryReportingEnvironment.Debug:
                case RegulatoryReportingEnvironment.PreDebugUAT2:
                case RegulatoryReportingEnvironment.PreDebugUAT5:
                    value = RESOURCE_NAME_PRE_DEBUG;
                    break;
                case RegulatoryReportingEnvironment.PreProduction:
                    value = RESOURCE_NAME_PREPROD;
                    break;
                case RegulatoryReportingEnvironment.Production:
                    value = RESOURCE_NAME_PRO;
                    break;
                // The fallback matches EndPointURL's, so an unlisted mode pairs the production key
                // with the production host.
                default:
                    value = RESOURCE_NAME_PRO;
                    break;
            }
            return value;
        }

    }
}
