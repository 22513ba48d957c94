/*
 * Sends entity registrations, removals and queries to the update service through ClientRemoting,
 * and turns each outcome into an integer status. Each method reads the server name and port from
 * ConnectionService, packs its arguments into a small XML document, and passes the document's
 * InnerXml to the remoting method of the same name. CreateEntities takes its input from a named
 * shared-memory file mapping instead of arguments. That text holds records separated by
 * RECORD_SEPARATOR, each made of fields separated by FIELD_SEPARATOR. GetInfoEntity parses the XML
 * the service returns and prints each configuration to the console. Exceptions are caught in every
 * method and become Return.Error instead of propagating.
 */
using System;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using CallaBex.AutoUpdateClient;
using CallaBex.AutoUpdateClient.Configuration;
using CallaBex.AutoUpdateClient.ConnectionService;
using CallaBex.AutoUpdateClient.Enums;
using CallaBex.AutoUpdateClient.Enums.Configuration;
using CallaBex.AutoUpdateClient.Remoting;

namespace CallaBex.LiveUpdate.InstallationHelper
{
    /// <summary>
    /// The two separators are static so that every call to CreateEntities splits the mapped text
    /// the same way.
    /// </summary>
    internal static class ManageEntity
    {
        private static readonly string FIELD_SEPARATOR = "@#@";
        /// <summary>
        /// Splits the whole mapped text into records, one entity per record.
        /// </summary>
        private static readonly string RECORD_SEPARATOR = "//#//";

