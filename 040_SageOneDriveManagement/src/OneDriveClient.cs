/*
 * Wraps a personal OneDrive account behind the IClient interface by sending Microsoft Graph drive
 * requests with a bearer token held in the instance. RenewToken must succeed first, because it
 * exchanges a refresh token at the Microsoft identity token endpoint and stores the access token
 * that every later request sends. Folder paths are resolved to ids by GetFolderId, one
 * backslash-separated segment at a time. File lookups, uploads, links and downloads then search
 * the children that the inherited GetContent returns for that id, matching by name. Lookup methods
 * carry CacheRegion attributes and mutating methods carry CacheRegionDelete with the same region
 * names, "FoldersOD" or "FilesOD".
 */
namespace Sage.OneDriveManagement
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using RestSharp;
    using Sage.DriveManagement;
    using Sage.DriveManagement.Interfaces;
    using Sage.DriveManagement.JsonConverters;
    using CallaBex.Repository.Aspects.Cache;
    using CallaBex.Repository.Aspects.Trace;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Text;
    using System.Windows.Forms;
    /// <summary>
    /// Define métodos para operar con OneDrive personal
    /// </summary>
    [Trace]
    [System.Runtime.InteropServices.ComVisible( false )]
    public class OneDriveClient : OneDriveClientBase, IClient
    {
        #region Fields
        /// <summary>
        /// Set only by RenewToken and null until it first succeeds. It is sent as "Bearer {token}"
        /// in the requests built here and passed to the inherited GetContent, DeleteItem and
        /// RenameItem.
        /// </summary>
        private string _accessToken;

        /// <summary>
        /// Establece o devuelve los scopes por defecto a utilizar en la obtencion del token.
        /// </summary>
        public static string[] DefaultScopes
        {
            get
            {
                // A new array is built on every read, so callers cannot change the shared
                // defaults. RenewToken joins the values with spaces into "offline_access
                // files.readwrite.all user.read".
                return new string[] { "offline_access", "files.readwrite.all", "user.read" };
            }
        }

        // Urls
        /// <summary>
        /// Redirección de autenticación OAuth
        /// </summary>
        public static string AuthenticationRedirectUrl = "https://login.microsoftonline.com/common/oauth2/nativeclient";

        /// <summary>
        /// Recupera token de acceso
        /// </summary>
        public static string AccessTokenUri = "https://login.microsoftonline.com/common/oauth2/v2.0/token";
        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new OneDrive Client
        /// </summary>
        public OneDriveClient()
        {
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Creates an http client
        /// </summary>
        /// <param name="bearerToken"></param>
        /// <returns></returns>
        protected HttpClient CreateHttpClient( string bearerToken = null )
        {
            // Returns a new client with a default handler, and the caller owns and disposes it.
            // PostToTokenEndPoint does this with a using block.
            return new HttpClient( new HttpClientHandler() );
        }

        /// <summary>
        /// Requests an access token from the token endpoint
        /// </summary>
        /// <param name="queryBuilder"></param>
        /// <returns></returns>
        protected string PostToTokenEndPoint( QueryStringBuilder queryBuilder )
        {
            // On success this receives the access_token value, and every non-success response
            // throws, so a completed call does not return the empty default.
            string strResponse = string.Empty;
            // The three using blocks dispose the request, content and client only after the
            // response body has been read below.
            using( var httpClient = CreateHttpClient() )
            using( var content = new StringContent( queryBuilder.ToString(), Encoding.UTF8, "application/x-www-form-urlencoded" ) )
            using( var request = new HttpRequestMessage( HttpMethod.Post, AccessTokenUri ) )
            {
                // The form built by queryBuilder is posted as application/x-www-form-urlencoded
                // UTF-8 to AccessTokenUri.
                request.Content = content;
                var response = httpClient.SendAsync( request );
                // The call blocks synchronously, so a transport failure surfaces from Wait as an
                // AggregateException rather than the inner exception.
                response.Wait();

                var responseMessage = response.Result;

                var result = responseMessage.Content.ReadAsStringAsync();
                // The body is read for both outcomes because the success path and the error path
                // both parse it as JSON.
                result.Wait();

                // Only access_token is taken from the token response, and any other fields it
                // carries are not kept by this class.
                if( responseMessage.IsSuccessStatusCode )
                    strResponse = JObject.Parse( result.Result )[ "access_token" ].ToString();
                else
                {
                    // A non-JSON error body makes JObject.Parse throw a JsonReaderException before
                    // any error code is checked.
                    JObject json = JObject.Parse( result.Result );

                    // Si el error es 'resource_already_exists' devolvemos una excepción del tipo adecuado para poder tratarlo en las invocaciones
                    if( json[ "error" ].ToString() == "resource_already_exists" )
                        throw new ApplicationException( "resource_already_exists" );
                    // invalid_grant is the OAuth error for a refresh token that can no longer be
                    // used, so it becomes a message asking the user to enter credentials again.
                    if( json[ "error" ].ToString() == "invalid_grant" )
                        throw new ApplicationException( "No tiene acceso a su cuenta de OneDrive personal. Vuelva a introducir credenciales." );

                    // Any other error code is raised as InvalidOperationException with the
                    // error_description read from inside the "error" element.
                    throw new InvalidOperationException( json[ "error" ][ "error_description" ].ToString() );
                }
            }
            return strResponse;
        }
        #endregion

        #region Public Methods

        #region Login Access

        /// <summary>
        /// Performs an OAuth 2.0 refresh_token grant for the given client id and stores the
        /// resulting access token for all later calls. Any failure propagates to the caller.
        /// </summary>
        public void RenewToken( string ClientId, string RefreshToken)
        {
            try
            {
                var parameters = new QueryStringBuilder();
                parameters.Add( "client_id", ClientId );
                parameters.Add( "scope", DefaultScopes.Aggregate( ( x, y ) => x + " " + y ) );
                parameters.Add( "refresh_token", RefreshToken );
                parameters.Add( "redirect_uri", AuthenticationRedirectUrl );
                parameters.Add( "grant_type", "refresh_token" );
                // _accessToken is replaced only when the post succeeds, so a failed renewal leaves
                // the previous token, or null, in place.
                _accessToken = PostToTokenEndPoint( parameters );
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        #endregion

        #region Folders

        /// <summary>
        /// Creates a folder under parentFolderId with a POST to its children collection and returns
        /// the created item deserialized as Item. It carries CacheRegionDelete for "FoldersOD", the
        /// region used by GetFolderId and GetAllFoldersName.
        /// </summary>
        [CacheRegionDelete( RegionName = "FoldersOD" )]
        public IItem AddNewFolder( string folderName, string folderDescription, string parentFolderId = "root" )
        {
            try
            {
                // Null, empty or whitespace parents all become "root", so AddNewFolder("Docs", "",
                // " ") creates Docs at the drive root.
                if( string.IsNullOrWhiteSpace( parentFolderId ) )
                    parentFolderId = "root";

                // Creamos una nueva carpeta
                var request = new RestRequest( string.Format( "/me/drive/items/{0}/children", parentFolderId ) );
                request.Method = Method.POST;
                request.RequestFormat = DataFormat.Json;
                request.AddHeader( "Authorization", string.Format( "Bearer {0}", _accessToken ) );
                // The empty folder facet is what makes the new item a folder rather than a file in
                // the drive API, and folderDescription is not sent.
                request.AddBody( new
                {
                    name = folderName,
                    folder = new { childCount = 0 }
                } );

                var response = RestClient.Execute( request );

                // Only 201 Created counts as success, so any other status, including 200, goes
                // down the error path.
                if( response.StatusCode != HttpStatusCode.Created )
                {
                    // json["error"].ToString() equals a plain code only when "error" is a string
                    // value. When it is an object, its JSON text never matches, and the message
                    // fallback below applies.
                    JObject json = JObject.Parse( response.Content );
                    // Si el error es 'resource_already_exists' devolvemos una excepción del tipo adecuado para poder tratarlo en las invocaciones
                    if( json[ "error" ].ToString() == "resource_already_exists" )
                        throw new ApplicationException( "resource_already_exists" );

                    if( json[ "error" ].ToString() == "invalid_grant" )
                        throw new ApplicationException( "No tiene acceso a su cuenta de OneDrive personal.Vuelva a introducir credenciales." );

                    // Prefers error.message when "error" is an object that has one, and otherwise
                    // puts the raw response body into the exception.
                    throw new InvalidOperationException( ( json[ "error" ] is JObject && json[ "error" ][ "message" ] != null ) ? json[ "error" ][ "message" ].ToString() : response.Content );
                }

                var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None };
                // These converters let Json.NET fill interface-typed properties by creating
                // SharedWith and From. TypeNameHandling.None ignores any type metadata in the
                // payload.
                settings.Converters.Add( new InterfacesJsonConverter( typeof( ISharedWith ), typeof( SharedWith ) ) );
                settings.Converters.Add( new InterfacesJsonConverter( typeof( IFrom ), typeof( From ) ) );
                return JsonConvert.DeserializeObject<Item>( response.Content, settings );
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes the stored token to the inherited GetContent. By default it lists the children of
        /// the root without content.
        /// </summary>
        public IContent GetContent( string rootId = "root", bool childrens = true, bool iscontent = false )
        {
            return GetContent( _accessToken, rootId, childrens, iscontent );
        }

        /// <summary>
        /// Returns the id of a folder or album given by name or by backslash path, or "" when any
        /// segment is missing. Each segment is itself resolved through this cached method.
        /// </summary>
        [CacheRegion( RegionName = "FoldersOD" )]
        public object GetFolderId( string folderName, string rootId = "root" )
        {
            try
            {
                // Obtenemos el arbol de la raiz
                var root = GetContent( rootId );
                var retId = string.Empty;

                // Only one leading backslash is removed, so "\A\B" becomes "A\B".
                if( folderName.StartsWith( @"\" ) )
                    folderName = folderName.Substring( 1 );
                // Si el path de la carpeta contiene barras, quiere decir que es una subcarpeta
                if( folderName.Contains( @"\" ) )
                {
                    // Separamos las distintas carpetas
                    var folders = folderName.Split( new[] { '\\' } ).ToList();

                    // Recorremos las carpetas
                    foreach( var folder in folders )
                    {
                        // Obtenemos el id de la carpeta
                        var folderId = ( string )GetFolderId( folder, retId );
                        // A trailing separator such as "A\" adds an empty segment. That segment
                        // returns "" from the Length check below and clears the result.
                        if( !string.IsNullOrWhiteSpace( folderId ) )
                            retId = folderId;

                        // Si no ha encontrado la carpeta paramos el proceso
                        if( string.IsNullOrWhiteSpace( folderId ) )
                        {
                            // A missing segment clears any id already found, so "A\Missing\C"
                            // returns "" and never the id of A.
                            retId = string.Empty;
                            break;
                        }
                    }
                }
                else
                {
                    // An empty name returns "" from retId without scanning the listing.
                    if( folderName.Length > 0 )
                    {
                        // Recorremos todas las carpetas del arbol
                        foreach( var value in root.Data.Where( i =>
                                i.Type != null && (i.Type.ToLower() == "folder" || i.Type.ToLower() == "album") ) )
                        {
                            // Guardamos el id de la carpeta si el nombre es el mismo que el buscado
                            if( value.Name.ToUpper() == folderName.ToUpper() )
                                return value.Id;
                        }
                    }
                }
                return retId;
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletion goes through the inherited DeleteItem with the stored token, and the result
        /// reports its outcome.
        /// </summary>
        [CacheRegionDelete( RegionName = "FoldersOD" )]
        public bool DeleteFolder( object item )
        {
            return DeleteItem( _accessToken, item );            
        }

        /// <summary>
        /// Renaming goes through the inherited RenameItem and returns its result.
        /// </summary>
        [CacheRegionDelete( RegionName = "FoldersOD" )]
        public bool RenameFolder( object item, string NewFolderName )
        {
            return RenameItem( _accessToken, item, NewFolderName );
        }

        #endregion

        #region Files

        /// <summary>
        /// Uses the same inherited DeleteItem as DeleteFolder but tags the "FilesOD" region
        /// instead.
        /// </summary>
        [CacheRegionDelete( RegionName = "FilesOD" )]
        public bool DeleteFile( object item )
        {
            return DeleteItem( _accessToken, item );            
        }

        /// <summary>
        /// Lists the children of folderId and then either overwrites an item with the same name by
        /// id or creates the file by path. Both branches PUT the raw bytes.
        /// </summary>
        [CacheRegionDelete( RegionName = "FilesOD" )]
        public void UploadFile( string folderId, string fileName, byte[] fileBuffer )
        {
            try
            {
                // Obtenemos los datos de la carpeta
                var folders = GetContent( folderId );

                // Obtenemos el archivo si existe
                var file = folders.Data.FirstOrDefault( x => x.Name == fileName );

                RestRequest request = null;

                // Si el archivo no existe lo creamos y si existe lo cambiamos
                if( file == null )
                {
                    // Si el id de la carpeta no existe lo guardamos en la carpeta Root
                    if( string.IsNullOrEmpty( folderId ) )
                        folderId = "root";

                    // The name is inserted into the path unescaped. For example, folderId "ABC"
                    // and "a.txt" give "/me/drive/items/ABC:/a.txt:/content".
                    request = new RestRequest( string.Format( "/me/drive/items/{0}:/{1}:/content", folderId, fileName ) );
                }
                else
                {
                    var fileId = file.Id;
                    // Subimos el nuevo archivo
                    request = new RestRequest( string.Format( "/me/drive/items/{0}/content", fileId ) );
                }
                if( request != null )
                {
                    request.Method = Method.PUT;
                    request.RequestFormat = DataFormat.Json;
                    request.AddHeader( "Authorization", string.Format( "Bearer {0}", _accessToken ) );
                    // The whole buffer is sent as the request body with content type text/plain,
                    // whatever the file's real type.
                    request.AddParameter( "text/plain", fileBuffer, ParameterType.RequestBody );

                    var response = RestClient.Execute( request );

                    // 201 is the status for a newly created file and 200 for a replaced one, so
                    // both count as success.
                    if( response.StatusCode != HttpStatusCode.Created && response.StatusCode != HttpStatusCode.OK )
                    {
                        var json = JObject.Parse( response.Content );
                        throw new InvalidOperationException( ( json[ "error" ] is JObject && json[ "error" ][ "message" ] != null ) ? json[ "error" ][ "message" ].ToString() : response.Content );
                    }
                }
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

       /// <summary>
       /// Returns the id of the first non-folder, non-album child whose name matches ignoring case,
       /// or "" when there is none. Items with a null Type are skipped.
       /// </summary>
       [CacheRegion( RegionName = "FilesOD" )]
        public object GetFileId( string folderId, string fileName )
        {
            try
            {
                var dataFolder = GetContent( folderId );

                foreach( var value in dataFolder.Data.Where( i =>
                        i.Type != null && i.Type.ToLowerInvariant() != "folder" && i.Type.ToLowerInvariant() != "album" ) )
                {
                    // Guardamos el id del archivo si el nombre es el mismo que el buscado
                    if( value.Name.ToUpper() == fileName.ToUpper() )
                        return value.Id;
                }
                // The result is a boxed string, and callers such as ExistsFileNameInFolder cast it
                // and rely on "" meaning not found.
                return "";
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Resolves the folder path and returns the Link of the first matching file, or "" when the
        /// file is absent. When the folder is not found, the listing is requested with an empty id.
        /// </summary>
        public string GetFileLink( string folderName, string fileName )
        {
            try
            {
                var folderId = ( string )GetFolderId( folderName );
                var data = GetContent( folderId, true, false );
                foreach( var value in data.Data.Where( i =>
                        i.Type != null && i.Type.ToLowerInvariant() != "folder" && i.Type.ToLowerInvariant() != "album" ) )
                {
                    // Guardamos el enlace del archivo si el nombre es el mismo que el buscado
                    if( value.Name.ToUpper() == fileName.ToUpper() )
                        return value.Link;
                }
                return "";
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        public string GetRootLink()
        {
            try
            {
                return "";
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns 1 when the file exists in the folder path and 0 otherwise. The file name comes
        /// first here, while GetFileId takes the folder first.
        /// </summary>
        [CacheRegion( RegionName = "FilesOD" )]
        public int ExistsFileNameInFolder( string fileName, string folderName )
        {
            try
            {
                var fileExists = 0;
                var folderId = ( string )GetFolderId( folderName );
                if( ( ( string )GetFileId( folderId, fileName ) ).Length > 0 )
                    fileExists = 1;
                return fileExists;
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the names of the direct subfolders and albums of a folder path, sorted and
        /// joined with "|". For example, children "b" and "A" give "A|b", and a folder with none
        /// gives "".
        /// </summary>
        [CacheRegion( RegionName = "FoldersOD" )]
        public string GetAllFoldersName( string parentFolderName )
        {
            try
            {
                // Nombres de las carpetas obtenidas
                string folderIdList = string.Empty;

                List<string> folders = new List<string>();

                var folderId = ( string )GetFolderId( parentFolderName );

                var folder = GetContent( folderId );

                // Recorremos todas las carpetas del arbol
                foreach( var value in folder.Data.Where( i =>
                        i.Type != null && (i.Type.ToLower() == "folder" || i.Type.ToLower() == "album") ) )
                {
                    folders.Add( value.Name.ToString() );
                }
                // OrderBy on strings uses the default culture-sensitive comparer, not an ordinal
                // one.
                var orderFolders = folders.OrderBy( p => p.ToString() );
                if( orderFolders.Count() > 0 )
                    folderIdList = string.Join( "|", orderFolders );

                return folderIdList;
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Renaming goes through the inherited RenameItem, and this method tags the "FilesOD"
        /// region.
        /// </summary>
        [CacheRegionDelete( RegionName = "FilesOD" )]
        public bool RenameFile( object item, string NewFileName )
        {
            return RenameItem( _accessToken, item, NewFileName );
        }

        /// <summary>
        /// Looks up the file's link and passes it to Process.Start, which on the shell opens the
        /// link with its registered handler. An empty link from a missing file is passed through
        /// unchanged.
        /// </summary>
        public void OpenDocument( string folderName, string fileTitle )
        {
            try
            {
                var fileLink = GetFileLink( folderName, fileTitle );
                var ps = new ProcessStartInfo();
                Process.Start( new ProcessStartInfo( fileLink ) );
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Convierte un string a un array de bytes
        /// </summary>
        /// <param name="str"></param>
        private static byte[] StrToByteArray( string str )
        {
            try
            {
                // GetBytes does not emit a byte order mark, so the result contains only the
                // encoded characters.
                System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
                return encoding.GetBytes( str );
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Descarga un archivo desde drive a la ruta de destino.
        /// </summary>
        /// <param name="FolderName">Nombre de la carpeta</param>
        /// <param name="FileName">Nombre del archivo</param>
        /// <param name="DestinationPath">Ruta de destino</param>
        /// <returns></returns>
        public bool DownloadFile( string FolderName, string FileName, string DestinationPath )
        {
            // Downloads a file found by folder path and name. It first tries the content link, and
            // after a DNS failure it retries once with the link from the folder listing.
            try
            {
                var folderId = ( string )GetFolderId( FolderName );
                string source = GetFileSource( folderId, FileName, false );
                try
                {
                    return DownloadFile( source, DestinationPath );
                }
                catch( WebException ex )
                {
                    // Only NameResolutionFailure triggers the retry, and every other WebException
                    // is rethrown.
                    if( ex.Status == WebExceptionStatus.NameResolutionFailure )
                    {
                        source = GetFileSource( folderId, FileName, true );
                        return DownloadFile( source, DestinationPath );
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        private bool DownloadFile( string source, string DestinationPath )
        {
            // No source means the file was not found, so false is returned and nothing is written
            // to disk.
            if( string.IsNullOrEmpty( source ) )
                return false;

            // FileMode.Create creates or truncates the destination before the source is opened, so
            // a failed read leaves an empty or partial file behind.
            using( var fs = new FileStream( DestinationPath, FileMode.Create, FileAccess.Write ) )
            {
                var wb = new WebClient();
                // OpenRead issues a GET and returns the response stream, which is copied in full
                // into the file.
                var data = wb.OpenRead( source );
                data.CopyTo( fs );
                data.Close();
                fs.Close();
            }
            return true;
        }

        /// <summary>
        /// Finds a non-folder child by case-insensitive name and returns a link for it, or "" when
        /// it is absent. With link false it re-requests the item by id as content, and with link
        /// true it returns the listing's Link.
        /// </summary>
        public string GetFileSource( string FolderId, string FileName, bool link = false )
        {
            try
            {
                var dataFolder = GetContent( FolderId );

                var file = dataFolder.Data.FirstOrDefault( i => i.Type != null && i.Type.ToLower() != "folder" && i.Type.ToLower() != "album" && i.Name.ToLower() == FileName.ToLower() );

                if( file != null )
                {
                    if( !link )
                    {
                        var downloadFile = file.Id;
                        // childrens false with iscontent true asks the inherited GetContent for
                        // the item itself rather than its children.
                        var dataFile = GetContent( downloadFile, false, true );
                        var dataFileValue = dataFile.Data.FirstOrDefault( i => i.Type != null && i.Type.ToLower() != "folder" && i.Type.ToLower() != "album" && i.Id.ToLower() == downloadFile.ToLower() );
                        // The entry with the same id supplies the link, and the listing's Link is
                        // the fallback when that entry is missing.
                        return dataFileValue != null ? dataFileValue.Link : file.Link;
                    }
                    else
                    {
                        return file.Link;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }
        #endregion
        #region Not Implementated
        public WebBrowser CreateWebBrowserApp( AppTypes appType )
        {
            throw new NotImplementedException();
        }

        public string CreateUrlApp( AppTypes appType )
        {
            throw new NotImplementedException();
        }

        public object GetEvents( string idcalendar = "" )
        {
            throw new NotImplementedException();
        }

        public object GetEvent( string eventId )
        {
            throw new NotImplementedException();
        }

        public object CreateEvent( object newEvent, string idcalendar = "" )
        {
            throw new NotImplementedException();
        }

        public object UpdateEvent( object updateEvent )
        {
            throw new NotImplementedException();
        }

        public bool DeleteEvent( string eventId )
        {
            throw new NotImplementedException();
        }

        public object GetCalendars()
        {
            throw new NotImplementedException();
        }

        public object GetCalendar( string idcalendar = "" )
        {
            throw new NotImplementedException();
        }

        public object CreateCalendar( string nameCalendar )
        {
            throw new NotImplementedException();
        }

        public object UpdateCalendar( string idcalendar, string nameCalendar )
        {
            throw new NotImplementedException();
        }

        public bool DeleteCalendar( string idcalendar )
        {
            throw new NotImplementedException();
        }

        public bool SendMail( object message )
        {
            throw new NotImplementedException();
        }

        public object GetMailsWithOperationFilter( string emailsFilter )
        {
            throw new NotImplementedException();
        }

        public object GetMailsWithOperationSearch( string emailsFilter, string dateFilter, string searchFilter )
        {
            throw new NotImplementedException();
        }

        public object GetFolderMail( string id )
        {
            throw new NotImplementedException();
        }

        public object GetMailsSearchWithOperationFilter( string emails, string searchFilter )
        {
            throw new NotImplementedException();
        }

        public object GetlinkPage( string LinkPage )
        {
            throw new NotImplementedException();
        }

        public object GetContacts()
        {
            throw new NotImplementedException();
        }

        public object GetContact( string contactId )
        {
            throw new NotImplementedException();
        }

        public object CreateContact( object newContact )
        {
            throw new NotImplementedException();
        }

        public object UpdateContact( object updateContact )
        {
            throw new NotImplementedException();
        }

        public bool DeleteContact( string contactId )
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Requests the signed-in user's profile. The id goes to ODataId, displayName to
        /// DisplayName and userPrincipalName to Id.
        /// </summary>
        public object GetAccountInfo()
        {
            try
            {
                // GET https://graph.microsoft.com/v1.0/me
                var request = new RestRequest( "me" );
                request.Method = Method.GET;
                request.RequestFormat = DataFormat.Json;

                request.AddHeader( "Authorization", string.Format( "Bearer {0}", _accessToken ) );

                var response = RestClient.Execute( request );

                if( response.StatusCode != HttpStatusCode.OK )
                {
                    var json = JObject.Parse( response.Content );

                    // An error body without an "error" element raises a fixed code string, so
                    // callers can tell it apart from server-reported errors.
                    if( json[ "error" ] == null )
                    {
                        throw new ApplicationException( "user_account_info_not_obtained" );
                    }
                    // Si el error es 'resource_already_exists' devolvemos una excepción del tipo adecuado para poder tratarlo en las invocaciones
                    else if( json[ "error" ].ToString() == "resource_already_exists" )
                        throw new ApplicationException( "resource_already_exists" );
                    else if( json[ "error" ].ToString() == "invalid_grant" )
                        throw new ApplicationException( "No tiene acceso a su cuenta de OneDrive personal. Vuelva a introducir credenciales." );
                    else
                        throw new InvalidOperationException( ( json[ "error" ] is JObject && json[ "error" ][ "message" ] != null ) ? json[ "error" ][ "message" ].ToString() : response.Content );
                }


                // Properties missing from the profile read as null through dynamic and leave the
                // matching AccountInfo fields empty.
                dynamic responseJson = JObject.Parse( response.Content );
                return new AccountInfo { ODataId = responseJson.id, DisplayName = responseJson.displayName, Id = responseJson.userPrincipalName };
            }
            catch( Exception ex )
            {
                throw ex;
            }
        }

        public object GetEventsPerPage( string idcalendar, int pageSize, int numberPage, string filter )
        {
            throw new NotImplementedException();
        }

        public int GetTotalEvents( string idcalendar, string filter )
        {
            throw new NotImplementedException();
        }

        public object GetCalendarsPerPage( int pageSize, int numberPage, string filter )
        {
            throw new NotImplementedException();
        }

        public int GetTotalCalendars( string filter )
        {
            throw new NotImplementedException();
        }

        public object GetContactsPerPage( int pageSize, int numberPage, string filter )
        {
            throw new NotImplementedException();
        }

        public int GetTotalContacts( string filter )
        {
            throw new NotImplementedException();
        }
        #endregion
        #endregion
    }
}
