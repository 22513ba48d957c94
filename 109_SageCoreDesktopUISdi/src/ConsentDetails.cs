/*
 * Holds a passcode with the concrete developer and application it refers to, and returns them as
 * their interfaces through IConsentDetails.
 */
namespace Sage.Core.Desktop.UI.Sdi
{
    public class ConsentDetails : IConsentDetails
    {
        public string Passcode { get; set; }
        public Developer Developer { get; set; }
        public Application Application { get; set; }

        /// <summary>
        /// The interface view has a getter only.
        /// </summary>
        IDeveloper IConsentDetails.Developer
        {
            get { return Developer; }
        }

        IApplication IConsentDetails.Application
        {
            get { return Application; }
        }
    }
}
