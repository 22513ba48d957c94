namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The services a signed-in account is checked for. 053's GetDiscoveryServices walks these
    /// names in order and maps each one to its service; the first one granted is the files
    /// service that Login redeems.
    /// </summary>
    public enum CapabilityType
    {
        MyFiles,
        Calendar,
        Mail,
        Contacts
    }
}
