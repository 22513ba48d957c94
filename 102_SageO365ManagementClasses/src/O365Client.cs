/*
 * Gives the rest of the program one client for an Office 365 account's drive, calendar, mail and
 * contacts. Each public method builds a new operation object (O365APIFolder, O365APIFile,
 * O365APICalendar, O365APIMail or O365APIContact) from the inherited HTTP client, endpoint and
 * token. It sets that object's OperationRequest, plus either Parameters or a ModifyRequest
 * callback that writes the request body, then runs it through processOperation,
 * processOperationReturn or processOperationReturnObject. Name-based drive lookups all work the
 * same way: GetContent lists a folder, items typed "folder" or "album" count as folders and
 * anything else as files, and names are matched ignoring case. Several lookups carry a CacheRegion
 * attribute for FoldersO365 or FilesO365, and the methods that create, rename or delete folders or
 * files carry a CacheRegionDelete attribute naming the same region.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;
using CallaBex.Repository.Aspects.Cache;
using CallaBex.Repository.Aspects.Trace;
using Sage.O365Auth.Classes.Auth;
using Sage.O365Management.Classes.APIOperations;
using Sage.O365Management.Classes.APIOperations.JsonConverters;
using Sage.O365Management.Classes.OData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Event = Sage.O365Management.Classes.OData.Event;
using Message = Sage.O365Management.Classes.OData.Message;

namespace Sage.O365Management.Classes
{
    /// <summary>
    /// Exposes the drive, calendar, mail and contact calls through IClient. No request object
    /// outlives a call, and the only field this class declares itself is the link-mode flag below.
    /// </summary>
    [ComVisible(false)]
    [CallaBex.Repository.Aspects.Trace.Trace]
    public class O365Client : O365BaseClient, IClient
    {
        /// <summary>
        /// Chooses the form of link that GetFileLink returns. When true, it builds a web-editor
        /// link from the item's link; when false, it returns the item's link unchanged. The field
        /// starts as true and nothing in this class assigns it.
        /// </summary>
        private bool IS_LINK_EDIT_MODE = true;
        /// <summary>
        /// The token client goes to the base class, which supplies the _httpClient,
        /// _baseEndpointUri and _accessToken that every operation object here is built from.
        /// </summary>
        public O365Client(O365AuthTokenClient tokenClient) : base(tokenClient)
        {
        }

        /// <summary>
        /// Carries the FoldersO365 region name, the same region that GetFolderId, GetRootLink and
        /// GetAllFoldersName are cached under, so creating a folder targets those cached lookups.
        /// </summary>
        [CacheRegionDelete(RegionName = "FoldersO365")]
        public IItem AddNewFolder(string folderName, string folderDescription, string parentFolderId = "")
        {
            try
            {
                // folderName fills two constructor slots and parentFolderId one, passed through
                // unchanged even when it is empty. The remaining slots are left as empty strings.
                O365APIFolder oFolder = new O365APIFolder(_httpClient, _baseEndpointUri, _accessToken, "", parentFolderId, folderName, folderName, "")
                {
                    OperationRequest = enumOperationFolder.CreateFolder
                };
                // For example, folderName "Invoices" serializes to
                // {"name":"Invoices","folder":{"childCount":0}}. This body is handed over as the
                // "Body" parameter rather than through a ModifyRequest callback.
                var jsonResult = JsonConvert.SerializeObject(new
                {
                    name = folderName,
                    folder = new { childCount = 0 }
                });
                oFolder.Parameters.Add("Body", jsonResult);

                // The result is cast to the concrete Item type, so a non-null result of any other
                // type throws InvalidCastException.
                return (Item)oFolder.processOperationReturnObject();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A blank or whitespace rootId selects the general top-level listing; any other value
        /// lists that folder's properties. The reply is read as O365Content, whose Data list is
        /// what every name lookup in this class filters.
        /// </summary>
        public IContent GetContent(string rootId = "", bool childrens = true, bool iscontent = false)
        {
            try
            {
                O365APIFolder oFolder = new O365APIFolder(_httpClient, _baseEndpointUri, _accessToken, "", "", "", "", rootId);
                if (String.IsNullOrWhiteSpace(rootId))
                    oFolder.OperationRequest = enumOperationFolder.ListFolderPropertiesGeneral;
                else
                    oFolder.OperationRequest = enumOperationFolder.ListFolderProperties;

                return oFolder.processOperationReturn<O365Content>();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Resolves a single folder name, or a backslash-separated path, to its IItem. The result
        /// is null when the first name or segment cannot be found.
        /// </summary>
        [CacheRegion(RegionName = "FoldersO365")]
        public Object GetFolderId(string folderName, string rootId = "")
        {
            try
            {
                IContent oContent = GetContent(rootId, true, false);
                IItem IParentFolder = null;
                // Only one leading backslash is dropped, so "\Sales\2024" and "Sales\2024" resolve
                // the same way.
                if (folderName.StartsWith("\\"))
                    folderName = folderName.Substring(1);
                if (folderName.Contains("\\"))
                {
                    // Each segment is resolved by a recursive call under the folder found for the
                    // previous segment. The first segment is searched at the top level (empty id),
                    // not under rootId. For example, "Sales\2024" looks up "Sales" at the top
                    // level, then "2024" inside Sales, and returns the 2024 item.
                    foreach (string folder in folderName.Split('\\'))
                    {
                        IItem item = (IItem)GetFolderId(folder, IParentFolder != null ? IParentFolder.Id : String.Empty);
                        // When a segment is not found, the walk stops and keeps the deepest folder
                        // found so far. So "Sales\Missing" returns the Sales item, and a missing
                        // first segment leaves the result null.
                        if (item != null)
                            IParentFolder = item;
                        else
                            break;
                    }
                }
                else if (folderName.Length > 0)
                {

                    // Types are compared in lower case and names after ToUpper, so "ARCHIVE"
                    // matches a folder called "Archive". The first match in listing order is
                    // returned.
                    foreach (IItem oFolder in oContent.Data.Where(i => i.Type.ToLowerInvariant() == "folder" || i.Type.ToLowerInvariant() == "album"))
                    {
                        if (oFolder.Name.ToUpper() == folderName.ToUpper())
                            return oFolder;
                    }
                }

                // This line is reached for every multi-segment path. It is also reached for a
                // single name that matched nothing, or for an empty name, and in those cases
                // IParentFolder is still null.
                return IParentFolder;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the drive's web start page from the first folder item in the top-level listing.
        /// When the top level holds no folder or album, it returns an empty string.
        /// </summary>
        [CacheRegion(RegionName = "FoldersO365")]
        public string GetRootLink()
        {
            try
            {
                IContent oContent = GetContent("", true, false);
                foreach (IItem oFolder in oContent.Data.Where(i => i.Type.ToLowerInvariant() == "folder" || i.Type.ToLowerInvariant() == "album"))
                {
                    // The site part is everything before the first "/documents/" in the link,
                    // searched without regard to case. If a link lacks that segment, IndexOf
                    // returns -1 and Substring throws ArgumentOutOfRangeException.
                    int nFinIndex = oFolder.Link.ToLower().IndexOf("/documents/");
                    string urlAddres = oFolder.Link.Substring(0, nFinIndex);
                    string urlRoot = "{0}/_layouts/15/onedrive.aspx?MySiteRedirect=AllDocuments";
                    Uri fullAddress = new Uri(urlAddres);
                    // The site address, normalized by Uri.AbsoluteUri, replaces {0} in the
                    // start-page template. Because this return sits inside the loop, only the
                    // first folder item is ever examined.
                    return string.Format(urlRoot, fullAddress.AbsoluteUri);
                }
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Carries the FilesO365 region name, the region ExistsFileNameInFolder is cached under.
        /// </summary>
        [CacheRegionDelete(RegionName = "FilesO365")]
        public bool DeleteFile(Object item)
        {
            try
            {
                // item must be an IItem, typically one returned by GetFileId, because its eTag and
                // Id are what identify the file in the delete request.
                IItem oFile = (IItem)item;

                return new O365APIFile(_httpClient, _baseEndpointUri, _accessToken, oFile.eTag, "", "", "", oFile.Id)
                {
                    OperationRequest = enumOperationFile.DeleteFile
                }.processOperation();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Carries the FilesO365 region name, matching the cached ExistsFileNameInFolder results.
        /// </summary>
        [CacheRegionDelete(RegionName = "FilesO365")]
        public void UploadFile(string folderId, string fileName, byte[] fileContent)
        {
            try
            {
                var response = new O365APIFile(_httpClient, _baseEndpointUri, _accessToken, "", folderId, fileName, "", "")
                {
                    OperationRequest = enumOperationFile.CreateOrUpdateFile,
                    ModifyRequest = delegate (HttpRequestMessage request)
                    {
                        // The callback replaces the request body with the raw bytes, typed
                        // application/octet-stream, so the content is sent without any text
                        // encoding or JSON wrapping.
                        request.Content = new ByteArrayContent(fileContent);
                        request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                    }
                }.processOperation();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists folderId, or the top level when folderId is blank, and returns the first
        /// non-folder item whose name equals fileName ignoring case. It returns null when nothing
        /// matches.
        /// </summary>
        public Object GetFileId(string folderId, string fileName)
        {
            try
            {
                IContent oContent = GetContent(folderId, true, false);
                foreach (IItem oFile in oContent.Data.Where(i => i.Type.ToLowerInvariant() != "folder" && i.Type.ToLowerInvariant() != "album"))
                {
                    if (oFile.Name.ToUpper() == fileName.ToUpper())
                        return oFile;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Resolves folderName, finds the named file in that folder and returns a link to it. It
        /// returns an empty string when no file matches.
        /// </summary>
        public string GetFileLink(string folderName, string fileName)
        {
            try
            {
                Object oFolder = GetFolderId(folderName);

                // If folderName does not resolve, the top-level listing is searched instead, so a
                // file with that name at the top level can still be found.
                IContent oContent = GetContent(oFolder != null ? ((IItem)oFolder).Id : String.Empty, true, false);

                foreach (IItem oFile in oContent.Data.Where(i => i.Type.ToLowerInvariant() != "folder" && i.Type.ToLowerInvariant() != "album"))
                {
                    if (oFile.Name.ToUpper() == fileName.ToUpper())
                    {
                        string strLink = "";

                        if (IS_LINK_EDIT_MODE)
                        {
                            // {0} becomes the absolute link up to the first "Documents", matched
                            // case-sensitively unlike GetRootLink, and {1} becomes the
                            // still-escaped absolute path. For example, with the path
                            // /personal/u/Documents/A%20B.docx, {1} is that whole path and {0}
                            // ends in /personal/u/. A link without "Documents" gives the whole
                            // link as {0}.
                            var urlFormat = "{0}/_layouts/15/WopiFrame.aspx?sourcedoc={1}&action=default";
                            Uri fullAddress = new Uri(oFile.Link);
                            string encodedPath = fullAddress.AbsolutePath;
                            string path = fullAddress.AbsoluteUri.Split(new string[] { "Documents" }, StringSplitOptions.RemoveEmptyEntries)[0];
                            strLink = string.Format(urlFormat, path, encodedPath);
                        }
                        else
                        {
                            // The item's own link, exactly as the listing returned it.
                            strLink = oFile.Link;
                        }

                        return strLink;
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns 1 when the named file is found in the resolved folder, or at the top level if
        /// the folder does not resolve, and 0 otherwise. The integer result is cached under
        /// FilesO365.
        /// </summary>
        [CacheRegion(RegionName = "FilesO365")]
        public int ExistsFileNameInFolder(string fileName, string folderName)
        {
            try
            {
                int nResult = 0;

                Object oFolder = GetFolderId(folderName);

                if (GetFileId(oFolder != null ? ((IItem)oFolder).Id : String.Empty, fileName) != null)
                    nResult = 1;

                return nResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the names of the folders directly inside parentFolderName, sorted and joined
        /// with "|". An unknown parent or a parent with no child folders gives an empty string.
        /// </summary>
        [CacheRegion(RegionName = "FoldersO365")]
        public string GetAllFoldersName(string parentFolderName)
        {
            try
            {
                string foldersName = String.Empty;
                List<string> folderslist = new List<string>();
                // A folder name that does not resolve gives null here, and an empty result is
                // returned.
                IItem parentfolder = (IItem)GetFolderId(parentFolderName);
                if (parentfolder == null)
                    return foldersName;
                IContent oContent = GetContent(parentfolder.Id, true, false);
                foreach (IItem folder in oContent.Data.Where(i => i.Type.ToLowerInvariant() == "folder" || i.Type.ToLowerInvariant() == "album"))
                {
                    folderslist.Add(folder.Name.ToString());
                }
                // OrderBy without a comparer uses the default culture-sensitive string comparison.
                // For example, children "beta" and "Alpha" give "Alpha|beta".
                var orderfolderslist = folderslist.OrderBy(x => x.ToString());
                if (orderfolderslist.Count() > 0)
                    foldersName = string.Join("|", orderfolderslist);
                return foldersName;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens a drive file in its web link form, found by folder name and file title.
        /// </summary>
        public void OpenDocument(string folderName, string fileTitle)
        {
            try
            {
                string strLink = GetFileLink(folderName, fileTitle);
                if (!string.IsNullOrEmpty(strLink))
                {
                    // The link is handed to Process.Start with nothing else set, leaving the shell
                    // to open it in the handler registered for the link. An empty link from
                    // GetFileLink starts nothing.
                    Process.Start(new ProcessStartInfo(strLink));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// UTF8Encoding.GetBytes never emits a byte-order mark, so the array holds only the encoded
        /// characters. A null str throws ArgumentNullException.
        /// </summary>
        private static byte[] StrToByteArray(string str)
        {
            try
            {
                return new UTF8Encoding().GetBytes(str);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves a drive file to DestinationPath and returns true. It returns false when the file
        /// is not found or has no content. The folder is resolved the same way as in GetFileLink,
        /// falling back to the top level.
        /// </summary>
        public bool DownloadFile(string FolderName, string FileName, string DestinationPath)
        {
            try
            {
                Object oFolder = GetFolderId(FolderName);
                // FileMode.Create creates or truncates the destination before the file is looked
                // up. So when false is returned, an empty file is left at DestinationPath.
                using (FileStream fileStream = new FileStream(DestinationPath, FileMode.Create, FileAccess.Write))
                {
                    var response = GetFileSource(oFolder != null ? ((IItem)oFolder).Id : String.Empty, FileName);
                    if (response != null && response.Length > 0)
                    {
                        MemoryStream stream = new MemoryStream(response);
                        stream.CopyTo(fileStream);
                        stream.Close();
                        fileStream.Close();
                    }
                    else
                        return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists FolderId, or the top level when it is blank, and picks the first non-folder item
        /// whose lower-cased name equals FileName lower-cased. It returns that item's bytes, or
        /// null when no item matches.
        /// </summary>
        public byte[] GetFileSource(string FolderId, string FileName)
        {
            try
            {
                IContent oContent = GetContent(FolderId, true, false);
                IItem oFile = oContent.Data.FirstOrDefault(i => i.Type.ToLowerInvariant() != "folder" && i.Type.ToLowerInvariant() != "album" && i.Name.ToLower() == FileName.ToLower());
                if (oFile != null)
                    return DownloadFileBytes(oFile);
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Downloads the content of an item already taken from a listing. The item's eTag and Id
        /// identify the file, and the reply is read back as a byte array.
        /// </summary>
        public byte[] DownloadFileBytes(IItem oFile)
        {
            try
            {
                return new O365APIFile(_httpClient, _baseEndpointUri, _accessToken, oFile.eTag, "", "", "", oFile.Id)
                {
                    OperationRequest = enumOperationFile.DownloadFile
                }.processOperationReturn<byte[]>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// item must be an IItem for the folder, such as one returned by GetFolderId. Its eTag and
        /// Id go into the delete request, and the FoldersO365 region name is the one targeted.
        /// </summary>
        [CacheRegionDelete(RegionName = "FoldersO365")]
        public bool DeleteFolder(Object item)
        {
            try
            {
                IItem oFolder = (IItem)item;
                return new O365APIFolder(_httpClient, _baseEndpointUri, _accessToken, oFolder.eTag, "", "", "", oFolder.Id)
                {
                    OperationRequest = enumOperationFolder.DeleteFolder
                }.processOperation();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The new name is sent as the lower-case "name" parameter, and the folder's eTag and Id
        /// select which folder is renamed.
        /// </summary>
        [CacheRegionDelete(RegionName = "FoldersO365")]
        public bool RenameFolder(Object item, string NewFolderName)
        {
            try
            {
                IItem oFolder = (IItem)item;
                return new O365APIFolder(_httpClient, _baseEndpointUri, _accessToken, oFolder.eTag, "", "", "", oFolder.Id)
                {
                    OperationRequest = enumOperationFolder.UpdateFolderProperties,
                    Parameters = { { "name", NewFolderName } }
                }.processOperation();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same steps as RenameFolder, but for a file item and with the FilesO365
        /// region name instead of FoldersO365.
        /// </summary>
        [CacheRegionDelete(RegionName = "FilesO365")]
        public bool RenameFile(Object item, string NewFileName)
        {
            try
            {
                IItem oFile = (IItem)item;
                return new O365APIFile(_httpClient, _baseEndpointUri, _accessToken, oFile.eTag, "", "", "", oFile.Id)
                {
                    OperationRequest = enumOperationFile.UpdateFileProperties,
                    Parameters = { { "name", NewFileName } }
                }.processOperation();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Wraps the address from CreateUrlApp in a WebBrowserApp. An AppTypes value that
        /// CreateUrlApp does not map gives null, and new Uri(null) then throws
        /// ArgumentNullException.
        /// </summary>
        public WebBrowser CreateWebBrowserApp(AppTypes appType)
        {
            try
            {
                return new WebBrowserApp { uriNavigate = new Uri(CreateUrlApp(appType)) };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps each listed AppTypes value to a fixed web address and returns null for any other
        /// value. No token or endpoint from this client goes into the address.
        /// </summary>
        public string CreateUrlApp(AppTypes appType)
        {
            string sUri = null;
            switch (appType)
            {
                case AppTypes.Outlook:
                    // string.Format("{0}", x) returns x unchanged, because placeholders inside an
                    // argument are never filled. As a result, the {0} inside the Event and
                    // Onedrive addresses stays in the returned text.
                    sUri = string.Format("{0}", "https://outlook.office.com/owa/");
                    break;
                case AppTypes.Calendar:
                    sUri = string.Format("{0}", "https://outlook.office.com/owa/?path=/calendar");
                    break;
                case AppTypes.Event:
                    sUri = string.Format("{0}", "https://outlook.office365.com/owa/?itemid={0}&exvsurl=1&path=/calendar/item");
                    break;
                case AppTypes.Contacts:
                    sUri = string.Format("{0}", "https://outlook.office.com/owa/?path=/people");
                    break;
                case AppTypes.Tasks:
                    sUri = string.Format("{0}", "https://outlook.office.com/owa/?path=/tasks");
                    break;
                case AppTypes.Onedrive:
                    sUri = string.Format("{0}", "https://tenant-my.example/personal/{0}/_layouts/15/MySite.aspx?MySiteRedirect=AllDocuments");
                    break;
                case AppTypes.Word:
                    sUri = string.Format("{0}", "https://office.live.com/start/Word.aspx?auth=2");
                    break;
                case AppTypes.Excel:
                    sUri = string.Format("{0}", "https://office.live.com/start/Excel.aspx?auth=2");
                    break;
                case AppTypes.Powerpoint:
                    sUri = string.Format("{0}", "https://office.live.com/start/PowerPoint.aspx?auth=2");
                    break;
                case AppTypes.Onenote:
                    sUri = string.Format("{0}", "https://www.onenote.com/notebooks");
                    break;
                case AppTypes.Sway:
                    sUri = string.Format("{0}", "https://sway.com/my");
                    break;
                case AppTypes.OfficeOnline:
                    sUri = string.Format("{0}", "https://www.office.com/?auth=2");
                    break;
                case AppTypes.AllOffice:
                    sUri = string.Format("{0}", "https://www.office.com/apps/?auth=2");
                    break;
                case AppTypes.SharePointOnline:
                    sUri = string.Format("{0}", "https://my.sharepoint.com/_layouts/15/sharepoint.aspx");
                    break;
            }
            return sUri;
        }

        /// <summary>
        /// A null or empty idcalendar selects the default-calendar paging operation; otherwise the
        /// operation for that calendar is used. pageSize and numberPage are passed as their decimal
        /// strings, and filter is passed through as given.
        /// </summary>
        public Object GetEventsPerPage(string idcalendar, int pageSize, int numberPage, string filter)
        {
            try
            {
                var response = new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", "", idcalendar, pageSize.ToString(), numberPage.ToString(), filter);
                if (string.IsNullOrEmpty(idcalendar))
                    response.OperationRequest = enumOperationCalendar.GetEventsPerPage;
                else
                    response.OperationRequest = enumOperationCalendar.GetEventsByIdCalendarPerPage;

                return response.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same calendar-id switch as GetEventsPerPage with the paging slots left empty,
        /// and reads the reply as an int count.
        /// </summary>
        public int GetTotalEvents(string idcalendar, string filter)
        {
            try
            {
                var response = new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", "", idcalendar, "", "", filter);
                if (string.IsNullOrEmpty(idcalendar))
                    response.OperationRequest = enumOperationCalendar.GetEventsTotal;
                else
                    response.OperationRequest = enumOperationCalendar.GetEventsTotalByIdCalendar;

                return response.processOperationReturn<int>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same calendar-id switch again, but with no paging or filter values.
        /// </summary>
        public Object GetEvents(string idcalendar)
        {
            try
            {
                var response = new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", "", idcalendar, "", "", "");
                if (string.IsNullOrEmpty(idcalendar))
                    response.OperationRequest = enumOperationCalendar.GetEvents;
                else
                    response.OperationRequest = enumOperationCalendar.GetEventsByIdCalendar;
                return response.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// eventId is the only value filled in, and every other constructor slot is an empty
        /// string.
        /// </summary>
        public Object GetEvent(string eventId)
        {
            try
            {
                return new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", eventId, "", "", "", "")
                {
                    OperationRequest = enumOperationCalendar.GetEvent
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates an event in the default calendar when idcalendar is null or empty, and otherwise
        /// in that calendar.
        /// </summary>
        public Object CreateEvent(Object newEvent, string idcalendar)
        {
            try
            {
                var response = new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", "", idcalendar, "", "", "");
                if (string.IsNullOrEmpty(idcalendar))
                    response.OperationRequest = enumOperationCalendar.CreateEvent;
                else
                    response.OperationRequest = enumOperationCalendar.CreateEventByIdCalendar;

                // The body is built inside this callback, so the time-zone defaults and
                // serialization below take effect only when the operation builds its request.
                response.ModifyRequest = delegate (HttpRequestMessage request)
                {
                    var settings = new JsonSerializerSettings();
                    settings.NullValueHandling = NullValueHandling.Ignore;
                    settings.Converters.Add(new StringEnumConverter());

                    if (newEvent != null)
                    {
                        // Empty time zones are filled in on the caller's own Event object, so the
                        // caller sees the change after the call. When newEvent is not null, it
                        // must be an Event whose Start and End are set, or a cast or
                        // NullReferenceException follows.
                        if (string.IsNullOrEmpty(((Event)newEvent).OriginalStartTimeZone))
                            ((Event)newEvent).OriginalStartTimeZone = "Central European Standard Time";
                        if (string.IsNullOrEmpty(((Event)newEvent).OriginalEndTimeZone))
                            ((Event)newEvent).OriginalEndTimeZone = "Central European Standard Time";
                        if (string.IsNullOrEmpty(((Event)newEvent).Start.TimeZone))
                            ((Event)newEvent).Start.TimeZone = "Central European Standard Time";
                        if (string.IsNullOrEmpty(((Event)newEvent).End.TimeZone))
                            ((Event)newEvent).End.TimeZone = "Central European Standard Time";
                    }

                    // Null properties are left out, enums are written as their names, and both
                    // extended-property lists are kept out of the JSON. A null newEvent serializes
                    // as the JSON literal null.
                    SerializerContractResolver resolver = new SerializerContractResolver();
                    resolver.IgnoreProperty(typeof(Event), "SingleValueExtendedProperties");
                    resolver.IgnoreProperty(typeof(Event), "MultiValueExtendedProperties");
                    settings.ContractResolver = resolver;
                    request.Content = new StringContent(JsonConvert.SerializeObject((Event)newEvent, settings));
                    request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                };

                return response.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// updateEvent must be a non-null Event, because its Id is read while the operation object
        /// is built, before the callback runs.
        /// </summary>
        public Object UpdateEvent(Object updateEvent)
        {
            try
            {
                var response = new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", ((Event)updateEvent).Id, "", "", "", "")
                {
                    OperationRequest = enumOperationCalendar.UpdateEvent,
                    ModifyRequest = delegate (HttpRequestMessage request)
                    {
                        // The JSON settings, the time-zone defaults written back onto updateEvent,
                        // and the excluded properties are the same as in CreateEvent.
                        var settings = new JsonSerializerSettings();
                        settings.NullValueHandling = NullValueHandling.Ignore;
                        settings.Converters.Add(new StringEnumConverter());

                        if (updateEvent != null)
                        {
                            if (string.IsNullOrEmpty(((Event)updateEvent).OriginalStartTimeZone))
                                ((Event)updateEvent).OriginalStartTimeZone = "Central European Standard Time";
                            if (string.IsNullOrEmpty(((Event)updateEvent).OriginalEndTimeZone))
                                ((Event)updateEvent).OriginalEndTimeZone = "Central European Standard Time";
                            if (string.IsNullOrEmpty(((Event)updateEvent).Start.TimeZone))
                                ((Event)updateEvent).Start.TimeZone = "Central European Standard Time";
                            if (string.IsNullOrEmpty(((Event)updateEvent).End.TimeZone))
                                ((Event)updateEvent).End.TimeZone = "Central European Standard Time";
                        }

                        SerializerContractResolver resolver = new SerializerContractResolver();
                        resolver.IgnoreProperty(typeof(Event), "SingleValueExtendedProperties");
                        resolver.IgnoreProperty(typeof(Event), "MultiValueExtendedProperties");
                        settings.ContractResolver = resolver;
                        request.Content = new StringContent(JsonConvert.SerializeObject((Event)updateEvent, settings));
                        request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                    }
                };
                return response.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// eventId is the only value filled in, and the reply is read as a bool.
        /// </summary>
        public bool DeleteEvent(string eventId)
        {
            try
            {
                return new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", eventId, "", "", "", "")
                {
                    OperationRequest = enumOperationCalendar.DeleteEvent
                }.processOperationReturn<bool>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes only the filter and reads the reply as an int count of calendars.
        /// </summary>
        public int GetTotalCalendars(string filter)
        {
            try
            {
                return new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", "", "", "", "", filter)
                {
                    OperationRequest = enumOperationCalendar.GetCalendarsTotal
                }.processOperationReturn<int>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// pageSize and numberPage are passed as their decimal strings alongside filter.
        /// </summary>
        public Object GetCalendarsPerPage(int pageSize, int numberPage, string filter)
        {
            try
            {
                return new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", "", "", pageSize.ToString(), numberPage.ToString(), filter)
                {
                    OperationRequest = enumOperationCalendar.GetCalendarsPerPage
                }.processOperationReturnObject();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Every string slot is empty, so only the operation kind shapes the request.
        /// </summary>
        public Object GetCalendars()
        {
            try
            {
                return new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", "", "", "", "", "")
                {
                    OperationRequest = enumOperationCalendar.GetCalendars
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A null or empty idcalendar selects the GetCalendar operation; any other value selects
        /// GetCalendarById.
        /// </summary>
        public Object GetCalendar(string idcalendar)
        {
            try
            {
                var response = new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", "", idcalendar, "", "", "");
                if (string.IsNullOrEmpty(idcalendar))
                    response.OperationRequest = enumOperationCalendar.GetCalendar;
                else
                    response.OperationRequest = enumOperationCalendar.GetCalendarById;

                return response.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The name is sent as the "Name" parameter with a capital N, unlike the lower-case "name"
        /// used when renaming folders and files.
        /// </summary>
        public Object CreateCalendar(string nameCalendar)
        {
            try
            {
                return new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", "", "", "", "", "")
                {
                    OperationRequest = enumOperationCalendar.CreateCalendar,
                    Parameters = { { "Name", nameCalendar } }
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// idcalendar selects the calendar, and the new name is sent under the same "Name" key as
        /// in CreateCalendar.
        /// </summary>
        public Object UpdateCalendar(string idcalendar, string nameCalendar)
        {
            try
            {
                return new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", "", idcalendar, "", "", "")
                {
                    OperationRequest = enumOperationCalendar.UpdateCalendar,
                    Parameters = { { "Name", nameCalendar } }
                }.processOperationReturnObject(); ;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes a calendar in two requests: a rename through UpdateCalendar, then the delete.
        /// </summary>
        public bool DeleteCalendar(string idcalendar)
        {
            try
            {
                // The new name is "DELETE_" followed by a new GUID in its default hyphenated form.
                // If the rename throws, or its result is not a Calendar, the method stops before
                // the delete request is sent.
                string newNameCalendar = string.Format("{0}_{1}", "DELETE", Guid.NewGuid());
                Calendar updateCalendar = (Calendar)this.UpdateCalendar(idcalendar, newNameCalendar);
                if (newNameCalendar != null)
                    return new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", "", idcalendar, "", "", "")
                    {
                        OperationRequest = enumOperationCalendar.DeleteCalendar
                    }.processOperationReturn<bool>();
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Account information is requested through the calendar operation object, with every
        /// string slot empty.
        /// </summary>
        public Object GetAccountInfo()
        {
            try
            {
                return new O365APICalendar(_httpClient, _baseEndpointUri, _accessToken, "", "", "", "", "", "")
                {
                    OperationRequest = enumOperationCalendar.GetAccountInfo
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The reply is unboxed to bool. A null reply throws NullReferenceException and any other
        /// non-bool value throws InvalidCastException.
        /// </summary>
        public bool SendMail(Object message)
        {
            try
            {
                return (bool)new O365APIMail(_httpClient, _baseEndpointUri, _accessToken)
                {
                    OperationRequest = enumOperationMail.SendMail,
                    ModifyRequest = delegate (HttpRequestMessage request)
                    {
                        var settings = new JsonSerializerSettings();
                        settings.NullValueHandling = NullValueHandling.Ignore;
                        settings.Converters.Add(new StringEnumConverter());
                        SerializerContractResolver resolver = new SerializerContractResolver();
                        // The three excluded properties are registered against the Message type,
                        // while the object is serialized as Mail, so message must be a Mail.
                        resolver.IgnoreProperty(typeof(Message), "InternetMessageHeaders");
                        resolver.IgnoreProperty(typeof(Message), "SingleValueExtendedProperties");
                        resolver.IgnoreProperty(typeof(Message), "MultiValueExtendedProperties");
                        settings.ContractResolver = resolver;
                        request.Content = new StringContent(JsonConvert.SerializeObject((Mail)message, settings));
                        request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                    }
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// emailsFilter is passed as the third string argument, and every other slot stays empty.
        /// </summary>
        public Object GetMailsWithOperationFilter(string emailsFilter)
        {
            try
            {
                return new O365APIMail(_httpClient, _baseEndpointUri, _accessToken, "", "", emailsFilter, "", "", "")
                {
                    OperationRequest = enumOperationMail.GetMailsWithOperationFilter
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The arguments go in the order emailsFilter, searchFilter, an empty slot, then dateFilter
        /// last, which is not the order of this method's parameters.
        /// </summary>
        public Object GetMailsWithOperationSearch(string emailsFilter, string dateFilter, string searchFilter)
        {
            try
            {
                return new O365APIMail(_httpClient, _baseEndpointUri, _accessToken, "", "", emailsFilter, searchFilter, "", dateFilter)
                {
                    OperationRequest = enumOperationMail.GetMailsWithOperationSearch
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// id is passed as the fifth string argument, and every other slot stays empty.
        /// </summary>
        public object GetFolderMail(string id)
        {
            try
            {
                return new O365APIMail(_httpClient, _baseEndpointUri, _accessToken, "", "", "", "", id, "")
                {
                    OperationRequest = enumOperationMail.GetFolderMail
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same argument layout as GetMailsWithOperationSearch, but without a date filter.
        /// </summary>
        public Object GetMailsSearchWithOperationFilter(string emails, string searchFilter)
        {
            try
            {
                return new O365APIMail(_httpClient, _baseEndpointUri, _accessToken, "", "", emails, searchFilter, "", "")
                {
                    OperationRequest = enumOperationMail.GetMailsSearchWithOperationFilter
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// LinkPage is passed through as the second string argument without being parsed or checked
        /// here.
        /// </summary>
        public object GetlinkPage(string LinkPage)
        {
            try
            {
                return new O365APIMail(_httpClient, _baseEndpointUri, _accessToken, "", LinkPage, "", "", "", "")
                {
                    OperationRequest = enumOperationMail.GetlinkPage
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the constructor that takes only the client, endpoint and token, so no id, paging or
        /// filter value goes with the request.
        /// </summary>
        public Object GetContacts()
        {
            try
            {
                return new O365APIContact(_httpClient, _baseEndpointUri, _accessToken)
                {
                    OperationRequest = enumOperationContact.GetContacts
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// ContactId is the only value filled in, and every other slot is an empty string.
        /// </summary>
        public Object GetContact(string ContactId)
        {
            try
            {
                return new O365APIContact(_httpClient, _baseEndpointUri, _accessToken, "", ContactId, "", "", "")
                {
                    OperationRequest = enumOperationContact.GetContact
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// newContact must be a Contact. Null properties are left out, enums are written as their
        /// names, and both extended-property lists are kept out of the JSON.
        /// </summary>
        public Object CreateContact(Object newContact)
        {
            try
            {
                return new O365APIContact(_httpClient, _baseEndpointUri, _accessToken)
                {
                    OperationRequest = enumOperationContact.CreateContact,
                    ModifyRequest = delegate (HttpRequestMessage request)
                    {
                        var settings = new JsonSerializerSettings();
                        settings.NullValueHandling = NullValueHandling.Ignore;
                        settings.Converters.Add(new StringEnumConverter());
                        SerializerContractResolver resolver = new SerializerContractResolver();
                        resolver.IgnoreProperty(typeof(Contact), "SingleValueExtendedProperties");
                        resolver.IgnoreProperty(typeof(Contact), "MultiValueExtendedProperties");
                        settings.ContractResolver = resolver;
                        request.Content = new StringContent(JsonConvert.SerializeObject((Contact)newContact, settings));
                        request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                    }
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// updateContact must be a non-null Contact, because its Id is read while the operation
        /// object is built. The JSON rules are the same as in CreateContact.
        /// </summary>
        public Object UpdateContact(Object updateContact)
        {
            try
            {
                return new O365APIContact(_httpClient, _baseEndpointUri, _accessToken, "", ((Contact)updateContact).Id, "", "", "")
                {
                    OperationRequest = enumOperationContact.UpdateContact,
                    ModifyRequest = delegate (HttpRequestMessage request)
                    {
                        var settings = new JsonSerializerSettings();
                        settings.NullValueHandling = NullValueHandling.Ignore;
                        settings.Converters.Add(new StringEnumConverter());
                        SerializerContractResolver resolver = new SerializerContractResolver();
                        resolver.IgnoreProperty(typeof(Contact), "SingleValueExtendedProperties");
                        resolver.IgnoreProperty(typeof(Contact), "MultiValueExtendedProperties");
                        settings.ContractResolver = resolver;
                        request.Content = new StringContent(JsonConvert.SerializeObject((Contact)updateContact, settings));
                        request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                    }
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ContactId is the only value filled in, and the reply is read as a bool.
        /// </summary>
        public bool DeleteContact(string ContactId)
        {
            try
            {
                return new O365APIContact(_httpClient, _baseEndpointUri, _accessToken, "", ContactId, "", "", "")
                {
                    OperationRequest = enumOperationContact.DeleteContact
                }.processOperationReturn<bool>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes only filter and reads the reply as an int count of contacts.
        /// </summary>
        public int GetTotalContacts(string filter)
        {
            try
            {
                return new O365APIContact(_httpClient, _baseEndpointUri, _accessToken, "", "", "", "", filter)
                {
                    OperationRequest = enumOperationContact.GetTotalContacts
                }.processOperationReturn<int>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// pageSize and numberPage are passed as their decimal strings, ahead of filter.
        /// </summary>
        public Object GetContactsPerPage(int pageSize, int numberPage, string filter)
        {
            try
            {
                return new O365APIContact(_httpClient, _baseEndpointUri, _accessToken, "", "", pageSize.ToString(), numberPage.ToString(), filter)
                {
                    OperationRequest = enumOperationContact.GetContactsPerPage
                }.processOperationReturnObject();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
