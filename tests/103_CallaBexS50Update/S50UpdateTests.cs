using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CallaBex.S50.Update;
using CallaBex.S50.Update.Classes;
using CallaBex.S50.Update.Form;
using Xunit;

namespace Tests.CallaBexS50Update
{
    /// <summary>
    /// The update web service and file server on 127.0.0.1: each request path is logged and
    /// answered by the handler (status, bytes).
    /// </summary>
    sealed class S50UpdateServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Func<string, string, Tuple<int, byte[]>> _handler;
        public readonly List<string> Requests = new List<string>();
        public string Base { get; private set; }

        public S50UpdateServer(Func<string, string, Tuple<int, byte[]>> handler)
        {
            _handler = handler;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Base = "http://127.0.0.1:" + port;
            _listener.Prefixes.Add(Base + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); } catch { return; }
                string path = context.Request.Url.AbsolutePath;
                lock (Requests) Requests.Add(path);
                Tuple<int, byte[]> answer = _handler(path, context.Request.Headers["Authorization"] ?? "");
                context.Response.StatusCode = answer.Item1;
                context.Response.ContentLength64 = answer.Item2.Length;
                context.Response.OutputStream.Write(answer.Item2, 0, answer.Item2.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }

    /// <summary>The library being updated: a folder of the test, module "S50", version "2024".</summary>
    class S50TestUpdate : UpdateLibrary
    {
        private readonly string _path;

        public S50TestUpdate(string path, string servicesBaseUrl)
        {
            _path = path;
            ServicesBaseUrl = servicesBaseUrl;
            ManageFiles.BackupFiles.Path = path;
        }

        public override string TypeLibraryPath => typeof(UpdateLibrary).Assembly.Location;
        public override IUpdateLog Log => UpdateLog.GetLogger();
        public override string Title => "S50 test";
        public override string LaunchExe => Path.Combine(_path, "none.exe");
        public override bool UpdateTerminal => false;
        public override bool ShowProcessBar => false;
        public override bool LogActive => true;
        public override DateTime UpdateDate => DateTime.Today;
        public override string Modulo => "S50";
        public override string ExecutableFile => typeof(UpdateLibrary).Assembly.Location;
        public override string PathServer => _path;
        public override string Version => "2024";
        public override string PathTerminal => _path;
        protected override string FTPId => "s50test";
        // Update() is not called here: the date and licence checks answer no.
        public override bool ValidateDate() => false;
        public override bool ValidateLicense() => false;
    }

    /// <summary>The same library before its executable is installed.</summary>
    class S50TestUpdateWithoutExecutable : S50TestUpdate
    {
        private readonly string _missing;

        public S50TestUpdateWithoutExecutable(string path, string servicesBaseUrl) : base(path, servicesBaseUrl)
        {
            _missing = Path.Combine(path, "missing.exe");
        }

        public override string ExecutableFile => _missing;
    }

