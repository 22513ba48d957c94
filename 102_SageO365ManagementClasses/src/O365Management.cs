/*
 * Exposes a COM-visible object for Office 365: logging in, then working with drive files and
 * folders, calendars and events, mail, contacts and account information. Login runs the token
 * client with the stored ClientId and RefreshToken. On success it writes back fresh tokens, the
 * endpoint for the current capability and the full list of discovered services, so a caller can
 * save them and set them again later. Every other operation goes through O365Client, which is
 * built once from the token client and renewed on first use, so ClientId, RefreshToken and
 * ServiceResourceIds count as they stand at that first use. Each operation passes its required
 * arguments to CheckMissingMemberParams, then runs its client call inside ManageRenewToken;
 * calendar, mail, contact, account and paging calls also pass a CapabilityType.
 */
using Sage.DriveManagement.Interfaces;
using Sage.O365Auth.Classes.Auth;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sage.O365Management.Classes
{
    /// <summary>
    /// The GUID and ProgId are the COM identity that clients bind to, so changing either breaks
    /// existing registrations. With ClassInterfaceType.None, COM callers reach members only through
    /// the interfaces the class implements.
    /// </summary>
    [GuidAttribute("6BC97892-D226-4069-8101-A6CB796F9A3B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IManagement))]
    [ProgId("Sage_O365Management.O365Management")]
    [ComVisible(true)]
    public class O365Management : O365ManagementBase, IManagement
    {
        public O365Management()
        {
            // SecurityProtocol is a process-wide setting. Creating any instance therefore changes
            // the TLS versions allowed for every ServicePointManager-based connection in the
            // AppDomain, not only for this object's calls.
            ServicePointManager.SecurityProtocol =
                SecurityProtocolType.Tls |
                SecurityProtocolType.Tls11 |
                SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// The client is built once and cached in _O365Client. Only that first access runs the
        /// service lookup and token renewal; later accesses return the same client untouched.
        /// </summary>
        protected Sage.DriveManagement.Interfaces.IClient O365Client
        {
            get
            {
                try
                {
                    if (_O365Client == null)
                    {
                        // Evaluating O365TokenClient as the constructor argument runs its getter
                        // first. So ClientIdCapability is already defaulted and the discoveries
                        // are merged before the capability comparison below.
                        _O365Client = new Classes.O365Client(O365TokenClient);
                        if (ServiceResourceIds != null)
                        {
                            // Each element is cast to IService, so an IService[] or an object[] of
                            // services is accepted. The first service whose capability matches
                            // ClientIdCapability supplies the resource id used to renew the token.
                            var service = ServiceResourceIds.Cast<IService>().Where((x) => x.capability == ClientIdCapability).FirstOrDefault();
                            if (service != null)
                            {
                                // ClientId is overwritten with the matching service's resource id
                                // before renewal. When no service matches, or ServiceResourceIds
                                // is null, the ClientId set by the caller is used as it is.
                                ClientId = service.serviceResourceId;
                            }
                        }

                        // _O365Client is assigned before this call. If renewal throws, the
                        // exception is rethrown, and later accesses find a non-null client, skip
                        // this block and do not renew again.
                        _O365Client.RenewToken(ClientId, RefreshToken);
                    }

                    return _O365Client;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// The token client is created once, but its capability and discoveries are refreshed on
        /// every access. Changes to ClientIdCapability or ServiceResourceIds made after creation
        /// therefore still reach it.
        /// </summary>
        private O365AuthTokenClient O365TokenClient
        {
            get
            {
                try
                {
                    if (_O365TokenClient == null)
                    {
                        _O365TokenClient = new O365AuthTokenClient();
                    }

                    // A null capability defaults to the name of CapabilityType.MyFiles. The
                    // default is stored back, so every later reader of ClientIdCapability sees it
                    // too.
                    ClientIdCapability = ClientIdCapability ?? Sage.DriveManagement.Interfaces.CapabilityType.MyFiles.ToString();
                    _O365TokenClient.Capability = ClientIdCapability;
                    if (ServiceResourceIds != null)
                    {
                        if (_O365TokenClient.Discoveries == null)
                        {
                            _O365TokenClient.Discoveries = new List<O365AuthDiscovery>();
                        }

                        // The foreach casts each element to O365Service. An element that is only
                        // some other IService implementation throws InvalidCastException here.
                        foreach (O365Service service in ServiceResourceIds)
                        {
                            // Discoveries are keyed by capability, and one already present is
                            // never replaced. With two services for the same capability, only the
                            // first one seen, or one added on an earlier access, is kept.
                            if (!_O365TokenClient.Discoveries.Where((x) => x.capability == service.capability).Any())
                            {
                                _O365TokenClient.Discoveries.Add(new O365AuthDiscovery(service.serviceResourceId, service.serviceEndpointUri, service.capability));
                            }
                        }
                    }


                    return _O365TokenClient;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        #region Synchronize members
        public string AccessToken { get; set; }
        public override string RefreshToken { get; set; }
        public override string ClientId { get; set; }
        public override object[] ServiceResourceIds { get; set; }

        /// <summary>
        /// Newtonsoft writes a null array as the text null. Any serialization error yields an empty
        /// string instead of an exception.
        /// </summary>
        public override string ServiceResourceIdsJson
        {
            get
            {
                try
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(ServiceResourceIds);
                }
                catch
                {
                    return "";
                }
            }
        }


        /// <summary>
        /// Written only by Login, with the failure text; Login does not clear it after a later
        /// success.
        /// </summary>
        public string MessageError { get; set; }
        #endregion Synchronize members

        #region IManagement Interface

        /// <summary>
        /// Never throws: every failure, reported or thrown, ends as false with MessageError set.
        /// The email, ClientId and RefreshToken go to the token client unchanged.
        /// </summary>
        public bool Login(string userEmail = "")
        {
            bool result = false;

            try
            {
                result = O365TokenClient.Login(userEmail, ClientId, RefreshToken);

                if (result)
                {
                    // The tokens are copied out so the caller can read and persist them, and seed
                    // RefreshToken on a later instance.
                    RefreshToken = O365TokenClient.Token.RefreshToken;
                    AccessToken = O365TokenClient.Token.AccessToken;

                    // The O365TokenClient getter on the Login call above has already defaulted
                    // ClientIdCapability, so this fallback gives the same value. On success
                    // ClientId becomes that service's endpoint URI.
                    var service = O365TokenClient.GetDiscoveryByCapability(ClientIdCapability ?? Sage.DriveManagement.Interfaces.CapabilityType.MyFiles.ToString());
                    if (service != null)
                    {
                        ClientId = service.serviceEndpointUri;
                    }

                    // ServiceResourceIds is replaced as a whole by every discovery the token
                    // client now holds, turned into O365Service objects. ServiceResourceIdsJson
                    // then reflects the services known after this login.
                    var services = new List<O365Service>();
                    O365TokenClient.Discoveries.ForEach((x) =>
                    {
                        services.Add(new O365Service(x.capability, x.serviceResourceId, x.serviceEndpointUri));
                    });
                    ServiceResourceIds = services.ToArray();
                }
                else
                {
                    MessageError = O365TokenClient.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                // The inner message is appended without a separator: an outer message "A." and an
                // inner "B." give "A.B.".
                MessageError = ex.Message + (ex.InnerException != null ? ex.InnerException.Message : string.Empty);
            }

            return result;
        }
        /// <summary>
        /// Any exception becomes false. The cached O365Client and the stored tokens are left as
        /// they are.
        /// </summary>
        public bool Logout()
        {
            try
            {
                return O365TokenClient.Logout();
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        // Functionalities ready for O365
        public object NewFolder(string folderName, string folderDescription = "")
        {
            // Creates a backslash-separated path level by level, reuses levels that already exist,
            // and returns the deepest folder item.
            IItem parentFolder;
            // Hashtable keys are the argument values, with the parameter names as entries. A null
            // folderName makes Add throw ArgumentNullException before the check runs, and the same
            // holds wherever a value is added as a key below.
            var checkParams = new Hashtable();
            checkParams.Add(folderName, "folderName");
            CheckMissingMemberParams(checkParams);
            try
            {
                // Empty segments are dropped, so Reports\\Q1\ gives Reports and Q1. If nothing is
                // left, the loop is skipped and null is returned.
                var folderPathElements = folderName.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                parentFolder = null;

                foreach (var folder in folderPathElements)
                {
                    // The lambda reads parentFolder when it runs, so each lookup is scoped to the
                    // folder resolved in the previous step. An empty parent id means the top
                    // level.
                    var lfolder = ManageRenewToken<IItem>(() => (IItem)O365Client.GetFolderId(folder, parentFolder != null ? parentFolder.Id : ""));
                    if (lfolder != null)
                    {
                        parentFolder = lfolder;
                        continue;
                    }

                    // A missing level is created under the current parent and becomes the parent
                    // for the next segment. So A\B with neither present creates A at the top
                    // level, then B inside it, and returns B.
                    var lnewFolder = ManageRenewToken<IItem>(() => O365Client.AddNewFolder(folder, folderDescription, parentFolder != null ? parentFolder.Id : ""));
                    parentFolder = lnewFolder;
                }

                return parentFolder;
            }
            catch (ApplicationException aex)
            {
                // On ApplicationException, the full unsplit folderName is looked up at the top
                // level instead, outside ManageRenewToken, and that result is returned.
                return O365Client.GetFolderId(folderName, "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool UploadFile(string folderId, string filePath, string fileName = "")
        {
            // No argument is checked by name. A null or empty folderId targets the id root, and a
            // blank fileName takes the name part of filePath, so C:\tmp\a.txt uploads as a.txt.
            CheckMissingMemberParams();
            if (string.IsNullOrEmpty(folderId))
            {
                folderId = "root";
            }

            fileName = string.IsNullOrWhiteSpace(fileName) ? Path.GetFileName(filePath) : fileName;

            // This check runs before the try, so FileNotFoundException reaches the caller
            // directly.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException();
            }

            try
            {
                FileInfo oFileInfo = new FileInfo(filePath);

                // The whole file is read into memory and sent as one buffer. The method returns
                // true whenever the client call does not throw.
                byte[] fileBuffer = File.ReadAllBytes(filePath);

                ManageRenewToken(() => O365Client.UploadFile(folderId, fileName, fileBuffer));

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object GetFolderId(string folderPath)
        {
            // Resolves a backslash path to its deepest folder. A null or empty path, or one made
            // only of backslashes, gives the root folder; a missing level gives null.
            IItem parentFolder;

            CheckMissingMemberParams();
            if (string.IsNullOrEmpty(folderPath))
            {
                folderPath = string.Empty;
            }

            try
            {
                // Unlike NewFolder, empty segments stay in the array and are skipped inside the
                // loop. A missing level ends the walk with a null result.
                var folderPathElements = folderPath.Split('\\');

                parentFolder = null;

                // This flag records that at least one non-empty segment was looked up, not that it
                // was found. A missing first level leaves it true, so null is returned rather than
                // the root.
                var bFolderFound = false;
                foreach (var folder in folderPathElements)
                {
                    if (folder.Length > 0)
                    {
                        parentFolder = ManageRenewToken<IItem>(() => (IItem)O365Client.GetFolderId(folder, parentFolder != null ? parentFolder.Id : ""));
                        bFolderFound = true;
                        if (parentFolder == null)
                            break;
                    }
                }

                if (!bFolderFound)
                {
                    // This root lookup runs outside ManageRenewToken and casts to the concrete
                    // Classes.Item rather than IItem, so a client result of any other IItem type
                    // throws InvalidCastException.
                    parentFolder = (Classes.Item)O365Client.GetFolderId("", ""); // We want to know the id of Root folder.
                }


                return parentFolder;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object GetFileId(string folderId, string fileName)
        {
            var checkParams = new Hashtable();
            checkParams.Add(fileName, "fileName");
            CheckMissingMemberParams(checkParams);
            // A null folderId becomes empty before the lookup. The result is cast to IItem, and a
            // null result stays null.
            folderId = string.IsNullOrEmpty(folderId) ? string.Empty : folderId;
            try
            {
                return ManageRenewToken<IItem>(() => (IItem)O365Client.GetFileId(folderId, fileName));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string GetFileLink(string folderName, string fileName)
        {
            var checkParams = new Hashtable();
            checkParams.Add(fileName, "fileName");
            CheckMissingMemberParams(checkParams);

            // Only fileName is validated. A null folderName is normalised to empty, and both names
            // go to the client as given.
            folderName = (string.IsNullOrEmpty(folderName) ? string.Empty : folderName);

            try
            {
                return ManageRenewToken<string>(() => O365Client.GetFileLink(folderName, fileName));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string GetRootLink()
        {
            var checkParams = new Hashtable();
            // The table is empty, so the check has no arguments to validate.
            CheckMissingMemberParams(checkParams);

            try
            {
                return ManageRenewToken<string>(() => O365Client.GetRootLink());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public int ExistsFileNameInFolder(string fileName, string folderName)
        {
            var checkParams = new Hashtable();
            checkParams.Add(fileName, "fileName");
            CheckMissingMemberParams(checkParams);

            // fileName is passed first and folderName second, the same order as this method's
            // parameters. The int comes back from the client unchanged.
            folderName = (string.IsNullOrEmpty(folderName) ? string.Empty : folderName);

            try
            {
                return ManageRenewToken<int>(() => O365Client.ExistsFileNameInFolder(fileName, folderName));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string GetAllFoldersName(string parentFolderName)
        {
            CheckMissingMemberParams();

            // A null parent becomes empty. The local starts empty but is always replaced by the
            // client's string, which is returned as is.
            parentFolderName = (string.IsNullOrEmpty(parentFolderName) ? string.Empty : parentFolderName);

            try
            {
                var sFolderNames = string.Empty;
                sFolderNames = ManageRenewToken<string>(() => O365Client.GetAllFoldersName(parentFolderName));

                return sFolderNames;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void OpenDocument(string folderName, string fileTitle)
        {
            var checkParams = new Hashtable();
            checkParams.Add(fileTitle, "fileTitle");
            CheckMissingMemberParams(checkParams);

            folderName = (string.IsNullOrEmpty(folderName) ? string.Empty : folderName);

            try
            {
                // Uses the overload of ManageRenewToken that takes an action and returns nothing.
                ManageRenewToken(() =>
                {
                    O365Client.OpenDocument(folderName, fileTitle);
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool DownloadFile(string FolderName, string FileName, string DestinationPath)
        {
            var checkParams = new Hashtable();
            // Only FileName is validated. DestinationPath goes to the client as given, with no
            // check for null or for an existing directory.
            checkParams.Add(FileName, "fileTitle");
            CheckMissingMemberParams(checkParams);
            // A null FolderName becomes empty, the same normalisation the other name-based drive
            // calls use.
            FolderName = (string.IsNullOrEmpty(FolderName) ? string.Empty : FolderName);

            try
            {
                return ManageRenewToken<bool>(() => O365Client.DownloadFile(FolderName, FileName, DestinationPath));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public Sage.DriveManagement.Interfaces.IContent GetStructure(string ParentFolder)
        {
            try
            {
                // No argument check is made. ParentFolder and the two fixed flags go to GetContent
                // as they are.
                return ManageRenewToken<Sage.DriveManagement.Interfaces.IContent>(() => O365Client.GetContent(ParentFolder, true, false));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool DeleteFile(object item)
        {
            IItem oFile;
            try
            {
                // Any object that is not an IItem surfaces as NotSupportedException rather than
                // InvalidCastException.
                oFile = (IItem)item;
            }
            catch
            {
                throw new NotSupportedException();
            }
            var checkParams = new Hashtable();
            // The item's Id, not the item itself, is the value validated before deletion.
            checkParams.Add(oFile.Id, "FileId");
            CheckMissingMemberParams(checkParams);

            try
            {
                return ManageRenewToken<bool>(() => O365Client.DeleteFile(oFile));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool DeleteFolder(object item)
        {
            IItem oFolder;
            try
            {
                // Any object that is not an IItem surfaces as NotSupportedException rather than
                // InvalidCastException.
                oFolder = (IItem)item;
            }
            catch
            {
                throw new NotSupportedException();
            }
            var checkParams = new Hashtable();
            checkParams.Add(oFolder.Id, "FolderId");
            CheckMissingMemberParams(checkParams);

            try
            {
                return ManageRenewToken<bool>(() => O365Client.DeleteFolder(oFolder));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool RenameFolder(object item, string NewFolderName)
        {
            IItem oFolder;
            try
            {
                oFolder = (IItem)item;
            }
            catch
            {
                throw new NotSupportedException();
            }
            var checkParams = new Hashtable();
            // The folder's Id and the new name are validated together before the rename.
            checkParams.Add(oFolder.Id, "FolderId");
            checkParams.Add(NewFolderName, "NewFolderName");
            CheckMissingMemberParams(checkParams);

            try
            {
                return ManageRenewToken<bool>(() => O365Client.RenameFolder(oFolder, NewFolderName));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool RenameFile(object oFile, string NewFileName)
        {
            var checkParams = new Hashtable();
            // Unlike RenameFolder, the object is not cast to IItem. The object itself is the
            // validated key and goes to the client as it is.
            checkParams.Add(oFile, "FileId");
            checkParams.Add(NewFileName, "NewFileName");
            CheckMissingMemberParams(checkParams);

            try
            {
                return ManageRenewToken<bool>(() => O365Client.RenameFile(oFile, NewFileName));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool DeleteCookies(string CookieToDelete)
        {
            // ALL is matched case-sensitively. It deletes every file directly in the user's
            // Cookies folder, skipping any file that cannot be deleted, and returns true.
            if (CookieToDelete == "ALL")
            {
                string[] filePaths = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Cookies));
                foreach (string PathName in filePaths)
                {
                    try
                    {
                        File.Delete(PathName);
                    }
                    catch (Exception ex)
                    {
                        continue;
                    }
                }
                return true;
            }
            else if (!string.IsNullOrEmpty(CookieToDelete))
            {
                try
                {
                    // The name is joined to the Cookies path with a backslash. File.Delete does
                    // not throw for a missing file, so an unknown name still returns true; other
                    // errors propagate.
                    File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Cookies) + @"\" + CookieToDelete);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // A null or empty name deletes nothing and returns false.
                return false;
            }
            return true;
        }
        public string FolderCookies()
        {
            // The same folder that DeleteCookies works in.
            return Environment.GetFolderPath(Environment.SpecialFolder.Cookies);
        }

        public object CreateWebBrowserApp(Sage.DriveManagement.Interfaces.AppTypes appType)
        {
            var checkParams = new Hashtable();
            // appType is an enum value, boxed to serve as the table key.
            checkParams.Add(appType, "AppType");
            CheckMissingMemberParams(checkParams);

            try
            {
                return ManageRenewToken<object>(() => O365Client.CreateWebBrowserApp(appType));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion IStructure Interface

        #region ICalendar Interface
        public object GetEvents(string idcalendar = "")
        {
            var checkParams = new Hashtable();
            // An empty idcalendar is not validated and goes to the client as an empty string.
            if (!string.IsNullOrEmpty(idcalendar))
            {
                checkParams.Add(idcalendar, "idcalendar");
            }
            CheckMissingMemberParams(checkParams);

            try
            {
                // Calendar calls pass CapabilityType.Calendar to ManageRenewToken. The cast throws
                // InvalidCastException if the client returns another type; a null result passes
                // it.
                var oItemCollection = ManageRenewToken<OData.Events>(() => (OData.Events)O365Client.GetEvents(idcalendar), CapabilityType.Calendar);
                // Both branches return the same value as returning the collection directly; the
                // same pattern repeats in the methods below.
                if (oItemCollection != null)
                {
                    return oItemCollection;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object GetEvent(string eventid)
        {
            var checkParams = new Hashtable();
            // eventid is required, and the client result is cast to OData.Event.
            checkParams.Add(eventid, "eventid");
            CheckMissingMemberParams(checkParams);

            try
            {
                var oEvent = ManageRenewToken<OData.Event>(() => (OData.Event)O365Client.GetEvent(eventid), CapabilityType.Calendar);
                if (oEvent != null)
                {
                    return oEvent;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object CreateEvent(object newEvent, string idcalendar = "")
        {
            var checkParams = new Hashtable();
            // newEvent is checked only for presence; its type is left to the client.
            checkParams.Add(newEvent, "newEvent");
            if (!string.IsNullOrEmpty(idcalendar))
            {
                checkParams.Add(idcalendar, "idcalendar");
            }
            CheckMissingMemberParams(checkParams);

            try
            {
                // The created event comes back cast to OData.Event, and null passes through as
                // null.
                var event_ = ManageRenewToken<Sage.O365Management.Classes.OData.Event>(() => (Sage.O365Management.Classes.OData.Event)O365Client.CreateEvent(newEvent, idcalendar), CapabilityType.Calendar);
                if (event_ != null)
                {
                    return event_;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object UpdateEvent(object updateEvent)
        {
            var checkParams = new Hashtable();
            // updateEvent is an object checked only for presence. The client returns the updated
            // event, cast to OData.Event.
            checkParams.Add(updateEvent, "updateEvent");
            CheckMissingMemberParams(checkParams);

            try
            {
                var event_ = ManageRenewToken<Sage.O365Management.Classes.OData.Event>(() => (Sage.O365Management.Classes.OData.Event)O365Client.UpdateEvent(updateEvent), CapabilityType.Calendar);
                if (event_ != null)
                {
                    return event_;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool DeleteEvent(string eventId)
        {
            var checkParams = new Hashtable();
            checkParams.Add(eventId, "eventId");
            CheckMissingMemberParams(checkParams);

            try
            {
                // The client's bool is returned unchanged.
                return ManageRenewToken<bool>(() => O365Client.DeleteEvent(eventId), CapabilityType.Calendar);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object GetCalendars()
        {
            var checkParams = new Hashtable();
            // The table is empty, so nothing is validated before the calendars are fetched.
            CheckMissingMemberParams(checkParams);

            try
            {
                var oCalendarCollection = ManageRenewToken<OData.Calendars>(() => (OData.Calendars)O365Client.GetCalendars(), CapabilityType.Calendar);
                if (oCalendarCollection != null)
                {
                    return oCalendarCollection;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object GetCalendar(string idcalendar = "")
        {
            var checkParams = new Hashtable();
            // As in GetEvents, an empty id skips validation and is passed as an empty string.
            if (!string.IsNullOrEmpty(idcalendar))
            {
                checkParams.Add(idcalendar, "idcalendar");
            }
            CheckMissingMemberParams(checkParams);

            try
            {
                var oCalendar = ManageRenewToken<OData.Calendar>(() => (OData.Calendar)O365Client.GetCalendar(idcalendar), CapabilityType.Calendar);
                if (oCalendar != null)
                {
                    return oCalendar;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object CreateCalendar(string nameCalendar)
        {
            var checkParams = new Hashtable();
            // The new calendar's name is required, and the created calendar comes back cast to
            // OData.Calendar.
            checkParams.Add(nameCalendar, "nameCalendar");
            CheckMissingMemberParams(checkParams);

            try
            {
                var calendar = ManageRenewToken<Sage.O365Management.Classes.OData.Calendar>(() => (Sage.O365Management.Classes.OData.Calendar)O365Client.CreateCalendar(nameCalendar), CapabilityType.Calendar);
                if (calendar != null)
                {
                    return calendar;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object UpdateCalendar(string idcalendar, string nameCalendar)
        {
            var checkParams = new Hashtable();
            // Both the id and the new name are required. The updated calendar comes back cast to
            // OData.Calendar.
            checkParams.Add(idcalendar, "idcalendar");
            checkParams.Add(nameCalendar, "nameCalendar");
            CheckMissingMemberParams(checkParams);

            try
            {
                var calendar = ManageRenewToken<Sage.O365Management.Classes.OData.Calendar>(() => (Sage.O365Management.Classes.OData.Calendar)O365Client.UpdateCalendar(idcalendar, nameCalendar), CapabilityType.Calendar);
                if (calendar != null)
                {
                    return calendar;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool DeleteCalendar(string idcalendar)
        {
            var checkParams = new Hashtable();
            checkParams.Add(idcalendar, "idcalendar");
            CheckMissingMemberParams(checkParams);

            try
            {
                // The client's bool is returned unchanged.
                return ManageRenewToken<bool>(() => O365Client.DeleteCalendar(idcalendar), CapabilityType.Calendar);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion ICalendar Interface

        #region IMail

        public bool SendMail(object message)
        {
            var checkParams = new Hashtable();
            checkParams.Add(message, "message");
            CheckMissingMemberParams(checkParams);

            try
            {
                // Mail calls pass CapabilityType.Mail to ManageRenewToken.
                return ManageRenewToken<bool>(() => O365Client.SendMail(message), CapabilityType.Mail);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object GetMailsWithOperationFilter(string emailsFilter)
        {
            try
            {
                // No argument check is made; the filter string goes to the client unchanged.
                var oMailCollecion = ManageRenewToken<OData.Messages>(() => (OData.Messages)O365Client.GetMailsWithOperationFilter(emailsFilter), CapabilityType.Mail);
                if (oMailCollecion != null)
                {
                    return oMailCollecion;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public object GetMailsWithOperationSearch(string emailsFilter, string dateFilter, string searchFilter)
        {
            try
            {
                // No argument check is made; all three strings go to the client unchanged, in the
                // same order.
                var oMailCollecion = ManageRenewToken<OData.Messages>(() => (OData.Messages)O365Client.GetMailsWithOperationSearch(emailsFilter, dateFilter, searchFilter), CapabilityType.Mail);
                if (oMailCollecion != null)
                {
                    return oMailCollecion;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public object GetFolderMail(string id)
        {
            try
            {
                // No argument check is made; the result is cast to OData.MailFolder, not to a
                // message collection.
                var oMailCollecion = ManageRenewToken<OData.MailFolder>(() => (OData.MailFolder)O365Client.GetFolderMail(id), CapabilityType.Mail);
                if (oMailCollecion != null)
                {
                    return oMailCollecion;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public object GetMailsSearchWithOperationFilter(string emails, string searchFilter)
        {
            try
            {
                // No argument check is made; both strings go to the client in the same order.
                var oMailCollecion = ManageRenewToken<OData.Messages>(() => (OData.Messages)O365Client.GetMailsSearchWithOperationFilter(emails, searchFilter), CapabilityType.Mail);
                if (oMailCollecion != null)
                {
                    return oMailCollecion;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public object GetlinkPage(string LinkPage)
        {
            try
            {
                var checkParams = new Hashtable();
                checkParams.Add(LinkPage, "linkpage");
                // This check runs inside the try, so its exception passes through the catch and is
                // rethrown.
                CheckMissingMemberParams(checkParams);

                var oMessages = ManageRenewToken<OData.Messages>(() => (OData.Messages)O365Client.GetlinkPage(LinkPage), CapabilityType.Mail);
                if (oMessages != null)
                {
                    return oMessages;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion IMail

        #region IContact Interface
        public object GetContacts()
        {
            CheckMissingMemberParams();

            try
            {
                // Contact calls pass CapabilityType.Contacts to ManageRenewToken.
                var contactsCollection = ManageRenewToken<OData.Contacts>(() => (OData.Contacts)O365Client.GetContacts(), CapabilityType.Contacts);
                if (contactsCollection != null)
                {
                    return contactsCollection;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object GetContact(string contactid)
        {
            var checkParams = new Hashtable();
            // contactid is required, and the result is cast to OData.Contact.
            checkParams.Add(contactid, "contactid");
            CheckMissingMemberParams(checkParams);

            try
            {
                var contact = ManageRenewToken<OData.Contact>(() => (OData.Contact)O365Client.GetContact(contactid), CapabilityType.Contacts);
                if (contact != null)
                {
                    return contact;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object CreateContact(object newContact)
        {
            var checkParams = new Hashtable();
            // newContact is checked only for presence; its type is left to the client.
            checkParams.Add(newContact, "newContact");
            CheckMissingMemberParams(checkParams);

            try
            {
                var contact = ManageRenewToken<Sage.O365Management.Classes.OData.Contact>(() => (Sage.O365Management.Classes.OData.Contact)O365Client.CreateContact(newContact), CapabilityType.Contacts);
                if (contact != null)
                {
                    return contact;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object UpdateContact(object updateContact)
        {
            var checkParams = new Hashtable();
            // updateContact is checked only for presence. The client returns the updated contact,
            // cast to OData.Contact.
            checkParams.Add(updateContact, "updateContact");
            CheckMissingMemberParams(checkParams);

            try
            {
                var contact = ManageRenewToken<Sage.O365Management.Classes.OData.Contact>(() => (Sage.O365Management.Classes.OData.Contact)O365Client.UpdateContact(updateContact), CapabilityType.Contacts);
                if (contact != null)
                {
                    return contact;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool DeleteContact(string contactId)
        {
            var checkParams = new Hashtable();
            checkParams.Add(contactId, "contactId");
            CheckMissingMemberParams(checkParams);

            try
            {
                // The client's bool is returned unchanged.
                return ManageRenewToken<bool>(() => O365Client.DeleteContact(contactId), CapabilityType.Contacts);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion IContact Interface

        #region IAccount Interface
        public object GetAccountInfo()
        {
            CheckMissingMemberParams();

            try
            {
                // Account information is fetched with CapabilityType.Calendar passed to
                // ManageRenewToken.
                var accountInfo_ = ManageRenewToken<Sage.DriveManagement.Interfaces.AccountInfo>(() => (Sage.DriveManagement.Interfaces.AccountInfo)O365Client.GetAccountInfo(), CapabilityType.Calendar);
                if (accountInfo_ != null)
                {
                    return accountInfo_;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion IAccount Interface

        #region Pagination Interface
        public object GetEventsPerPage(int pageSize, int numberPage, string filter, string idcalendar = "")
        {
            var checkParams = new Hashtable();
            checkParams.Add(pageSize, "pageSize");
            // Boxed ints with equal values are equal Hashtable keys, so a second Add would throw
            // ArgumentException. With pageSize 10 and numberPage 2 the table gets two entries;
            // with 10 and 10 it gets one.
            if (!checkParams.ContainsKey(numberPage)) checkParams.Add(numberPage, "numberPage");
            if (!string.IsNullOrEmpty(idcalendar))
            {
                checkParams.Add(idcalendar, "idcalendar");
            }

            // An empty filter is not validated and is passed to the client as given.
            if (!string.IsNullOrEmpty(filter))
            {
                checkParams.Add(filter, "filter");
            }
            CheckMissingMemberParams(checkParams);

            try
            {
                // The client takes idcalendar first, then pageSize, numberPage and filter, which
                // differs from this method's parameter order.
                var events = ManageRenewToken<OData.Events>(() => (OData.Events)O365Client.GetEventsPerPage(idcalendar, pageSize, numberPage, filter), CapabilityType.Calendar);
                if (events != null)
                {
                    return events;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public int GetTotalEvents(string filter, string idcalendar = "")
        {
            var checkParams = new Hashtable();
            // Both arguments are optional; each is validated only when non-empty.
            if (!string.IsNullOrEmpty(idcalendar))
            {
                checkParams.Add(idcalendar, "idcalendar");
            }

            if (!string.IsNullOrEmpty(filter))
            {
                checkParams.Add(filter, "filter");
            }
            CheckMissingMemberParams(checkParams);

            try
            {
                return ManageRenewToken<int>(() => O365Client.GetTotalEvents(idcalendar, filter), CapabilityType.Calendar);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object GetCalendarsPerPage(int pageSize, int numberPage, string filter)
        {
            var checkParams = new Hashtable();
            checkParams.Add(pageSize, "pageSize");
            // The same guard as in GetEventsPerPage keeps an equal page number from being added
            // twice.
            if (!checkParams.ContainsKey(numberPage)) checkParams.Add(numberPage, "numberPage");
            if (!string.IsNullOrEmpty(filter))
            {
                checkParams.Add(filter, "filter");
            }
            CheckMissingMemberParams(checkParams);

            try
            {
                var calendars = ManageRenewToken<OData.Calendars>(() => (OData.Calendars)O365Client.GetCalendarsPerPage(pageSize, numberPage, filter), CapabilityType.Calendar);
                if (calendars != null)
                {
                    return calendars;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public int GetTotalCalendars(string filter)
        {
            var checkParams = new Hashtable();
            if (!string.IsNullOrEmpty(filter))
            {
                checkParams.Add(filter, "filter");
            }
            CheckMissingMemberParams(checkParams);

            try
            {
                // An empty filter skips validation, and the client's count is returned unchanged.
                return ManageRenewToken<int>(() => O365Client.GetTotalCalendars(filter), CapabilityType.Calendar);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public object GetContactsPerPage(int pageSize, int numberPage, string filter)
        {
            var checkParams = new Hashtable();
            checkParams.Add(pageSize, "pageSize");
            // The same guard keeps an equal page number from being added twice.
            if (!checkParams.ContainsKey(numberPage)) checkParams.Add(numberPage, "numberPage");
            if (!string.IsNullOrEmpty(filter))
            {
                checkParams.Add(filter, "filter");
            }
            CheckMissingMemberParams(checkParams);

            try
            {
                // Contact paging passes CapabilityType.Calendar to ManageRenewToken, as the
                // account call does.
                var contacts = ManageRenewToken<OData.Contacts>(() => (OData.Contacts)O365Client.GetContactsPerPage(pageSize, numberPage, filter), CapabilityType.Calendar);
                if (contacts != null)
                {
                    return contacts;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public int GetTotalContacts(string filter)
        {
            var checkParams = new Hashtable();
            if (!string.IsNullOrEmpty(filter))
            {
                checkParams.Add(filter, "filter");
            }
            CheckMissingMemberParams(checkParams);

            try
            {
                // The total is fetched with CapabilityType.Calendar passed to ManageRenewToken.
                return ManageRenewToken<int>(() => O365Client.GetTotalContacts(filter), CapabilityType.Calendar);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Pagination Interface
    }
}
