using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Sage.BankingCloud.Client.Models;
using Sage.Core.BankFeeds;
using Sage.Core.BankFeeds.Models;
using Xunit;

namespace Tests.SageCoreBankFeeds
{
    [CollectionDefinition("SageCoreBankFeeds cloud", DisableParallelization = true)]
    public class SageCoreBankFeedsCloudCollection
    {
    }

    // Every test starts the bank-feed cloud on 127.0.0.1 and points the Bank Feeds registry setting
    // (user-wide) at it, and one changes how forms install their synchronization context, so these
    // run alone, after the tests that run in parallel.
    [Collection("SageCoreBankFeeds cloud")]
    public class SageCoreBankFeedsServiceTests
    {
        private const string Key = "org-signing-key";
        private const string Accounts = "/api/v1/organisations/org1/companies/cmp1/bankaccounts/acc1";

        private static Service Initialized(string signingKey = Key)
        {
            var service = new Service();
            var result = service.Initialize(
                new CompanyInfo { CompanyName = "Empresa Demo", CompanyCode = "C1" },
                new ApplicationInfo { Language = "es-ES", ProductID = "callabex.50.accounts", ProductName = "Sage50 ES", Environment = "" },
                signingKey, "org1", "cmp1", "admin@demo.test", "acc1");
            Assert.Empty(result.ErrorMessages);
            return service;
        }

        private static string Page(int total, string next, params string[] names)
        {
            var transactions = new JArray(names.Select((n, i) => new JObject
            {
                ["transactionId"] = i + 1, ["name"] = n, ["transactionAmount"] = -12.5, ["datePosted"] = "2024-05-0" + (i + 1), ["currency"] = "EUR"
            }));
            return new JObject
            {
                ["bankAccount"] = new JObject { ["bankId"] = "bank9", ["accountName"] = "Cuenta", ["status"] = "active", ["lastTransactionId"] = 2, ["providerError"] = new JObject() },
                ["bankTransactionList"] = new JObject { ["total"] = total, ["next"] = next, ["transactions"] = transactions }
            }.ToString();
        }

        [Fact]
        public void TransactionsAreFetchedWithASignedTokenAndMapped()
        {
            SageCoreBankFeedsServer server = null;
            using (server = new SageCoreBankFeedsServer((request, body) =>
            {
                if (request.Url.AbsolutePath == "/auth-v1/accesstoken") return server.Token(request, Key, "jwt-1");
                if (request.Url.AbsolutePath == Accounts + "/transactions" && request.Headers["Authorization"] == "Bearer jwt-1")
                    return Tuple.Create(200, Page(2, null, "Recibo luz", "Transferencia"));
                return Tuple.Create(404, "{}");
            }))
            {
                TransactionsResult result = Initialized().GetTransactions(0, 50);

                Assert.Equal("OK", result.ResponseStatusCode);
                Assert.Equal("bank9", result.BankId);
                Assert.Equal(new[] { "Recibo luz", "Transferencia" }, result.Transactions.Select(t => t.Name));
                Assert.Equal(-12.5, result.Transactions[0].TransactionAmount);
                // With no date of funds the posting date stands in.
                Assert.Equal("2024-05-01", result.Transactions[0].DateFundsAvailable);
                Assert.Contains(server.Requests, r => r.StartsWith("GET " + Accounts + "/transactions?endIndex=50 "));
            }
        }

        [Fact]
        public void FurtherPagesAreFollowedWhenTheTotalPassesOneHundred()
        {
            SageCoreBankFeedsServer server = null;
            using (server = new SageCoreBankFeedsServer((request, body) =>
            {
                if (request.Url.AbsolutePath == "/auth-v1/accesstoken") return server.Token(request, Key, "jwt-1");
                if (request.Url.AbsolutePath == "/page2") return Tuple.Create(200, Page(101, null, "Tercera"));
                return Tuple.Create(200, Page(101, server.Base + "/page2", "Primera", "Segunda"));
            }))
            {
                TransactionsResult result = Initialized().GetTransactions(0, 0);

                Assert.Equal("OK", result.ResponseStatusCode);
                Assert.Equal(new[] { "Primera", "Segunda", "Tercera" }, result.Transactions.Select(t => t.Name));
            }
        }

        [Fact]
        public void AWrongSigningKeyGetsNoTokenAndNoTransactions()
        {
            SageCoreBankFeedsServer server = null;
            using (server = new SageCoreBankFeedsServer((request, body) =>
                request.Url.AbsolutePath == "/auth-v1/accesstoken" ? server.Token(request, Key, "jwt-1") : Tuple.Create(200, Page(1, null, "Nunca"))))
            {
                TransactionsResult result = Initialized("another-key").GetTransactions(0, 50);

                Assert.Equal("NotFound", result.ResponseStatusCode);
                Assert.Empty(result.Transactions);
                Assert.DoesNotContain(server.Requests, r => r.Contains("/transactions"));
            }
        }

