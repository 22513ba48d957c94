using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Xml;
using CallaBex.AutoUpdateClient.Interfaces;
using Xunit;

namespace Tests.CallaBexLiveUpdateHelper
{
    /// <summary>
    /// The update service as the installation helper reaches it: one object published under each
    /// method name, on 127.0.0.1. It records what the helper sends and answers from its fields.
    /// </summary>
    public class HelperFakeService : MarshalByRefObject, IRemotableObject
    {
        public static string State = "En ejecución";
        public static bool Mark = true;
        public static List<string> Calls = new List<string>();

        public override object InitializeLifetimeService() { return null; }
        void Call(string s) { lock (Calls) Calls.Add(s); }

        public string GetDefaultConfigurationWizard() { return null; }
        public string GetEntities() { return null; }
        public void SetEntities(string x) { }
        public string GetLogService() { return null; }
        public string GetDefaultConfiguration() { return null; }
        public void SetDefaultConfiguration(string x) { }
        public void CreateEntity(string x) { Call("CreateEntity " + x); }
        public void CreateEntities(string x) { Call("CreateEntities " + x); }
        public void CreateEntities(string x, string mask) { Call("CreateEntities " + x + " " + mask); }
        public void UpdateEntities(string x) { }
        public void DeleteEntity(string x) { Call("DeleteEntity " + x); }
        public string CheckUpdatesForEntities(string x) { return null; }
        public void RegisterPlugIn(string x) { Call("RegisterPlugIn " + x); }
        public void UnRegisterPlugIn(string x) { Call("UnRegisterPlugIn " + x); }
        public string GetAllPlugInVersion() { return "A.dll 1.0"; }
        public void WriteToLogService(string log) { }
        public string CheckForUpdates(string x) { return null; }
        public bool CheckAndDownload(string x) { return false; }
        public bool ManualCheckAndDownload(string x) { return false; }
        public bool Install(string x) { return false; }
        public bool ManualInstall(string x) { return false; }
        public string GetInfoEntity(string x) { Call("GetInfoEntity " + x); return "<EntityConfiguration><ProductId>P1</ProductId><VersionInstalled>2.0</VersionInstalled></EntityConfiguration>"; }
        public List<string> GetUpdatesPending() { return new List<string>(); }
        public string GetProxyConfig() { return null; }
        public void SetProxyConfig(string x) { }
        public bool FileExists(string keyFile) { return false; }
        public bool IsKeyFileInUse(string keyFile) { return false; }
        public void SetMarkWizard(bool mark) { }
        public bool GetMarkWizard() { return Mark; }
        public string GetVersionService() { return "9.8.7.6"; }
        public void PauseService() { }
        public void ResumeService() { Call("ResumeService"); }
        public string GetStateService() { return State; }
    }

    public class HelperTests : IDisposable
    {
        static readonly string[] Names = {
            "GetVersionService", "GetStateService", "ResumeService", "GetMarkWizard", "CreateEntity", "CreateEntities",
            "DeleteEntity", "RegisterPlugIn", "UnRegisterPlugIn", "GetAllPlugInVersion", "GetInfoEntity", "GetUpdatesPending" };

        static TcpChannel channel;
        static int port;
        readonly string exe = Programs.Path("049_CallaBexAutoUpdateClientConfigur", "CallaBex.LiveUpdate.Helper.exe");
        readonly string config;

        public HelperTests()
        {
            if (channel == null)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                var props = new Hashtable { { "port", port }, { "bindTo", "127.0.0.1" }, { "name", "helpertests" } };
                channel = new TcpChannel(props, null, new BinaryServerFormatterSinkProvider { TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full });
                ChannelServices.RegisterChannel(channel, false);
                foreach (string name in Names)
                    RemotingServices.Marshal(new HelperFakeService(), name);
            }
            HelperFakeService.Calls.Clear();
            HelperFakeService.State = "En ejecución";
            HelperFakeService.Mark = true;
            // The helper finds the service through the settings file beside its connection library.
            config = Path.Combine(Path.GetDirectoryName(exe), "CallaBex.AutoUpdateClient.ConnectionService.dll.config");
            File.WriteAllText(config, "<configuration><setting name=\"serverName\">127.0.0.1</setting><setting name=\"port\">" + port + "</setting></configuration>");
        }

