using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using CallaBex.RegulatoryReporting;
using CallaBex.RegulatoryReporting.Enums;
using CallaBex.RegulatoryReporting.Extensions;
using CallaBex.RegulatoryReporting.Models;
using CallaBex.RRGenerator;
using CallaBex.RRGenerator.DataModels;
using Tests.CallaBexRegulatoryReporting;
using Xunit;

namespace Tests.CallaBexRRGenerator
{
    /// <summary>
    /// The Spanish tax-return generator: a return's data uploaded to the reporting service in the
    /// order and under the names the service expects, then transformed; the JSON exports; and the
    /// service details its client is built with.
    /// </summary>
    public class RRGeneratorTests
    {
        /// <summary>
        /// The generator as 108 (Modelos451) builds it. Its own client goes to the maker's service,
        /// whose requests are signed with a key the tree lacks, so the client is swapped for one
        /// aimed at the local service (037's test server), with a fresh signing key.
        /// </summary>
        private static SSTReportGenerator NewGenerator(RegulatoryReportingServer server, string type, bool universalAPI, bool noOptionalData, bool noRepresentatives)
        {
            var generator = new SSTReportGenerator("CalleVan", "1.0", "user-1", "business-1", "company-1", "", type,
                new DateTime(2024, 1, 1), new DateTime(2024, 3, 31), RegulatoryReportingEnvironment.Debug,
                null, null, false, true, universalAPI, noOptionalData, noRepresentatives);
            var client = new RRClient("CalleVan", "1.0", new RegulatoryReportingApiInfo(server.Root + "api/"));
            typeof(ReportGenerator).GetField("SrrcClient", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(generator, client);

            generator.businessInfo = new BusinessTaxInfo { businessInfo = new BusinessTaxInfoEntry
            {
                NameOrPersonSurname = "Empresa Ejemplo SL",
                Iban = "ES9121000418450200051332",
                SpecialRegimeMonthlyReturn = true,
                TotalPaymentsFY = 1234.5m,
                ReSubmission = false
            } };
            generator.SourceEntries = new SourceEntriesInfo { sourceEntries = new List<SourceEntry> { new SourceEntry { TransactionID = "F-1", NetAmount = 100m, TaxAmount = 21m } } };
            generator.businessRepresentatives = new BusinessRepresentativesInfo { businessRepresentatives = new BusinessRepresentativesEntry { Representative = new List<RepresentativeEntry> { new RepresentativeEntry() } } };
            return generator;
        }

        private static void AnswerReportRun(RegulatoryReportingServer server)
        {
            string root = server.Root;
            server.Answer("POST /api/uploads", 200, "{\"$url\":\"" + root + "s3/f1\",\"id\":\"file-1\"}");
            server.Answer("PUT /s3/f1", 200, "");
            server.Answer("POST /api/$service/transform", 200, "{\"$url\":\"" + root + "progress/1\",\"$tracking\":{\"$pollingMillis\":10}}");
            server.Answer("GET /progress/1", 200, "{\"$title\":\"done\",\"results\":{\"$links\":[{\"$key\":\"POLLING-URL\",\"$url\":\"" + root + "poll/1\"}]}}");
            server.Answer("POST /poll/1", 200, "{\"$links\":[{\"$key\":\"NAVIGATE-TO-URL\",\"$url\":\"" + root + "view/1\"}]}");
        }

        private static async Task<TransformDataRequest> Generate(RegulatoryReportingServer server, SSTReportGenerator generator)
        {
            Exception error = null;
            generator.EventReportError += (g, e) => error = e;

            ReportHandler handler = await generator.GenerateReportAsync();

            Assert.Null(error);
            Assert.Equal(server.Root + "view/1", handler.GetReportUrl());
            return server.Last("POST /api/$service/transform").Body.JsonDeserialize<TransformDataRequest>();
        }

        [Fact]
        public async Task A_return_uploads_business_info_optional_data_and_transactions_then_transforms_them()
        {
            using (var server = new RegulatoryReportingServer())
            {
                AnswerReportRun(server);
                var request = await Generate(server, NewGenerator(server, Constants.ES_VAT303, false, false, false));

                Assert.Equal("ES-VAT303", request.Context.ReportType);
                Assert.Equal("2024/01/01", request.Context.StartDate);
                Assert.Equal(new[] { "Business Info", "Optional data", "Transactions" }, request.Context.Files.Select(f => f.Type));
                Assert.Equal(3, server.Calls.Count(c => c.Path == "PUT /s3/f1"));
            }
        }

        [Fact]
        public async Task Without_optional_data_a_VAT425_return_carries_its_values_in_the_request_and_folds_in_the_representatives()
        {
            using (var server = new RegulatoryReportingServer())
            {
                AnswerReportRun(server);
                var request = await Generate(server, NewGenerator(server, Constants.ES_VAT425_GENERAL, true, true, true));

                Assert.Equal(new[] { "Business Info", "Transactions" }, request.Context.Files.Select(f => f.Type));
                Assert.Equal(1234.5m, request.Context.additionalData.TotalPaymentsFY);
                Assert.Equal(false, request.Context.additionalData.ReSubmission);
                Assert.Equal("2024-01-01", request.Context.additionalData.documentSelecting.periodStartDate);
            }
        }

        [Fact]
        public async Task A_VAT425_return_with_representatives_uploads_them_apart()
        {
            using (var server = new RegulatoryReportingServer())
            {
                AnswerReportRun(server);
                var request = await Generate(server, NewGenerator(server, Constants.ES_VAT425_GENERAL, false, false, false));

                Assert.Equal(new[] { "Business Info", "Optional data", "Business representatives", "Transactions" }, request.Context.Files.Select(f => f.Type));
            }
        }

        [Fact]
        public async Task Annual_accounts_upload_the_accounts_instead_of_transactions()
        {
            using (var server = new RegulatoryReportingServer())
            {
                AnswerReportRun(server);
                var generator = NewGenerator(server, Constants.ES_ANNUAL_ACCOUNTS, false, false, false);
                generator.AnnualAccountEntries = new AnnualAccountEntryInfo { annualAccounts = new AnnualAccountEntry() };
                var request = await Generate(server, generator);

                Assert.Equal("Annual accounts", request.Context.Files.Last().Type);
            }
        }

        [Fact]
        public void An_unknown_report_type_is_refused()
        {
            var ex = Assert.Throws<Exception>(() => new SSTReportGenerator("CalleVan", "1.0", "ES-XX999", new DateTime(2024, 1, 1), new DateTime(2024, 3, 31), RegulatoryReportingEnvironment.Debug));
            Assert.Contains("ES-XX999", ex.Message);
        }

        [Fact]
        public void The_transactions_export_writes_dates_in_the_format_of_the_chosen_API()
        {
            var entries = new SourceEntriesInfo { sourceEntries = new List<SourceEntry> { new SourceEntry { TransactionID = "F-1", IssuedDate = new DateTime(2024, 2, 5) } } };
            var classic = new SSTReportGenerator("CalleVan", "1.0", Constants.ES_VAT303, new DateTime(2024, 1, 1), new DateTime(2024, 3, 31), RegulatoryReportingEnvironment.Debug) { SourceEntries = entries };
            var universal = new SSTReportGenerator("CalleVan", "1.0", "", "", "", "", Constants.ES_VAT303, new DateTime(2024, 1, 1), new DateTime(2024, 3, 31), RegulatoryReportingEnvironment.Debug,
                null, null, false, false, true) { SourceEntries = entries };

            Assert.Contains("\"F-1\"", classic.ExportToSourceEntriesInfo());
            Assert.Contains("2024\\/02\\/05", classic.ExportToSourceEntriesInfo());
            Assert.Contains("2024-02-05", universal.ExportToSourceEntriesInfo());
        }

        [Fact]
        public async Task The_service_details_follow_the_environment_and_uploads_are_zipped_and_encrypted()
        {
            var provider = new ApiInfoProvider(Constants.ES_VAT303, RegulatoryReportingEnvironment.PreProduction);
            Assert.Equal("https://pre-regulatory-reports.compliance.example/public/v4/", provider.BaseUrl);
            Assert.Equal("https://regulatory-reports.compliance.example/public/v4/", new ApiInfoProvider(Constants.ES_VAT303, RegulatoryReportingEnvironment.Production).BaseUrl);

            byte[] data = Encoding.UTF8.GetBytes("{\"sourceEntries\":[]}");
            var encrypted = new MemoryStream();
            byte[] key = await provider.CryptoProvider.EncryptDataAsync(new MemoryStream(data), encrypted);

            byte[] sent = encrypted.ToArray();
            using (var aes = new RijndaelManaged())
            using (var decryptor = aes.CreateDecryptor(key, sent.Take(16).ToArray()))
            using (var crypto = new CryptoStream(new MemoryStream(sent, 16, sent.Length - 16), decryptor, CryptoStreamMode.Read))
            using (var gzip = new GZipStream(crypto, CompressionMode.Decompress))
            using (var reader = new StreamReader(gzip, Encoding.UTF8))
                Assert.Equal("{\"sourceEntries\":[]}", reader.ReadToEnd());
        }
    }
}