    public class S50UpdateTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "s50update_" + Guid.NewGuid().ToString("N"));

        public S50UpdateTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private static Tuple<int, byte[]> Answer(int status, string text) => Tuple.Create(status, Encoding.UTF8.GetBytes(text));

        private static byte[] Package()
        {
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                {
                    foreach (var entry in new[] { Tuple.Create("programa.txt", "v2"), Tuple.Create("S50_actua_1.inf", "control") })
                        using (var writer = new StreamWriter(zip.CreateEntry(entry.Item1).Open()))
                            writer.Write(entry.Item2);
                }
                return ms.ToArray();
            }
        }

        /// <summary>The file server: version.txt of the module and the package.</summary>
        private static S50UpdateServer Files()
        {
            return new S50UpdateServer((path, auth) =>
                path == "/files/S50_2024/version.txt" ? Answer(200, "S50_actua_1.zip\r\n")
                : path == "/files/S50_2024/S50_actua_1.zip" ? Tuple.Create(200, Package())
                : Answer(404, ""));
        }

        /// <summary>The web service: login and the connection settings, which point at the file server.</summary>
        private static S50UpdateServer Services(S50UpdateServer files)
        {
            return new S50UpdateServer((path, auth) =>
                path == "/WS/login" ? Answer(200, "{\"token\":\"tk\"}")
                : path == "/WS/configVar/s50test/" && auth == "Bearer tk"
                    ? Answer(200, "{\"_UrlPRO\":\"" + files.Base + "/files\",\"_UrlPRE\":\"\",\"_Carpeta\":\"\",\"_CarpetaPRE\":\"\"}")
                : Answer(404, ""));
        }

        [Fact]
        public void UpdateFilesDownloadsUnzipsAndInstallsThePackage()
        {
            File.WriteAllText(Path.Combine(_dir, "programa.txt"), "v1");
            File.WriteAllText(Path.Combine(_dir, "S50_actua_0.inf"), "control");
            using (var files = Files())
            using (var services = Services(files))
            {
                Assert.True(new S50TestUpdate(_dir, services.Base + "/WS/").UpdateFiles());

                Assert.Contains("/files/S50_2024/S50_actua_1.zip", files.Requests);
            }
            Assert.Equal("v2", File.ReadAllText(Path.Combine(_dir, "programa.txt")));
            Assert.True(File.Exists(Path.Combine(_dir, "S50_actua_1.inf")));
            Assert.False(File.Exists(Path.Combine(_dir, "S50_actua_0.inf")));
            Assert.Equal(new[] { Path.Combine(_dir, "S50_actua_1.inf"), Path.Combine(_dir, "programa.txt") }, Directory.GetFileSystemEntries(_dir).OrderBy(f => f, StringComparer.Ordinal));
        }

        [Fact]
        public void UpdateFilesSkipsAPackageWhoseControlFileIsInstalled()
        {
            File.WriteAllText(Path.Combine(_dir, "programa.txt"), "v1");
            File.WriteAllText(Path.Combine(_dir, "S50_actua_1.inf"), "control");
            using (var files = Files())
            using (var services = Services(files))
            {
                Assert.True(new S50TestUpdate(_dir, services.Base + "/WS/").UpdateFiles());

                Assert.Equal(new[] { "/files/S50_2024/version.txt" }, files.Requests);
            }
            Assert.Equal("v1", File.ReadAllText(Path.Combine(_dir, "programa.txt")));
        }

        [Fact]
        public void ALogSwitchedOffWritesNothingUntilSwitchedOnAgain()
        {
            IUpdateLog log = new UpdateLog { LogFile = Path.Combine(_dir, "update.log.txt") };

            log.Active = false;
            log.SaveInfo("apagado");
            Assert.False(File.Exists(log.LogFile));

            log.Active = true;
            log.SaveInfo("encendido");
            Assert.Contains("encendido", File.ReadAllText(log.LogFile));
        }

        [Fact]
        public void RestoreBackupPutsBackReplacedFilesAndRemovesNewOnes()
        {
            string source = Path.Combine(_dir, "nuevo");
            string target = Path.Combine(_dir, "instalado");
            Directory.CreateDirectory(source);
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(source, "programa.txt"), "v2");
            File.WriteAllText(Path.Combine(source, "extra.txt"), "x");
            File.WriteAllText(Path.Combine(target, "programa.txt"), "v1");
            var files = new ManageFiles(UpdateLog.GetLogger());
            files.BackupFiles.Path = target;
            files.BackupFiles.Version = "2024";

            Assert.True(files.BackupFiles.CreateBackup());
            Assert.True(files.CopyFiles(source, target));
            Assert.Equal("v2", File.ReadAllText(Path.Combine(target, "programa.txt")));
            Assert.True(files.BackupFiles.RestoreBackup());

            Assert.Equal("v1", File.ReadAllText(Path.Combine(target, "programa.txt")));
            Assert.False(File.Exists(Path.Combine(target, "extra.txt")));
            Assert.Single(Directory.GetFileSystemEntries(target));
        }

        [Fact]
        public void UpdateFilesRunsWhenTheExecutableIsNotInstalledYet()
        {
            File.WriteAllText(Path.Combine(_dir, "programa.txt"), "v1");
            using (var files = Files())
            using (var services = Services(files))
            {
                Assert.True(new S50TestUpdateWithoutExecutable(_dir, services.Base + "/WS/").UpdateFiles());
            }
            Assert.Equal("v2", File.ReadAllText(Path.Combine(_dir, "programa.txt")));
        }

        [Fact]
        public void BlobStorageSettingsOfTheEnvironmentGiveABlobConnection()
        {
            using (var services = new S50UpdateServer((path, auth) =>
                path == "/WS/login" ? Answer(200, "{\"token\":\"tk\"}")
                : path == "/WS/configVar/s50test/" && auth == "Bearer tk"
                    ? Answer(200, "{\"_UrlPRO\":\"https://cuenta.blob.core.windows.net\",\"_UrlPRE\":\"\",\"_ContainerName\":\"updates\",\"_TenantId\":\"t\",\"_ClientId\":\"c\",\"_ClientSecret\":\"s\"}")
                : Answer(404, "")))
            {
                var configuration = new ConnectConfiguration(UpdateLog.GetLogger(), "", "s50test", "1", services.Base + "/WS/");

                Assert.IsType<AzureStorageBlobConnection>(configuration.CreateStorageConnection());
            }
        }

        [Fact]
        public void CopyFilesCopiesSubfoldersOfARelativeSource()
        {
            string relative = "s50rel_" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(relative, "sub"));
            try
            {
                File.WriteAllText(Path.Combine(relative, "sub", "dato.txt"), "x");
                string target = Path.Combine(_dir, "destino");

                Assert.True(new ManageFiles(UpdateLog.GetLogger()).CopyFiles(relative, target));

                Assert.Equal("x", File.ReadAllText(Path.Combine(target, "sub", "dato.txt")));
            }
            finally
            {
                Directory.Delete(relative, true);
            }
        }

        [Fact]
        public void RestoreBackupKeepsAFileOutsideTheInstallFolders()
        {
            string target = Path.Combine(_dir, "a", "b", "instalado");
            string outside = Path.Combine(_dir, "fuera", "dato.txt");
            string inSubfolder = Path.Combine(target, "sub", "programa.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(outside));
            Directory.CreateDirectory(Path.GetDirectoryName(inSubfolder));
            File.WriteAllText(outside, "v1");
            File.WriteAllText(inSubfolder, "v1");
            var files = new ManageFiles(UpdateLog.GetLogger());
            files.BackupFiles.Path = target;
            files.BackupFiles.Version = "2024";

            Assert.True(files.BackupFiles.CreateBackup());
            Assert.True(files.BackupFiles.AddFile(new FileInfo(outside)));
            Assert.True(files.BackupFiles.AddFile(new FileInfo(inSubfolder)));
            File.WriteAllText(inSubfolder, "v2");
            Assert.True(files.BackupFiles.RestoreBackup());

            Assert.Equal("v1", File.ReadAllText(inSubfolder));
            Assert.Equal("v1", File.ReadAllText(outside));
        }

        [Fact]
        public void ProcessBarShowsTheStepAndClosesItsWindow()
        {
            var bar = new ProcessBar(true, "S50 test");

            bar.InitGauge(2, 5, "Copiando ficheros");

            frmProcessBar window = System.Windows.Forms.Application.OpenForms.OfType<frmProcessBar>().Single();
            Assert.Equal("S50 test", window.Text);
            Assert.Equal(2, window.ProcessValue);
            bar.Close();
            Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<frmProcessBar>());
        }
    }
}
