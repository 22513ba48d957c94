using System;
using System.IO;
using System.Xml;
using Tests.SageCentralAutoUpdateManagerService;
using Xunit;

namespace Tests.CallaBexAutoUpdateClientRemotableObject
{
    public class RemotableObjectTests : IClassFixture<LiveUpdateService>
    {
        readonly LiveUpdateService service;

        public RemotableObjectTests(LiveUpdateService service) { this.service = service; }

        static string Conf(string productId, string keyFile)
        {
            return "<EntityConfiguration><ProductId>" + productId + "</ProductId><KeyFile>" + keyFile + "</KeyFile><VersionInstalled>2024.1</VersionInstalled></EntityConfiguration>";
        }

        static string Value(string xml, string tag)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.GetElementsByTagName(tag)[0].InnerText;
        }

        [Fact]
        public void HelperCreatesReadsAndDeletesAnEntityThroughTheService()
        {
            string key = Path.Combine(service.Root, "a.key");
            Assert.Equal(0, Programs.Run(service.Helper, "-CREATE_ENTITY", "-PRODUCTID=CallaBex.PD.Sage50", "-VERSION=2024.1", "-KEYFILE=" + key));
            string info = service.Remote("GetInfoEntity").GetInfoEntity("<Entity><ProductId>CallaBex.PD.Sage50</ProductId><KeyFile>" + key + "</KeyFile></Entity>");
            Assert.Equal("2024.1", Value(info, "VersionInstalled"));
            Assert.Equal("Manual", Value(info, "UpdateModeForCheckUpdates"));

            Assert.Equal(0, Programs.Run(service.Helper, "-DELETE_ENTITY", "-KEYFILE=" + key));
            Assert.DoesNotContain(key, service.Remote("GetEntities").GetEntities());
        }

        [Fact]
        public void CheckForUpdatesAsksTheUpdateServerAndListsTheUpdate()
        {
            string key = Path.Combine(service.Root, "c.key");
            Assert.Equal(0, Programs.Run(service.Helper, "-CREATE_ENTITY", "-PRODUCTID=Check.Product", "-VERSION=2024.1", "-KEYFILE=" + key));

            string answer = service.Remote("CheckForUpdates").CheckForUpdates(Conf("Check.Product", key));

            Assert.Equal(LiveUpdateService.UpdateId + " 2024.2", Value(answer, "VersionsAvailable"));
            Assert.Contains(service.Requests, r => r.Contains("productId=Check.Product") && r.Contains("version=2024.1"));
        }

        [Fact]
        public void DownloadThenInstallHandsThePackageToTheInstallationPlugIn()
        {
            string key = Path.Combine(service.Root, "i.key");
            Assert.Equal(0, Programs.Run(service.Helper, "-CREATE_ENTITY", "-PRODUCTID=Tests.Product", "-VERSION=2024.1", "-KEYFILE=" + key));

            Assert.True(service.Remote("ManualCheckAndDownload").ManualCheckAndDownload(Conf("Tests.Product", key)));
            Assert.True(service.Remote("Install").Install(Conf("Tests.Product", key)));

            Assert.Equal("Tests.Product|2024.2|Important|True|package 2024.2", File.ReadAllText(Path.Combine(service.Folder, "installed.txt")));
            string info = service.Remote("GetInfoEntity").GetInfoEntity("<Entity><ProductId>Tests.Product</ProductId><KeyFile>" + key + "</KeyFile></Entity>");
            Assert.Equal("2024.2", Value(info, "VersionInstalled"));
        }

        [Fact]
        public void InstallTakesTheDownloadedUpdatesInTheOrderOfTheirVersions()
        {
            string key = Path.Combine(service.Root, "v.key");
            string conf = "<EntityConfiguration><ProductId>Tests.Product</ProductId><KeyFile>" + key + "</KeyFile><VersionInstalled>8.0</VersionInstalled></EntityConfiguration>";
            Assert.Equal(0, Programs.Run(service.Helper, "-CREATE_ENTITY", "-PRODUCTID=Tests.Product", "-VERSION=8.0", "-KEYFILE=" + key));

            Assert.True(service.Remote("ManualCheckAndDownload").ManualCheckAndDownload(conf));
            Assert.True(service.Remote("Install").Install(conf));

            Assert.StartsWith("Tests.Product|10.0|", File.ReadAllText(Path.Combine(service.Folder, "installed.txt")));
        }

