/*
 * Runs one REST operation synchronously on behalf of derived operation classes. Those classes set
 * the HTTP method, resource templates and paging or filtering flags through protected fields,
 * while callers supply placeholder values in Args and an optional JSON body in Parameters.
 * processOperationReturn builds the request URI, adds the bearer token, optional If-Match header
 * and body, sends the request, maps error replies to exceptions and deserializes the reply into
 * the requested type. Without paging it follows each next-page link and merges the pages into one
 * result. processOperationReturnObject lets the result type be chosen at run time.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json; using System.Linq;
using System.Text; using Sage.DriveManagement.Interfaces; 
namespace Sage.O365Management.Classes
{
	public abstract class O365APIOperations
	{
		#region Declarations

		/// <summary>
		/// Created on first use only when a constructor received a null client; a supplied
		/// HttpClient is used as given.
		/// </summary>
		private System.Net.Http.HttpClient client { get { if (_client == null) { _client = new System.Net.Http.HttpClient(); } return _client; } } System.Net.Http.HttpClient _client;
		string _baseEndpointUri;
		string _accessToken;
        /// <summary>
        /// The HTTP verb name handed to HttpMethod when the request is built.
        /// </summary>
        protected string _method;
        protected bool _filtering = false;
        /// <summary>
        /// When true, top and skip arguments are appended as query options and next-page links are
        /// not followed. When false, every page is fetched and merged.
        /// </summary>
        protected bool _paging = false;
        /// <summary>
        /// URI template with {key} placeholders. The special value "{linkPage}" means the linkPage
        /// argument holds a complete URL to call directly.
        /// </summary>
        protected string _resourceById;
        protected string _resourceByPath;
        /// <summary>
        /// Type that processOperationReturnObject deserializes into; null means the call only
        /// reports success.
        /// </summary>
        protected System.Type _returnType;
        /// <summary>
        /// Sent as If-Match when not empty, so the server applies the change only while the item
        /// still carries this version tag.
        /// </summary>
        string _eTag;
		protected Dictionary<string, string> _args;
		protected System.Collections.Hashtable _parameters;
        protected string _capability;

        #endregion
        #region Properties

        public string BaseEndpoint { get { return _baseEndpointUri; } }
		public string AccessToken { get { return _accessToken; } }
		public string ETag { get { return _eTag; } set { _eTag = value; } }
		public Dictionary<string, string> Args { get { return _args; } set { _args = value; } }
        /// <summary>
        /// Created on first read; a non-empty table becomes the request body.
        /// </summary>
        public System.Collections.Hashtable Parameters { get { if (_parameters == null) { _parameters = new System.Collections.Hashtable(); } return _parameters; } }
        /// <summary>
        /// Called with the finished request just before it is sent, so it can add or replace
        /// headers or content.
        /// </summary>
        public System.Action<System.Net.Http.HttpRequestMessage> ModifyRequest { get; set; }
        public string Capability => this._capability;

        #endregion
        #region Constructors

        public O365APIOperations(System.Net.Http.HttpClient client, string baseEndpointUri, string accessToken)
		{
			_client = client;
			_baseEndpointUri = baseEndpointUri;
			_accessToken = accessToken;

			_args = new Dictionary<string, string>();
		}

        /// <summary>
        /// The args become placeholder values. Dictionary.Add throws ArgumentException on a
        /// duplicate key, so each key may appear only once.
        /// </summary>
        public O365APIOperations(System.Net.Http.HttpClient client, string baseEndpointUri, string accessToken, string eTag, params KeyValuePair<string, string>[] args)
        {
            _client = client;
			_baseEndpointUri = baseEndpointUri;
			_accessToken = accessToken;

			_args = new Dictionary<string, string>();
            foreach (var item in args)
            {
                _args.Add(item.Key, item.Value);
            }
            _eTag = eTag;
        }

        #endregion

        #region Public methods

        #region Process request

        public bool processOperation()
        {
            // Returns true on a success status; any failure surfaces as an exception, never as
            // false.
            return processOperationReturn<bool>();
        }

        public object processOperationReturnObject()
        {
            try
            {
                if (this._returnType == null)
                {
                    return processOperation();
                }
                else
                {
                    // The generic method is invoked by reflection because the type is known only
                    // at run time. Reflection wraps any exception in TargetInvocationException,
                    // which the catch below unwraps so callers see the original exception.
                    return this.GetType().GetMethod("processOperationReturn").MakeGenericMethod(new System.Type[] { this._returnType }).Invoke(this, null);
                }
            }
            catch (System.Exception ex)
            {
                if (ex is System.Reflection.TargetInvocationException && ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Makes Json.NET create the given concrete class wherever the target type is exactly the
        /// given interface, which it cannot instantiate itself. Writing serializes the value
        /// unchanged.
        /// </summary>
        private class InterfacesJsonConverter : JsonConverter
        {
            private System.Type _interfaceType;
            private System.Type _classType;

            public InterfacesJsonConverter(System.Type interfaceType, System.Type classType)
            {
                this._interfaceType = interfaceType;
                this._classType = classType;
            }

            public override bool CanConvert(System.Type objectType)
            {
                return objectType == _interfaceType;
            }

            public override object ReadJson(JsonReader reader, System.Type objectType,
                                            object existingValue, JsonSerializer serializer)
            {
                return serializer.Deserialize(reader, _classType);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                serializer.Serialize(writer, value);
            }
        }

        public T processOperationReturn<T>()
		{
            String newResourceId = "";
            bool specialEventsAction = false;

            JsonSerializerSettings jsonDetails = null;
            // Here int counts as a custom object, so Activator yields 0 for it. bool and byte[]
            // skip the serializer settings because they are returned before any JSON is read.
            bool isCustomObject = (typeof(T) != typeof(bool) && typeof(T) != typeof(byte[]));

            T model = default(T);
            if (isCustomObject)
            {
                // The accumulator needs a public parameterless constructor. Content models start
                // with an empty List<IItem> so each page's items can be appended to it.
                model = (T)System.Activator.CreateInstance(typeof(T));

                if (model is IContent)
                {
                    (model as IContent).Data = new List<IItem>();
                }

                jsonDetails = new JsonSerializerSettings()
                {
                    TypeNameHandling = TypeNameHandling.None
                };
                // Every IItem inside the reply is read as the Item class; content and event types
                // get the extra converters added below.
                jsonDetails.Converters.Add(new InterfacesJsonConverter(typeof(Sage.DriveManagement.Interfaces.IItem), typeof(Sage.O365Management.Classes.Item)));

                if (typeof(T) == typeof(Sage.O365Management.Classes.O365Content))
                {
                    jsonDetails.Converters.Add(new DriveManagement.JsonConverters.ItemInterfacesJsonConverter());
                }
                else if (typeof(T) == typeof(OData.Events) || typeof(T) == typeof(OData.Event))
                {
                    jsonDetails.Converters.Add(new Classes.APIOperations.JsonConverters.EdmDateConverter());
                }
            }

            do
            {
                // Applies only on the first pass; later passes take newResourceId from a next-page
                // link instead.
                if (_resourceById == "{linkPage}" && newResourceId.Length == 0)
                {
                    foreach (var arg in _args)
                    {
                        if (!string.IsNullOrEmpty(arg.Key) && !string.IsNullOrEmpty(arg.Value) && _resourceById.Contains(string.Format("{{{0}}}", arg.Key)))
                        {
                            newResourceId = _resourceById.Replace(string.Format("{{{0}}}", arg.Key), arg.Value);
                        }
                    }
                }

                string uriRequest = "";
                if (newResourceId.Length == 0)
                {
                    string resource = "";
                    // The path template is used only when it exists, a parentId argument is
                    // present and blank, and a folderId or fileId argument is present and blank.
                    // Each Any check runs before its indexer, so a missing key is never looked up.
                    // Every other case uses the id template.
                    if (!string.IsNullOrWhiteSpace(_resourceByPath) && (_args.Keys.Where(x => x == "parentId").Any() && string.IsNullOrWhiteSpace(_args["parentId"])) && ((_args.Keys.Where(x => x == "folderId").Any() && string.IsNullOrWhiteSpace(_args["folderId"])) || (_args.Keys.Where(x => x == "fileId").Any() && string.IsNullOrWhiteSpace(_args["fileId"]))))
                    {
                        resource = _resourceByPath;
                    }
                    else
                    {
                        resource = _resourceById;
                    }

                    // Account information is requested at the resource appended directly to the
                    // base address, with no drive prefix.
                    if (typeof(T) == typeof(Sage.DriveManagement.Interfaces.AccountInfo))
                    {
                        uriRequest = String.Concat(_baseEndpointUri, resource);
                    }
                    else
                    {
                        // Drive items go under /me/drive/items/. "root", in any letter case, lists
                        // the root's children, while mail, contact, calendar and event resources
                        // are used as their own path.
                        string templateUri = "/me/drive/items/{0}";
                        specialEventsAction = false;
                        if (String.Compare(resource, "root", true) == 0)
                        {
                            templateUri = String.Format("{0}/children", templateUri);
                        }
                        else if (resource.ToLower().Contains("/mailfolders") || resource.ToLower().Contains("/messages")
                            || resource.ToLower().Contains("/sendmail") || resource.ToLower().Contains("/contact")
                            || resource.ToLower().Contains("/calendar") || resource.ToLower().Contains("/event"))
                        {
                            templateUri = "{0}";

                            // Event resources are flagged so that an int result counts the
                            // returned events instead of parsing the body as a number.
                            if (resource.ToLower().Contains("/event"))
                            {
                                specialEventsAction = true;
                            }
                        }

                        // For example, resource "abc" with paging and top 10, skip 20 becomes
                        // "abc?$top={top}&$skip={skip}". The loop below turns it into
                        // "abc?$top=10&$skip=20" under /me/drive/items/.
                        resource = AddParamsOf(_paging, ref resource, "$top={top}&$skip={skip}", new string[] { "top", "skip" });
                        resource = AddParamsOf(_filtering, ref resource, "$filter={filter}", new string[] { "filter" });

                        // The resource is a format argument, so braces inside it are not parsed as
                        // format items and stay for the placeholder loop.
                        uriRequest = _baseEndpointUri + String.Format(templateUri, resource);

                        foreach (var arg in _args)
                        {
                            // A searchFilter placeholder is replaced even by an empty value so it
                            // does not stay in the URI. Any other argument with an empty value
                            // leaves its placeholder untouched.
                            if (uriRequest.Contains("searchFilter") && arg.Key.Contains("searchFilter") && string.IsNullOrEmpty(arg.Value))
                            {
                                uriRequest = uriRequest.Replace(string.Format("{{{0}}}", arg.Key), arg.Value);
                            }
                            else if (!string.IsNullOrEmpty(arg.Key) && !string.IsNullOrEmpty(arg.Value))
                            {
                                uriRequest = uriRequest.Replace(string.Format("{{{0}}}", arg.Key), arg.Value);
                            }
                        }
                    }
                }
                else
                {
                    // A next-page or linkPage URL is already complete, so it bypasses the
                    // templates. Clearing it ends the loop unless the reply names another page.
                    uriRequest = newResourceId;
                    newResourceId = "";
                }

                using (System.Net.Http.HttpRequestMessage request = new System.Net.Http.HttpRequestMessage(new System.Net.Http.HttpMethod(this._method), uriRequest))
                {
                    if (!string.IsNullOrEmpty(this._eTag))
                    {
                        request.Headers.Add("If-Match", _eTag);
                    }
                    request.Headers.Add("Authorization", "Bearer " + AccessToken);
                    if (_parameters != null && _parameters.Count > 0)
                    {
                        // Parameters are sent as a JSON object of their entries, unless a "Body"
                        // entry exists; in that case its string form is sent as the whole body.
                        string values = Newtonsoft.Json.JsonConvert.SerializeObject(this.Parameters);
                        if (this.Parameters.ContainsKey("Body"))
                        {
                            values = this.Parameters["Body"].ToString();
                        }
                        request.Content = new System.Net.Http.StringContent(values, Encoding.UTF8, "application/json");
                    }

                    if (ModifyRequest != null)
                    {
                        this.ModifyRequest(request);
                    }

                    using (var task = client.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseContentRead))
                    {
                        // Blocks the calling thread until the whole response has been read.
                        task.Wait();
                        var response = task.Result;
                        var taskResult = response.Content.ReadAsStringAsync();
                        taskResult.Wait();

                        // Only 200, 201, 202 and 204 count as success, and any other status
                        // becomes an exception built from the JSON error object. The code
                        // resource_already_exists is raised as ApplicationException, which keeps
                        // it distinct from the InvalidOperationException used for every other
                        // error. A reply lacking code and message falls back to the reason phrase.
                        if (response.StatusCode != System.Net.HttpStatusCode.OK
                            && response.StatusCode != System.Net.HttpStatusCode.NoContent
                            && response.StatusCode != System.Net.HttpStatusCode.Created 
                            && response.StatusCode != System.Net.HttpStatusCode.Accepted)
                        {
                            var objError = Newtonsoft.Json.Linq.JObject.Parse(taskResult.Result);
                            if (objError != null && objError["error"] != null && objError["error"]["code"] != null && objError["error"]["message"] != null)
                            {
                                if (objError["error"]["code"].ToString() == "resource_already_exists")
                                {
                                    throw new ApplicationException("resource_already_exists");
                                }
                                else
                                {
                                    throw new InvalidOperationException(objError["error"]["message"].ToString());
                                }
                            }
                            else
                            {
                                throw new InvalidOperationException("ERROR: " + response.ReasonPhrase);
                            }
                        }

                        if (typeof(T) == typeof(bool))
                        {
                            return (T)Convert.ChangeType(true, typeof(T));
                        }
                        else if (typeof(T) == typeof(int))
                        {
                            if (!specialEventsAction)
                            {
                                // For ordinary resources the body text itself must be a number, or
                                // ChangeType throws.
                                return (T)Convert.ChangeType(response.Content.ReadAsStringAsync().Result, typeof(T));
                            }
                            else
                            {
                                return (T)Convert.ChangeType(JsonConvert.DeserializeObject<OData.Events>(response.Content.ReadAsStringAsync().Result, jsonDetails).Data.Count, typeof(T));
                            }
                        }
                        else if (typeof(T) == typeof(byte[]))
                        {
                            var task2 = response.Content.ReadAsByteArrayAsync();
                            task2.Wait();
                            return (T)Convert.ChangeType(task2.Result, typeof(T));
                        }

                        string odataNextLink = "";
                        Newtonsoft.Json.Linq.JObject objReturn = null;
                        // With paging off, any @odata.nextLink in the reply becomes the next URI,
                        // so the loop fetches every page. With paging on, the caller's top and
                        // skip select a single page.
                        if (!_paging)
                        {
                            objReturn = Newtonsoft.Json.Linq.JObject.Parse(taskResult.Result);
                            if (objReturn["@odata.nextLink"] != null)
                            {
                                odataNextLink = objReturn["@odata.nextLink"].ToString();
                            }
                            if (odataNextLink.Length > 0)
                            {
                                newResourceId = odataNextLink;
                            }
                        }

                        // Each page is deserialized with the settings built before the loop, so
                        // interface members get concrete classes.
                        T partialModel = JsonConvert.DeserializeObject<T>(taskResult.Result, jsonDetails);
                        // IContent pages append their items to the accumulated list. Types
                        // implementing the generic OData IContent receive each page through their
                        // own AddRange. Any other type is replaced, so the last page wins.
                        if (partialModel != null && partialModel is IContent)
                        {
                            // A page with no items adds nothing and is skipped.
                            if (model != null && model is IContent && (model as IContent).Data != null && ((partialModel as IContent).Data).Count() > 0)
                            {
                                ((model as IContent).Data as List<IItem>).AddRange((partialModel as IContent).Data as List<IItem>);
                            }
                        }
                        else if (typeof(T).GetInterfaces().Where(i => i.IsGenericType).Any(i => i.GetGenericTypeDefinition() == typeof(Sage.O365Management.Objects.OData.IContent<>)))
                        {
                            if (model != null && partialModel != null)
                            {
                                model.GetType().GetMethod("AddRange").Invoke(model, new object[] { partialModel });
                            }
                        }
                        else
                        {
                            model = partialModel;
                        }
                    }
                }
            } while (newResourceId.Length > 0);

            return model;
        }

        private string AddParamsOf(bool apply, ref string resource, string template, params string[] paramsKeysComposed)
        {
            // Appends the template only when apply is true and at least one named key has a
            // non-empty value. It joins with '&' if the resource already has a query and with '?'
            // otherwise; for example, a filter on "abc?x=1" gives "abc?x=1&$filter={filter}".
            if (apply && _args.Where(x => paramsKeysComposed.Where(y => y == x.Key).Any() && !string.IsNullOrEmpty(x.Value)).Any())
            {
                if (resource.Contains('?'))
                {
                    resource = resource + string.Format("&{0}", template);
                }
                else
                {
                    resource = resource + string.Format("?{0}", template);
                }
            }

            return resource;
        }

        /// <summary>
        /// Builds one argument pair for the params constructor. The value defaults to null, which
        /// the URI loop treats as absent.
        /// </summary>
        public static KeyValuePair<string, string> newParam(string key, string value = null)
        {
            return new KeyValuePair<string, string>(key, value);
        }


        #endregion

        #endregion
    }
}
