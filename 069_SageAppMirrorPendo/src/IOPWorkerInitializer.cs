/*
 * Follows CreateWorker: choose SetUser or SetAnonymous, each returning the context that runs the
 * worker.
 */
using System.Runtime.InteropServices;

namespace Sage.AppMirror.Pendo
{
    [ComVisible(true), Guid("AE6335FC-D0FB-49CB-87EA-557FEFCA87A9")]
    public interface IOPWorkerInitializer
    {
        IOPWorkerContext SetUser(OPUser user);
        IOPWorkerContext SetAnonymous();
    }
}
