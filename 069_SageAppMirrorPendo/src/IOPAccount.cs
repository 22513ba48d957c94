/*
 * COM-visible contract for the account a worker is created for: read-only identifying properties,
 * plus Add for extra name-value pairs.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sage.AppMirror.Pendo
{
    [ComVisible(true)]
    [Guid("33612758-50FB-472E-B3D0-4CE33464D1F6")]
    public interface IOPAccount
    {
        string Id { get; }
        string Product { get; }
        string App { get; }
        int Version { get; }
        string Country { get; }
        string Plan { get; }
        int Expires { get; }
        void Add(string name, string value);
    }
}
