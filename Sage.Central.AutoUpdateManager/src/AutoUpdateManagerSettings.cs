using System.IO;
using System.Reflection;
using System.Xml;

namespace Sage.Central.AutoUpdateManager
{
    /// <summary>
    /// Settings of the auto update manager, one instance per process.
    /// </summary>
    public class AutoUpdateManagerSettings
    {
        private static readonly AutoUpdateManagerSettings _instance = new AutoUpdateManagerSettings();

        public static AutoUpdateManagerSettings Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Off until a caller turns it on; AutoUpdateManagerLogger writes nothing while it is off.
        /// </summary>
        public bool LogEnabled { get; set; }

        /// <summary>
        /// The address of the update server that the manager asks for updates: the appSettings key
        /// "ServiceUrl" of Sage.Central.AutoUpdateManager.dll.config beside this library; empty when
        /// it is not set.
        /// </summary>
        public string ServiceUrl
        {
            get
            {
                string file = Assembly.GetExecutingAssembly().Location + ".config";
                if (!File.Exists(file))
                    return string.Empty;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(file);
                XmlElement node = doc.SelectSingleNode("configuration/appSettings/add[@key='ServiceUrl']") as XmlElement;
                return node != null ? node.GetAttribute("value") : string.Empty;
            }
        }
    }
}
