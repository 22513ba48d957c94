using System.Linq;
using System.Net.NetworkInformation;

namespace Sage.FileDialog.Helpers
{
    public class NetworkHelper
    {
        /// <summary>
        /// Fast but not accurate. Internally it checks whether any network interface is present except the Loopback, Tunnel, NDIS Web, 6to4, ISATAP etc.
        /// See http://msdn.microsoft.com/en-us/library/zt27d939.aspx.
        /// </summary>
        public static bool IsNetworkAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// Slow but more accurate. Internally it checks whether any network interface is up and has sent any bytes.
        /// See http://stackoverflow.com/questions/19206378/what-is-the-efficient-way-to-verify-internet-connection-in-c-sharp.
        /// </summary>
        public static bool IsAnyNetworkAvailable()
        {
            try
            {
                // An interface counts only if it is up or of unknown status and has both received
                // and sent IPv4 bytes. An adapter that has sent nothing does not count.
                return NetworkInterface.GetAllNetworkInterfaces().ToList().Any(x =>
                {
                    if (x.OperationalStatus == OperationalStatus.Up ||
                        x.OperationalStatus == OperationalStatus.Unknown)
                    {
                        IPv4InterfaceStatistics stats = x.GetIPv4Statistics();
                        if ((stats.BytesReceived > 0) && (stats.BytesSent > 0))
                        {
                            return true;
                        }
                    }
                    return false;
                });
            }
            catch
            {
                // Any failure while listing interfaces or reading statistics is reported as no
                // network rather than thrown.
                return false;
            }
        }
    }
}
