namespace Sage.O365Management.Classes
{
    /// <summary>
    /// The first path addresses the item by id and the second by path through getByPath('...').
    /// Both paths of CreateOrUpdateFile pass nameConflict=overwrite, so an existing file with that
    /// name is replaced rather than kept.
    /// </summary>
    public enum enumOperationFile
    {
        /// <summary>
        /// Creates a file with the specified name.
        /// </summary>
        [OperationInfo("PUT", "/{parentId}/children/{fileName}/content?nameConflict=overwrite", "/getByPath('{filePath}')/content?nameConflict=overwrite", typeof(bool), false, false)]
        CreateOrUpdateFile,

        /// <summary>
        /// Access the contents of a file.
        /// </summary>
        [OperationInfo("GET", "/{fileId}/content", "/getByPath('{filePath}')/content", typeof(byte[]), false, false)]
        DownloadFile,

        /// <summary>
        /// Access the contents of a file metadata properties.
        /// </summary>
        [OperationInfo("GET", "/{fileId}", "/getByPath('{filePath}')", typeof(Item), false, false)]
        GetFileProperties,

        /// <summary>
        /// Update item's metadata.
        /// </summary>
        [OperationInfo("PATCH", "/{fileId}", "/getByPath('{filePath}')", typeof(bool), false, false)]
        UpdateFileProperties,

        /// <summary>
        /// Asynchronously creates a copy of a driveItem (including any children), 
        /// under a new parent item or with a new name, or both.
        /// </summary>
        [OperationInfo("POST", "/{fileId}/copy", "/getByPath('{filePath}')/copy", typeof(bool), false, false)]
        CopyFile,

        /// <summary>
        /// Remove a file or folder.
        /// </summary>
        [OperationInfo("DELETE", "/{fileId}", "/getByPath('{filePath}')", typeof(bool), false, false)]
        DeleteFile
    }
}
