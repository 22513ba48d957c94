/*
 * Exposes four static connection settings: server name, service name, port and an IPv6 flag. Each
 * property calls GetSettingValue on every read, and nothing is cached. That method starts with the
 * built-in default from Properties.Settings.Default. If a config file sits in the executing
 * assembly's folder, a matching setting element overrides that default. The properties swallow any
 * exception and fall back to an empty string, int.MinValue or false.
 */
using System;
using System.Xml;
using System.IO;
using System.Reflection;

namespace CallaBex.AutoUpdateClient.ConnectionService
{
    public class ConnectionService
    {
        /// <summary>
        /// Looked up only beside the executing assembly, not in the working directory.
        /// </summary>
        private const string fileNameConfig = @"CallaBex.AutoUpdateClient.ConnectionService.dll.config";

        /// <summary>
        /// These keys act both as switch labels and as the text matched, ignoring case, against
        /// each setting element's first attribute.
        /// </summary>
        private const string SERVER_NAME = "serverName";
        private const string SERVICE_NAME = "serviceName";
        private const string PORT_NAME = "port";
        private const string USE_IPV6_NAME = "useIPv6";

        /// <summary>
        /// Gets the server name.
        /// </summary>
        /// <value>The server name.</value>
        public static string ServerName
        {
            get
            {
                string value = string.Empty;

                try
                {
                    value = GetSettingValue(SERVER_NAME);
                }
                catch
                { }

                return value;
            }
        }

        /// <summary>
        /// Gets the name of the service.
        /// </summary>
        /// <value>The name of the service.</value>
        public static string ServiceName
        {
            get
            {
                string value = string.Empty;

                try
                {
                    value = GetSettingValue(SERVICE_NAME);
                }
                catch
                { }

                return value;
            }
        }

        /// <summary>
        /// Gets the port.
        /// </summary>
        /// <value>The port.</value>
        public static int Port
        {
            get
            {
                // int.MinValue remains only when reading the setting throws, because TryParse
                // otherwise overwrites value.
                int value = int.MinValue;

                try
                {
                    // With the default 8845, GetSettingValue returns "8845" and this yields 8845.
                    int.TryParse(GetSettingValue(PORT_NAME), out value);
                }
                catch
                { }

                return value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether IPv6 is used.
        /// </summary>
        /// <value><c>true</c> if IPv6 is used; otherwise, <c>false</c>.</value>
        public static bool UseIPv6
        {
            get
            {
                bool value = false;

                try
                {
                    // The default False becomes "False" via ToString, which TryParse reads back as
                    // false.
                    bool.TryParse(GetSettingValue(USE_IPV6_NAME), out value);
                }
                catch
                { }

                return value;
            }
        }

        private static string GetSettingValue(string settingName)
        {
            string value = string.Empty;

            // An unrecognised name leaves value empty, so only the file can supply it.
            switch (settingName)
            {
                case SERVER_NAME:
                    value = Properties.Settings.Default.serverName;
                    break;

                case SERVICE_NAME:
                    value = Properties.Settings.Default.serviceName;
                    break;

                case PORT_NAME:
                    value = Properties.Settings.Default.port.ToString();
                    break;

                case USE_IPV6_NAME:
                    value = Properties.Settings.Default.useIPv6.ToString();
                    break;
            }

            // The file is checked and reloaded on every call, so edits apply on the next property
            // read.
            string filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), fileNameConfig);

            if (File.Exists(filePath))
            {
                XmlDocument configFile = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities that the file
                // references.
                configFile.XmlResolver = null;
                configFile.Load(filePath);

                XmlNodeList nodeList = configFile.GetElementsByTagName("setting");

                if ((nodeList != null) && (nodeList.Count > 0))
                {
                    foreach (XmlNode node in nodeList)
                    {
                        // Only the first attribute is compared, so name="Port" matches "port", but
                        // an element whose key is not its first attribute is skipped. The first
                        // match wins.
                        if ((node.Attributes != null) && (node.Attributes.Count > 0) 
                            && ((node.Attributes[0].Value.ToLower() == settingName.ToLower())))
                        {
                            // InnerText joins all descendant text, e.g. a setting whose value
                            // child holds 9000 gives "9000".
                            value = node.InnerText;
                            break;
                        }
                    }
                }
            }

            return value;
        }
    }
}
