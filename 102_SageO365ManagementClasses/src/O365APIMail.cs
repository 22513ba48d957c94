/*
 * Prepares mail operations. The short constructor passes only connection details to the base,
 * while the long one also wraps page link, email, search and date filters and an id as named
 * parameters. Assigning OperationRequest copies the enum member's attribute metadata into
 * inherited request fields.
 */
using System.Net.Http;
using Sage.O365Management.Properties;

namespace Sage.O365Management.Classes
{
    public class O365APIMail : O365APIOperations
    {
        #region Propierties    

        /// <summary>
        /// Write-only; each assigned enum member needs an OperationInfoAttribute for the getters to
        /// succeed.
        /// </summary>
        public enumOperationMail OperationRequest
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
        /// Constructor of Mail object
        /// </summary>
        public O365APIMail(
            HttpClient client,
            string baseEndpointUri,
            string accessToken
            ) : base(
             client,
             baseEndpointUri,
            accessToken)
        {
            // Set after the base constructor has run, so the base constructor sees no capability.
            _capability = "Mail";

        }

        /// <summary>
        /// Constructor of Mail object with parameters
        /// </summary>
        public O365APIMail(
            HttpClient client,
            string baseEndpointUri,
            string accessToken,
            string eTag,
            string linkpage,
            string emailsFilter,
            string searchFilter,
            string id,
            string dateFilter
            ) : base(
            client,
            baseEndpointUri,
            accessToken,
            eTag,
            newParam("linkPage", linkpage),
            newParam("emailsFilter", emailsFilter),
            newParam("searchFilter", searchFilter),
            newParam("id", id),
            newParam("dateFilter", dateFilter)
        )
        {
            // This overload has no defaults, so callers supply all nine arguments; the parameter
            // linkpage is passed under the key spelled linkPage.
            _capability = "Mail";

        }

        #endregion
    }
}
