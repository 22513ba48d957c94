using System;
using System.IO;
using System.Net;
using System.Xml;

namespace Sage.Central.AutoUpdateManager
{
    /// <summary>
    /// The proxy through which the update manager reaches the update server, kept in Proxy.xml in
    /// the manager's folder; no file means no proxy.
    /// </summary>
    public static class AutoUpdateManagerProxy
    {
        private static string ProxyFile
        {
            get { return Path.Combine(AutoUpdateManagerUtils.ManagerFolder, "Proxy.xml"); }
        }

        public static bool UseProxy { get { return XmlConvert.ToBoolean(Read("UseProxy", "false")); } }

        public static string ProxyAddress { get { return Read("ProxyAddress", string.Empty); } }

        public static int ProxyPort { get { return XmlConvert.ToInt32(Read("ProxyPort", "0")); } }

        public static string Domain { get { return Read("Domain", string.Empty); } }

        public static string User { get { return Read("User", string.Empty); } }

        public static string Password { get { return Read("Password", string.Empty); } }

        public static void Save(bool useProxy, string address, int port, string domain, string user, string password)
        {
            Directory.CreateDirectory(AutoUpdateManagerUtils.ManagerFolder);
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Proxy");
            doc.AppendChild(root);
            root.SetAttribute("UseProxy", XmlConvert.ToString(useProxy));
            root.SetAttribute("ProxyAddress", address ?? string.Empty);
            root.SetAttribute("ProxyPort", XmlConvert.ToString(port));
            root.SetAttribute("Domain", domain ?? string.Empty);
            root.SetAttribute("User", user ?? string.Empty);
            root.SetAttribute("Password", password ?? string.Empty);
            doc.Save(ProxyFile);
        }

        /// <summary>
        /// The proxy for a request, or null when none is set.
        /// </summary>
        internal static IWebProxy GetWebProxy()
        {
            if (!UseProxy || string.IsNullOrEmpty(ProxyAddress))
                return null;
            WebProxy proxy = new WebProxy(ProxyAddress, ProxyPort);
            if (!string.IsNullOrEmpty(User))
                proxy.Credentials = new NetworkCredential(User, Password, Domain);
            return proxy;
        }

        private static string Read(string name, string defaultValue)
        {
            if (!File.Exists(ProxyFile))
                return defaultValue;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(ProxyFile);
            return doc.DocumentElement.HasAttribute(name) ? doc.DocumentElement.GetAttribute(name) : defaultValue;
        }
    }
}
