/*
 * COM-visible entry point that builds a worker's inputs: an account and a user from plain values,
 * settings, and a worker initializer made from an account.
 */
using System.Runtime.InteropServices;

namespace Sage.AppMirror.Pendo
{
    [ComVisible(true), Guid("3992DACE-D7B7-418C-BA1C-91893C204CFA")]
    public interface IOPFactory
    {
        IOPWorkerInitializer CreateWorker(OPAccount account);

        OPAccount CreateAccount(string apiKey, string accountId, string product, string app, int version, string country, string plan, int expires);

        OPUser CreateUser(string id, bool isDemo, bool isNew, bool hasAnalyticConsent, bool hasMarketingConsent);

        OPSettings CreateSettings();
    }
}
