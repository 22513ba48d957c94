/*
 * COM-visible contract for the user a worker tracks, with Add for extra name-value pairs and a
 * session value.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.AppMirror.Pendo
{
    [ComVisible(true), Guid("44EF5A59-E88E-4D10-9A9F-98F9FC2F27B2")]
    public interface IOPUser
    {
        string Id { get; }

        bool IsDemo { get; }

        bool IsNew { get; }

        void Add(string name, string value);

        string Session { get; }

    }
}
