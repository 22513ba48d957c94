namespace Sage.O365Management.Classes
{
    /// <summary>
    /// The first path addresses the folder by id and the second by path through getByPath('...').
    /// ListFolderPropertiesGeneral is the exception: its first path is "root" without a leading
    /// slash, its second is empty, and it takes no id. Listings expect O365Content, single folders
    /// Item, and changes bool.
    /// </summary>
    public enum enumOperationFolder
    {
        /// <summary>
        /// Creates a folder with the specified name.
        /// </summary>
        [OperationInfo("PUT", "/{parentId}/children/{folderName}", "/getByPath('{folderPath}')", typeof(Item), false, false)]
        CreateFolder,

        /// <summary>
        /// Access the contents of a folder metadata properties. 
        /// </summary>
        [OperationInfo("GET", "/{folderId}", "/getByPath('{folderPath}')", typeof(Item), false, false)]
        GetFolderProperties,

        /// <summary>
        /// Access the contents of a root folder 
        /// </summary>
        [OperationInfo("GET", "root", "", typeof(O365Content), false, true)]
        ListFolderPropertiesGeneral,

        /// <summary>
        /// Access the contents of a folder 
        /// </summary>
        [OperationInfo("GET", "/{folderId}/children", "/getByPath('{folderPath}')/children", typeof(O365Content), false, true)]
        ListFolderProperties,

        /// <summary>
        /// Update item's metadata.
        /// </summary>
        [OperationInfo("PATCH", "/{folderId}", "/getByPath('{folderPath}')", typeof(bool), false, false)]
        UpdateFolderProperties,

        /// <summary>
        /// Asynchronously creates a copy of a driveItem (including any children), 
        /// under a new parent item or with a new name, or both.
        /// </summary>
        [OperationInfo("POST", "/{folderId}/copy", "/getByPath('{folderPath}')/copy", typeof(bool), false, false)]
        CopyFolder,

        /// <summary>
        /// Remove a file or folder.
        /// </summary>
        [OperationInfo("DELETE", "/{folderId}", "/getByPath('{folderPath}')", typeof(bool), false, false)]
        DeleteFolder
    }
}
