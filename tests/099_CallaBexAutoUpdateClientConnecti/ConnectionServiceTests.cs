using System.IO;
using CallaBex.AutoUpdateClient.ConnectionService;
using Xunit;

namespace Tests.CallaBexAutoUpdateClientConnecti
{
    public class ConnectionServiceTests
    {
        [Fact]
        public void TheFileBesideTheLibraryOverridesTheBuiltInSettings()
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(ConnectionService).Assembly.Location), "CallaBex.AutoUpdateClient.ConnectionService.dll.config");
            File.WriteAllText(file, "<configuration><setting name=\"port\">9123</setting><setting name=\"useIPv6\">true</setting></configuration>");
            try
            {
                Assert.Equal(9123, ConnectionService.Port);
                Assert.True(ConnectionService.UseIPv6);
                File.WriteAllText(file, "<configuration><setting name=\"port\">");
                Assert.Equal(int.MinValue, ConnectionService.Port);
            }
            finally { File.Delete(file); }
        }
    }
}
