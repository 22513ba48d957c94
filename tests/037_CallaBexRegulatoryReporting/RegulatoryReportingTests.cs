using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using CallaBex.RegulatoryReporting;
using CallaBex.RegulatoryReporting.Extensions;
using CallaBex.RegulatoryReporting.Models;
using CallaBex.RegulatoryReporting.Providers;
using Xunit;

namespace Tests.CallaBexRegulatoryReporting
{
    public class RegulatoryReportingTests
    {
        private static RegulatoryReportingTestGenerator NewGenerator(RegulatoryReportingServer server, out RegulatoryReportingApiInfo api)
        {
            api = new RegulatoryReportingApiInfo(server.Root + "api/");
            return new RegulatoryReportingTestGenerator(new RRClient("Tests", "1.0", api));
        }

        private static void AnswerReportRun(RegulatoryReportingServer server, string tracking = ",\"$tracking\":{\"$pollingMillis\":10}")
        {
            string root = server.Root;
            server.Answer("POST /api/uploads", 200, "{\"$url\":\"" + root + "s3/f1\",\"id\":\"file-1\"}");
            server.Answer("PUT /s3/f1", 200, "");
            server.Answer("POST /api/$service/transform", 200, "{\"$url\":\"" + root + "progress/1\"" + tracking + "}");
            server.Answer("GET /progress/1", 202, "{\"$url\":\"" + root + "progress/1\"" + tracking + "}");
            server.Answer("GET /progress/1", 200, "{\"$title\":\"done\",\"results\":{\"$links\":[{\"$key\":\"POLLING-URL\",\"$url\":\"" + root + "poll/1\"}]}}");
            server.Answer("POST /poll/1", 200, "{\"$links\":[{\"$key\":\"NAVIGATE-TO-URL\",\"$url\":\"" + root + "view/1\"}]}");
        }

        [Fact]
        public async Task GenerateReportUploadsEncryptedDataTransformsItAndReturnsTheReportLinks()
        {
            using (var server = new RegulatoryReportingServer())
            {
                AnswerReportRun(server);
                var generator = NewGenerator(server, out _);
                ReportHandler ended = null;
                generator.EventReportGeneratorEnd += (g, r) => ended = r;

                ReportHandler handler = await generator.GenerateReportAsync();

                Assert.NotNull(handler);
                Assert.Same(handler, ended);
                Assert.Equal(server.Root + "view/1", handler.GetReportUrl());
                Assert.Equal(server.Root + "poll/1", handler.GetPollingUrl());
                Assert.Equal(new[] { "Preparing", "Uploading", "Processing", "Receiving", "Completed" }, generator.States);

                // The transform names the uploaded file and the AES key that decrypts what was PUT.
                var transform = server.Last("POST /api/$service/transform");
                Assert.Equal("business-1", transform.Headers["X-Business-ID"]);
                Assert.False(string.IsNullOrEmpty(transform.Headers["X-Signature"]));
                var request = transform.Body.JsonDeserialize<TransformDataRequest>();
                Assert.Equal("SII", request.Context.ReportType);
                Assert.Equal("2024/01/01", request.Context.StartDate);
                Assert.Null(request.Context.additionalData);
                FileEntryInfo file = Assert.Single(request.Context.Files);
                Assert.Equal("file-1", file.Id);
                Assert.Equal("SourceEntries.json", file.FileName);

                byte[] uploaded = Convert.FromBase64String(server.Last("PUT /s3/f1").Body);
                byte[] key = Enumerable.Range(0, file.EncryptedWith.Length / 2).Select(i => Convert.ToByte(file.EncryptedWith.Substring(i * 2, 2), 16)).ToArray();
                using (var aes = new RijndaelManaged())
                using (var decryptor = aes.CreateDecryptor(key, uploaded.Take(16).ToArray()))
                using (var crypto = new CryptoStream(new MemoryStream(uploaded, 16, uploaded.Length - 16), decryptor, CryptoStreamMode.Read))
                using (var gzip = new GZipStream(crypto, CompressionMode.Decompress))
                using (var reader = new StreamReader(gzip, Encoding.UTF8))
                    Assert.Equal(generator.EntriesJson, reader.ReadToEnd());
            }
        }

        [Fact]
        public async Task AReportForAPeriodSendsDashedDatesAndThePeriodBlock()
        {
            using (var server = new RegulatoryReportingServer())
            {
                AnswerReportRun(server);
                var generator = NewGenerator(server, out _);
                generator.SetPeriod(new DateTime(2024, 2, 1), new DateTime(2024, 2, 29));

                Assert.NotNull(await generator.GenerateReportAsync());

                var request = server.Last("POST /api/$service/transform").Body.JsonDeserialize<TransformDataRequest>();
                Assert.Equal("2024-01-01", request.Context.StartDate);
                Assert.Equal("2024-03-31", request.Context.EndDate);
                Assert.Equal("2024-02-01", request.Context.additionalData.documentSelecting.periodStartDate);
            }
        }

        [Fact]
        public async Task AnInProgressReplyWithoutTrackingDataIsPolledAgain()
        {
            using (var server = new RegulatoryReportingServer())
            {
                AnswerReportRun(server, "");
                var generator = NewGenerator(server, out _);

                ReportHandler handler = await generator.GenerateReportAsync();

                Assert.Equal(server.Root + "view/1", handler.GetReportUrl());
            }
        }

