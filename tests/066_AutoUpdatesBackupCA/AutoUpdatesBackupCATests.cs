using System;
using System.IO;
using Xunit;

namespace Tests.AutoUpdatesBackupCA
{
    /// <summary>
    /// Runs the program's Main in a fresh AppDomain each time (its modes are static fields), with
    /// the Common Files folder pointed at a scratch folder.
    /// </summary>
    public class AutoUpdatesBackupCATests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "t066_" + Guid.NewGuid().ToString("N"));
        private readonly string _oldCommon = Environment.GetEnvironmentVariable("COMMONPROGRAMFILES(x86)");

        public AutoUpdatesBackupCATests()
        {
            Directory.CreateDirectory(_root);
            Environment.SetEnvironmentVariable("COMMONPROGRAMFILES(x86)", _root);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("COMMONPROGRAMFILES(x86)", _oldCommon);
            File.Delete(Path.Combine(Path.GetTempPath(), "CustomUpdates.xml.bak"));
            Directory.Delete(_root, true);
        }

        private static int Run(params string[] args)
        {
            AppDomain domain = AppDomain.CreateDomain("AutoUpdatesBackupCA", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                return domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoUpdatesBackupCA.exe"), args);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void CopyBacksUpTheClientSettingsIntoTemp()
        {
            string client = Path.Combine(_root, @"Sage\Central\AutoUpdateClient");
            Directory.CreateDirectory(client);
            File.WriteAllText(Path.Combine(client, "CustomUpdates.xml"), "<updates>copy</updates>");

            Assert.Equal(0, Run("-COPY"));
            Assert.Equal("<updates>copy</updates>", File.ReadAllText(Path.Combine(Path.GetTempPath(), "CustomUpdates.xml.bak")));
        }

        [Fact]
        public void CopyFailsWhenTheClientFolderIsMissing()
        {
            Assert.Equal(1, Run("-COPY"));
        }

        [Fact]
        public void RestoreCreatesTheLiveUpdateFolderAndPutsTheBackupBack()
        {
            File.WriteAllText(Path.Combine(Path.GetTempPath(), "CustomUpdates.xml.bak"), "<updates>restore</updates>");

            Assert.Equal(0, Run("-RESTORE"));
            Assert.Equal("<updates>restore</updates>", File.ReadAllText(Path.Combine(Path.Combine(_root, @"Sage\Central\ESLiveUpdateClient"), "CustomUpdates.xml")));
        }

        [Fact]
        public void PatchReplacesTheTextInTheKeyFile()
        {
            string keyFile = Path.Combine(_root, "key file.cfg");
            File.WriteAllText(keyFile, "Server=old.host;Backup=old.host");

            Assert.Equal(0, Run("-PATCH", "-KEYFILE=\"" + keyFile + "\"", "-OLD=old.host", "-NEW= 127.0.0.1 "));
            Assert.Equal("Server=127.0.0.1;Backup=127.0.0.1", File.ReadAllText(keyFile));
        }

        [Fact]
        public void PatchLeavesAFileThatIsInUse()
        {
            string keyFile = Path.Combine(_root, "key.cfg");
            File.WriteAllText(keyFile, "Server=old.host");

            using (File.Open(keyFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Assert.Equal(1, Run("-PATCH", "-KEYFILE=" + keyFile, "-OLD=old.host", "-NEW=127.0.0.1"));
            }
            Assert.Equal("Server=old.host", File.ReadAllText(keyFile));
        }

        [Theory]
        [InlineData("")]
        [InlineData("-COPY|-RESTORE")]
        [InlineData("-COPY|-RESTORE|-OLD=a|-NEW=b")]
        [InlineData("-PATCH|-KEYFILE=/no/such/file|-OLD=a|-NEW=b")]
        public void ArgumentsThatNameNoSingleModeFail(string args)
        {
            Assert.Equal(1, Run(args.Length == 0 ? new string[0] : args.Split('|')));
        }
    }
}
