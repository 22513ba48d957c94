namespace CallaBex.ERP.Utils.Interface
{
    /// <summary>
    /// Windows versions told apart by CallaBex.ERP.Utils.OsVersion.
    /// </summary>
    public enum OsVersionEnum
    {
        Unknown,
        Window95,
        Window98,
        WindowsME,
        WindowsNT40,
        Windows2000,
        WindowsXP,
        WindowsServer2003,
        WindowsVista,
        WindowsSeven,
        WindowsEight,
        WindowsServer2008,
        WindowsServer2008_R2
    }
}
