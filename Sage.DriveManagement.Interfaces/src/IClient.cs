namespace Sage.DriveManagement.Interfaces
{
    /// <summary>
    /// The REST client of a cloud drive behind an IManagement: token renewal, folders, files and
    /// the account.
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
    }
}