        [Fact]
        public void TheWizardMarkIsKeptAndAnEntityCreatedAfterItTakesTheGivenModes()
        {
            string key = Path.Combine(service.Root, "m.key");
            service.Remote("SetMarkWizard").SetMarkWizard(true);
            try
            {
                Assert.True(service.Remote("GetMarkWizard").GetMarkWizard());
                Assert.Equal(0, Programs.Run(service.Helper, "-CREATE_ENTITY", "-PRODUCTID=Mark.Product", "-VERSION=2024.1", "-KEYFILE=" + key, "-UPDATEMODECHECK=Automatic"));
                string info = service.Remote("GetInfoEntity").GetInfoEntity("<Entity><ProductId>Mark.Product</ProductId><KeyFile>" + key + "</KeyFile></Entity>");
                Assert.Equal("Automatic", Value(info, "UpdateModeForCheckUpdates"));
            }
            finally
            {
                service.Remote("SetMarkWizard").SetMarkWizard(false);
            }
        }

        [Fact]
        public void DownloadFailsWhenTheUpdateServerFailsAndInstallFailsWithoutAPlugIn()
        {
            string key = Path.Combine(service.Root, "b.key");
            Assert.Equal(0, Programs.Run(service.Helper, "-CREATE_ENTITY", "-PRODUCTID=Broken.Product", "-VERSION=2024.1", "-KEYFILE=" + key));
            Assert.False(service.Remote("CheckAndDownload").CheckAndDownload(Conf("Broken.Product", key)));

            string other = Path.Combine(service.Root, "o.key");
            Assert.Equal(0, Programs.Run(service.Helper, "-CREATE_ENTITY", "-PRODUCTID=Other.Product", "-VERSION=2024.1", "-KEYFILE=" + other));
            Assert.True(service.Remote("ManualCheckAndDownload").ManualCheckAndDownload(Conf("Other.Product", other)));
            Assert.False(service.Remote("ManualInstall").ManualInstall(Conf("Other.Product", other)));
            Assert.Contains(LiveUpdateService.UpdateId.ToString(), service.Remote("GetEntities").GetEntities());
        }

        [Fact]
        public void RegisterPlugInAddsItToTheListOfItsType()
        {
            Assert.Equal(0, Programs.Run(service.Helper, "-REG_PLUGIN", "-TYPE=CustomGetVersion", "-ASSEMBLYNAME=My.Plugin", "-NAMESPACE=My.Plugin", "-CLASSNAME=CustomGetVersion"));
            Assert.Contains("My.Plugin\\My.Plugin\\CustomGetVersion", File.ReadAllText(Path.Combine(service.Folder, "CustomGetVersion.xml")));
        }

        [Fact]
        public void RegisterPlugInCreatesTheListOfATypeThatHasNoneYet()
        {
            Assert.Equal(0, Programs.Run(service.Helper, "-REG_PLUGIN", "-TYPE=CustomUpdates", "-ASSEMBLYNAME=My.Updates", "-NAMESPACE=My.Updates", "-CLASSNAME=CustomUpdates"));
            Assert.Contains("My.Updates\\My.Updates\\CustomUpdates", File.ReadAllText(Path.Combine(service.Folder, "CustomUpdates.xml")));
        }

        [Fact]
        public void CreateEntitiesWithNoEntityAndAMaskThatMatchesNoneUnregistersNothing()
        {
            string key = Path.Combine(service.Root, "k.key");
            Assert.Equal(0, Programs.Run(service.Helper, "-CREATE_ENTITY", "-PRODUCTID=Kept.Product", "-VERSION=2024.1", "-KEYFILE=" + key));

            service.Remote("CreateEntities").CreateEntities("", "Unknown.Product");

            Assert.Contains(key, service.Remote("GetEntities").GetEntities());
        }
    }
}
