using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using WelreVo.NetStandard20;
using WelreVo.NetStandard20.Clients;
using WelreVo.NetStandard20.Enums;
using WelreVo.NetStandard20.Exception;
using WelreVo.NetStandard20.Models;
using Xunit;

namespace Tests.WelreVoNetStandard20Models
{
    // The sync flows of 058 against the in-memory stand-in of the cloud sync service
    // (stubs/WelreVo.NetStandard20.Clients).
    public class WelreVoSyncFlowTests : IDisposable
    {
        private readonly string _root;

        public WelreVoSyncFlowTests()
        {
            _root = Path.Combine(Path.GetTempPath(), "t058_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(_root, "files"));
        }

        public void Dispose()
        {
            try { Directory.Delete(_root, true); } catch { }
        }

        private SynchronisationContext Context(ClientType clientType)
        {
            return new SynchronisationContext
            {
                DatasetId = Guid.NewGuid(),
                LastTimeStamp = DateTime.UtcNow.AddMinutes(-1),
                FilePath = Path.Combine(_root, "files"),
                Connection = new Connection { Environment = "local", Url = "http://localhost/", Token = "token", ClientType = clientType }
            };
        }

        private static InvoiceSyncModel Invoice(string erpKey, decimal total)
        {
            return new InvoiceSyncModel { ErpKey = erpKey, InvoiceTypeCode = "AR Invoice", CurrencyCode = "EUR", TotalAmount = total, CustomerErpKey = "CUS, 1" };
        }

        [Fact]
        public async Task Outbound_sync_through_PelmeLia_delivers_the_appended_records()
        {
            var context = Context(ClientType.Stateless);
            var client = PelmeLia.SetSyncContext(context);

            var started = await client.StartSynchronization();
            Assert.True(started.Success);
            var syncId = Guid.Parse(started.Value.Data.Id);

            var (appended, errors) = await client.AppendData(new List<InvoiceSyncModel> { Invoice("INV-1", 121m), Invoice("INV-2", 60.5m) }, syncId);
            Assert.True(appended);
            Assert.Empty(errors);

            await client.Push(context.DatasetId);

            var retrieved = await client.RetrieveSync(context.DatasetId, syncId);
            Assert.True(retrieved.Success);
            Assert.Equal(SyncStep.Finalized, retrieved.Value.Data.Attributes.StepName);

            var csv = NetworkStandIn.ReceivedFiles(context.DatasetId, syncId)["InvoiceSyncModel.csv"];
            var lines = csv.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(3, lines.Length);
            Assert.Contains("ErpKey", lines[0]);
            Assert.Contains("INV-1", lines[1]);
            Assert.Contains("\"CUS, 1\"", lines[1]);
            Assert.Contains("60.5", lines[2]);
        }

        [Fact]
        public async Task Batch_append_delivers_each_record_type_in_its_own_file()
        {
            var context = Context(ClientType.Stateless);
            var flow = new OutboundSyncFlow(context, PelmeLia.WithCustomEnvironment("http://localhost/"));
            var syncId = Guid.Parse((await flow.Start(false)).Value.Data.Id);

            await flow.AppendData(new BatchSyncModel
            {
                SyncTaskId = syncId,
                Transactions = new List<IOutboundSyncModel> { Invoice("INV-7", 10m), AttachmentSyncModel.FromReadyBlobPath("a/b/c/d/e/Invoices/INV-7/ATT-1") }
            });
            await flow.Push();

            var files = NetworkStandIn.ReceivedFiles(context.DatasetId, syncId);
            Assert.Contains("INV-7", files["InvoiceSyncModel.csv"]);
            Assert.Contains("ATT-1", files["AttachmentSyncModel.csv"]);
        }

        [Fact]
        public async Task Export_configuration_append_delivers_the_mappings()
        {
            var context = Context(ClientType.Stateless);
            var flow = new OutboundSyncFlow(context, PelmeLia.WithCustomEnvironment("http://localhost/"));
            var syncId = Guid.Parse((await flow.Start(false)).Value.Data.Id);

            await flow.AppendData(new ExportConfigurationModel
            {
                DataPath = "exports",
                Transactions = new[] { new Transaction { Type = "Invoice", FileFormat = "csv", Mappings = new[] { new Mapping { PropertyName = "ErpKey", Path = "$.erpKey", Default = "none" } } } }
            }, syncId);
            await flow.Push();

            var lines = NetworkStandIn.ReceivedFiles(context.DatasetId, syncId)["ExportMapping.csv"].Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("exports,Invoice,", lines[1]);
            Assert.EndsWith("ErpKey,$.erpKey,none", lines[1]);
        }

        [Fact]
        public async Task Inbound_sync_maps_an_invoice_from_the_network_with_its_company_and_lines()
        {
            var context = Context(ClientType.Stateless);
            var invoiceId = Guid.NewGuid();
            var companyId = Guid.NewGuid();
            NetworkStandIn.PostFromNetwork(context.DatasetId, "Invoices",
                "{\"id\":\"" + invoiceId + "\",\"type\":\"Invoice\",\"attributes\":{\"erpKey\":\"INV-9\",\"companyErpKey\":\"C1\",\"customerErpKey\":\"CUS9\",\"vendorErpKey\":\"VEN9\",\"invoiceType\":\"AR Invoice\",\"currencyCode\":\"EUR\",\"totalAmount\":121.5,\"isDraft\":true}," +
                "\"relationships\":{\"companies\":{\"data\":[{\"id\":\"" + companyId + "\",\"type\":\"Company\"}]}}}",
                "{\"id\":\"" + Guid.NewGuid() + "\",\"type\":\"InvoiceLine\",\"attributes\":{\"invoiceNetworkId\":\"" + invoiceId + "\",\"accountNo\":\"700\",\"description\":\"Line 1\",\"quantity\":2,\"unitPrice\":50,\"totalAmount\":100}}");

            var flow = new InboundSyncFlow(context, PelmeLia.WithCustomEnvironment("http://localhost/"));
            var batches = await flow.CheckForUpdates();

            var invoice = Assert.Single(Assert.Single(batches).Invoices);
            Assert.Equal(invoiceId, invoice.NetworkId);
            Assert.Equal(companyId, invoice.CompanyNetworkId);
            Assert.Equal("INV-9", invoice.ErpKey);
            Assert.Equal("CUS9", invoice.CustomerErpKey);
            Assert.Equal(121.5m, invoice.TotalAmount);
            Assert.True(invoice.OnHold);
            var line = Assert.Single(invoice.InvoiceLines);
            Assert.Equal("700", line.AccountNumber);
            Assert.Equal(2m, line.Quantity);
        }

        [Fact]
        public async Task Inbound_sync_with_two_invoices_maps_each_with_its_own_lines()
        {
            var context = Context(ClientType.Stateless);
            string Inv(string id, string erpKey) => "{\"id\":\"" + id + "\",\"type\":\"Invoice\",\"attributes\":{\"erpKey\":\"" + erpKey + "\",\"currencyCode\":\"EUR\",\"totalAmount\":10}," +
                "\"relationships\":{\"companies\":{\"data\":[{\"id\":\"" + Guid.NewGuid() + "\",\"type\":\"Company\"}]}}}";
            string Line(string id, string account) => "{\"id\":\"" + Guid.NewGuid() + "\",\"type\":\"InvoiceLine\",\"attributes\":{\"invoiceNetworkId\":\"" + id + "\",\"accountNo\":\"" + account + "\",\"quantity\":1,\"unitPrice\":10,\"totalAmount\":10}}";
            string first = Guid.NewGuid().ToString(), second = Guid.NewGuid().ToString();
            NetworkStandIn.PostFromNetwork(context.DatasetId, "Invoices", Inv(first, "INV-1"), Line(first, "700"), Inv(second, "INV-2"), Line(second, "705"));

            var batches = await new InboundSyncFlow(context, PelmeLia.WithCustomEnvironment("http://localhost/")).CheckForUpdates();

            var invoices = Assert.Single(batches).Invoices;
            Assert.Equal(new[] { "INV-1", "INV-2" }, invoices.Select(i => i.ErpKey).ToArray());
            Assert.Equal("700", Assert.Single(invoices[0].InvoiceLines).AccountNumber);
            Assert.Equal("705", Assert.Single(invoices[1].InvoiceLines).AccountNumber);
        }

        [Fact]
        public async Task Inbound_payment_carries_its_applications_and_is_created()
        {
            var context = Context(ClientType.Stateless);
            var paymentId = Guid.NewGuid();
            NetworkStandIn.PostFromNetwork(context.DatasetId, "Payments",
                "{\"id\":\"" + paymentId + "\",\"type\":\"Payment\",\"attributes\":{\"action\":\"Update\",\"paymentId\":\"" + paymentId + "\",\"erpKey\":\"PAY-1\",\"currencyRate\":1,\"paymentAmount\":80.25,\"unappliedAmount\":0.25}}",
                "{\"id\":\"" + Guid.NewGuid() + "\",\"type\":\"PaymentApplication\",\"attributes\":{\"paymentErpKey\":\"PAY-1\",\"invoiceErpKey\":\"INV-9\",\"entryNumber\":1,\"paymentAppliedAmount\":80}}");

            var flow = new InboundSyncFlow(context, PelmeLia.WithCustomEnvironment("http://localhost/"));
            var batches = await flow.CheckForUpdates();

            var payment = Assert.Single(Assert.Single(batches).Payments);
            Assert.Equal("PAY-1", payment.ErpKey);
            Assert.Equal("Create", payment.Action);
            Assert.Equal(80.25m, payment.PaymentAmount);
            var application = Assert.Single(payment.PaymentApplications);
            Assert.Equal("INV-9", application.InvoiceErpKey);
            Assert.Equal(80m, application.PaymentAppliedAmount);
        }

        [Fact]
        public async Task Attachments_without_their_keys_are_refused_and_nothing_is_left_to_push()
        {
            var context = Context(ClientType.Stateless);
            var flow = new OutboundSyncFlow(context, PelmeLia.WithCustomEnvironment("http://localhost/"));
            var started = await flow.Start(false);
            var syncId = Guid.Parse(started.Value.Data.Id);

            var (appended, errors) = await flow.AppendData(new List<AttachmentSyncModel> { AttachmentSyncModel.FromReadyBlobPath("container/short/path") }, syncId);

            Assert.True(appended);
            Assert.Contains("Attachment TableKey is required.", errors["AttachmentSyncModel"]);
            Assert.Contains("Attachment ErpKey is required.", errors["AttachmentSyncModel"]);
            await Assert.ThrowsAsync<FileException>(() => flow.Push());
        }

        [Fact]
        public async Task Appending_without_a_started_sync_is_refused()
        {
            var context = Context(ClientType.Stateless);
            var flow = new OutboundSyncFlow(context, PelmeLia.WithCustomEnvironment("http://localhost/"));

            await Assert.ThrowsAsync<InvalidOperationException>(() => flow.AppendData(new List<InvoiceSyncModel> { Invoice("INV-1", 1m) }, Guid.NewGuid()));
        }

        [Fact]
        public async Task Batch_work_files_stay_in_the_syncs_folder_and_are_purged()
        {
            var context = Context(ClientType.Stateless);
            var flow = new OutboundSyncFlow(context, PelmeLia.WithCustomEnvironment("http://localhost/"));
            var syncId = Guid.Parse((await flow.Start(false)).Value.Data.Id);

            await flow.AppendData(new BatchSyncModel { SyncTaskId = syncId, Transactions = new List<IOutboundSyncModel> { Invoice("INV-8", 10m) } });

            string folder = Path.Combine(context.FilePath, context.DatasetId.ToString(), syncId.ToString());
            Assert.Equal(new[] { Path.Combine(folder, "InvoiceSyncModel.csv") }, Directory.GetFiles(folder));
            Assert.Equal(new[] { context.FilePath }, Directory.GetFileSystemEntries(_root));
            await flow.Push();
            flow.Purge(syncId);
            Assert.Empty(Directory.GetFiles(folder));
        }

        /// <summary>The cloud service: its answers in turn (the last one repeats), and the body of each request sent to it.</summary>
        private sealed class Service : HttpClientHandler
        {
            private readonly Queue<HttpStatusCode> _answers;
            public readonly List<string> Bodies = new List<string>();

            public Service(params HttpStatusCode[] answers) { _answers = new Queue<HttpStatusCode>(answers); }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Bodies.Add(request.Content == null ? null : await request.Content.ReadAsStringAsync());
                return new HttpResponseMessage(_answers.Count > 1 ? _answers.Dequeue() : _answers.Peek()) { Content = new ByteArrayContent(new byte[] { 1 }) };
            }
        }

        [Fact]
        public async Task The_same_client_uploads_a_second_file_to_storage()
        {
            var client = PelmeLia.WithCustomEnvironment("http://localhost/", new Service(HttpStatusCode.Created));

            Assert.True(await client.Request(HttpMethod.Put, "http://localhost/blobs/1", new StreamContent(new MemoryStream(new byte[] { 1 }))));
            Assert.True(await client.Request(HttpMethod.Put, "http://localhost/blobs/2", new StreamContent(new MemoryStream(new byte[] { 2 }))));
        }

        [Fact]
        public async Task A_request_the_service_answers_503_is_sent_again_with_its_body()
        {
            var service = new Service(HttpStatusCode.ServiceUnavailable, HttpStatusCode.OK);
            var client = PelmeLia.WithCustomEnvironment("http://localhost/", service);

            var response = await client.Request<byte[]>(HttpMethod.Post, "/api/records", null, Invoice("INV-9", 5m), null);

            Assert.True(response.Success);
            Assert.Equal(2, service.Bodies.Count);
            Assert.Contains("INV-9", service.Bodies[1]);
            Assert.Equal(service.Bodies[0], service.Bodies[1]);
        }
    }
}
