/*
 * Enum of device management agent kinds mapped to service names, with explicit values that are not
 * contiguous.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("managementAgentType")]
    public enum ManagementAgentType
    {
        /// <summary>
        /// The type has no Flags attribute, yet combined members equal the sum of their parts:
        /// EasMdm 3 = Eas 1 + Mdm 2, EasIntuneClient 5 = 1 + 4, ConfigurationManagerClientMdmEas 11
        /// = 8 + 2 + 1.
        /// </summary>
        [OriginalName("eas")]
        Eas = 1,
        [OriginalName("mdm")]
        Mdm = 2,
        [OriginalName("easMdm")]
        EasMdm = 3,
        [OriginalName("intuneClient")]
        IntuneClient = 4,
        [OriginalName("easIntuneClient")]
        EasIntuneClient = 5,
        [OriginalName("configurationManagerClient")]
        ConfigurationManagerClient = 8,
        [OriginalName("configurationManagerClientMdm")]
        ConfigurationManagerClientMdm = 10,
        [OriginalName("configurationManagerClientMdmEas")]
        ConfigurationManagerClientMdmEas = 11,
        /// <summary>
        /// Unknown is 16, not 0, so a default value of this type matches no member.
        /// </summary>
        [OriginalName("unknown")]
        Unknown = 16,
        [OriginalName("jamf")]
        Jamf = 32,
        [OriginalName("googleCloudDevicePolicyController")]
        GoogleCloudDevicePolicyController = 64,
    }
}
