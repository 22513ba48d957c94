/*
 * Helpers for opening a URL, checking connectivity and resolving a type from its name. The methods
 * share no state and can be called in any order.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;

namespace CallaBex.S50.WizardBase.Clases
{
    public static class Functions
    {
        public static void OpenUrl(string tcUrl)
        {
            // A null or empty string is skipped and nothing is started. Any other string is passed
            // to Process.Start unchanged.
            if (string.IsNullOrEmpty(tcUrl) == false)
            {
                System.Diagnostics.Process.Start(tcUrl);
            }
        }
        public static bool _InternetOk(string tcUrl = "https://www.google.com")
        {
            // The result depends only on whether the operating system reports a usable network
            // interface, and no request is sent.
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                return false;
            }
            return true;
        }
        public static bool _InternetOk2(string tcUrl = "https://www.google.com")
        {
            try
            {
                // The response is disposed at once. Only WebException maps to false, so other
                // exceptions from Create or GetResponse reach the caller.
                using (WebRequest.Create(tcUrl).GetResponse())
                {
                }
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }
        public static Type _GetType(string typeName)
        {
            Type type = null;
            // Try Type.GetType() first.
            try
            {
                // Failures here are swallowed so the search can fall back to the loaded
                // assemblies.
                type = Type.GetType(typeName);
            }
            catch (Exception)
            {
                type = null;
            }
            if (type != null)
                return type;

            // If we still haven't found the proper type, we can enumerate all of the
            // loaded assemblies and see if any of them define the type
            int i = 0;
            // Assemblies are checked in the order GetAssemblies returns them, and the first one
            // that defines typeName wins.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                i++;
                type = assembly.GetType(typeName);
                if (type != null)
                    return type;
            }
            return null;
        }
    }
}
