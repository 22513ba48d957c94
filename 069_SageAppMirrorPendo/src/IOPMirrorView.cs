/*
 * Contract for a view that is handed a URL to process.
 */
using System;

namespace Sage.AppMirror.Pendo
{
    public interface IOPMirrorView
    {
        void Process(Uri url);
    }
}
