using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;
using System.Threading;
using CallaBex.AutoUpdateClient.Enums.Configuration;
using CallaBex.AutoUpdateClient.Enums.Notifications;
using CallaBex.AutoUpdateClient.Interfaces.Plugins;
using CallaBex.AutoUpdateClient.Interfaces;
using Sage.Central.AutoUpdateManager;

namespace Tests.SageCentralAutoUpdateManagerService
{
    /// <summary>
    /// The Live Update service installed in a folder of its own (a copy of 088's bin folder as the
    /// update client's folder), started under Mono's service host on 127.0.0.1, with an update
    /// server on 127.0.0.1 that offers one update (2024.2, pkg.zip) to every product but
    /// "Broken.Product", for which it fails, and two (10.0 and 9.0) to version 8.0.
    /// </summary>
    public class LiveUpdateService : IDisposable
    {
        public static readonly Guid UpdateId = new Guid("6f1c2b1e-0d4c-4f57-9a56-0a1c1d2e3f40");
        public const string ScheduledProduct = "Scheduled.Product";

        public readonly string Root;
        public readonly string Folder;
        public readonly string Data;
        public readonly int Port;
        public readonly List<string> Requests = new List<string>();
        readonly HttpListener feed = new HttpListener();
        readonly Process service;
        static int channels;

        public LiveUpdateService()
        {
            Root = Path.Combine(Path.GetTempPath(), "liveupdate_" + Guid.NewGuid().ToString("N"));
            Folder = Path.Combine(Root, "Sage", "Central", "ESLiveUpdateClient");
            Data = Path.Combine(Root, "ProgramData");
            Directory.CreateDirectory(Folder);
            string bin = Path.GetDirectoryName(Programs.Path("088_SageCentralAutoUpdateManagerServ", "x"));
            foreach (string file in Directory.GetFiles(bin))
                if (!file.EndsWith(".log") && !file.EndsWith("dll.config") && !file.EndsWith("Wizard.ini"))
                    File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));

            int feedPort = FreePort();
            Port = FreePort();
            feed.Prefixes.Add("http://127.0.0.1:" + feedPort + "/");
            feed.Start();
            new Thread(Serve) { IsBackground = true }.Start();

            File.WriteAllText(Path.Combine(Folder, "CallaBex.AutoUpdateClient.ConnectionService.dll.config"),
                "<configuration><setting name=\"serverName\">127.0.0.1</setting><setting name=\"port\">" + Port + "</setting></configuration>");
            File.WriteAllText(Path.Combine(Folder, "Sage.Central.AutoUpdateManager.dll.config"),
                "<configuration><appSettings><add key=\"ServiceUrl\" value=\"http://127.0.0.1:" + feedPort + "/updates.xml\" /></appSettings></configuration>");

            // The installation plug-in of these tests, registered as the update client registers one.
            string tests = typeof(LiveUpdateService).Assembly.Location;
            File.Copy(tests, Path.Combine(Folder, Path.GetFileName(tests)));
            File.WriteAllText(Path.Combine(Folder, "CustomInstallation.xml"), "<Assembly><Command Expression=\"" +
                Path.GetFileNameWithoutExtension(tests) + "\\Tests.SageCentralAutoUpdateManagerService\\RecordingInstallation\" /></Assembly>");
            File.WriteAllText(Path.Combine(Folder, "CustomGetVersion.xml"), "<Assembly></Assembly>");

            // An entity that checks on its own at this hour, registered before the service starts.
            Entity scheduled = new Entity { ProductId = ScheduledProduct, Version = "1.0", KeyFile = Path.Combine(Root, "scheduled.key"),
                UpdateModeForCheckUpdates = UpdateModes.Automatic, AtTimeOfDayForCheckUpdates = DateTime.MinValue.AddHours(DateTime.Now.Hour) };
            InData(() => AutoUpdateManager.Instance.RegisterForAutoUpdates(scheduled, false));

