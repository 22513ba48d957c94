/*
 * Read-only result of SubmitPasscode: the passcode with its developer and application.
 */
namespace Sage.Core.Desktop.UI.Sdi
{
    public interface IConsentDetails
    {
        string Passcode { get; }
        IDeveloper Developer { get; }
        IApplication Application { get; }
    }
}