        public void Dispose() { File.Delete(config); }

        [Fact]
        public void GetVersionAsksTheServiceAndSucceeds()
        {
            Assert.Equal(0, Programs.Run(exe, "-GET_VERSION"));
        }

        [Fact]
        public void GetVersionFailsWithErrorWhenNoServiceAnswers()
        {
            File.WriteAllText(config, "<configuration><setting name=\"serverName\">127.0.0.1</setting><setting name=\"port\">1</setting></configuration>");
            Assert.Equal(2, Programs.Run(exe, "-GET_VERSION"));
        }

        [Fact]
        public void WrongParametersGiveExitCodeOne()
        {
            Assert.Equal(1, Programs.Run(exe, "-DELETE_ENTITY"));
            Assert.Equal(1, Programs.Run(exe, "-GET_VERSION", "-SHOW_PENDING"));
        }

        [Fact]
        public void CheckAndRunServiceResumesAPausedServiceAndReportsFirstRunWithoutWizardMark()
        {
            HelperFakeService.State = "Pausado";
            Assert.Equal(0, Programs.Run(exe, "-CHECK_AND_RUN_SERVICE"));
            Assert.Contains("ResumeService", HelperFakeService.Calls);

            HelperFakeService.State = "En ejecución";
            HelperFakeService.Mark = false;
            Assert.Equal(4, Programs.Run(exe, "-CHECK_AND_RUN_SERVICE", "-CHECK_WIZARD_MARK"));
        }

        [Fact]
        public void CreateEntitySendsTheEntityToTheService()
        {
            Assert.Equal(0, Programs.Run(exe, "-CREATE_ENTITY", "-PRODUCTID=CallaBex.PD.Sage50", "-VERSION=2024.1", "-KEYFILE=/tmp/k.key", "-CHECKTIME=At_03_Oclock"));
            string call = HelperFakeService.Calls.Find(c => c.StartsWith("CreateEntity "));
            Assert.NotNull(call);
            var xml = new XmlDocument();
            xml.LoadXml(call.Substring("CreateEntity ".Length));
            Assert.Equal("CallaBex.PD.Sage50", xml.GetElementsByTagName("ProductId")[0].InnerText);
            Assert.Equal("/tmp/k.key", xml.GetElementsByTagName("KeyFile")[0].InnerText);
        }

        [Fact]
        public void DeleteEntitySendsTheKeyFile()
        {
            Assert.Equal(0, Programs.Run(exe, "-DELETE_ENTITY", "-KEYFILE=/tmp/k.key"));
            Assert.Contains(HelperFakeService.Calls, c => c.StartsWith("DeleteEntity ") && c.Contains("/tmp/k.key"));
        }

        [Fact]
        public void RegisterPlugInSendsAssemblyNamespaceClassAndType()
        {
            Assert.Equal(0, Programs.Run(exe, "-REG_PLUGIN", "-TYPE=CustomGetVersion", "-ASSEMBLYNAME=My.Plugin", "-NAMESPACE=My.Plugin", "-CLASSNAME=CustomGetVersion"));
            string call = HelperFakeService.Calls.Find(c => c.StartsWith("RegisterPlugIn "));
            Assert.NotNull(call);
            Assert.Contains("<PlugInType>CustomGetVersion</PlugInType>", call);
            Assert.Contains("<AssemblyName>My.Plugin</AssemblyName>", call);
        }

        [Fact]
        public void InfoEntityAsksTheServiceForTheEntity()
        {
            Assert.Equal(0, Programs.Run(exe, "-INFO_ENTITY", "-PRODUCTID=P1", "-KEYFILE=/tmp/k.key"));
            Assert.Contains(HelperFakeService.Calls, c => c.StartsWith("GetInfoEntity ") && c.Contains("P1"));
        }
    }
}
