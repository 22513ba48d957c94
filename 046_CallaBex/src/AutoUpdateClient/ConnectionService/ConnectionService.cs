/*
 * Supplies the update client's connection settings: server name, service name, port and IPv6 flag.
 * Each static property calls GetSettingValue, which starts from the built-in Settings default. It
 * then takes the matching entry from a config file beside the executing assembly when that file
 * exists. Every property swallows exceptions and returns its own fallback instead of an error.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;

namespace CallaBex.AutoUpdateClient.ConnectionService
{
    public class ConnectionService
    {
        private const string fileNameConfig = "CallaBex.AutoUpdateClient.ConnectionService.dll.config";

        private const string SERVER_NAME = "serverName";
        private const string SERVICE_NAME = "serviceName";
        private const string PORT_NAME = "port";
        private const string USE_IPV6_NAME = "useIPv6";

        public static string ServerName
        {
            get
            {
                string serverName = string.Empty;
                try
                {
                    serverName = GetSettingValue(SERVER_NAME);
                }
                catch
                { }

                return serverName;
            }
        }

        public static string ServiceName
        {
            get
            {
                string serviceName = string.Empty;
                try
                {
                    serviceName = GetSettingValue(SERVICE_NAME);
                }
                catch
                { }

                return serviceName;
            }
        }

        public static int Port
        {
            get
            {
                // int.MinValue remains only when reading the setting throws; text that is not an
                // integer makes TryParse set port to 0.
                int port = int.MinValue;
                try
                {
                    int.TryParse(GetSettingValue(PORT_NAME), out port);
                }
                catch
                { }

                return port;
            }
        }

        public static bool UseIPv6
        {
            get
            {
                bool useIPv6 = false;
                try
                {
                    // bool.TryParse accepts "True" or "False" in any case; any other text leaves
                    // false.
                    bool.TryParse(GetSettingValue(USE_IPV6_NAME), out useIPv6);
                }
                catch
                { }

                return useIPv6;
            }
        }

        /// <summary>
        /// GetSettingValue.
        /// </summary>
        /// <param name="settingName"></param>
        /// <returns></returns>
        private static string GetSettingValue(string settingName)
        {
            // An unrecognised settingName keeps the empty string unless the file holds a matching
            // entry.
            string settingValue = string.Empty;

            // obtenemos los valores que tiene por defecto
            switch (settingName)
            {
                case SERVER_NAME:
                    settingValue = CallaBex.AutoUpdateClient.ConnectionService.Properties.Settings.Default.serverName;
                    break;

                case SERVICE_NAME:
                    settingValue = CallaBex.AutoUpdateClient.ConnectionService.Properties.Settings.Default.serviceName;
                    break;

                case PORT_NAME:
                    settingValue = CallaBex.AutoUpdateClient.ConnectionService.Properties.Settings.Default.port.ToString();
                    break;

                case USE_IPV6_NAME:
                    settingValue = CallaBex.AutoUpdateClient.ConnectionService.Properties.Settings.Default.useIPv6.ToString();
                    break;
            }

            // check if file exists
            string pathFilenameConfig = System.IO.Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), fileNameConfig);
            if (File.Exists(pathFilenameConfig))
            {
                // load the configuration file
                XmlDocument doc = new XmlDocument();
                // A null resolver keeps Load from fetching external resources, such as DTDs, that
                // the file refers to.
                doc.XmlResolver = null;

                // A malformed file throws here, and the calling property then returns its initial
                // fallback rather than the built-in default.
                doc.Load(pathFilenameConfig);
                XmlNodeList nodeList = doc.GetElementsByTagName("setting");

                // search the setting
                if (nodeList != null && nodeList.Count > 0)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        // The first attribute of each setting element is taken as its name and
                        // matched ignoring case, and the first match wins. Its InnerText replaces
                        // the default, so a setting named port with text 9000 makes Port return
                        // 9000.
                        if (node.Attributes != null &&
                            node.Attributes.Count > 0 &&
                            node.Attributes[0].Value.ToLower() == settingName.ToLower())
                        {
                            settingValue = node.InnerText;
                            break;
                        }
                    }
                }
            }

            return settingValue;
        }
    }
}
