/*
 * Last setup step: Run starts the worker without settings, RunSettings with given OPSettings.
 */
using System.Runtime.InteropServices;

namespace Sage.AppMirror.Pendo
{
    [ComVisible(true), Guid("579330E5-6484-4EBA-A47F-1D20DB125991")]
    public interface IOPWorkerContext
    {
        OPWorker Run();

        OPWorker RunSettings(OPSettings settings);
    }
}