        [Fact]
        public void ABankAccountFieldIsReadByItsName()
        {
            SageCoreBankFeedsServer server = null;
            using (server = new SageCoreBankFeedsServer((request, body) =>
                request.Url.AbsolutePath == "/auth-v1/accesstoken" ? server.Token(request, Key, "jwt-1")
                : request.Url.AbsolutePath == Accounts ? Tuple.Create(200, "{\"bankId\":\"bank9\",\"status\":\"authRequired\",\"lastTransactionId\":250}")
                : Tuple.Create(404, "{}")))
            {
                Service service = Initialized();

                BankAccountResult status = service.GetBankAccountFieldOrObject("status");
                Assert.True(status.Result);
                Assert.Equal("authRequired", status.BankAccountFieldOrObjectValue);

                BankAccountResult whole = service.GetBankAccountFieldOrObject();
                Assert.Equal(250, ((BankAccount)whole.BankAccountFieldOrObjectValue).lastTransactionId);
            }
        }

        [Fact]
        public void AFieldNameTheModelLacksIsAnError()
        {
            SageCoreBankFeedsServer server = null;
            using (server = new SageCoreBankFeedsServer((request, body) =>
                request.Url.AbsolutePath == "/auth-v1/accesstoken" ? server.Token(request, Key, "jwt-1") : Tuple.Create(200, "{\"status\":\"active\"}")))
            {
                // Names are matched with their case: the model's field is "status".
                BankAccountResult result = Initialized().GetBankAccountFieldOrObject("Status");

                Assert.False(result.Result);
                Assert.Null(result.BankAccountFieldOrObjectValue);
                Assert.Single(result.ErrorMessages);
            }
        }

        [Fact]
        public void ABankIsReadFromTheBanksRoute()
        {
            SageCoreBankFeedsServer server = null;
            using (server = new SageCoreBankFeedsServer((request, body) =>
                request.Url.AbsolutePath == "/auth-v1/accesstoken" ? server.Token(request, Key, "jwt-1")
                : request.Url.AbsolutePath == "/api/v1/banks/bank9" ? Tuple.Create(200, "{\"name\":\"Banco Demo\"}")
                : Tuple.Create(404, "{}")))
            {
                BankAccountResult result = Initialized().GetBankFieldOrObject("bank9", "name");

                Assert.True(result.Result);
                Assert.Equal("Banco Demo", result.BankFieldOrObjectValue);
            }
        }

        [Fact]
        public void TheCompanyIsReadWithItsBankAccounts()
        {
            SageCoreBankFeedsServer server = null;
            using (server = new SageCoreBankFeedsServer((request, body) =>
                request.Url.AbsolutePath == "/auth-v1/accesstoken" ? server.Token(request, Key, "jwt-1")
                : request.Url.AbsolutePath == "/api/v1/organisations/org1/companies/cmp1" ? Tuple.Create(200, "{\"name\":\"Empresa Demo\",\"bankAccounts\":[\"acc1\",\"acc2\"]}")
                : Tuple.Create(404, "{}")))
            {
                BankAccountResult result = Initialized().GetCompanyFieldOrObject();

                Assert.True(result.Result);
                Assert.Equal(new[] { "acc1", "acc2" }, ((Company)result.CompanyFieldOrObjectValue).bankAccounts);
            }
        }

        [Fact]
        public void TheOrganisationIsReadWithTheRawToken()
        {
            SageCoreBankFeedsServer server = null;
            using (server = new SageCoreBankFeedsServer((request, body) =>
                request.Url.AbsolutePath == "/auth-v1/accesstoken" ? server.Token(request, Key, "jwt-1")
                : request.Url.AbsolutePath == "/auth-v1/organisations" && request.Headers["Authorization"] == "jwt-1" ? Tuple.Create(200, "{\"name\":\"Org\"}")
                : Tuple.Create(401, "{}")))
            {
                BankAccountResult result = Initialized().GetOrganizationFieldOrObject();

                Assert.True(result.Result);
                Assert.IsType<Organisation>(result.OrganizationFieldOrObjectValue);
            }
        }

        [Fact]
        public void ACompanyIsCreatedInTheOrganisation()
        {
            SageCoreBankFeedsServer server = null;
            JObject posted = null;
            using (server = new SageCoreBankFeedsServer((request, body) =>
            {
                if (request.Url.AbsolutePath == "/auth-v1/accesstoken") return server.Token(request, Key, "jwt-1");
                if (request.HttpMethod == "GET" && request.Url.AbsolutePath == "/auth-v1/organisations") return Tuple.Create(200, "{\"name\":\"Org\"}");
                if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/auth-v1/companies")
                {
                    posted = JObject.Parse(body);
                    return Tuple.Create(201, "{\"companyId\":\"cmp9\"}");
                }
                return Tuple.Create(404, "{}");
            }))
            {
                OnboardingResult result = Initialized().CreateCompany("Nueva SL", "B12345678", "600000000", "", "", "", "28001", "", "ES");

                Assert.True(result.CompanyCreated);
                Assert.Equal("cmp9", result.CompanyID);
                Assert.Equal("B12345678", (string)posted["taxNumber"]);
                // Blank optional fields go out as the text "null".
                Assert.Equal("null", (string)posted["externalId"]);
            }
        }

