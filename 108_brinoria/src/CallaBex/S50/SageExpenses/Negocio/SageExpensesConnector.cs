/*
 * Groups entry points for the expenses integration: launching the connection wizard for a company,
 * touching a main-module entry member, and deriving the default encryption key.
 */
using brinoria.functions.Clases;
using System;
using System.Threading;

namespace CallaBex.S50.SageExpenses.Negocio
{
    internal class SageExpensesConnector
    {
        private static readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);

        internal SageExpensesConnector()
        {
        }
        
        internal void ConnectionWizard(string empresa)
        {
            SageExpensesConnectorWizard wizard = new SageExpensesConnectorWizard();
            Exception error;
            wizard.Connect(empresa, false, out error);
        }

        internal void UpdateLicenseValidityForCurrentGroupDeprecated()
        {
            // The value is discarded; only evaluating the member matters here.
            _ = sage._50.main_s50._External_Entry;
        }

        internal static string _GetKeySageExpenses()
        {
            return Criptografia.GenerateDefaultKey("SAGEEXPENSES");
        }
    }
}
