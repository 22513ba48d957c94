/*
 * Prepares folder operations under the MyFiles capability, the same string the file class uses.
 * The constructor wraps parent id, folder name, path and id as named parameters for the base.
 * Assigning OperationRequest loads all six operation settings from the enum member's attribute.
 */
using System.Net.Http;
using Sage.O365Management.Properties;

namespace Sage.O365Management.Classes
{
    /// <summary>
    /// https://dev.onedrive.com/drives/folders.htm
    /// </summary>
    public class O365APIFolder : O365APIOperations
    {
        #region Properties       

        /// <summary>
        /// Write-only, so the chosen operation cannot be read back; the assigned member needs an
        /// OperationInfoAttribute.
        /// </summary>
        public enumOperationFolder OperationRequest
        {
            set
            {
                _method = value.GetMethod();
                _resourceById = value.GetResourceById();
                _resourceByPath = value.GetResourceByPath();
                _returnType = value.GetReturnType();
                _filtering = value.GetFiltering();
                _paging = value.GetPaging();
            }
        }

        #endregion

        #region Constructor                 
       
        /// <summary>
        /// Arguments left out arrive as empty strings.
        /// </summary>
        public O365APIFolder(
            HttpClient client,
            string baseEndpointUri,
            string accessToken,
            string eTag = "",
            string parentId = "",
            string folderName = "",
            string folderPath = "",
            string folderId = ""
            ) : base(
            client,
            baseEndpointUri,
            accessToken,
            eTag,
            newParam("parentId", parentId),
            newParam("folderName", folderName),
            newParam("folderPath", folderPath),
            newParam("folderId", folderId))
        {
            _capability = "MyFiles";

        }
        #endregion
    }
}
