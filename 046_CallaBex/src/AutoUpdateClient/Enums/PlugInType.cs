namespace CallaBex.AutoUpdateClient.Enums
{
    /// <summary>
    /// The kinds of plug-in the update service keeps a list of, one list file each. The names are
    /// the -TYPE= values the installation helper passes on.
    /// </summary>
    public enum PlugInType
    {
        CustomAttributes,
        CustomGetVersion,
        CustomInstallation,
        CustomNotifications,
        CustomUpdates,
    }
}
