// Stand-in for the bank-feed cloud client library (sage.bankingcloud.client.dll): the default
// logger and key store that 012 and 081 fall back on.
using System;
using Sage.BankingCloud.Client.Interfaces;

namespace Sage.BankingCloud.Client.Defaults
{
    /// <summary>Writes each message to the console with its level.</summary>
    public class DefaultLogger : ILogger
    {
        public void Debug(string msg) { Write("DEBUG", msg); }
        public void Error(string msg) { Write("ERROR", msg); }
        public void Info(string msg) { Write("INFO", msg); }
        public void Warning(string msg) { Write("WARNING", msg); }

        private static void Write(string level, string msg)
        {
            Console.WriteLine("{0} - [{1}]: {2}", level, DateTime.Now, msg);
        }
    }

    /// <summary>Keeps the signing key for the life of the instance.</summary>
    public class DefaultKeyStorage : IKeyStorage
    {
        private readonly ILogger logger;
        private string key = string.Empty;

        public DefaultKeyStorage(ILogger logger)
        {
            this.logger = logger;
        }

        public string ReadKey()
        {
            return key;
        }

        public void WriteKey(string key)
        {
            this.key = key;
            logger?.Info("DefaultKeyStorage: signing key stored");
        }
    }
}
