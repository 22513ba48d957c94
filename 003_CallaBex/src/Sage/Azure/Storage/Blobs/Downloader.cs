using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Azure.Core;
using Azure.Identity;
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
using CallaBex.S50.Update.Classes;

namespace Sage.Azure.Storage.Blobs
{
    /// <summary>
    /// Provides functionality to download files from Azure Blob Storage.
    /// </summary>
    public class Downloader
    {
        /// <summary>
        /// Exactly one of _clientSecret and _clientSecretServiceUri is set; the private constructor
        /// enforces this.
        /// </summary>
        private readonly Uri _storageAccountUri;
        private readonly string _containerName;
        private readonly string _tenantId;
        private readonly string _clientId;
        private readonly string _clientSecret;
        private readonly Uri _clientSecretServiceUri;
        /// <summary>
        /// Created per instance and never disposed.
        /// </summary>
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="Downloader"/> class.
        /// </summary>
        /// <param name="storageAccountName">The name of the Azure storage account.</param>
        /// <param name="containerName">The name of the blob container.</param>
        /// <param name="tenantId">The Azure Active Directory tenant ID.</param>
        /// <param name="clientId">The Azure Active Directory application (client) ID.</param>
        /// <param name="clientSecret">The Azure Active Directory client secret.</param>
        public Downloader(string storageAccountName, string containerName, string tenantId, string clientId, string clientSecret)
            : this(CreateStorageAccountUri(storageAccountName), containerName, tenantId, clientId, clientSecret, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Downloader"/> class with a storage account URI.
        /// </summary>
        /// <param name="storageAccountName">The name of the Azure storage account.</param>
        /// <param name="containerName">The name of the blob container.</param>
        /// <param name="tenantId">The Azure Active Directory tenant ID.</param>
        /// <param name="clientId">The Azure Active Directory application (client) ID.</param>
        /// <param name="clientSecretServiceUri">The URI of the service that provides the client secret.</param>
        public Downloader(string storageAccountName, string containerName, string tenantId, string clientId, Uri clientSecretServiceUri)
            : this(CreateStorageAccountUri(storageAccountName), containerName, tenantId, clientId, null, clientSecretServiceUri)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Downloader"/> class.
        /// </summary>
        /// <param name="storageAccountUri">The URI of the Azure storage account.</param>
        /// <param name="containerName">The name of the blob container.</param>
        /// <param name="tenantId">The Azure Active Directory tenant ID.</param>
        /// <param name="clientId">The Azure Active Directory application (client) ID.</param>
        /// <param name="clientSecret">The Azure Active Directory client secret.</param>
        public Downloader(Uri storageAccountUri, string containerName, string tenantId, string clientId, string clientSecret)
            : this(storageAccountUri, containerName, tenantId, clientId, clientSecret, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Downloader"/> class with URI and client secret service.
        /// </summary>
        /// <param name="storageAccountUri">The URI of the Azure storage account.</param>
        /// <param name="containerName">The name of the blob container.</param>
        /// <param name="tenantId">The Azure Active Directory tenant ID.</param>
        /// <param name="clientId">The Azure Active Directory application (client) ID.</param>
        /// <param name="clientSecretServiceUri">The URI of the service that provides the client secret.</param>
        public Downloader(Uri storageAccountUri, string containerName, string tenantId, string clientId, Uri clientSecretServiceUri)
            : this(storageAccountUri, containerName, tenantId, clientId, null, clientSecretServiceUri)
        {
        }

        /// <summary>
        /// Private constructor to handle both authentication methods.
        /// </summary>
        private Downloader(Uri storageAccountUri, string containerName, string tenantId, string clientId, string clientSecret, Uri clientSecretServiceUri)
        {
            if (storageAccountUri == null)
                throw new ArgumentNullException(nameof(storageAccountUri));
            if (string.IsNullOrWhiteSpace(containerName))
                throw new ArgumentException("Container name cannot be null or empty.", nameof(containerName));
            if (string.IsNullOrWhiteSpace(tenantId))
                throw new ArgumentException("Tenant ID cannot be null or empty.", nameof(tenantId));
            if (string.IsNullOrWhiteSpace(clientId))
                throw new ArgumentException("Client ID cannot be null or empty.", nameof(clientId));
            // A blank secret counts as missing. It is only accepted when a service URI is supplied
            // instead.
            if (string.IsNullOrWhiteSpace(clientSecret) && clientSecretServiceUri == null)
                throw new ArgumentException("Either clientSecret or clientSecretServiceUri must be provided.");
            // Supplying both is rejected. As a result, the fallbacks to _clientSecret in
            // GetCurrentClientSecretAsync are only reached with a null or blank value.
            if (!string.IsNullOrWhiteSpace(clientSecret) && clientSecretServiceUri != null)
                throw new ArgumentException("Cannot provide both clientSecret and clientSecretServiceUri. Choose one authentication method.");

            _storageAccountUri = storageAccountUri;
            _containerName = containerName;
            _tenantId = tenantId;
            _clientId = clientId;
            _clientSecret = clientSecret;
            _clientSecretServiceUri = clientSecretServiceUri;
            _httpClient = new HttpClient();
        }

        /// <summary>
        /// Creates a storage account URI from the storage account name.
        /// </summary>
        /// <param name="storageAccountName">The name of the Azure storage account.</param>
        /// <returns>The storage account URI.</returns>
        private static Uri CreateStorageAccountUri(string storageAccountName)
        {
            if (string.IsNullOrWhiteSpace(storageAccountName))
                throw new ArgumentException("Storage account name cannot be null or empty.", nameof(storageAccountName));
            
            // Only the public blob endpoint is built from the name. Other endpoints need the Uri
            // constructor overloads.
            return new Uri($"https://{storageAccountName}.blob.core.windows.net");
        }

        /// <summary>
        /// Downloads a file from Azure Blob Storage to the specified local path.
        /// </summary>
        /// <param name="blobName">The name of the blob to download, including any virtual folder path.</param>
        /// <param name="destinationPath">The local file path where the blob should be saved.</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public async Task DownloadAsync(string blobName, string destinationPath)
        {
            if (string.IsNullOrWhiteSpace(blobName))
                throw new ArgumentException("Blob name cannot be null or empty.", nameof(blobName));
            if (string.IsNullOrWhiteSpace(destinationPath))
                throw new ArgumentException("Destination path cannot be null or empty.", nameof(destinationPath));

            // The whole lambda runs again on an authentication retry, so the container client and
            // the secret are fetched fresh for the second attempt.
            await ExecuteWithAuthenticationHandlingAsync(async () =>
            {
                BlobContainerClient containerClient = await GetContainerClientAsync().ConfigureAwait(false);
                BlobClient blobClient = containerClient.GetBlobClient(blobName);

                string directoryPath = Path.GetDirectoryName(destinationPath);
                // A bare file name has no directory part. In that case nothing is created, and the
                // file goes to the current directory.
                if (!string.IsNullOrWhiteSpace(directoryPath) && !Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

                // Downloads into the given path and overwrites any existing file there.
                await blobClient.DownloadToAsync(destinationPath).ConfigureAwait(false);
            }, $"downloading blob '{blobName}'").ConfigureAwait(false);
        }

        /// <summary>
        /// Downloads all blobs within a virtual folder path to the specified local directory.
        /// </summary>
        /// <param name="folderPrefix">The virtual folder path prefix (e.g., "folder/subfolder/").</param>
        /// <param name="localDirectory">The local directory where blobs should be downloaded.</param>
        /// <returns>A task representing the asynchronous operation, with the count of downloaded files.</returns>
        public async Task<int> DownloadFolderAsync(string folderPrefix, string localDirectory)
        {
            if (string.IsNullOrWhiteSpace(folderPrefix))
                throw new ArgumentException("Folder prefix cannot be null or empty.", nameof(folderPrefix));
            if (string.IsNullOrWhiteSpace(localDirectory))
                throw new ArgumentException("Local directory cannot be null or empty.", nameof(localDirectory));

            return await ExecuteWithAuthenticationHandlingAsync(async () =>
            {
                BlobContainerClient containerClient = await GetContainerClientAsync().ConfigureAwait(false);

                if (!Directory.Exists(localDirectory))
                {
                    Directory.CreateDirectory(localDirectory);
                }

                // Normalize folder prefix to ensure it ends with '/'
                string normalizedPrefix = folderPrefix.EndsWith("/") ? folderPrefix : folderPrefix + "/";

                // The full path is needed so the containment check compares paths after ".."
                // segments are resolved.
                string baseDirectory = Path.GetFullPath(localDirectory);
                // The separator is appended so a sibling such as "C:\\data2" does not pass as
                // being inside "C:\\data".
                string baseDirectoryWithSeparator = baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString())
                    ? baseDirectory
                    : baseDirectory + Path.DirectorySeparatorChar;

                int downloadedCount = 0;

                // List all blobs with the specified prefix
                foreach (BlobItem blobItem in containerClient.GetBlobs(prefix: normalizedPrefix))
                {
                    BlobClient blobClient = containerClient.GetBlobClient(blobItem.Name);

                    // Calculate relative path by removing the folder prefix
                    string relativePath = blobItem.Name.Substring(normalizedPrefix.Length);
                    string localFilePath = Path.GetFullPath(Path.Combine(baseDirectory, relativePath));
                    // A name containing ".." segments can resolve outside localDirectory. Such a
                    // name stops the whole download at that point, and files already written
                    // remain on disk.
                    if (!localFilePath.StartsWith(baseDirectoryWithSeparator, StringComparison.OrdinalIgnoreCase))
                    {
                        // A retry after an authentication failure downloads every file again from
                        // the start and overwrites the earlier copies.
                        throw new InvalidOperationException($"Blob '{blobItem.Name}' resolves to a path outside of the local directory '{localDirectory}'.");
                    }

                    // Ensure the local directory structure exists
                    string localFileDirectory = Path.GetDirectoryName(localFilePath);
                    if (!Directory.Exists(localFileDirectory))
                    {
                        Directory.CreateDirectory(localFileDirectory);
                    }

                    // Download the blob
                    await blobClient.DownloadToAsync(localFilePath).ConfigureAwait(false);
                    downloadedCount++;
                }

                return downloadedCount;
            }, $"downloading folder '{folderPrefix}'").ConfigureAwait(false);
        }

        /// <summary>
        /// Lists all blob names in the container, optionally filtered by a prefix.
        /// </summary>
        /// <param name="prefix">Optional prefix to filter blobs by name or virtual folder path.</param>
        /// <returns>A task representing the asynchronous operation, containing the list of blob names.</returns>
        public async Task<List<string>> ListBlobsAsync(string prefix = null)
        {
            return await ExecuteWithAuthenticationHandlingAsync(async () =>
            {
                BlobContainerClient containerClient = await GetContainerClientAsync().ConfigureAwait(false);
                List<string> blobNames = new List<string>();

                // A blank prefix becomes null, so all blobs in the container are listed.
                string normalizedPrefix = string.IsNullOrWhiteSpace(prefix) ? null : prefix;
                foreach (BlobItem blobItem in containerClient.GetBlobs(prefix: normalizedPrefix))
                {
                    blobNames.Add(blobItem.Name);
                }

                return blobNames;
            }, $"listing blobs with prefix '{prefix ?? "(all)"}'").ConfigureAwait(false);
        }

        /// <summary>
        /// Lists all blobs in the container with detailed information, optionally filtered by a prefix.
        /// </summary>
        /// <param name="prefix">Optional prefix to filter blobs by name or virtual folder path.</param>
        /// <returns>A task representing the asynchronous operation, containing the list of blob information.</returns>
        public async Task<List<BlobInfo>> ListBlobsWithDetailsAsync(string prefix = null)
        {
            return await ExecuteWithAuthenticationHandlingAsync(async () =>
            {
                BlobContainerClient containerClient = await GetContainerClientAsync().ConfigureAwait(false);
                List<BlobInfo> blobList = new List<BlobInfo>();

                string normalizedPrefix = string.IsNullOrWhiteSpace(prefix) ? null : prefix;
                // Metadata is returned only when BlobTraits.Metadata is requested. Without it,
                // blobItem.Metadata would be empty.
                foreach (BlobItem blobItem in containerClient.GetBlobs(
                    traits: BlobTraits.Metadata,
                    prefix: normalizedPrefix))
                {
                    blobList.Add(new BlobInfo
                    {
                        Name = blobItem.Name,
                        ContentType = blobItem.Properties?.ContentType,
                        SizeInBytes = blobItem.Properties?.ContentLength ?? 0,
                        LastModified = blobItem.Properties?.LastModified,
                        CreatedOn = blobItem.Properties?.CreatedOn,
                        ETag = blobItem.Properties?.ETag?.ToString(),
                        Metadata = blobItem.Metadata?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value)
                    });
                }

                return blobList;
            }, $"listing blobs with details for prefix '{prefix ?? "(all)"}'").ConfigureAwait(false);
        }

        /// <summary>
        /// Retrieves the client secret from the configured sources (direct value or service).
        /// This method retrieves a fresh secret on each call to handle secret rotation.
        /// </summary>
        /// <returns>The current client secret.</returns>
        /// <exception cref="InvalidOperationException">Thrown when unable to retrieve the client secret from the service.</exception>
        private async Task<string> GetCurrentClientSecretAsync()
        {
            if (_clientSecretServiceUri != null)
            {
                // Retrieve secret from service
                try
                {
                    JWT jwtHelper = new JWT(_clientSecretServiceUri.ToString(), string.Empty);
                    // JWT starts with an empty token, so every call logs in before requesting the
                    // secret. The call is synchronous and blocks the calling thread.
                    string responseContent = jwtHelper._HttpRequest(JWT.HttpMethod.GET);
                    
                    // JWT returns an empty string for any non-200 status or network failure. All
                    // of these cases end up here.
                    if (string.IsNullOrWhiteSpace(responseContent))
                    {
                        // Fallback to direct secret if service returns empty response
                        if (_clientSecret != null)
                        {
                            return _clientSecret;
                        }
                        
                        throw new InvalidOperationException($"Failed to retrieve client secret from service '{_clientSecretServiceUri}'. The service returned an empty response.");
                    }

                    // Parse the response to extract AzureClientSecret property
                    System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                    // Expects JSON with an "AzureClientSecret" property. Text that is not valid
                    // JSON makes the deserializer throw, and that exception is not caught here.
                    AzureSecretResponse secretResponse = serializer.Deserialize<AzureSecretResponse>(responseContent);
                    
                    if (secretResponse == null || string.IsNullOrWhiteSpace(secretResponse.AzureClientSecret))
                    {
                        // Fallback to direct secret if service response is invalid
                        if (_clientSecret != null)
                        {
                            return _clientSecret;
                        }
                        
                        throw new InvalidOperationException($"Failed to retrieve client secret from service '{_clientSecretServiceUri}'. The 'AzureClientSecret' property was not found or is empty.");
                    }

                    // Trimmed so surrounding whitespace or a trailing newline is not sent as part
                    // of the secret.
                    return secretResponse.AzureClientSecret.Trim();
                }
                catch (HttpRequestException ex)
                {
                    // Fallback to direct secret if HTTP request fails
                    if (_clientSecret != null)
                    {
                        return _clientSecret;
                    }
                    
                    throw new InvalidOperationException($"Failed to retrieve client secret from service '{_clientSecretServiceUri}' and no fallback secret is available.", ex);
                }
                catch (InvalidOperationException ex)
                {
                    // Fallback to direct secret if parsing fails
                    if (_clientSecret != null)
                    {
                        return _clientSecret;
                    }
                    
                    throw new InvalidOperationException($"Failed to retrieve client secret from service '{_clientSecretServiceUri}' and no fallback secret is available.", ex);
                }
            }
            
            return _clientSecret;
        }

        /// <summary>
        /// Gets the blob container client with freshly retrieved credentials.
        /// </summary>
        private async Task<BlobContainerClient> GetContainerClientAsync()
        {
            string currentSecret = await GetCurrentClientSecretAsync().ConfigureAwait(false);
            // A new credential and client are built on every call, so no token is cached between
            // operations.
            ClientSecretCredential credential = new ClientSecretCredential(_tenantId, _clientId, currentSecret);
            BlobServiceClient blobServiceClient = new BlobServiceClient(_storageAccountUri, credential);
            return blobServiceClient.GetBlobContainerClient(_containerName);
        }

        /// <summary>
        /// Executes an operation with authentication error handling and automatic retry for invalid secrets.
        /// </summary>
        /// <param name="operation">The operation to execute.</param>
        /// <param name="operationDescription">A description of the operation for error messages.</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        private async Task ExecuteWithAuthenticationHandlingAsync(Func<Task> operation, string operationDescription)
        {
            try
            {
                await operation().ConfigureAwait(false);
            }
            catch (AuthenticationFailedException ex) when (ex.Message.Contains("AADSTS7000215") || ex.Message.Contains("expired"))
            {
                // A retry only makes sense when the secret comes from the service; a fixed secret
                // would fail the same way again.
                if (_clientSecretServiceUri != null)
                {
                    try
                    {
                        // The retry repeats the whole operation, which fetches the secret again
                        // first.
                        await operation().ConfigureAwait(false);
                        return; // Success on retry, exit early
                    }
                    catch
                    {
                        // Retry failed, fall through to throw enhanced exception
                    }
                }
                
                // Throw enhanced exception with more context
                throw new AuthenticationFailedException($"Authentication failed while {operationDescription} from container '{_containerName}'. The client secret may be invalid or expired. Please verify your Azure AD credentials. Original error: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Executes an operation with authentication error handling and automatic retry for invalid secrets.
        /// </summary>
        /// <typeparam name="T">The return type of the operation.</typeparam>
        /// <param name="operation">The operation to execute.</param>
        /// <param name="operationDescription">A description of the operation for error messages.</param>
        /// <returns>A task representing the asynchronous operation, containing the result.</returns>
        private async Task<T> ExecuteWithAuthenticationHandlingAsync<T>(Func<Task<T>> operation, string operationDescription)
        {
            // Same retry rules as the non-generic overload, but the result of whichever attempt
            // succeeds is returned.
            try
            {
                return await operation().ConfigureAwait(false);
            }
            catch (AuthenticationFailedException ex) when (ex.Message.Contains("AADSTS7000215") || ex.Message.Contains("expired"))
            {
                if (_clientSecretServiceUri != null)
                {
                    try
                    {
                        return await operation().ConfigureAwait(false); // Success on retry
                    }
                    catch
                    {
                        // Retry failed, fall through to throw enhanced exception
                    }
                }
                
                // Throw enhanced exception with more context
                throw new AuthenticationFailedException($"Authentication failed while {operationDescription} from container '{_containerName}'. The client secret may be invalid or expired. Please verify your Azure AD credentials. Original error: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Internal class for deserializing the client secret response from the service.
        /// </summary>
        private class AzureSecretResponse
        {
            /// <summary>
            /// Gets or sets the Azure client secret.
            /// </summary>
            public string AzureClientSecret { get; set; }
        }
    }
}
