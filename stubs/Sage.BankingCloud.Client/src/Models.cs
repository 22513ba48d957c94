// Stand-in for the bank-feed cloud client library (sage.bankingcloud.client.dll): the models the
// cloud API answers with, named as its JSON fields, with only the fields that 012, 081 and 108 read
// or write.
using System;

namespace Sage.BankingCloud.Client.Models
{
    public class Organisation
    {
    }

    public class Company
    {
        public string name { get; set; }
        public string vatNumber { get; set; }
        public string postalCode { get; set; }
        public string standardIndustrialCode { get; set; }
        public string languageCode { get; set; }
        public string[] bankAccounts { get; set; }
    }

    public class Bank
    {
        public string name { get; set; }
    }

    public class BankAccount
    {
        public string bankId { get; set; }
        public string bankIdentifier { get; set; }
        public string accountType { get; set; }
        public string accountName { get; set; }
        public string accountIdentifier { get; set; }
        public string dataProvider { get; set; }
        public bool authAlwaysRequired { get; set; }
        public string status { get; set; }
        public DateTime? statusModifiedDate { get; set; }
        public DateTime? requestedStartDate { get; set; }
        public int lastTransactionId { get; set; }
    }

    public class Category
    {
        public string topLevelCategory { get; set; }
        public string categoryId { get; set; }
    }

    public class BankTransaction
    {
        public string transactionType { get; set; }
        public string transactionStatus { get; set; }
        public DateTime? datePosted { get; set; }
        public string dateUserInitiated { get; set; }
        public DateTime? dateFundsAvailable { get; set; }
        public double transactionAmount { get; set; }
        public int transactionId { get; set; }
        public string checkNum { get; set; }
        public string referenceNumber { get; set; }
        public string name { get; set; }
        public string extendedName { get; set; }
        public string narrative1 { get; set; }
        public string narrative2 { get; set; }
        public string currency { get; set; }
        public string transactionNarrative { get; set; }
        public Category category { get; set; }
    }

    public class BankTransactionsCollection
    {
        public int total { get; set; }
        public int startIndex { get; set; }
        public int endIndex { get; set; }
        public BankTransaction[] transactions { get; set; }
    }

    public class BankTransactions
    {
        public BankAccount bankAccount { get; set; }
        public BankTransactionsCollection bankTransactionList { get; set; }
    }
}
