namespace CallaBex.ERP.Utils.Interface
{
    public interface IOsVersion
    {
        OsVersionEnum GetWindowsOSVersion();
    }
}
