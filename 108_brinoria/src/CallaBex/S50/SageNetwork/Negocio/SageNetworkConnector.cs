/*
 * Runs the connection wizard for one company, or reconnects in turn every company listed by
 * GetEmpresasParaActualizarLicencia, passing true as Connect's second argument. Errors reported by
 * Connect are discarded in both paths.
 */
using brinoria.functions;
using brinoria.functions.Clases;
using System;
using System.Threading;

namespace CallaBex.S50.SageNetwork.Negocio
{
    internal class SageNetworkConnector
    {
        internal SageNetworkConnector() { }

        internal void ConnectionWizard(string empresa)
        {
            var Connector = new SageNetworkConnectorWizard();
            Connector.Connect(empresa, false, out Exception error);
        }

        /// <summary>
        /// Returns at once when _External_Entry is set. Otherwise the single-slot semaphore makes
        /// concurrent callers wait, and finally releases it even if a Connect call throws.
        /// </summary>
        internal void UpdateLicenseValidityForCurrentGroupDeprecated()
        {
            if (sage._50.main_s50._External_Entry)
                return;
            Lock.Wait();
            try
            {
                var connector = new SageNetworkConnectorWizard();
                foreach (System.Data.DataRow empresa in connector.GetEmpresasParaActualizarLicencia().Rows)
                {
                    connector.Connect(empresa[0].ToString(), true, out Exception error);
                }
            }
            finally
            {
                Lock.Release();
            }
        }

        /// <summary>
        /// Always derives the key from the same fixed seed, so every call yields the key for that
        /// seed.
        /// </summary>
        internal static string _GetKeySageNetwork() => Criptografia.GenerateDefaultKey("SAGENETWORK");

        private static readonly SemaphoreSlim Lock = new SemaphoreSlim(1, 1);
    }
}