        /// <summary>
        /// Crea entidad
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="version"></param>
        /// <param name="friendlyName"></param>
        /// <param name="updateModeForCheckUpdates"></param>
        /// <param name="updateModeForDownloadUpdates"></param>
        /// <param name="updateModeForInstallUpdates"></param>
        /// <param name="atTimeOfDayForCheckUpdates"></param>
        /// <param name="atTimeOfDayForDownloadUpdates"></param>
        /// <param name="atTimeOfDayForInstallUpdates"></param>
        /// <param name="userWarnign"></param>
        /// <param name="keyFile"></param>
        /// <param name="serialNumber"></param>
        /// <param name="culture"></param>
        /// <returns>
        /// 0: OK,
        /// 1 - ServiceNotInstalled,
        /// 2 - Error
        /// </returns>
        internal static int CreateEntity(string productId, string version, string friendlyName, string updateModeForCheckUpdates, string updateModeForDownloadUpdates, string updateModeForInstallUpdates, string atTimeOfDayForCheckUpdates, string atTimeOfDayForDownloadUpdates, string atTimeOfDayForInstallUpdates, string userWarnign, string keyFile, string serialNumber, string culture)
        {
            // The value 2 is returned unchanged when the connection guard below rejects the server
            // name or port. Only the remote call or an exception replace it.
            int result = 2;
            try
            {
                // Connection values are read again on every call rather than cached in this class.
                string serverName = ConnectionService.ServerName;
                int port = ConnectionService.Port;

                XmlDocument updatexml = new XmlDocument();
#pragma warning disable SYSLIB0045
                XmlNode nodeDeclaration = updatexml.CreateXmlDeclaration("1.0", "UTF-8", null);
#pragma warning restore SYSLIB0045
                updatexml.AppendChild(nodeDeclaration);
                //create xmlnode
                XmlNode updateentry = updatexml.CreateElement("Entity");
                updatexml.AppendChild(updateentry);
                //create xmlelement inside updateentry
                XmlElement productid = updatexml.CreateElement("ProductId");
                // Every argument except the user warning is trimmed before it is stored. A null
                // argument throws NullReferenceException at its Trim call, so the catch returns
                // Error and nothing is sent.
                productid.InnerText = productId.Trim();
                updateentry.AppendChild(productid);
                //create xmlelement inside updateentry
                XmlElement culturen = updatexml.CreateElement("Culture");
                culturen.InnerText = culture.Trim();
                updateentry.AppendChild(culturen);
                //create xmlelement inside updateentry
                XmlElement serialnumber = updatexml.CreateElement("SerialNumber");
                serialnumber.InnerText = serialNumber.Trim();
                updateentry.AppendChild(serialnumber);
                //create xmlelement inside updateentry
                XmlElement keyfile = updatexml.CreateElement("KeyFile");
                keyfile.InnerText = keyFile.Trim();
                updateentry.AppendChild(keyfile);
                //create xmlelement inside updateentry
                XmlElement versionname = updatexml.CreateElement("Version");
                versionname.InnerText = version.Trim();
                updateentry.AppendChild(versionname);
                //create xmlelement inside updateentry
                XmlElement flendlyname = updatexml.CreateElement("FriendlyName");
                flendlyname.InnerText = friendlyName.Trim();
                updateentry.AppendChild(flendlyname);
                //create xmlelement inside updateentry
                XmlElement updatemodechecks = updatexml.CreateElement("UpdateModeForCheckUpdates");
                updatemodechecks.InnerText = updateModeForCheckUpdates.Trim();
                updateentry.AppendChild(updatemodechecks);
                //create xmlelement inside updateentry
                XmlElement updatemodedown = updatexml.CreateElement("UpdateModeForDownloadUpdates");
                updatemodedown.InnerText = updateModeForDownloadUpdates.Trim();
                updateentry.AppendChild(updatemodedown);
                //create xmlelement inside updateentry
                XmlElement updatemodeinstall = updatexml.CreateElement("UpdateModeForInstallUpdates");
                updatemodeinstall.InnerText = updateModeForInstallUpdates.Trim();
                updateentry.AppendChild(updatemodeinstall);
                //create xmlelement inside updateentry
                XmlElement attimechecks = updatexml.CreateElement("AtTimeOfDayForCheckUpdates");
                attimechecks.InnerText = atTimeOfDayForCheckUpdates.Trim();
                updateentry.AppendChild(attimechecks);
                //create xmlelement inside updateentry
                XmlElement attimedowns = updatexml.CreateElement("AtTimeOfDayForDownloadUpdates");
                attimedowns.InnerText = atTimeOfDayForDownloadUpdates.Trim();
                updateentry.AppendChild(attimedowns);
                //create xmlelement inside updateentry
                XmlElement attimeinsalls = updatexml.CreateElement("AtTimeOfDayForInstallUpdates");
                attimeinsalls.InnerText = atTimeOfDayForInstallUpdates.Trim();
                updateentry.AppendChild(attimeinsalls);
                //create xmlelement inside updateentry
                XmlElement userwarning = updatexml.CreateElement("UserWarning");
                // The user warning text is stored as given, without Trim, so any surrounding
                // spaces reach the service.
                userwarning.InnerText = userWarnign;
                updateentry.AppendChild(userwarning);

                //Remote call
                ClientRemoting remoting = new ClientRemoting();
                // The guard requires a non-empty server name and a port other than int.MinValue.
                // The document's InnerXml includes the XML declaration as well as the Entity
                // element.
                if (remoting != null && !string.IsNullOrEmpty(serverName) && port > int.MinValue &&
                    !string.IsNullOrEmpty(updatexml.InnerXml))
                {
                    // The boolean returned by the service alone decides between OK and Error.
                    if (remoting.CreateEntity(serverName, port, updatexml.InnerXml))
                        result = (int)Return.OK;
                    else result = (int)Return.Error;
                }
            }
            catch(Exception)
            {
                // Failures of the remote call and of building the document both end here as Error.
                result = (int)Return.Error;
            }
            return result;
        }

