using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.Xml;
using System.IO;
using CallaBex.AutoUpdateClient.Enums;

namespace CallaBex.AutoUpdateClient.RemotableObject
{
    /// <summary>
    /// Manager for interface implementation.
    /// </summary>      
    public static class ManagerPlugIn
    {
        #region Const strings

        /// <summary>
        /// Each plug-in type has its own list file with these names, stored in the auto-update
        /// client folder, so the same assembly can appear in several lists.
        /// </summary>
        private const string FILE_NAME_PLUG_IN_CUSTOM_ATTRIBUTES = "CustomAttributes.xml";
        private const string FILE_NAME_PLUG_IN_CUSTOM_GETVERSION = "CustomGetVersion.xml";
        private const string FILE_NAME_PLUG_IN_CUSTOM_INSTALLATION = "CustomInstallation.xml";
        private const string FILE_NAME_PLUG_IN_CUSTOM_NOTIFICATIONS = "CustomNotifications.xml";
        private const string FILE_NAME_PLUG_IN_CUSTOM_UPDATES = "CustomUpdates.xml";

        #endregion


        #region PlugIn class

        /// <summary>
        /// Class for storing the information about a plug-in (Interface-implementation service)
        /// </summary>
        public class PlugIn : IEquatable<PlugIn>
        {
            #region Fields

            /// <summary>
            /// Fields are never null, because the constructor keeps the empty string when given a
            /// null or empty argument, so Equals can call methods on them without a null check.
            /// </summary>
            private string _assemblyName = string.Empty; // plug-in assembly name             
            private string _nameSpace = string.Empty; // plug-in NameSpace 
            private string _className = string.Empty; // plug-in class name             

            #endregion


            #region Constructor

            /// <summary>
            /// Register a plug-in
            /// </summary>
            /// <param name="assemblyName">the plug-in assembly name   format MyAssembly.dll</param>            
            /// <param name="nameSpace">the plug-in Name space             format MyAssembly.NameSpace</param>
            /// <param name="className">the plug-in class name              format Class1</param>
            public PlugIn(string assemblyName, string nameSpace, string className)
            {
                // Values are trimmed, so " A.dll" and "A.dll" give equal plug-ins and the saved
                // expression has no stray spaces.
                if (!string.IsNullOrEmpty(assemblyName))
                    _assemblyName = assemblyName.Trim();

                if (!string.IsNullOrEmpty(nameSpace))
                    _nameSpace = nameSpace.Trim();

                if (!string.IsNullOrEmpty(className))
                    _className = className.Trim();
            }

            #endregion 


            #region public Properties

            /// <summary>
            /// Get the assembly name of plug-in
            /// </summary>
            public string AssemblyName
            {
                get { return _assemblyName; }
            }

            /// <summary>
            /// Get the name space of plug-in
            /// </summary>
            public string NameSpace
            {
                get { return _nameSpace; }
            }

            /// <summary>
            /// Get the class name of plug-in
            /// </summary>
            public string ClassName
            {
                get { return _className; }
            }

            #endregion


            #region Public members

            // Implement IEquatable    
            bool IEquatable<PlugIn>.Equals(PlugIn other)
            {
                // Equality ignores case on all three parts, so "MyAsm" and "myasm" count as the
                // same plug-in when registering or removing.
                bool ret = false;

                try
                {
                    if (other != null)
                    {
                        if (_assemblyName.Equals(other.AssemblyName, StringComparison.InvariantCultureIgnoreCase) &&
                           _nameSpace.Equals(other.NameSpace, StringComparison.InvariantCultureIgnoreCase) &&
                           _className.Equals(other.ClassName, StringComparison.InvariantCultureIgnoreCase))
                            ret = true;
                    }
                }
                catch (Exception) { }

                return ret;
            }

            #endregion        
        }

        #endregion


        #region Public members

