using System;
using System.Collections.Generic;
using CallaBex.BankingCloud;
using Sage.BankingCloud.Client.Models;
using Xunit;

namespace Tests.CallaBexBankingCloud
{
    // The manager's calls to the bank-feed cloud go to the fixed addresses of the environment it is
    // set to (Service.GetEndPoint takes them from ApplicationInfo.Environment, which the manager always
    // fills), so these tests cover what it settles before any call.
    public class CallaBexBankingCloudTests
    {
        /// <summary>The product's key store, reached by its ReadKey and WriteKey methods.</summary>
        public class ProductKeyStore
        {
            public string Stored = "";
            public string ReadKey() { return Stored; }
            public void WriteKey(string key) { Stored = key; }
        }

        /// <summary>The product's logger, reached by its four methods.</summary>
        public class ProductLogger
        {
            public readonly List<string> Lines = new List<string>();
            public void Error(string msg) { Lines.Add("E " + msg); }
            public void Debug(string msg) { Lines.Add("D " + msg); }
            public void Info(string msg) { Lines.Add("I " + msg); }
            public void Warning(string msg) { Lines.Add("W " + msg); }
        }

        private static BcEsManagerSettings Settings(ProductKeyStore keys = null)
        {
            return new BcEsManagerSettings("callabex.50.accounts", keys ?? new ProductKeyStore(), new ProductLogger())
            {
                ConnectEnvironment = BcEnvironment.QA,
                ConnectAdminUserEmail = "admin@demo.test",
                OrganizationID = "org1",
                CompanyID = "cmp1"
            };
        }

        [Fact]
        public void SettingsOfAProductTakeTheEnvironmentAddressesAndTestLicence()
        {
            BcEsManagerSettings settings = Settings();

            Assert.Equal("https://qaeu.bankdrive.example/api/v1", settings.ConnectBankingCloudAPIBaseAddress);
            Assert.Equal("es.sls", settings.ConnectProviderID);
            Assert.Equal("11800240", settings.LicenseInfoLicenseData["productPropertyId"]);

            settings.ConnectEnvironment = BcEnvironment.PRODUCTION;
            Assert.Equal("https://eu.bankdrive.example/api/v1", settings.ConnectBankingCloudAPIBaseAddress);
            Assert.Equal("https://api-money.vendor.example/auth-v1", settings.ConnectBankingCloudAPIAuthBaseAddress);
        }

        [Fact]
        public void AnUnknownProductIsRefused()
        {
            var e = Assert.Throws<Exception>(() => new BcEsManagerSettings("callabex.50.Accounts", null, null));
            Assert.Equal("'productID' parameter is not correct.", e.Message);
        }

        [Fact]
        public void AProductObjectWithoutTheLoggerMethodsIsRefused()
        {
            Assert.Throws<Exception>(() => new BcEsManagerSettings("callabex.despachos", null, new ProductKeyStore()));
        }

        [Fact]
        public void TheSigningKeyIsKeptInTheProductKeyStore()
        {
            var keys = new ProductKeyStore();
            BcEsManagerSettings settings = Settings(keys);

            settings.ConnectSigningKey = "new-key";
            Assert.Equal("new-key", keys.Stored);

            keys.Stored = "changed-by-product";
            Assert.Equal("changed-by-product", settings.ConnectSigningKey);
        }

        [Fact]
        public void TheLoggerHandsMessagesToTheProductLogger()
        {
            var productLogger = new ProductLogger();

            new BcEsLogger(productLogger).Warning("sin conexión");

            Assert.Equal(new[] { "W sin conexión" }, productLogger.Lines);
        }

        [Fact]
        public void AManagerWithoutTheAdminEmailIsNotBuilt()
        {
            BcEsManagerSettings settings = Settings();
            settings.ConnectAdminUserEmail = " ";

            var e = Assert.Throws<Exception>(() => new BcEsBankingCloudManager(settings));
            Assert.Equal("No se ha establecido el valor de la propiedad Settings.ConnectAdminUserEmail.", e.Message);
        }

        [Fact]
        public void ATransactionRangeThatEndsBeforeItStartsIsRefused()
        {
            var manager = new BcEsBankingCloudManager(Settings());

            object transactions;
            Assert.False(manager.GetBankAccountTransactions("acc1", out transactions, 50, 10));
            Assert.Null(transactions);
            Assert.Contains("(50)", manager.ErrorMessage);
            Assert.Contains("(10)", manager.ErrorMessage);
        }

        [Fact]
        public void TransactionCategoriesAreSplitIntoIdAndName()
        {
            var downloaded = new BankTransactions
            {
                bankTransactionList = new BankTransactionsCollection
                {
                    transactions = new[]
                    {
                        new BankTransaction { category = new Category { topLevelCategory = "12 - Car - Fuel" } },
                        new BankTransaction { category = new Category { topLevelCategory = "Fuel" } },
                        new BankTransaction()
                    }
                }
            };

            BankTransaction[] split = new BcEsBankTransactions(downloaded).bankTransactionList.transactions;

            Assert.Equal("12", split[0].category.categoryId);
            Assert.Equal("Car - Fuel", split[0].category.topLevelCategory);
            Assert.Equal("*", split[1].category.categoryId);
            Assert.Equal("Fuel", split[1].category.topLevelCategory);
            Assert.Null(split[2].category);
        }
    }
}
