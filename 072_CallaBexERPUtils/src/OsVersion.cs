/*
 * Works out which Windows release is running from Environment.OSVersion. The platform first picks
 * a branch: the Win32Windows family is told apart by its minor version alone, and the NT family by
 * its major and then its minor version. Any platform or version pair that is not listed, including
 * non-Windows platforms, maps to OsVersionEnum.Unknown. Nothing is cached, so every call reads
 * Environment.OSVersion again.
 */
using CallaBex.ERP.Utils.Interface;
using System;

namespace CallaBex.ERP.Utils
{
    public class OsVersion : IOsVersion
    {

        public OsVersionEnum GetWindowsOSVersion()
        {

            try
            {
                switch (Environment.OSVersion.Platform)
                {
                    case PlatformID.Win32Windows:
                        return GetWin32WindowsVersion();

                    case PlatformID.Win32NT:
                        return GetWin32NTVersion();

                    default:
                        return OsVersionEnum.Unknown;
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }

        }

        private OsVersionEnum GetWin32WindowsVersion()
        {
            try
            {
                // Only the minor version is checked here; for example 4.10 gives Window98 and 4.90
                // gives WindowsME.
                switch (Environment.OSVersion.Version.Minor)
                {
                    case 0:
                        return OsVersionEnum.Window95;


                    case 10:
                        return OsVersionEnum.Window98;

                    case 90:
                        return OsVersionEnum.WindowsME;


                    default:
                        break;
                }

                return OsVersionEnum.Unknown;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        private OsVersionEnum GetWin32NTVersion()
        {
            try
            {
                // Major 4 maps to NT 4.0 whatever its minor version is.
                if (Environment.OSVersion.Version.Major == 4)
                {
                    return OsVersionEnum.WindowsNT40;
                }

                // A major of 5 with a minor outside 0–2 leaves the switch, fails the next check
                // and ends as Unknown.
                if (Environment.OSVersion.Version.Major == 5)
                {
                    switch (Environment.OSVersion.Version.Minor)
                    {
                        case 0:
                            return OsVersionEnum.Windows2000;

                        case 1:
                            return OsVersionEnum.WindowsXP;

                        case 2:
                            return OsVersionEnum.WindowsServer2003;

                    }
                }

                // Versions such as 6.3 or a major of 10 match no case here and fall through to
                // Unknown.
                if (Environment.OSVersion.Version.Major == 6)
                {
                    switch (Environment.OSVersion.Version.Minor)
                    {
                        case 0:
                            return OsVersionEnum.WindowsVista;

                        case 1:
                            return OsVersionEnum.WindowsSeven;

                        case 2:
                            return OsVersionEnum.WindowsEight;

                    }
                }
                return OsVersionEnum.Unknown;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}