            // Mono's service host (what mono-service runs), with the service's folder as the update
            // client's folder.
            string host = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "mono-service.exe");
            var info = new ProcessStartInfo("mono", "\"" + host + "\" -l:\"" + Path.Combine(Root, "service.lock") + "\" Sage.Central.AutoUpdateManager.Service.exe")
            { UseShellExecute = false, WorkingDirectory = Folder };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["ProgramData"] = Data;
            info.EnvironmentVariables["COMMONPROGRAMFILES(x86)"] = Root;
            service = Process.Start(info);
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(300); }
            }
            throw new TimeoutException("the service did not listen");
        }

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        void Serve()
        {
            while (feed.IsListening)
            {
                HttpListenerContext context;
                try { context = feed.GetContext(); } catch { return; }
                string query = context.Request.Url.Query;
                lock (Requests) Requests.Add(context.Request.Url.AbsolutePath + query);
                byte[] body;
                if (query.Contains("productId=Broken.Product"))
                {
                    context.Response.StatusCode = 500;
                    body = new byte[0];
                }
                else if (context.Request.Url.AbsolutePath.EndsWith("pkg.zip"))
                    body = Encoding.ASCII.GetBytes("package 2024.2");
                else if (query.Contains("version=8.0"))
                    body = Encoding.UTF8.GetBytes("<Updates><Update Id=\"" + Guid.NewGuid() + "\" Version=\"10.0\" Url=\"pkg.zip\" />" +
                        "<Update Id=\"" + Guid.NewGuid() + "\" Version=\"9.0\" Url=\"pkg.zip\" /></Updates>");
                else
                    body = Encoding.UTF8.GetBytes("<Updates><Update Id=\"" + UpdateId + "\" Version=\"2024.2\" Type=\"Important\" FriendlyName=\"2024.2\" Description=\"Mejoras\" Size=\"14\" Url=\"pkg.zip\" /></Updates>");
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>Runs the update manager of this process on the service's data folder.</summary>
        public void InData(Action action)
        {
            string old = Environment.GetEnvironmentVariable("ProgramData");
            Environment.SetEnvironmentVariable("ProgramData", Data);
            try { action(); }
            finally { Environment.SetEnvironmentVariable("ProgramData", old); }
        }

        /// <summary>The service's object, reached as the update client reaches it.</summary>
        public IRemotableObject Remote(string method)
        {
            if (Interlocked.Increment(ref channels) == 1)
                ChannelServices.RegisterChannel(new TcpClientChannel("liveupdateservice-client", null), false);
            return (IRemotableObject)Activator.GetObject(typeof(IRemotableObject), "tcp://127.0.0.1:" + Port + "/" + method);
        }

        public string Helper { get { return Path.Combine(Folder, "CallaBex.LiveUpdate.Helper.exe"); } }

        public void Dispose()
        {
            if (!service.HasExited)
                service.Kill();
            service.WaitForExit(10000);
            feed.Stop();
            for (int i = 0; i < 5 && Directory.Exists(Root); i++)
            {
                try { Directory.Delete(Root, true); } catch (IOException) { Thread.Sleep(500); }
            }
        }
    }

    /// <summary>
    /// An installation plug-in as the update client loads them: it writes what it was given beside
    /// itself and takes every update of "Tests.Product".
    /// </summary>
    public class RecordingInstallation : ICustomInstallation
    {
        public bool KnowHowToHandle(string productId, string keyFile) { return productId == "Tests.Product"; }

        public bool DoInstall(string productId, string keyFile, string sourceVersion, string friendlyName, string description,
            UpdateType updateType, bool silentMode, string pathToSetup, ref int additionalInfo)
        {
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(typeof(RecordingInstallation).Assembly.Location), "installed.txt"),
                string.Join("|", productId, sourceVersion, updateType, silentMode, File.ReadAllText(pathToSetup)));
            return true;
        }
    }
}
