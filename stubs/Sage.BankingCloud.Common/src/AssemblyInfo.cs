// Stand-in for the bank-feed cloud common library (sage.bankingcloud.common.dll): the file
// version that 108 (SageBankFeeds.VerificarLibreriasBankingCloud) requires of it.
using System.Reflection;

[assembly: AssemblyFileVersion("4.0.0.16")]
