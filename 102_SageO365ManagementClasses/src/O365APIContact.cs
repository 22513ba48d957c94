/*
 * Prepares contact operations. Either constructor forwards the connection details to the shared
 * base, and the longer one also wraps contact id, top, skip and filter as named parameters.
 * Assigning OperationRequest loads the operation's attribute metadata into inherited fields.
 */
using System.Net.Http;
using Sage.O365Management.Properties;

namespace Sage.O365Management.Classes
{
    public class O365APIContact : O365APIOperations
    {
        #region Propierties    

        public enumOperationContact OperationRequest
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
        /// A call with only these three arguments binds here, not to the overload below, because C#
        /// prefers the candidate that needs no default values filled in.
        /// </summary>
        public O365APIContact(
            HttpClient client,
            string baseEndpointUri,
            string accessToken
            ) : base(
             client,
             baseEndpointUri,
            accessToken)
        {
            _capability = "Contacts";

        }
        /// <summary>
        /// Every optional value defaults to an empty string and is still wrapped by newParam under
        /// its key.
        /// </summary>
        public O365APIContact(
            HttpClient client,
            string baseEndpointUri,
            string accessToken,
            string eTag = "",
            string contactId = "",
            string top = "",
            string skip = "",
            string filter = ""
            ) : base(
             client,
             baseEndpointUri,
            accessToken,
            eTag,
            newParam("contactId", contactId),
            newParam("top", top),
            newParam("skip", skip),
            newParam("filter", filter)
         )
        {
            _capability = "Contacts";

        }
        #endregion
    }
}
