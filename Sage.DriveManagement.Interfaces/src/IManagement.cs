namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The COM-facing manager of a cloud drive: sign-in state and operations by folder path and
    /// name.
    /// </summary>
    public interface IManagement
    {
        string ClientId { get; set; }

        string RefreshToken { get; set; }

        bool Login(string userEmail = "");

        object NewFolder(string folderName, string folderDescription = "");

        bool UploadFile(string folderId, string filePath, string fileName = "");

        object GetFolderId(string folderPath);

        object GetFileId(string folderId, string fileName);

        string GetFileLink(string folderName, string fileName);

        int ExistsFileNameInFolder(string fileName, string folderName);

        void OpenDocument(string folderName, string fileTitle);

        bool DownloadFile(string FolderName, string FileName, string DestinationPath);

        IContent GetStructure(string ParentFolder);

        bool DeleteFile(object item);

        bool DeleteFolder(object item);

        bool RenameFolder(object item, string NewFolderName);

        bool RenameFile(object item, string NewFileName);

        bool DeleteCookies(string CookieToDelete);

        string GetRootLink();

        string ServiceResourceIdsJson { get; set; }

        object CreateWebBrowserApp(AppTypes appType);

        object GetAccountInfo();

        object GetCalendars();

        object GetEvent(string eventid);

        object CreateEvent(object newEvent, string idcalendar = "");

        // Members that 108's office consumer and calendar classes reach through the interface.
        object[] ServiceResourceIds { get; set; }

        string MessageError { get; set; }

        bool Logout();

        object GetEvents(string idcalendar = "");

        bool DeleteEvent(string eventId);

        object GetCalendar(string idcalendar = "");

        object CreateCalendar(string nameCalendar);

        bool DeleteCalendar(string idcalendar);
    }
}
