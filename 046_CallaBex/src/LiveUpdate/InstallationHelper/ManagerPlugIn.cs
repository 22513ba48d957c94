/*
 * Registers, unregisters and lists plug-ins on the update service through ClientRemoting.
 * Registration and unregistration both describe the plug-in in an Assembly XML document, built the
 * same way, and pass its InnerXml to the matching remoting call. GetAllPlugInVersion parses the
 * XML the service returns and prints one "name version" line per plug-in. Each method reads the
 * server name and port from ConnectionService and turns exceptions into Return.Error.
 */
using System;
using System.Xml;
using CallaBex.AutoUpdateClient;
using CallaBex.AutoUpdateClient.ConnectionService;
using CallaBex.AutoUpdateClient.Remoting;

namespace CallaBex.LiveUpdate.InstallationHelper
{
    public static class ManagerPlugIn
    {
        /// <summary>
        /// Register one plugIn
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="nameSpace"></param>
        /// <param name="className"></param>
        /// <param name="plugInType"></param>
        /// <returns></returns>
        public static int RegisterPlugIn(string assemblyName, string nameSpace, string className, string plugInType)
        {
            // Stays 2 when any argument is null or empty, because the whole body is then skipped.
            int result = 2;
            try
            {
                // All four values must be non-empty before any XML is built or the service is
                // contacted.
                if (!string.IsNullOrEmpty(assemblyName) &&
                    !string.IsNullOrEmpty(nameSpace) &&
                    !string.IsNullOrEmpty(className) &&
                    !string.IsNullOrEmpty(plugInType))
                {
                    //Get values
                    string serverName = ConnectionService.ServerName;
                    int port = ConnectionService.Port;

                    //Create xml
                    XmlDocument xmlPlugIn = new XmlDocument();
#pragma warning disable SYSLIB0045
                    XmlNode nodeDeclaration = xmlPlugIn.CreateXmlDeclaration("1.0", "UTF-8", null);
#pragma warning restore SYSLIB0045
                    xmlPlugIn.AppendChild(nodeDeclaration);

                    //create xmlnode
                    XmlNode assemblyPath = xmlPlugIn.CreateElement("Assembly");
                    xmlPlugIn.AppendChild(assemblyPath);
                    //create xmlelement inside assemblyPath
                    XmlElement an = xmlPlugIn.CreateElement("AssemblyName");
                    an.InnerText = assemblyName;
                    assemblyPath.AppendChild(an);

                    //create xmlelement inside assemblyPath
                    XmlElement nsxml = xmlPlugIn.CreateElement("NameSpace");
                    nsxml.InnerText = nameSpace;
                    assemblyPath.AppendChild(nsxml);

                    //create xmlelement inside assemblyPath
                    XmlElement cn = xmlPlugIn.CreateElement("ClassName");
                    cn.InnerText = className;
                    assemblyPath.AppendChild(cn);

                    //create xmlelement inside assemblyPath
                    XmlElement pt = xmlPlugIn.CreateElement("PlugInType");
                    pt.InnerText = plugInType;
                    assemblyPath.AppendChild(pt);

                    //Remote call
                    ClientRemoting remoting = new ClientRemoting();
                    // Unlike the argument check above, a rejected server name or port explicitly
                    // returns Error.
                    if (remoting != null && !string.IsNullOrEmpty(serverName) && port > int.MinValue &&
                        !string.IsNullOrEmpty(xmlPlugIn.InnerXml))
                    {
                        // The boolean returned by the service alone decides between OK and Error.
                        if (remoting.RegisterPlugIn(serverName, port, xmlPlugIn.InnerXml))
                            result = (int)Return.OK;
                        else result = (int)Return.Error;
                    }

                    else result = (int)Return.Error;
                }
            }
            catch
            {
                result = (int)Return.Error;
            }

            return result;
        }


