/*
 * Prepares file operations under the MyFiles capability. The constructor hands parent id, file
 * name, path and id to the base as named parameters. Assigning OperationRequest copies the method,
 * resource templates, return type and filtering flag from the operation's attribute.
 */
using System.Net.Http;
using Sage.O365Management.Properties;

namespace Sage.O365Management.Classes
{
    public class O365APIFile : O365APIOperations
    {
        #region Properties              

        /// <summary>
        /// Write-only; the assigned enum member must carry an OperationInfoAttribute or these
        /// getters fail.
        /// </summary>
        public enumOperationFile OperationRequest
        {
            set
            {
                _method = value.GetMethod();
                _resourceById = value.GetResourceById();
                _resourceByPath = value.GetResourceByPath();
                _returnType = value.GetReturnType();
                _filtering = value.GetFiltering();
            }
        }

        #endregion

        #region Constructor
        public O365APIFile(
            HttpClient client,
            string baseEndpointUri,
            string accessToken,
            string eTag = "",
            string parentId = "",
            string fileName = "",
            string filePath = "",
            string fileId = ""
            ) : base(
            client,
            baseEndpointUri,
            accessToken,
            eTag,
            newParam("parentId", parentId),
            newParam("fileName", fileName),
            newParam("filePath", filePath),
            newParam("fileId", fileId))
        {
            _capability = "MyFiles";

        }
        #endregion
    }
}