        /// <summary>
        /// Create all entities in CallaBex.LiveUpdate.PC_0773000001.Definition file
        /// </summary>
        /// <param name="definitionFileMapping"></param>
        /// <param name="entityMask"></param>
        /// <returns>
        /// 0: OK
        /// 1: ServiceNotInstalled
        /// 2: Error
        /// </returns>
        internal static int CreateEntities(string definitionFileMapping, string entityMask = "")
        {
            // These locals are declared outside the record loop and overwritten for each record.
            // friendlyName can keep a value from an earlier five-field record, but it is written
            // to XML only when the current record has five fields, so a stale name is never
            // emitted.
            string productId = string.Empty;
            string serialNumber = string.Empty;
            string version = string.Empty;
            string keyFile = string.Empty;
            string friendlyName = string.Empty;

            // Error is the result when there is no mapping name, when the mapping cannot be opened
            // or mapped, or when an exception occurs.
            int result = (int)Return.Error;
            try
            {
                // A null or empty mapping name skips everything and returns Error without
                // contacting the service.
                if (!string.IsNullOrEmpty(definitionFileMapping))
                {
                    string fileContent = string.Empty;
                    string updatexml = string.Empty;

                    // The mask is trimmed before the mapping is opened, so a null entityMask
                    // throws here and ends as Error. The default value is the empty string.
                    string contactEntityMask = entityMask.Trim();

                    // Opens an existing named file mapping. If no mapping has that name, the
                    // handle is IntPtr.Zero and Error is returned without a remote call.
                    IntPtr handle = WindowsAPI.OpenFileMapping(WindowsAPI.FileMapAccess.FileMapAllAccess, false, definitionFileMapping);
                    if (handle != IntPtr.Zero)
                    {
                        // Maps the whole mapping for reading from offset 0; a size of 0 maps it to
                        // its end.
                        IntPtr data = WindowsAPI.MapViewOfFile(handle, WindowsAPI.FileMapAccess.FileMapRead, 0, 0, 0);
                        if (data != IntPtr.Zero)
                        {
                            //Get value
                            string serverName = ConnectionService.ServerName;
                            int port = ConnectionService.Port;
                                                        
                            // Copies the text into a managed string, stopping at the first null
                            // character. This copy is what lets the view and handle be released on
                            // the next lines, before parsing and before the remote call.
                            fileContent = Marshal.PtrToStringAuto(data);
                            WindowsAPI.UnmapViewOfFile(data);
                            WindowsAPI.CloseHandle(handle);
                            // Both pointers are cleared after release so neither can be used again
                            // below.
                            handle = IntPtr.Zero;
                            data = IntPtr.Zero;

                            // If the content is empty, updatexml stays string.Empty, and the
                            // remote call below still runs with that empty string and the mask.
                            if (!string.IsNullOrEmpty(fileContent))
                            {
                                // RemoveEmptyEntries means a trailing RECORD_SEPARATOR does not
                                // create an empty record. Fields within a record are split
                                // keeping empty entries, so the positions of the fields that
                                // follow do not shift.
                                string[] entities = fileContent.Split(new string[] { RECORD_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
                                if (entities != null && entities.Length > 0)
                                {
                                    // One document collects every accepted record as an Entity
                                    // element under a single Entities root.
                                    XmlDocument xml = new XmlDocument();
#pragma warning disable SYSLIB0045
                                    XmlNode nodeDeclaration = xml.CreateXmlDeclaration("1.0", "UTF-8", null);
#pragma warning restore SYSLIB0045
                                    xml.AppendChild(nodeDeclaration);
                                    //create xmlnode
                                    XmlNode entriespath = xml.CreateElement("Entities");
                                    xml.AppendChild(entriespath);

                                    foreach (string entity in entities)
                                    {
                                        string[] fields = entity.Split(new string[] { FIELD_SEPARATOR }, StringSplitOptions.None);
                                        if(fields == null) continue;
                                        int nfields = fields.Length;
                                        // Only records with four or five fields are used; any
                                        // other count is skipped silently. Positions are 0 product
                                        // id, 1 key file, 2 serial number, 3 version and 4
                                        // friendly name.
                                        if(nfields == 4 || nfields == 5) //support old format without friendly name
                                        { 
                                            // Example: "P1@#@K1@#@S1@#@2.0@#@Viewer" gives
                                            // ProductId P1, KeyFile K1, SerialNumber S1, Version
                                            // 2.0 and FriendlyName Viewer. The same record without
                                            // its last field gives no FriendlyName element.
                                            productId = fields[0];
                                            keyFile = fields[1];
                                            version = fields[3];
                                            serialNumber = fields[2];
                                            if (nfields == 5) { friendlyName = fields[4]; }
                                                                                    
                                            // Elements are appended as ProductId, SerialNumber,
                                            // KeyFile, Version, then FriendlyName, which is not
                                            // the order of the fields in the record.
                                            XmlElement updateEntry = xml.CreateElement("Entity"); //create xmlelement inside updateentry
                                            entriespath.AppendChild(updateEntry);//------ create xmlelement inside updateentry
                                            XmlElement productid = xml.CreateElement("ProductId");
                                            productid.InnerText = productId.Trim();
                                            updateEntry.AppendChild(productid);//------ create xmlelement inside updateentry

                                            //Set serial number before keyfile
                                            XmlElement serialnumber = xml.CreateElement("SerialNumber");
                                            serialnumber.InnerText = serialNumber.Trim();
                                            updateEntry.AppendChild(serialnumber);//------ create xmlelement inside updateentry

                                            XmlElement keyFile2 = xml.CreateElement("KeyFile");
                                            keyFile2.InnerText = keyFile.Trim();
                                            updateEntry.AppendChild(keyFile2);//------ create xmlelement inside updateentry

                                            XmlElement versionname = xml.CreateElement("Version");
                                            versionname.InnerText = version.Trim();
                                            updateEntry.AppendChild(versionname);
                                            //Set friendlyName in the entity
                                            if (nfields == 5)
                                            {
                                                XmlElement friendlynamexml = xml.CreateElement("FriendlyName");
                                                friendlynamexml.InnerText = friendlyName.Trim();
                                                updateEntry.AppendChild(friendlynamexml);
                                            }
                                        }
                                    }

                                    //Parse xml to string
                                    updatexml = xml.InnerXml;
                                }
                            }

                            //Remote call
                            ClientRemoting remoting = new ClientRemoting();
                            // This guard does not look at updatexml, so the service is called even
                            // when no record was accepted.
                            if (remoting != null && !string.IsNullOrEmpty(serverName) && port > int.MinValue)
                            {
                                try
                                {
                                    // The trimmed mask goes with the XML. A failing remote call is
                                    // caught here and gives Error, the same result the outer catch
                                    // would give.
                                    if (remoting.CreateEntities(serverName, port, updatexml, contactEntityMask))
                                        result = (int)Return.OK;
                                    else result = (int)Return.Error;
                                }
                                catch { result = (int)Return.Error; }
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
                // Covers failures while parsing the content or building the XML, after the mapping
                // has already been released.
                result = (int)Return.Error;
            }

            return result;
        }


        /// <summary>
        /// Delete entity
        /// </summary>
        /// <param name="keyFile"></param>
        /// <returns></returns>
        internal static int DeleteEntity(string keyFile)
        {
            // The value 2 is returned unchanged when the connection guard rejects the server name
            // or port.
            int result = 2;
            try
            {
                string serverName = ConnectionService.ServerName;
                int port = ConnectionService.Port;

                XmlDocument updatexml = new XmlDocument();
#pragma warning disable SYSLIB0045
                XmlNode nodeDeclaration = updatexml.CreateXmlDeclaration("1.0", "UTF-8", null);
#pragma warning restore SYSLIB0045
                updatexml.AppendChild(nodeDeclaration);
                //create xmlnode
                XmlNode updateentry = updatexml.CreateElement("Entity");
                updatexml.AppendChild(updateentry);
                //create xmlelement inside updateentry
                XmlElement keyfile = updatexml.CreateElement("KeyFile");
                // Unlike CreateEntity, the key file is not trimmed, and it is the only element in
                // the Entity document.
                keyfile.InnerText = keyFile;
                updateentry.AppendChild(keyfile);

                //Remote call
                ClientRemoting remoting = new ClientRemoting();
                if (remoting != null && !string.IsNullOrEmpty(serverName) && port > int.MinValue &&
                    !string.IsNullOrEmpty(updatexml.InnerXml))
                {
                    // The boolean returned by the service alone decides between OK and Error.
                    if (remoting.DeleteEntity(serverName, port, updatexml.InnerXml))
                        result = (int)Return.OK;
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
        /// Retrieve entity information
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="keyFile"></param>
        /// <returns></returns>
        internal static int GetInfoEntity(string productId, string keyFile)
        {
            // The value 2 is returned unchanged when the connection guard rejects the server name
            // or port.
            int result = 2;
            try
            {
                string serverName = ConnectionService.ServerName;
                int port = ConnectionService.Port;

                XmlDocument updatexml = new XmlDocument();
#pragma warning disable SYSLIB0045
                XmlNode nodeDeclaration = updatexml.CreateXmlDeclaration("1.0", "UTF-8", null);
#pragma warning restore SYSLIB0045
                updatexml.AppendChild(nodeDeclaration);
                //create xmlnode
                XmlNode updateentry = updatexml.CreateElement("Entity");
                updatexml.AppendChild(updateentry);
                //create xmlelement inside updateentry
                XmlElement productidxml = updatexml.CreateElement("ProductId");
                // Product id and key file are sent untrimmed as the two children of Entity.
                productidxml.InnerText = productId;
                updateentry.AppendChild(productidxml);
                //create xmlelement inside updateentry
                XmlElement keyfile = updatexml.CreateElement("KeyFile");
                keyfile.InnerText = keyFile;
                updateentry.AppendChild(keyfile);

                //Remote call
                ClientRemoting remoting = new ClientRemoting();
                if (remoting != null && !string.IsNullOrEmpty(serverName) && port > int.MinValue &&
                    !string.IsNullOrEmpty(updatexml.InnerXml))
                {
                    // A null or empty reply gives Error. A reply that is not well-formed XML makes
                    // LoadXml throw, and that ends in the outer catch.
                    string info = remoting.GetInfoEntity(serverName, port, updatexml.InnerXml);
                    if (!string.IsNullOrEmpty(info))
                    {
                        XmlDocument entityxml = new XmlDocument();
                        entityxml.LoadXml(info);

                        string productIdC = string.Empty;
                        string friendlyName = string.Empty;
                        string culture = string.Empty;
                        string serialNumber = string.Empty;
                        string keyFileC = string.Empty;
                        string versionInstalled = string.Empty;
                        string lastCheck = string.Empty;

                        //nuevos campos
                        UpdateModes updateModeForCheckUpdates = UpdateModes.Manual;
                        UpdateModes updateModeForDownloadUpdates = UpdateModes.Manual;
                        UpdateModes updateModeForInstallUpdates = UpdateModes.Manual;
                        AtTimeOfDay atTimeOfDayForCheckUpdates = AtTimeOfDay.At_14_Oclock;
                        AtTimeOfDay atTimeOfDayForDownloadUpdates = AtTimeOfDay.At_18_Oclock;
                        AtTimeOfDay atTimeOfDayForInstallUpdates = AtTimeOfDay.At_22_Oclock;
                        bool userWarning = true;

                        XmlElement root = entityxml.DocumentElement;
                        // GetElementsByTagName searches the whole reply at any depth, so every
                        // EntityConfiguration element is printed wherever it sits. A reply with
                        // none prints nothing and still returns OK.
                        XmlNodeList itemNodes = entityxml.GetElementsByTagName("EntityConfiguration");
                        foreach (XmlElement item in itemNodes)
                        {
                            // Each field is reset at the start of every item so a value from the
                            // previous item cannot leak into the next one.
                            productIdC = string.Empty;
                            XmlNodeList lista = item.GetElementsByTagName("ProductId");
                            // A field is taken only when the item has exactly one descendant with
                            // that tag name. Zero or several matches leave the default.
                            if (lista != null && lista.Count == 1) { productIdC = lista[0].InnerText; }
                            
                            friendlyName = string.Empty;
                            XmlNodeList lisfna = item.GetElementsByTagName("FriendlyName");
                            if (lisfna != null && lisfna.Count == 1) { friendlyName = lisfna[0].InnerText; }

                            culture = string.Empty;
                            XmlNodeList listfna = item.GetElementsByTagName("Culture");
                            if (listfna != null && listfna.Count == 1) { culture = listfna[0].InnerText; }

                            serialNumber = string.Empty;
                            XmlNodeList lissn = item.GetElementsByTagName("SerialNumber");
                            if (lissn != null && lissn.Count == 1) { serialNumber = lissn[0].InnerText; }

                            keyFileC = string.Empty;
                            XmlNodeList list2 = item.GetElementsByTagName("KeyFile");
                            if (list2 != null && list2.Count == 1) { keyFileC = list2[0].InnerText; }

                            versionInstalled = string.Empty;
                            XmlNodeList list3 = item.GetElementsByTagName("VersionInstalled");
                            if (list3 != null && list3.Count == 1) { versionInstalled = list3[0].InnerText; }

                            lastCheck = string.Empty;
                            XmlNodeList list4 = item.GetElementsByTagName("LastCheck");
                            if (list4 != null && list4.Count == 1) { lastCheck = list4[0].InnerText; }

                            #region Nuevos campos

                            updateModeForCheckUpdates = UpdateModes.Manual;
                            XmlNodeList listuc = item.GetElementsByTagName("UpdateModeForCheckUpdates");
                            // Enum.Parse is case-sensitive and also accepts numeric text. Unknown
                            // text throws, which ends the whole method as Error through the outer
                            // catch, even after earlier items were printed.
                            if (listuc != null && listuc.Count == 1) { updateModeForCheckUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), listuc[0].InnerText); }

                            updateModeForDownloadUpdates = UpdateModes.Manual;
                            XmlNodeList listdu = item.GetElementsByTagName("UpdateModeForDownloadUpdates");
                            if (listdu != null && listdu.Count == 1) { updateModeForDownloadUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), listdu[0].InnerText); }

                            updateModeForInstallUpdates = UpdateModes.Manual;
                            XmlNodeList listiu = item.GetElementsByTagName("UpdateModeForInstallUpdates");
                            if (listiu != null && listiu.Count == 1) { updateModeForInstallUpdates = (UpdateModes)Enum.Parse(typeof(UpdateModes), listiu[0].InnerText); }

                            atTimeOfDayForCheckUpdates = AtTimeOfDay.At_14_Oclock;
                            XmlNodeList listuc2 = item.GetElementsByTagName("AtTimeOfDayForCheckUpdates");
                            if (listuc2 != null && listuc2.Count == 1) { atTimeOfDayForCheckUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), listuc2[0].InnerText); }

                            atTimeOfDayForDownloadUpdates = AtTimeOfDay.At_18_Oclock;
                            XmlNodeList listdu2 = item.GetElementsByTagName("AtTimeOfDayForDownloadUpdates");
                            if (listdu2 != null && listdu2.Count == 1) { atTimeOfDayForDownloadUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), listdu2[0].InnerText); }

                            atTimeOfDayForInstallUpdates = AtTimeOfDay.At_22_Oclock;
                            XmlNodeList listiu2 = item.GetElementsByTagName("AtTimeOfDayForInstallUpdates");
                            if (listiu2 != null && listiu2.Count == 1) { atTimeOfDayForInstallUpdates = (AtTimeOfDay)Enum.Parse(typeof(AtTimeOfDay), listiu2[0].InnerText); }

                            userWarning = true;
                            XmlNodeList listuw = item.GetElementsByTagName("UserWarning");
                            // bool.TryParse sets userWarning to false when the text is not "true"
                            // or "false", so an unreadable value gives false rather than the
                            // default true.
                            if (listuw != null && listuw.Count == 1) { bool.TryParse(listuw[0].InnerText, out userWarning); }

                            #endregion

                            try
                            {
                                // A failing console write is ignored for that item, and the loop
                                // continues with the next one.
                                Console.WriteLine("productId: " + productIdC);
                                Console.WriteLine("friendlyName: " + friendlyName);
                                Console.WriteLine("culture: " + culture);
                                Console.WriteLine("serialNumber: " + serialNumber);
                                Console.WriteLine("keyFile: " + keyFileC);
                                Console.WriteLine("versionInstalled: " + versionInstalled);
                                Console.WriteLine("lastCheck: " + lastCheck);
                                #region Nuevos campos
                                Console.WriteLine("updateModeForCheckUpdates: " + updateModeForCheckUpdates.ToString());
                                Console.WriteLine("updateModeForDownloadUpdates: " + updateModeForDownloadUpdates.ToString());
                                Console.WriteLine("updateModeForInstallUpdates: " + updateModeForInstallUpdates.ToString());
                                Console.WriteLine("atTimeOfDayForCheckUpdates: " + atTimeOfDayForCheckUpdates);
                                Console.WriteLine("atTimeOfDayForDownloadUpdates: " + atTimeOfDayForDownloadUpdates);
                                Console.WriteLine("atTimeOfDayForInstallUpdates: " + atTimeOfDayForInstallUpdates);
                                Console.WriteLine("userWarning: " + userWarning.ToString());
                                #endregion
                            }
                            catch { }
                        }

                        // OK means only that a non-empty reply was parsed; it does not depend on
                        // how many items were found.
                        result = (int)Return.OK;
                    }

                    else result = (int)Return.Error;
                }
            }
            catch (Exception e)
            {
                // The exception text goes to standard error, then the Console.Error writer is
                // closed before Error is returned.
                TextWriter w = Console.Error;
                w.WriteLine(e.ToString());
                w.Close();
                result = (int)Return.Error;
            }

            return result;
        }
    }
}
