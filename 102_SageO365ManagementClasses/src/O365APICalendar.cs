/*
 * Prepares calendar operations on the shared operations base. The constructor passes the client,
 * endpoint, token, eTag and named calendar parameters up to the base. Assigning OperationRequest
 * copies the chosen operation's attribute metadata into inherited request fields.
 */
using System.Net.Http;
using Sage.O365Management.Properties;

namespace Sage.O365Management.Classes
{
    public class O365APICalendar : O365APIOperations
    {
        #region Propierties    
        /// <summary>
        /// Write-only; every enum member assigned here must carry an OperationInfoAttribute, since
        /// each getter reads a property of the attribute it finds.
        /// </summary>
        public enumOperationCalendar OperationRequest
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

        public O365APICalendar(
            HttpClient client,
            string baseEndpointUri,
            string accessToken,
            string eTag = "",
            string eventId = "",
            string calendarId = "",
            string top = "",
            string skip = "",
            string filter = ""
            ) : base(
             client,
             baseEndpointUri,
            accessToken,
            eTag,
            newParam("eventId", eventId),
            newParam("calendarId", calendarId),
            newParam("top", top),
            newParam("skip", skip),
            newParam("filter", filter)
            )
        {
            // Runs after the base constructor, so the base constructor sees this field unset.
            _capability = "Calendar";

        }
        #endregion
    }
}