        /// <summary>
        /// Register a new plug-in implementation service and add to the list of existing plug-ins
        /// </summary>
        /// <param name="assemblyName">the plug-in assembly name   format MyAssembly.dll</param>        
        /// <param name="nameSpace">the plug-in Name space             format MyAssembly.NameSpace</param>
        /// <param name="className">the plug-in class name              format Class1</param>
        /// <param name="plugInType">the plug-in type. Look the list of types we support in PlugInType </param>
        public static void RegisterPlugIn(string assemblyName, string nameSpace, string className,
                                          string plugInType)
        {
            // All four arguments must be non-empty; otherwise an ArgumentException is thrown
            // before any file is read.
            if (!string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(nameSpace) &&
                !string.IsNullOrEmpty(className) && !string.IsNullOrEmpty(plugInType))
            {
                // Parsing ignores case, so "customupdates" is accepted; an unknown name makes
                // Enum.Parse throw out of this method.
                var type = (PlugInType)Enum.Parse(typeof(PlugInType), plugInType, true);

                var plugIn = new PlugIn(assemblyName, nameSpace, className);

                // LoadPlugIn returns null when the list file cannot be read or parsed; nothing is
                // then written, so a damaged file is never overwritten with a partial list.
                var plugInList = LoadPlugIn(type);

                // List.Contains uses IEquatable here, so a plug-in already present under a
                // different casing is not added a second time.
                if (plugInList != null && !(plugInList.Contains(plugIn)))
                {
                    if (AddPlugIn(plugInList, plugIn))
                        SavePlugIn(plugInList, type);
                }
            }
            else
            {
                throw new ArgumentException("ManagerPlugIn. RegisterPlugIn. Error in parameter");
            }
        }


        /// <summary>
        /// UnRegister a new plug-in implementation service and remove to the list of existing plug-ins
        /// </summary>
        /// <param name="assemblyName">the plug-in assembly name   format MyAssembly.dll</param>        
        /// <param name="nameSpace">the plug-in Name space             format MyAssembly.NameSpace</param>
        /// <param name="className">the plug-in class name              format Class1</param>
        /// <param name="plugInType">the plug-in type. Look the list of types we support in PlugInType </param>        
        public static void UnRegisterPlugIn(string assemblyName, string nameSpace, string className,
                                            string plugInType)
        {
            // The same argument rules as RegisterPlugIn apply, and an invalid type name also
            // throws.
            if (!string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(nameSpace) &&
                !string.IsNullOrEmpty(className) && !string.IsNullOrEmpty(plugInType))
            {
                var type = (PlugInType)Enum.Parse(typeof(PlugInType), plugInType, true);

                var plugIn = new PlugIn(assemblyName, nameSpace, className);

                var plugInList = LoadPlugIn(type);

                // Nothing is saved when the plug-in is not in the list, so the file and its backup
                // stay untouched.
                if (plugInList != null && plugInList.Contains(plugIn))
                {
                    // List.Remove deletes only the first match; duplicates written into the file
                    // by hand would still remain after one call.
                    if (RemovePlugIn(plugInList, plugIn))
                        SavePlugIn(plugInList, type);
                }
            }
            else
            {
                throw new ArgumentException("ManagerPlugIn. UnRegisterPlugIn. Error in parameter");
            }
        }


