using System.Diagnostics;
using System.IO;
using CallaBex.LiveUpdate.Plugin.GetVersion;
using Xunit;

namespace Tests.CallaBexLiveUpdatePluginGetVersi
{
    public class CustomGetVersionTests
    {
        [Fact]
        public void GetVersionReadsTheKeyFileVersionThroughTheGeneralModule()
        {
            // The key file's folder has no config.ini, so the version is the key file's own.
            string keyFile = typeof(object).Assembly.Location;
            string version = new CustomGetVersion().GetVersion("CallaBex.PD.Sage50", keyFile);
            Assert.False(string.IsNullOrEmpty(version));
            Assert.Equal(FileVersionInfo.GetVersionInfo(keyFile).FileVersion, version);
        }

        [Fact]
        public void GetVersionIsEmptyForAMissingKeyFile()
        {
            Assert.Equal("", new CustomGetVersion().GetVersion("CallaBex.PD.Sage50", Path.Combine(Path.GetTempPath(), "no_such_dir_098", "k.key")));
        }
    }
}
