/*
 * COM-visible options for IOPWorkerContext.RunSettings: debug and staged flags and a mode string.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.AppMirror.Pendo
{
    [ComVisible(true), Guid("01F6F50B-75E0-4FCB-9033-6E31C821980B")]
    public interface IOPSettings
    {
        bool IsDebug { get; set; }

        bool IsStaged { get; set; }

        string Mode { get; set; }

    }
}