        /// <summary>
        /// Return a PXML strings with all plug-in information (assembly name, version, etc)
        /// 
        /// Format of return string like this:
        /// <PlugIns>
        ///     <PlugIn AssemblyName=".." Version=".."></PlugIn>
        ///     <PlugIn AssemblyName=".." Version=".."></PlugIn>
        /// </PlugIns>
        /// </summary>
        /// <returns>Return xml string ot empty string when an error occur</returns>
        public static string GetAllPlugInVersion()
        {
            var ret = string.Empty;

            try
            {
                // Each list is loaded on its own; one that fails becomes null and is skipped,
                // while the others are still reported.
                var listOfPlugIn1 = LoadPlugIn(PlugInType.CustomAttributes);
                var listOfPlugIn2 = LoadPlugIn(PlugInType.CustomGetVersion);
                var listOfPlugIn3 = LoadPlugIn(PlugInType.CustomInstallation);
                var listOfPlugIn4 = LoadPlugIn(PlugInType.CustomNotifications);
                var listOfPlugIn5 = LoadPlugIn(PlugInType.CustomUpdates);

                // The XML is built only when at least one list loaded; if all fail the result is
                // the empty string. A missing file still gives an empty list, so the result is
                // then a bare PlugIns element.
                if (listOfPlugIn1 != null || listOfPlugIn2 != null || listOfPlugIn3 != null || listOfPlugIn4 != null ||
                    listOfPlugIn5 != null)
                {
                    var xmlDoc = new XmlDocument();

                    var xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    xmlDoc.AppendChild(xmldecl);

                    var mainNode = xmlDoc.CreateElement("PlugIns");
                    xmlDoc.AppendChild(mainNode);

                    if (listOfPlugIn1 != null && listOfPlugIn1.Count > 0)
                    {
                        foreach (var plugIn in listOfPlugIn1)
                        {
                            var newPlugInNode = xmlDoc.CreateElement("PlugIn");

                            var attribute1 = xmlDoc.CreateAttribute("AssemblyName");
                            attribute1.Value = plugIn.AssemblyName;
                            newPlugInNode.Attributes.Append(attribute1);

                            var attribute2 = xmlDoc.CreateAttribute("Version");
                            // Version is empty when the DLL is not found next to the client or has
                            // no file version; the entry is still written.
                            attribute2.Value = GetAssemblyVersion(plugIn.AssemblyName);
                            newPlugInNode.Attributes.Append(attribute2);

                            mainNode.AppendChild(newPlugInNode);
                        }
                    }

                    if (listOfPlugIn2 != null && listOfPlugIn2.Count > 0)
                    {
                        foreach (var plugIn in listOfPlugIn2)
                        {
                            var newPlugInNode = xmlDoc.CreateElement("PlugIn");

                            var attribute1 = xmlDoc.CreateAttribute("AssemblyName");
                            attribute1.Value = plugIn.AssemblyName;
                            newPlugInNode.Attributes.Append(attribute1);

                            var attribute2 = xmlDoc.CreateAttribute("Version");
                            attribute2.Value = GetAssemblyVersion(plugIn.AssemblyName);
                            newPlugInNode.Attributes.Append(attribute2);

                            mainNode.AppendChild(newPlugInNode);
                        }
                    }

                    if (listOfPlugIn3 != null && listOfPlugIn3.Count > 0)
                    {
                        foreach (var plugIn in listOfPlugIn3)
                        {
                            var newPlugInNode = xmlDoc.CreateElement("PlugIn");

                            var attribute1 = xmlDoc.CreateAttribute("AssemblyName");
                            attribute1.Value = plugIn.AssemblyName;
                            newPlugInNode.Attributes.Append(attribute1);

                            var attribute2 = xmlDoc.CreateAttribute("Version");
                            attribute2.Value = GetAssemblyVersion(plugIn.AssemblyName);
                            newPlugInNode.Attributes.Append(attribute2);

                            mainNode.AppendChild(newPlugInNode);
                        }
                    }

                    if (listOfPlugIn4 != null && listOfPlugIn4.Count > 0)
                    {
                        foreach (var plugIn in listOfPlugIn4)
                        {
                            var newPlugInNode = xmlDoc.CreateElement("PlugIn");

                            var attribute1 = xmlDoc.CreateAttribute("AssemblyName");
                            attribute1.Value = plugIn.AssemblyName;
                            newPlugInNode.Attributes.Append(attribute1);

                            var attribute2 = xmlDoc.CreateAttribute("Version");
                            attribute2.Value = GetAssemblyVersion(plugIn.AssemblyName);
                            newPlugInNode.Attributes.Append(attribute2);

                            mainNode.AppendChild(newPlugInNode);
                        }
                    }

                    if (listOfPlugIn5 != null && listOfPlugIn5.Count > 0)
                    {
                        foreach (var plugIn in listOfPlugIn5)
                        {
                            var newPlugInNode = xmlDoc.CreateElement("PlugIn");

                            var attribute1 = xmlDoc.CreateAttribute("AssemblyName");
                            attribute1.Value = plugIn.AssemblyName;
                            newPlugInNode.Attributes.Append(attribute1);

                            var attribute2 = xmlDoc.CreateAttribute("Version");
                            attribute2.Value = GetAssemblyVersion(plugIn.AssemblyName);
                            newPlugInNode.Attributes.Append(attribute2);

                            mainNode.AppendChild(newPlugInNode);
                        }
                    }

                    // InnerXml includes the declaration, so callers get a complete document as one
                    // string.
                    ret = xmlDoc.InnerXml;
                }
            }
            catch
            {
                ret = string.Empty;
            }

            return ret;

        }

        #endregion


        #region Private members