        /// <summary>
        /// Unregister one plugIn
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="nameSpace"></param>
        /// <param name="className"></param>
        /// <param name="plugInType"></param>
        /// <returns></returns>
        public static int UnRegisterPlugIn(string assemblyName, string nameSpace, string className, string plugInType)
        {
            // There is no emptiness check on the arguments here; the document is built from
            // whatever values are passed.
            int result = 2;
            try
            {
                //Get values
                string serverName = ConnectionService.ServerName;
                int port = ConnectionService.Port;

                //Create xml
                XmlDocument xmlPlugIn = new XmlDocument();
#pragma warning disable SYSLIB0045
                XmlNode nodeDeclaration = xmlPlugIn.CreateXmlDeclaration("1.0", "UTF-8", null);
#pragma warning restore SYSLIB0045
                xmlPlugIn.AppendChild(nodeDeclaration);

                //create xmlnode
                XmlNode assemblyPath = xmlPlugIn.CreateElement("Assembly");
                xmlPlugIn.AppendChild(assemblyPath);
                //create xmlelement inside assemblyPath
                XmlElement an = xmlPlugIn.CreateElement("AssemblyName");
                an.InnerText = assemblyName;
                assemblyPath.AppendChild(an);

                //create xmlelement inside assemblyPath
                XmlElement nsxml = xmlPlugIn.CreateElement("NameSpace");
                nsxml.InnerText = nameSpace;
                assemblyPath.AppendChild(nsxml);

                //create xmlelement inside assemblyPath
                XmlElement cn = xmlPlugIn.CreateElement("ClassName");
                cn.InnerText = className;
                assemblyPath.AppendChild(cn);

                //create xmlelement inside assemblyPath
                XmlElement pt = xmlPlugIn.CreateElement("PlugInType");
                pt.InnerText = plugInType;
                assemblyPath.AppendChild(pt);

                //Remote call
                ClientRemoting remoting = new ClientRemoting();
                if (remoting != null && !string.IsNullOrEmpty(serverName) && port > int.MinValue &&
                    !string.IsNullOrEmpty(xmlPlugIn.InnerXml))
                {
                    // The boolean returned by the service alone decides between OK and Error.
                    if (remoting.UnRegisterPlugIn(serverName, port, xmlPlugIn.InnerXml))
                        result = (int)Return.OK;
                    else result = (int)Return.Error;
                }

                else result = (int)Return.Error;
            }
            catch
            {
                result = (int)Return.Error;
            }

            return result;
        }

        /// <summary>
        /// Get all PlugIn version installed
        /// </summary>
        /// <returns></returns>
        public static int GetAllPlugInVersion()
        {
            // Stays 2 when the connection guard rejects the server name or port.
            int result = 2;
            try
            {
                //Get values
                string serverName = ConnectionService.ServerName;
                int port = ConnectionService.Port;

                ClientRemoting remoting = new ClientRemoting();
                if (remoting != null && !string.IsNullOrEmpty(serverName) &&
                            port > int.MinValue)
                {
                    // A null or empty reply gives Error.
                    string plugInVersions = remoting.GetAllPlugInVersion(serverName, port);
                    if (!string.IsNullOrEmpty(plugInVersions))
                    {

                        //Parse to xml
                        XmlDocument xml = new XmlDocument();
                        // A reply that is not well-formed XML throws here and ends as Error in the
                        // catch.
                        xml.LoadXml(plugInVersions);

                        // The path is relative to the document, so the root element must be
                        // PlugIns, and only its direct PlugIn children match. Any other root name
                        // yields no nodes.
                        XmlNodeList nodes = xml.SelectNodes("PlugIns/PlugIn");
                        if (nodes != null && nodes.Count > 0)
                        {
                            foreach(XmlNode node in nodes)
                            {
                                // Both attributes are required. A missing one throws
                                // NullReferenceException, which ends the method as Error after
                                // earlier lines have already been printed.
                                string assemblyName = node.Attributes["AssemblyName"].Value;
                                string assemblyVersion = node.Attributes["Version"].Value;
                                try
                                {
                                // Example: <PlugIns><PlugIn AssemblyName="A"
                                // Version="1.2"/></PlugIns> prints the line "A 1.2".
                                Console.WriteLine(assemblyName + " " + assemblyVersion);
                                }
                                catch
                                {
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                // When no plug-in matches, a single empty line is printed, and the
                                // result is still OK.
                                Console.WriteLine("");
                            }
                            catch
                            {
                            }
                        }

                        // OK once a non-empty reply has been parsed and printed, whether or not it
                        // listed any plug-ins.
                        result = (int)Return.OK;
                    }

                    else result = (int)Return.Error;
                }
            }
            catch
            {
                // Parsing errors, missing attributes and remote-call failures all end here as
                // Error.
                result = (int)Return.Error;
            }

            return result;
        }

    }
}