        [Fact]
        public async Task AFailedTransformIsReportedAndEndsWithTheStatusCodeOnly()
        {
            using (var server = new RegulatoryReportingServer())
            {
                server.Answer("POST /api/uploads", 200, "{\"$url\":\"" + server.Root + "s3/f1\",\"id\":\"file-1\"}");
                server.Answer("PUT /s3/f1", 200, "");
                server.Answer("POST /api/$service/transform", 500, "");
                var generator = NewGenerator(server, out _);
                Exception error = null;
                ReportHandler ended = null;
                generator.EventReportError += (g, ex) => error = ex;
                generator.EventReportGeneratorEnd += (g, r) => ended = r;

                Assert.Null(await generator.GenerateReportAsync());

                Assert.IsType<HttpRequestException>(error);
                Assert.Equal(HttpStatusCode.InternalServerError, ended.GetStatusCode());
                Assert.Null(ended.GetPollingUrl());
                Assert.Equal("Completed", generator.States.Last());
            }
        }

        [Fact]
        public async Task TheSignerSignsMethodHeadersPathAndBody()
        {
            var api = new RegulatoryReportingApiInfo("http://127.0.0.1/api/");
            var request = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1/api/$service/transform");
            request.Content = new StringContent("{}", Encoding.UTF8, "application/json");
            request.Headers.Add("X-Api-User-ID", "u");
            request.Headers.Add("X-Business-ID", "b");
            request.Headers.Add("X-Request-ID", "r");
            request.Headers.Add("X-Company-ID", "");

            await new HMACRequestMessageSignerV4(api).SignAsync(request);

            string expected = "POST&x-api-user-id=u&x-business-id=b&x-request-id=r&" + Uri.EscapeDataString("http://127.0.0.1/api/$service/transform")
                              + "&body=" + Convert.ToBase64String(Encoding.UTF8.GetBytes("{}"));
            byte[] signature = Convert.FromBase64String(request.Headers.GetValues("X-Signature").Single());
            Assert.True(api.Rsa.VerifyData(Encoding.UTF8.GetBytes(expected), new SHA256CryptoServiceProvider(), signature));
        }

        [Fact]
        public async Task DownloadAllFilesWritesTheListedFilesAndRefusesNamesOutsideTheFolder()
        {
            using (var server = new RegulatoryReportingServer())
            {
                AnswerReportRun(server);
                var generator = NewGenerator(server, out _);
                ReportHandler handler = await generator.GenerateReportAsync();
                server.Answer("GET /poll/1", 200, "{\"$statusCode\":\"200\",\"$status\":\"completed\",\"results\":{\"$files\":["
                    + "{\"$key\":1,\"$url\":\"" + server.Root + "files/a.pdf?t=1\",\"$fileName\":\"a.pdf\"},"
                    + "{\"$key\":2,\"$url\":\"" + server.Root + "files/b.pdf\",\"$fileName\":\"../b.pdf\"}]}}");
                server.Answer("GET /files/a.pdf", 200, "PDF-A");
                server.Answer("GET /files/b.pdf", 200, "PDF-B");
                var errors = new List<Exception>();
                generator.EventReportError += (g, ex) => errors.Add(ex);
                string dir = Path.Combine(Path.GetTempPath(), "rr-" + Guid.NewGuid().ToString("N"), "out");
                Directory.CreateDirectory(dir);

                int count = await generator.DownloadAllFiles(handler, dir);

                Assert.Equal(1, count);
                Assert.Equal("PDF-A", File.ReadAllText(Path.Combine(dir, "a.pdf")));
                Assert.False(File.Exists(Path.Combine(dir, "..", "b.pdf")));
                Assert.IsType<IOException>(Assert.Single(errors));
                Directory.Delete(Path.GetDirectoryName(dir), true);
            }
        }

        [Fact]
        public async Task PollForStatusReturnsTheTitleOfTheFinishedTask()
        {
            using (var server = new RegulatoryReportingServer())
            {
                AnswerReportRun(server);
                var generator = NewGenerator(server, out _);
                ReportHandler handler = await generator.GenerateReportAsync();
                server.Answer("GET /poll/1", 202, "{}");
                server.Answer("GET /poll/1", 200, "{\"$title\":\"Processed\"}");

                Assert.Equal("Processed", await generator.PollForStatus(handler));
            }
        }

        [Fact]
        public async Task DeleteTaskIsTrueWhenTheServiceAnswersNoContent()
        {
            using (var server = new RegulatoryReportingServer())
            {
                AnswerReportRun(server);
                var generator = NewGenerator(server, out _);
                ReportHandler handler = await generator.GenerateReportAsync();
                bool? ended = null;
                generator.EventDeleteTaskEnd += (g, r) => ended = r;

                Assert.True(await generator.DeteleTask(handler));
                Assert.True(ended);
                Assert.NotNull(server.Last("DELETE /poll/1"));
            }
        }

        [Fact]
        public async Task AReportIsFetchedAgainFromItsTokenUrlWithTheBodySigned()
        {
            using (var server = new RegulatoryReportingServer())
            {
                var generator = NewGenerator(server, out var api);
                server.Answer("POST /token/9", 200, "{\"$links\":[{\"$key\":\"NAVIGATE-TO-URL\",\"$url\":\"" + server.Root + "view/9\"}]}");

                ReportHandler handler = await generator.GetReportAsyncFromTokenUrl(server.Root + "token/9");

                Assert.Equal(server.Root + "token/9", handler.GetTokenUrl());
                Assert.Equal(server.Root + "view/9", handler.GetReportUrl());
                byte[] signature = Convert.FromBase64String(server.Last("POST /token/9").Headers["X-Signature"]);
                Assert.True(api.Rsa.VerifyData(Encoding.UTF8.GetBytes("{}"), new SHA1CryptoServiceProvider(), signature));
            }
        }
    }
}
