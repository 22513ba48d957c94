namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The web apps a manager can open (CreateWebBrowserApp, CreateURLApp); the OneDrive manager
    /// opens none, the O365 client opens each at its own address.
    /// </summary>
    public enum AppTypes
    {
        Outlook,
        Calendar,
        Event,
        Contacts,
        Tasks,
        Onedrive,
        Word,
        Excel,
        Powerpoint,
        Onenote,
        Sway,
        OfficeOnline,
        AllOffice,
        SharePointOnline
    }
}