        /// <summary>
        /// Return the full path to plug-in define by pluginType parameter. 
        /// Example <AutoUpdateClient Folder>\CustomAttributes.xml
        /// </summary>
        /// <param name="plugInType">the plug-in type. Look the list of types we support in PlugInType </param>
        /// <returns>Return full path. If an error occur return string.empty</returns>
        private static string GetFullPathToPlugIn(PlugInType plugInType)
        {
            var ret = string.Empty;

            try
            {
                var fileName = string.Empty;

                // An enum value with no case here leaves the file name empty, and the returned
                // path is then the folder itself.
                switch (plugInType)
                {
                    case PlugInType.CustomAttributes:
                        fileName = FILE_NAME_PLUG_IN_CUSTOM_ATTRIBUTES;
                        break;

                    case PlugInType.CustomGetVersion:
                        fileName = FILE_NAME_PLUG_IN_CUSTOM_GETVERSION;
                        break;

                    case PlugInType.CustomInstallation:
                        fileName = FILE_NAME_PLUG_IN_CUSTOM_INSTALLATION;
                        break;

                    case PlugInType.CustomNotifications:
                        fileName = FILE_NAME_PLUG_IN_CUSTOM_NOTIFICATIONS;
                        break;

                    case PlugInType.CustomUpdates:
                        fileName = FILE_NAME_PLUG_IN_CUSTOM_UPDATES;
                        break;
                }

                var folder = GetAutoUpdateClientFileLocation();
                ret = Path.Combine(folder, fileName);
            }
            catch { }

            return ret;
        }


        /// <summary>
        /// Return a list of PlugIn objects
        /// </summary>
        /// <param name="plugInType">the plug-in type. Look the list of types we support in PlugInType </param>
        /// <returns>Return a list of loaded plug-in. Return null when an error occur</returns>
        private static List<PlugIn> LoadPlugIn(PlugInType plugInType)
        {
            var plugInsList = new List<PlugIn>();
            PlugIn thePlugIn = null;

            try
            {
                var fullPathToPlugIn = GetFullPathToPlugIn(plugInType);

                // A missing list file is not an error: it gives an empty list, not null.
                if (!string.IsNullOrEmpty(fullPathToPlugIn) && File.Exists(fullPathToPlugIn))
                {
                    var xmlDoc = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the list file are
                    // not fetched while loading.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(fullPathToPlugIn);

                    // Only Command elements directly under a root Assembly element are read;
                    // comments and other nodes are ignored.
                    var nodeList = xmlDoc.SelectNodes("Assembly/Command");
                    if (nodeList != null && nodeList.Count > 0)
                    {
                        foreach (XmlNode childNode in nodeList)
                        {
                            //format assembly name \ name space \ class name
                            var expression = childNode.Attributes["Expression"].Value;
                            string[] array = { "\\" };

                            // The expression must have at least three backslash-separated parts,
                            // e.g. "A\B\C" gives assembly "A", namespace "B", class "C". A missing
                            // Expression attribute or fewer parts throws, and the whole list
                            // becomes null; extra parts are ignored.
                            var strings = expression.Split(array, StringSplitOptions.None);

                            var assemblyName = strings[0];
                            var nameSpace = strings[1];
                            var className = strings[2];

                            thePlugIn = new PlugIn(assemblyName, nameSpace, className);

                            if (thePlugIn != null)
                                plugInsList.Add(thePlugIn);
                        }
                    }
                }
            }
            catch
            {
                plugInsList = null;
            }

            return plugInsList;
        }


        /// <summary>
        /// Add a plug-in to an existing List of plug-ins
        /// </summary>
        /// <param name="plugInList">List actually registered</param>
        /// <param name="thePlugIn">Plug-in object to be registered</param>
        /// <returns></returns>
        private static bool AddPlugIn(List<PlugIn> plugInList, PlugIn thePlugIn)
        {
            var ret = false;
            try
            {
                if (plugInList != null && thePlugIn != null)
                {
                    plugInList.Add(thePlugIn);
                    ret = true;
                }
            }
            catch
            {
                ret = false;
            }

            return ret;
        }


