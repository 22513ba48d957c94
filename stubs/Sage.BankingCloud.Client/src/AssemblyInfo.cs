// Stand-in for the bank-feed cloud client library (sage.bankingcloud.client.dll): the file
// version that 108 (SageBankFeeds.VerificarLibreriasBankingCloud) requires of it.
using System.Reflection;

[assembly: AssemblyFileVersion("1.0.11.0")]
