namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The REST client of a cloud drive behind an IManagement: token renewal, folders, files and
    /// the account, and the calendar, mail and contact operations of the O365 client.
    /// </summary>
    public interface IClient
    {
        void RenewToken(string ClientId, string RefreshToken);

        IItem AddNewFolder(string folderName, string folderDescription, string parentFolderId = "root");

        IContent GetContent(string rootId = "root", bool childrens = true, bool iscontent = false);

        object GetFolderId(string folderName, string rootId = "root");

        bool DeleteFolder(object item);

        bool RenameFolder(object item, string NewFolderName);

        bool DeleteFile(object item);

        void UploadFile(string folderId, string fileName, byte[] fileBuffer);

        object GetFileId(string folderId, string fileName);

        string GetFileLink(string folderName, string fileName);

        int ExistsFileNameInFolder(string fileName, string folderName);

        string GetAllFoldersName(string parentFolderName);

        bool RenameFile(object item, string NewFileName);

        void OpenDocument(string folderName, string fileTitle);

        bool DownloadFile(string FolderName, string FileName, string DestinationPath);

        object GetAccountInfo();

        string GetRootLink();

        System.Windows.Forms.WebBrowser CreateWebBrowserApp(AppTypes appType);

        object GetEvents(string idcalendar);

        object GetEvent(string eventId);

        object CreateEvent(object newEvent, string idcalendar);

        object UpdateEvent(object updateEvent);

        bool DeleteEvent(string eventId);

        object GetCalendars();

        object GetCalendar(string idcalendar);

        object CreateCalendar(string nameCalendar);

        object UpdateCalendar(string idcalendar, string nameCalendar);

        bool DeleteCalendar(string idcalendar);

        bool SendMail(object message);

        object GetMailsWithOperationFilter(string emailsFilter);

        object GetMailsWithOperationSearch(string emailsFilter, string dateFilter, string searchFilter);

        object GetFolderMail(string id);

        object GetMailsSearchWithOperationFilter(string emails, string searchFilter);

        object GetlinkPage(string LinkPage);

        object GetContacts();

        object GetContact(string contactId);

        object CreateContact(object newContact);

        object UpdateContact(object updateContact);

        bool DeleteContact(string contactId);

        object GetEventsPerPage(string idcalendar, int pageSize, int numberPage, string filter);

        int GetTotalEvents(string idcalendar, string filter);

        object GetCalendarsPerPage(int pageSize, int numberPage, string filter);

        int GetTotalCalendars(string filter);

        object GetContactsPerPage(int pageSize, int numberPage, string filter);

        int GetTotalContacts(string filter);
    }
}