        [Fact]
        public void TheBankAccountIsDeleted()
        {
            SageCoreBankFeedsServer server = null;
            using (server = new SageCoreBankFeedsServer((request, body) =>
                request.Url.AbsolutePath == "/auth-v1/accesstoken" ? server.Token(request, Key, "jwt-1")
                : request.HttpMethod == "DELETE" && request.Url.AbsolutePath == Accounts ? Tuple.Create(204, "")
                : Tuple.Create(404, "{}")))
            {
                BankAccountResult result = Initialized().DeleteBankAccount();

                Assert.True(result.Result);
                Assert.Contains(server.Requests, r => r.StartsWith("DELETE " + Accounts));
            }
        }

        [Fact]
        public void MigrationIsTriggeredAndPolledUntilCompleted()
        {
            SageCoreBankFeedsServer server = null;
            int polls = 0;
            using (server = new SageCoreBankFeedsServer((request, body) =>
            {
                if (request.Url.AbsolutePath == "/auth-v1/accesstoken") return server.Token(request, "auth-key", "jwt-auth");
                if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/api/v1/organisations/org1/migrate")
                    return (string)JObject.Parse(body)["jwt"] == "jwt-auth" ? Tuple.Create(202, "{}") : Tuple.Create(401, "{}");
                if (request.HttpMethod == "GET" && request.Url.AbsolutePath == "/api/v1/organisations/org1/migrate")
                    return ++polls < 2
                        ? Tuple.Create(200, "{\"migrationStatus\":\"inProgress\",\"companyMappings\":[]}")
                        : Tuple.Create(200, "{\"migrationStatus\":\"completed\",\"companyMappings\":[{\"bankingServiceCompanyId\":\"cmp1\",\"authServiceCompanyId\":\"as-cmp1\"}]}");
                return Tuple.Create(404, "{}");
            }))
            {
                MigrateToAuthServResult result = Initialized().MigrateToAuthService("org1", "as-org", "auth-key", "");

                Assert.True(result.isSuccessStatusCode);
                Assert.Equal("completed", result.migrationStatus);
                Assert.Equal("as-cmp1", result.companyMappings.Single().authServiceCompanyId);
                Assert.Equal("", result.errorMessage);
                Assert.Equal(2, polls);
            }
        }

        [Fact]
        public void AMigrationTheServiceRefusesReportsThePostStage()
        {
            SageCoreBankFeedsServer server = null;
            using (server = new SageCoreBankFeedsServer((request, body) =>
                request.Url.AbsolutePath == "/auth-v1/accesstoken" ? server.Token(request, "auth-key", "jwt-auth") : Tuple.Create(409, "{\"message\":\"already migrated\"}")))
            {
                MigrateToAuthServResult result = Initialized().MigrateToAuthService("org1", "as-org", "auth-key", "cmp1");

                Assert.False(result.isSuccessStatusCode);
                Assert.StartsWith("Migration failed at POST stage.", result.errorMessage);
                Assert.Contains(server.Requests, r => r.StartsWith("POST /api/v1/organisations/org1/migratesingle/cmp1 "));
            }
        }

        [Fact]
        public void TheMigrationStateOfAnOrganisationIsChecked()
        {
            SageCoreBankFeedsServer server = null;
            using (server = new SageCoreBankFeedsServer((request, body) =>
                request.Url.AbsolutePath == "/api/v1/organisations/org7/migrate"
                && request.Headers["x-signature"] == SageCoreBankFeedsServer.Signature(Key, server.Base + "/api/v1/organisations/org7/migrate", request.Headers["x-nonce"])
                    ? Tuple.Create(200, "{\"migrationStatus\":\"partialMigration\",\"companyMappings\":[]}")
                    : Tuple.Create(401, "{}")))
            {
                MigrateToAuthServResult result = Initialized().CheckBankingServiceOrgMigratedToAuthService("org7");

                Assert.True(result.isSuccessStatusCode);
                Assert.Equal("partialMigration", result.migrationStatus);
            }
        }

        [Fact]
        public void OnboardingRefusedByTheTokenServiceReturnsItsError()
        {
            SageCoreBankFeedsServer server = null;
            using (server = new SageCoreBankFeedsServer((request, body) => Tuple.Create(403, "{\"message\":\"unknown licence\"}")))
            {
                Service service = Initialized();

                // The wizard is a form: created off a window thread with a message loop it would
                // send its awaits to a loop that never runs, so no window context is installed here.
                Task<OnboardingResult> call;
                WindowsFormsSynchronizationContext.AutoInstall = false;
                try
                {
                    call = Task.Run(() => service.CreateNewOrganizationAuthService("admin@demo.test"));
                    Assert.True(call.Wait(60000), "the onboarding did not end");
                }
                finally
                {
                    WindowsFormsSynchronizationContext.AutoInstall = true;
                }
                OnboardingResult result = call.Result;

                Assert.False(result.Created);
                Assert.StartsWith("/requestToken - ", result.ErrorMessages.Single());
                Assert.Contains(server.Requests, r => r.StartsWith("POST /token/api/v1/requestToken "));
            }
        }
    }
}
