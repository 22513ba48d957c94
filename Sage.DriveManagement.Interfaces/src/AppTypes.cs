namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The web apps a manager can open (CreateWebBrowserApp, CreateURLApp); the OneDrive manager
    /// opens none.
    /// </summary>
    public enum AppTypes
    {
    }
}
