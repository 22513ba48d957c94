/*
 * Wraps Microsoft Graph drive calls around one RestSharp client whose base address is fixed in the
 * constructor, and every request sends the caller's access token as a Bearer header. GetContent is
 * the single read path: it lists a folder's children across pages, fetches one item, or resolves
 * where a file body can be read. GetItem narrows that read to one item. RenameItem and DeleteItem
 * first call GetItem to skip missing items and pick up the eTag, then send their own PATCH or
 * DELETE. A non-success status becomes an InvalidOperationException carrying the service's error
 * message.
 */
using System;
using Newtonsoft.Json;
using RestSharp;
using Sage.DriveManagement.Interfaces;
using Sage.DriveManagement.JsonConverters;
using Sage.DriveManagement;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Net;

namespace Sage.OneDriveManagement
{
    /// <summary>
    /// Implementation base to work with de API of OneDrive
    /// </summary>
    public abstract class OneDriveClientBase
    {
        /// <summary>
        /// Created once per instance and shared by every request, so each resource path below is
        /// relative to its base address.
        /// </summary>
        private readonly RestClient _restClient;

        /// <summary>
        /// Client to work with the API of the OneDrive
        /// </summary>
        public RestClient RestClient
        {
            get { return _restClient; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OneDriveClientBase()
        {

            // Configure client for Microsoft Graph
            _restClient = new RestClient("https://graph.microsoft.com/v1.0/");
        }
        #region X General
        /// <summary>
        /// Obtains folders and files contained in rootId, through a token, where we have to indicate the rootId
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="rootId"></param>
        /// <returns></returns>
        public IContent GetContent(string accessToken, string rootId = "root", bool childrens = true, bool iscontent=false)
        {

            try
            {
                string skipToken = "";
                IContent content = null;
                // A null, empty or blank id falls back to "root", so GetContent(token, "") lists
                // the top level of the drive.
                if (string.IsNullOrWhiteSpace(rootId))
                {
                    rootId = "root";
                }
                // The {0} placeholder is filled with the id only after the suffix is chosen, e.g.
                // id "A1" with childrens true gives "/me/drive/items/A1/children".
                string ResourceRequest = "/me/drive/items/{0}";
                if(childrens)
                {
                    ResourceRequest = string.Format("{0}{1}", ResourceRequest, "/children");
                }
                else
                {
                    // iscontent only counts when childrens is false; with both false the request
                    // targets the item itself.
                    if (iscontent)
                    {
                        ResourceRequest = string.Format("{0}{1}", ResourceRequest, "/content");
                    }
                }
                string Resource = string.Format(ResourceRequest, rootId);
                // Each pass fetches one page, and the loop repeats only while the last page left a
                // skip token; the content path never sets one, so it runs once.
                do
                {
                    RestRequest restRequest = new RestRequest(Resource);
                    restRequest.Method = Method.GET;
                    restRequest.RequestFormat = DataFormat.Json;

                    restRequest.AddHeader("Authorization", string.Format("Bearer {0}", accessToken));
                    // The token is cleared right after being attached so that a page without a
                    // next link ends the loop.
                    if (skipToken.Length > 0)
                    {
                        restRequest.AddParameter("$skiptoken", skipToken);
                        skipToken = "";
                    }

                    IRestResponse restResponse = RestClient.Execute(restRequest);

                    if (restResponse.StatusCode != HttpStatusCode.OK)
                    {
                        // When the JSON error body has error.message, that text is thrown;
                        // otherwise the raw body is. A body that is not JSON makes the parse
                        // itself throw.
                        JObject jsonObject = JObject.Parse(restResponse.Content);

                        throw new InvalidOperationException((jsonObject["error"] is JObject && jsonObject["error"]["message"] != null) ? jsonObject["error"]["message"].ToString() : restResponse.Content);
                    }
                    if (iscontent == false)
                    {
                        string odatanextlink = "";
                        JObject jsonObject = null;
                        Uri link = null;
                        IContent actualContent;
                        try
                        {
                            jsonObject = JObject.Parse(restResponse.Content);

                            JToken tok;
                            // If a page carries "@odata.nextLink" such as
                            // "...children?$skiptoken=abc", only the "$skiptoken" value "abc" is
                            // kept, and it is re-sent on the next pass against the same resource.
                            if (jsonObject.TryGetValue("@odata.nextLink", out tok))
                            {
                                odatanextlink = tok.ToString();
                            }
                            if (odatanextlink.Length > 0)
                            {
                                link = new Uri(odatanextlink);
                                skipToken = HttpUtility.ParseQueryString(link.Query).Get("$skiptoken");
                            }
                        }
                        catch
                        {

                        }
                        finally
                        {
                            jsonObject = null;
                            link = null;
                        }
                        // The accumulator is created on the first page only, so later pages append
                        // to the same list.
                        if (content == null)
                        {
                            content = new OneDriveContent();
                            content.Data = new List<IItem>();
                        }
                        actualContent = null;
                        actualContent = JsonConvert.DeserializeObject<OneDriveContent>(restResponse.Content, new ContentInterfacesJsonConverter());
                        // A page that deserializes to nothing or has no Data is skipped and leaves
                        // the collected items untouched.
                        if (content != null && content.Data != null && actualContent != null && actualContent.Data != null)
                        {
                            (content.Data as List<IItem>).AddRange(actualContent.Data as List<IItem>);
                        }
                    }
                    else
                    {
                        // For content requests the result is one item of type "content": its Id is
                        // the requested id and its Link is where the file body can be read.
                        content = new OneDriveContent();
                        content.Data = new List<IItem>();
                        Item item = new Item();
                        try
                        {
                            // First() throws when there is no Content-Location header, and the
                            // catch then uses the response URI instead.
                            item.Link = restResponse.Headers.Where(x => x.Name == "Content-Location").First().Value.ToString();
                        }
                        catch
                        {
                            item.Link = restResponse.ResponseUri.AbsoluteUri;
                        }
                        item.Id = rootId;
                        item.Type = "content";
                        (content.Data as List<IItem>).Add(item);
                    }
                } while (skipToken.Length > 0);
                return content;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
        #region X Common
        /// <summary>
        /// Reads one item by id through GetContent with neither children nor content and returns
        /// the first entry or null; an error status from the service is thrown, not turned into
        /// null.
        /// </summary>
        public object GetItem(string accessToken, string folderId)
        {
            try
            {
                IContent content = GetContent(accessToken, folderId, false, false);
                if (content.Data != null)
                {

                    IItem item = content.Data.FirstOrDefault();
                    return item;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw e;
            }

        }

       
        protected bool RenameItem(string accessToken, object item, string NewName)
        {
            
            // The item argument must be the item's id as a string; any other type fails this cast.
            string itemId = (string)item;
            DriveManagement.Interfaces.IItem oldItem = GetItem(accessToken, itemId) as DriveManagement.Interfaces.IItem;
            // False comes back only when GetItem yields null; an item the service reports as
            // missing with an error status surfaces as an exception from GetItem instead.
            if(oldItem != null)
            {
                RestRequest restRequest = new RestRequest(string.Format("/me/drive/items/{0}", itemId));
                restRequest.Method = Method.PATCH;
                restRequest.RequestFormat = DataFormat.Json;
                restRequest.AddHeader("Authorization", string.Format("Bearer {0}", accessToken));
                // With the eTag sent, the service applies the change only if the item is still the
                // version just read.
                if(!string.IsNullOrEmpty(oldItem.eTag))
                {
                    restRequest.AddHeader("If-Match", oldItem.eTag);
                }
                // The body holds only the new name, and the request succeeds only on status 200.
                restRequest.AddBody(new { name = NewName });

                IRestResponse restResponse = RestClient.Execute(restRequest);

                if (restResponse.StatusCode != HttpStatusCode.OK)
                {
                    JObject jsonObject = JObject.Parse(restResponse.Content);

                    throw new InvalidOperationException((jsonObject["error"] is JObject && jsonObject["error"]["message"] != null) ? jsonObject["error"]["message"].ToString() : restResponse.Content);
                }
                return true;
            }
            else
            {
                return false;
            }
            
        }
        /// <summary>
        /// Delete an item
        /// </summary>
        /// <param name="accessToken">Access token</param>
        /// <param name="item">Id of the item</param>
        /// <returns></returns>
        protected bool DeleteItem(string accessToken, object item)
        {

            // Same preconditions as RenameItem: a string id, looked up first to check it exists
            // and to get its eTag.
            string itemId = (string)item;
            DriveManagement.Interfaces.IItem oldItem = GetItem(accessToken, itemId) as DriveManagement.Interfaces.IItem;
            if (oldItem != null)
            {
                RestRequest restRequest = new RestRequest(string.Format("/me/drive/items/{0}", itemId));
                restRequest.Method = Method.DELETE;
                restRequest.RequestFormat = DataFormat.Json;
                restRequest.AddHeader("Authorization", string.Format("Bearer {0}", accessToken));
                if (!string.IsNullOrEmpty(oldItem.eTag))
                {
                    restRequest.AddHeader("If-Match", oldItem.eTag);
                }
                IRestResponse restResponse = RestClient.Execute(restRequest);

                // Both 200 and 204 (no content) count as a successful delete, while rename accepts
                // 200 only.
                if (restResponse.StatusCode != HttpStatusCode.OK && restResponse.StatusCode != HttpStatusCode.NoContent)
                {
                    JObject jsonObject = JObject.Parse(restResponse.Content);
                    throw new InvalidOperationException((jsonObject["error"] is JObject && jsonObject["error"]["message"] != null) ? jsonObject["error"]["message"].ToString() : restResponse.Content);
                }

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
