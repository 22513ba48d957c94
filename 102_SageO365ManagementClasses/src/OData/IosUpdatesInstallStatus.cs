/*
 * Enum of iOS update install states, each bound to its service name by OriginalName so the OData
 * client can convert between the member and the string the service sends. The first four members
 * take implicit values 0 to 3, while the rest carry large explicit negative values.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("iosUpdatesInstallStatus")]
    public enum IosUpdatesInstallStatus
    {
        [OriginalName("success")]
        Success,
        [OriginalName("available")]
        Available,
        [OriginalName("idle")]
        Idle,
        [OriginalName("unknown")]
        Unknown,
        /// <summary>
        /// From here values are explicit and rise by one per member, from -2016330712 for
        /// Downloading to -2016330701 for NotSupportedOperation.
        /// </summary>
        [OriginalName("downloading")]
        Downloading = -2016330712,
        [OriginalName("downloadFailed")]
        DownloadFailed = -2016330711,
        [OriginalName("downloadRequiresComputer")]
        DownloadRequiresComputer = -2016330710,
        [OriginalName("downloadInsufficientSpace")]
        DownloadInsufficientSpace = -2016330709,
        [OriginalName("downloadInsufficientPower")]
        DownloadInsufficientPower = -2016330708,
        [OriginalName("downloadInsufficientNetwork")]
        DownloadInsufficientNetwork = -2016330707,
        [OriginalName("installing")]
        Installing = -2016330706,
        [OriginalName("installInsufficientSpace")]
        InstallInsufficientSpace = -2016330705,
        [OriginalName("installInsufficientPower")]
        InstallInsufficientPower = -2016330704,
        [OriginalName("installPhoneCallInProgress")]
        InstallPhoneCallInProgress = -2016330703,
        [OriginalName("installFailed")]
        InstallFailed = -2016330702,
        [OriginalName("notSupportedOperation")]
        NotSupportedOperation = -2016330701,
        /// <summary>
        /// SharedDeviceUserLoggedInError is -2016330699, skipping -2016330700, so no member has
        /// that value and a cast from it yields an unnamed enum value.
        /// </summary>
        [OriginalName("sharedDeviceUserLoggedInError")]
        SharedDeviceUserLoggedInError = -2016330699,
    }
}
