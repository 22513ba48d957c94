using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.SyncClasses;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using Xunit;

namespace Tests.SageDorneNoConnectorOnPremise
{
    [Collection("DorneNo connector")]
    public class DorneNoMendTests
    {
        private static string Base64Url(string json)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static string IdToken(string payloadJson)
        {
            return Base64Url("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Base64Url(payloadJson) + ".";
        }

        [Fact]
        public void Id_token_of_another_user_does_not_pass_the_email_check()
        {
            JwtHelper.VerifyJwtIdEmail(IdToken("{\"email\":\"owner@example.com\"}"), "Owner@example.com");

            // A token without any email claim proves nothing about the expected user.
            Assert.Throws<SecurityException>(() => JwtHelper.VerifyJwtIdEmail(IdToken("{\"name\":\"x\"}"), "owner@example.com"));
            // An alternate-id account matches only the user of that alternate id.
            JwtHelper.VerifyJwtIdEmail(IdToken("{\"email\":\"u123@ids.example\",\"https://sage.com/sci/azi\":\"u123\"}"), "u123@example.com");
            Assert.Throws<SecurityException>(() => JwtHelper.VerifyJwtIdEmail(IdToken("{\"email\":\"u123@ids.example\",\"https://sage.com/sci/azi\":\"u123\"}"), "other@example.com"));
        }

        [Fact]
        public async Task Backoff_waits_also_after_twenty_retries()
        {
            var backoff = new ExponentialBackoffHelper(25, 1000, 1);
            for (int i = 0; i < 25; i++)
            {
                await backoff.Delay();
            }
            await Assert.ThrowsAsync<TimeoutException>(() => backoff.Delay());
        }

        [Fact]
        public async Task Csv_fields_with_a_quote_or_a_line_break_are_wrapped()
        {
            var bulk = new BulkSync();
            bulk.Add(new List<CompanySync>
            {
                new CompanySync { ErpKey = "CUS-1", CompanyName = "Say \"hi\"", CompanyType = "Customer" },
                new CompanySync { ErpKey = "CUS-2", CompanyName = "Line\rbreak", CompanyType = "Customer" }
            });
            var zip = await bulk.CreateZipAsync();
            string csv;
            using (var archive = ZipFile.OpenRead(zip.fileName))
            using (var reader = new StreamReader(archive.GetEntry("Company.csv").Open()))
            {
                csv = reader.ReadToEnd();
            }
            File.Delete(zip.fileName);

            Assert.Contains(",\"Say \"\"hi\"\"\",", csv);
            Assert.Contains(",\"Line\rbreak\",", csv);
        }

        [Fact]
        public async Task Expenses_login_skips_the_status_check_when_told_to_ignore_it()
        {
            string storage = Path.Combine(Path.GetTempPath(), "t097e_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(storage);
            try
            {
                // The service's status page is not reachable here (the test proxy only answers
                // plain requests), so only the ignore flag lets the login go past it.
                var logic = new SageExpensesLogic(SageSXSLogic.SageSXSEnvironment.Sandbox, "owner@example.com", new DorneNoConnectorTextPersonalizationExpenses(), storage, "", true);

                await logic.PerformFindityLogin(SecureStringHelper.ConvertToSecureString("id"), SecureStringHelper.ConvertToSecureString("secret"));
                Assert.DoesNotContain("No connection to the Sage Connected Bridge", logic._LastErrorMessage);

                await logic.RefreshFindityLogin(SecureStringHelper.ConvertToSecureString("refresh"));
                Assert.DoesNotContain("No connection to the Sage Connected Bridge", logic._LastErrorMessage);
            }
            finally
            {
                try { Directory.Delete(storage, true); } catch { }
            }
        }
    }
}