        /// <summary>
        /// Remove a plu-in from the list of registered plug-ins
        /// </summary>
        /// <param name="plugInList">List actually registered</param>
        /// <param name="thePlugIn">Plug-in object to be removed</param>
        /// <returns></returns>
        private static bool RemovePlugIn(List<PlugIn> plugInList, PlugIn thePlugIn)
        {
            var ret = false;
            try
            {
                if (plugInList != null && thePlugIn != null)
                {
                    plugInList.Remove(thePlugIn);
                    ret = true;
                }
            }
            catch
            {
                ret = false;
            }

            return ret;
        }


        /// <summary>
        /// Save the list of registered plug-ins
        /// </summary>
        /// <param name="plugInList">List actually registered</param>
        /// <param name="plugInType">the plug-in type. Look the list of types we support in PlugInType </param>
        /// <returns></returns>
        private static bool SavePlugIn(List<PlugIn> plugInList, PlugInType plugInType)
        {
            var ret = false;

            try
            {
                //Look the plug in physical location
                var fullPathToPlugIn = GetFullPathToPlugIn(plugInType);

                // An existing file is backed up and rewritten; if the file is absent it is created.
                if (!string.IsNullOrEmpty(fullPathToPlugIn))
                {
                    // Backup file
                    if (File.Exists(fullPathToPlugIn))
                        File.Copy(fullPathToPlugIn, (fullPathToPlugIn + ".bak"), true);

                    var xmlDoc = new XmlDocument();

                    var xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    xmlDoc.AppendChild(xmldecl);


                    var mainNode = xmlDoc.CreateElement("Assembly");
                    xmlDoc.AppendChild(mainNode);


                    // The help comment always names CustomAttributes, whichever list file is being
                    // written.
                    string comentario = "Here you must register the plug-in interface for CustomAttributes, format:" +
                                        Environment.NewLine +
                                        "<Command Expression=\"Assembly name without extension\\Name space\\Class name\"></Command>" +
                                        Environment.NewLine + Environment.NewLine + "For example:" + Environment.NewLine +
                                        "<Command Expression=\"CallaBex.AutoUpdateClient.MyCustomAttributes\\CallaBex.AutoUpdateClient.MyCustomAttributes\\MyCustomAttributes\"></Command>";
                    var descripcion = xmlDoc.CreateComment(comentario);
                    mainNode.AppendChild(descripcion);


                    foreach (var plugIn in plugInList)
                    {
                        var newCommandNode = xmlDoc.CreateElement("Command");

                        var attribute = xmlDoc.CreateAttribute("Expression");
                        // Entries are written as assembly\namespace\class, the same form
                        // LoadPlugIn splits, so a saved file reads back into the same list.
                        attribute.Value = plugIn.AssemblyName + "\\" + plugIn.NameSpace + "\\" + plugIn.ClassName;
                        newCommandNode.Attributes.Append(attribute);

                        mainNode.AppendChild(newCommandNode);
                    }

                    // The return value stays false even after a successful save; callers here do
                    // not use it.
                    xmlDoc.Save(fullPathToPlugIn);
                }
            }
            catch
            {
                ret = false;
                throw;
            }

            return ret;
        }


        /// <summary>
        /// Return the path to the AutoUpdateClient folder
        /// </summary>
        /// <returns></returns>        
        private static string GetAutoUpdateClientFileLocation()
        {
            // The 32-bit common files folder is preferred when that variable is set, so 32-bit and
            // 64-bit processes resolve the same folder; otherwise the process's own common files
            // folder is used.
            string folder = Environment.GetEnvironmentVariable("COMMONPROGRAMFILES(x86)");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
            }
            return Path.Combine(folder, @"Sage\Central\ESLiveUpdateClient");
        }


        /// <summary>
        /// Get the version of Assembly
        /// </summary>        
        private static string GetAssemblyVersion(string assemblyName)
        {
            var ret = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(assemblyName))
                {
                    var fullPath = string.Empty;

                    // The stored assembly name has no extension, so ".dll" is appended here; for
                    // "My.Plugin" the file looked for is "My.Plugin.dll" in the client folder.
                    fullPath = Path.Combine(GetAutoUpdateClientFileLocation(), assemblyName + ".dll");

                    if (File.Exists(fullPath))
                    {
                        var fvi = FileVersionInfo.GetVersionInfo(fullPath);
                        ret = fvi.FileVersion;
                    }
                }
            }
            catch
            {
            }

            return ret;
        }

        #endregion
    }
}
