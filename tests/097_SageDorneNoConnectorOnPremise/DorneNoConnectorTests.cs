using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Sage.CloudID.OAuthClient;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using WelreVo.NetStandard20.Clients;
using MatchAction = WelreVo.NetStandard20.Models.MatchAction;
using Xunit;

namespace Tests.SageDorneNoConnectorOnPremise
{
    /// <summary>
    /// The connector checks the internet by fetching a fixed page before it does anything; the
    /// web proxy setting points that request at this listener on 127.0.0.1, which answers it as
    /// the page would (204). The cloud sync service and the identity service are the in-memory
    /// stand-ins (stubs/WelreVo.NetStandard20.Clients, stubs/Sage.CloudID.OAuthClient).
    /// </summary>
    public sealed class DorneNoConnectivity : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly IWebProxy _previousProxy;

        public DorneNoConnectivity()
        {
            _listener = new TcpListener(IPAddress.Loopback, 0);
            _listener.Start();
            Task.Run(Serve);
            _previousProxy = WebRequest.DefaultWebProxy;
            // Requests to this machine (the other tests' servers) still go direct.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port + "/", true);
        }

        private async Task Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = await _listener.AcceptTcpClientAsync(); }
                catch { return; }
                using (client)
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string line;
                    while (!string.IsNullOrEmpty(line = await reader.ReadLineAsync())) { }
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 204 No Content\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    await stream.WriteAsync(answer, 0, answer.Length);
                }
            }
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = _previousProxy;
            _listener.Stop();
        }
    }

    [CollectionDefinition("DorneNo connector")]
    public class DorneNoConnectorCollection : ICollectionFixture<DorneNoConnectivity> { }

    [Collection("DorneNo connector")]
    public class DorneNoConnectorTests : IDisposable
    {
        private const string ClientId = "desktop-client";
        private const string Email = "owner@example.com";
        private readonly string _storage;

        public DorneNoConnectorTests()
        {
            _storage = Path.Combine(Path.GetTempPath(), "t097_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_storage);
        }

        public void Dispose()
        {
            ConnectedBridgeWizardBizRule.ClearInstance();
            try { Directory.Delete(_storage, true); } catch { }
        }

        private SageConnectLogic NewConnectLogic()
        {
            return new SageConnectLogic(SageSXSLogic.SageSXSEnvironment.Sandbox, Email, new DorneNoConnectorTextPersonalizationConnect(), _storage, "", true);
        }

        private NetworkSageIDTokenInfoDTO TokenInfo()
        {
            return new NetworkSageIDTokenInfoDTO { SageIDclientId = ClientId, SageIDredirectUri = "https://localhost/callback", Device = "desk-1", UserSageIdEmail = Email };
        }

        /// <summary>The user signed in on this machine before, for the dataset's token storage.</summary>
        private void SignedIn(Guid datasetId)
        {
            CloudIdStandIn.SignedInBefore(Path.Combine(_storage, Email + "_" + datasetId), ClientId, Email);
        }

        [Fact]
        public async Task Sync_flow_delivers_the_zipped_records_to_the_network()
        {
            var logic = NewConnectLogic();
            Guid datasetId = Guid.NewGuid(), businessId = Guid.NewGuid();
            SignedIn(datasetId);

            var task = await logic.CreateEmptySyncTask(datasetId, businessId, true, TokenInfo());

            var bulk = new BulkSync();
            bulk.Add(new List<CompanySync> { new CompanySync { ErpKey = "CUS-1", CompanyName = "Acme, S.L.", CompanyType = "Customer", OnMatchAction = MatchAction.CREATE_UPDATE } });
            bulk.Add(new List<InvoiceSync> { new InvoiceSync { ErpKey = "INV-1", CustomerErpKey = "CUS-1", InvoiceTypeCode = "AR Invoice", TotalAmount = 121.5m } });
            var zip = await bulk.CreateZipAsync();
            Assert.Equal(1, zip.zipContentDetails.TotalInvoices);

            await logic.UploadSyncZipFile(datasetId, businessId, zip.fileName, zip.fileChecksum, task.UploadUri.ToString(), task.SyncTaskId, TokenInfo());
            await logic.UpdateSyncTask(datasetId, businessId, task.SyncTaskId, task.AttachmentId, zip.zipContentDetails, TokenInfo());

            var files = NetworkStandIn.ReceivedFiles(datasetId, task.SyncTaskId);
            var invoice = files["Invoice.csv"].Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, invoice.Length);
            Assert.Contains("\"erpKey\"", invoice[0]);
            Assert.Contains("INV-1", invoice[1]);
            Assert.Contains("121.5", invoice[1]);
            Assert.Contains("\"Acme, S.L.\"", files["Company.csv"]);
        }

        [Fact]
        public async Task A_second_sync_task_is_refused_until_the_open_one_ends()
        {
            var logic = NewConnectLogic();
            Guid datasetId = Guid.NewGuid(), businessId = Guid.NewGuid();
            SignedIn(datasetId);

            var open = await logic.CreateEmptySyncTask(datasetId, businessId, false, TokenInfo());
            var refused = await Assert.ThrowsAsync<Exception>(() => logic.CreateEmptySyncTask(datasetId, businessId, false, TokenInfo()));
            Assert.StartsWith("Another sync process", refused.Message);

            // A failed upload ends the open task, so a new one can start.
            var failed = await Assert.ThrowsAsync<Exception>(() => logic.UploadSyncZipFile(datasetId, businessId, Path.Combine(_storage, "missing.zip"), "", open.UploadUri.ToString(), open.SyncTaskId, TokenInfo()));
            Assert.Equal("File not found.", failed.Message);
            await logic.CreateEmptySyncTask(datasetId, businessId, false, TokenInfo());
            await Assert.ThrowsAsync<Exception>(() => logic.UploadSyncZipFile(datasetId, businessId, Path.Combine(_storage, "missing.zip"), "", open.UploadUri.ToString(), open.SyncTaskId, TokenInfo()));
        }

        [Fact]
        public async Task A_zip_whose_checksum_does_not_match_is_not_uploaded()
        {
            var logic = NewConnectLogic();
            Guid datasetId = Guid.NewGuid(), businessId = Guid.NewGuid();
            SignedIn(datasetId);
            var task = await logic.CreateEmptySyncTask(datasetId, businessId, true, TokenInfo());
            var bulk = new BulkSync();
            bulk.Add(new List<BaseCurrencySync> { new BaseCurrencySync { BaseCurrencyCode = "EUR" } });
            var zip = await bulk.CreateZipAsync();

            var refused = await Assert.ThrowsAsync<Exception>(() => logic.UploadSyncZipFile(datasetId, businessId, zip.fileName, "0000", task.UploadUri.ToString(), task.SyncTaskId, TokenInfo()));

            Assert.Equal("Checksum testing failed for the Zip file provided.", refused.Message);
            Assert.Empty(NetworkStandIn.ReceivedFiles(datasetId, task.SyncTaskId));
        }

        [Fact]
        public async Task Without_a_sign_in_the_sync_task_is_not_created()
        {
            var logic = NewConnectLogic();
            Guid datasetId = Guid.NewGuid(), businessId = Guid.NewGuid();
            var token = TokenInfo();
            token.SageIDclientId = null;

            var refused = await Assert.ThrowsAsync<Exception>(() => logic.CreateEmptySyncTask(datasetId, businessId, true, token));
            Assert.StartsWith("Pass a correctly formed NetworkSageIDTokenInfoDTO", refused.Message);
        }

        private ConnectedBridgeWizardBizRule WizardFor(CompanyInfoDTO company, bool allowEditingCompanyData)
        {
            ConnectedBridgeWizardBizRule.ClearInstance();
            var wizard = ConnectedBridgeWizardBizRule.Instance;
            wizard._workingEnvironment = SageSXSLogic.SageSXSEnvironment.Sandbox;
            wizard._IntendedUsage = ConnectedBridgeWizardBizRule.WizardIntendedUsage.ConnectedBridge_SageConnect;
            wizard._textPersonalization = new DorneNoConnectorTextPersonalizationConnect();
            wizard._tokenStorageLocationPath = _storage;
            wizard._ignoreServiceStatusCheck = true;
            wizard._allowEditingCompanyData = allowEditingCompanyData;
            wizard._companyInfoDTO = company;
            wizard._accountInfoDTO = new AccountInfoDTO { ExternalID = "ACC-1", ExternalSource = "desktop" };
            wizard._clientSageIdInfoDTO = new ClientSageIdInfoDTO { UserSageIdEmail = Email, UserSageIdAppClientID = ClientId, UserSageIdLocale = "es-ES" };
            wizard._SageUserInfoDTO = new SageUserInfoDTO { UserFirstName = "Ana", UserLastName = "Ruiz", UserLocale = "es-ES" };
            wizard._suscriptionInfoDTO = new SuscriptionInfoDTO { ManagingAccountId = "MA-1", BackofficeId = "BO-1", BackofficeSource = "desktop", SuscriptionId = "SUB-1" };
            wizard._licensingInfoDTO = new LicensingInfoDTO
            {
                Application = "Desktop", AppVersion = "2024.1", LicenceProvider = "DLS", LicenceDataPayload = "{\"serial\":\"1\"}",
                Licenses = new List<IndividualProductLicenseDTO>
                {
                    new IndividualProductLicenseDTO { Product = "desktop", ProductLicenseType = "SKU-1", IsMainProduct = true, ProductExpires = DateTime.Today.AddYears(1) },
                    new IndividualProductLicenseDTO { Product = "connect", ProductLicenseType = "SKU-2", ProductExpires = DateTime.Today.AddYears(1) }
                }
            };
            wizard._networkSageIDTokenInfoDTO = TokenInfo();
            wizard._DorneNoInfoDTO = new DorneNoInfoDTO { DorneNoOrgId = "ORG-1", DorneNoCompanyId = "CMP-1", DorneNoCountry = "ES" };
            return wizard;
        }

        private static CompanyInfoDTO Company()
        {
            return new CompanyInfoDTO { Name = "Acme", Type = "Registered", Line1And2 = "Calle Mayor 1", Email = "info@acme.example", RegisteredCountry = "ES", Country = "ES", City = "" };
        }

        [Fact]
        public void Data_page_is_left_only_with_the_company_data_filled_in()
        {
            var company = Company();
            company.Name = "";
            var wizard = WizardFor(company, allowEditingCompanyData: true);

            // On opening, the editable company fields may still be empty...
            wizard.CheckMandatoryData();
            // ...but the data page checks them before it lets the user go on.
            var refused = Assert.Throws<ArgumentException>(() => wizard.CheckMandatoryData(true));
            Assert.Equal("Company Info Name is mandatory", refused.Message);

            company.Name = "Acme";
            wizard.CheckMandatoryData(true);
            Assert.Null(company.City);
        }

        [Fact]
        public void Wizard_refuses_a_company_without_its_country_even_when_editable()
        {
            var company = Company();
            company.Country = " ";
            var wizard = WizardFor(company, allowEditingCompanyData: true);

            var refused = Assert.Throws<ArgumentException>(() => wizard.CheckMandatoryData());
            Assert.Equal("Company Info Country is mandatory", refused.Message);
            Assert.Contains("Company Info Country is mandatory", ConnectedBridgeWizardBizRule._lastProcessedError);
        }

        [Fact]
        public void Connect_wizard_needs_the_product_and_the_connect_licence()
        {
            var wizard = WizardFor(Company(), allowEditingCompanyData: false);
            wizard._licensingInfoDTO.Licenses.RemoveAt(1);

            var refused = Assert.Throws<ArgumentException>(() => wizard.CheckMandatoryData());
            Assert.Equal("Licensing Info Licenses require minimum two licenses for Sage Connect (Product+Connect)", refused.Message);
        }

        [Fact]
        public async Task Sage_id_page_records_the_sign_in()
        {
            var wizard = WizardFor(Company(), allowEditingCompanyData: false);
            wizard.UpdateTokenStorageLocation();
            CloudIdStandIn.SignedInBefore(Path.Combine(_storage, Email), ClientId, Email);

            Assert.True(await wizard.PerformSageIdLogin());
        }
    }
}
