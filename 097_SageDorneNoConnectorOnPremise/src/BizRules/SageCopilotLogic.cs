/*
 * Wraps the connector's business rules for the assistant service around one environment, user and
 * token store per instance. The constructor first checks general network access and, unless told
 * to skip it, the service health endpoint, then stores the settings and builds the per-user token
 * store. SageIdLogin feeds that store and the environment-specific scope, audience and base URL to
 * SageIdServiceHelper, with a static semaphore serialising logins across all instances.
 * CheckMandatoryDataForSageCopilotAuthorize validates the onboarding DTOs and normalises some of
 * their empty strings to null. SageCopilotAuthorize passes the same settings to a new
 * SageSXSLogic, which performs the authorisation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
	/// <summary>
	/// Owns an HttpClient and possibly a handler, which Dispose releases; the per-user token store
	/// is swapped by PrepareTokenStorage when the user or dataset folder changes.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class SageCopilotLogic: IDisposable
	{
		/// <summary>
		/// Supplies the login window title in SageIdLogin and is the first thing
		/// CheckMandatoryDataForSageCopilotAuthorize requires to be non-null.
		/// </summary>
		private DorneNoConnectorTextPersonalizationBaseSXS _textPersonalization;

		/// <summary>
		/// Replaced by PrepareTokenStorage only when the computed folder differs from the current
		/// StorageLocation, so repeated calls for the same user and dataset keep one instance.
		/// </summary>
		private TokenStorageHelper _tokenStorage;

		/// <summary>
		/// Empty or whitespace makes PrepareTokenStorage fall back to the folder of the executing
		/// assembly.
		/// </summary>
		private string _tokenStorageLocationPath;
		/// <summary>
		/// Passed unchanged to the login helper and to the SageSXSLogic created in
		/// SageCopilotAuthorize.
		/// </summary>
		private string _webView2EnvironmentLocationPath;
		private bool _keepSessionOpenedWebView2;
		/// <summary>
		/// Must be non-empty for SageIdLogin and SageCopilotAuthorize, which throw
		/// ArgumentException otherwise.
		/// </summary>
		private string _userID;
		/// <summary>
		/// Forwarded to the nested SageSXSLogic so it gets the same health-check choice this
		/// instance was built with.
		/// </summary>
		private bool _ignoreStatusCheck;
		/// <summary>
		/// Static with a count of 1, so across every instance in the process only one SageIdLogin
		/// call runs the token flow at a time; later callers wait asynchronously.
		/// </summary>
		private static readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);

		private const int MAX_RETRY_ATTEMPTS = 30;
		private const int INITIAL_DELAY_MS = 500;
		/// <summary>
		/// Also used as the 4000 ms timeout of both reachability probes in CheckInternetConnection
		/// and CheckSageCopilotService.
		/// </summary>
		private const int MAX_DELAY_MS = 4000;

		/// <summary>
		/// Only Production is matched explicitly in the URL and audience switches; every other
		/// value falls through to the sandbox branch.
		/// </summary>
		private SageSXSLogic.SageSXSEnvironment _sageCopilotEnvironment { get; set; }
		/// <summary>
		/// Created in the constructor with a 30 second timeout; Dispose disposes it and sets it to
		/// null.
		/// </summary>
		private HttpClient _httpClient;
		/// <summary>
		/// Assigned only in CreateSecureHttpClient; stays null otherwise, which Dispose tolerates.
		/// </summary>
		private HttpClientHandler _httpClientHandler;
		public string _LastErrorMessage { get; private set; }

		#region HELPERS SUB-ROUTINES

		/// <summary>
		/// Same scope for both environments; offline_access is the OpenID Connect scope that asks
		/// for a refresh token alongside the access token.
		/// </summary>
		private string GetSageIDClientScope()
		{
			return "openid email profile offline_access user:full";
		}

		/// <summary>
		/// The two audiences differ only in letter case, so the environment must be set before this
		/// is called or the sandbox value is used.
		/// </summary>
		private string GetSageIDClientAudience()
		{
			switch (_sageCopilotEnvironment)
			{
				case SageSXSLogic.SageSXSEnvironment.Production:
					return "SBCDS/Global";
				case SageSXSLogic.SageSXSEnvironment.Sandbox:
				default:
					return "SBCDS/global";
			}
		}

		/// <summary>
		/// Static and driven by a parameter so the constructor can call it through
		/// CheckSageCopilotService before any instance field has been assigned.
		/// </summary>
		private static string GetSageCopilotStatusCheckURL(SageSXSLogic.SageSXSEnvironment _env)
		{
			switch (_env)
			{
				case SageSXSLogic.SageSXSEnvironment.Production:
					return "https://api.assistant.example/health";
				case SageSXSLogic.SageSXSEnvironment.Sandbox:
				default:
					return "https://api-sandbox.assistant.example/health";
			}
		}

		private static string GetSageCopilotApiBaseURL(SageSXSLogic.SageSXSEnvironment _env)
		{
			switch (_env)
			{
				case SageSXSLogic.SageSXSEnvironment.Production:
					return "https://api.assistant.example/";
				case SageSXSLogic.SageSXSEnvironment.Sandbox:
				default:
					return "https://api-sandbox.assistant.example/";
			}
		}

		/// <summary>
		/// Public and instance-bound so callers open the web app that matches the environment this
		/// instance was built for.
		/// </summary>
		public string GetSageCopilotWebAppBaseURL()
		{
			switch (_sageCopilotEnvironment)
			{
				case SageSXSLogic.SageSXSEnvironment.Production:
					return "https://assistant.example/";
				case SageSXSLogic.SageSXSEnvironment.Sandbox:
				default:
					return "https://sandbox.assistant.example/";
			}
		}

		/// <summary>
		/// Cheap local check first: if no interface is up, it throws without attempting any HTTP
		/// request.
		/// </summary>
		public static void CheckInternetConnection()
		{
			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

			if (!NetworkInterface.GetIsNetworkAvailable())
			{
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Error: No network available");
				throw new IOException("No internet connection");
			}

			// Any success status counts as connected; the response body is never read.
			string url = "http://www.gstatic.com/generate_204";
			int timeoutMS = MAX_DELAY_MS;

			try
			{
				var request = (HttpWebRequest)WebRequest.Create(url);
				request.KeepAlive = false;
				request.Timeout = timeoutMS;
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Pinging Google");
				// The empty using block disposes the response at once, and KeepAlive false avoids
				// keeping the probe connection open.
				using (var response = (HttpWebResponse)request.GetResponse()) { }
			}
			catch (Exception ex)
			{
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Error: No connection to Google");
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), LoggerHelper.ProcessExceptionForLog(ex));
				throw new IOException("No internet connection");
			}
		}

		/// <summary>
		/// Same probe pattern as CheckInternetConnection, but against the environment's health URL;
		/// it either returns normally or throws IOException.
		/// </summary>
		public static void CheckSageCopilotService(SageSXSLogic.SageSXSEnvironment _env)
		{
			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

			string url = GetSageCopilotStatusCheckURL(_env);
			int timeoutMS = MAX_DELAY_MS;

			try
			{
				var request = (HttpWebRequest)WebRequest.Create(url);
				request.KeepAlive = false;
				request.Timeout = timeoutMS;
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Pinging {url}");
				using (var response = (HttpWebResponse)request.GetResponse()) { }
			}
			catch (Exception ex)
			{
				// Special case: HTTP 401 (Unauthorized) means the user doesn't have a refresh token
				// However the server is running and we can continue using SageID/SXS/Sage Copilot
				if (ex is WebException && (ex as WebException).Response != null && ((ex as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized)
				{
					// Treated as reachable; any other error status, or a failure with no response
					// such as a timeout, falls through to the IOException below.
					return;
				}

				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"Error: No connection to Server");
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), LoggerHelper.ProcessExceptionForLog(ex));
				throw new IOException("No connection to the Sage Copilot service");
			}
		}
		#endregion

		/// <summary>
		/// Both reachability checks run before any field is set, so a failed check throws from the
		/// constructor and no instance is produced.
		/// </summary>
		public SageCopilotLogic(SageSXSLogic.SageSXSEnvironment sageCopilotEnvironment, string userID, DorneNoConnectorTextPersonalizationBaseSXS textPersonalization, string tokenStorageLocationPath = "", string webView2EnvironmentLocationPath = "", bool ignoreServiceStatusCheck = false, bool keepSessionOpenedWebView2 = true)
		{
			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating new SageCopilotLogic BizRule instance for environment " + sageCopilotEnvironment.ToString());

			CheckInternetConnection();

			if (!ignoreServiceStatusCheck)
			{
				CheckSageCopilotService(sageCopilotEnvironment);
			}

			_textPersonalization = textPersonalization;

			_tokenStorageLocationPath = tokenStorageLocationPath;
			_webView2EnvironmentLocationPath = webView2EnvironmentLocationPath;
			_keepSessionOpenedWebView2 = keepSessionOpenedWebView2;

			_userID = userID;

			// Must stay after the _tokenStorageLocationPath assignment above, because
			// PrepareTokenStorage reads that field to choose the root folder; no dataset is known
			// yet, so the base user folder is used.
			PrepareTokenStorage(userID, null);

			_sageCopilotEnvironment = sageCopilotEnvironment;

			_LastErrorMessage = string.Empty;

			_httpClient = new HttpClient
			{
				// Default timeout: 30 seconds
				Timeout = TimeSpan.FromSeconds(30)
			};

			_ignoreStatusCheck = ignoreServiceStatusCheck;
		}

		/// <summary>
		/// Nulling each field after disposing makes a second Dispose call a no-op.
		/// </summary>
		public void Dispose()
		{
			if (_httpClient != null)
			{
				_httpClient.Dispose();
				_httpClient = null;
			}

			if (_httpClientHandler != null)
			{
				_httpClientHandler.Dispose();
				_httpClientHandler = null;
			}
		}

		/// <summary>
		/// Stores the handler in a field so Dispose can release it; isProduction is captured once,
		/// so the pin set used by the callback is fixed when the client is created.
		/// </summary>
		private HttpClient CreateSecureHttpClient()
		{
			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating secure HttpClient with public key pinning");

			// Determine environment
			bool isProduction = _sageCopilotEnvironment == SageSXSLogic.SageSXSEnvironment.Production;

			// Create HttpClientHandler with certificate validation callback
			_httpClientHandler = new HttpClientHandler
			{
				ServerCertificateCustomValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
				{
					// Returning false rejects the TLS handshake, and the request fails with an
					// exception instead of reaching the server.
					return CertificatePinningHelper.ValidatePublicKeyPin(sender, certificate, chain, sslPolicyErrors, isProduction);
				}
			};

			// Create HttpClient with secure handler
			var httpClient = new HttpClient(_httpClientHandler)
			{
				Timeout = TimeSpan.FromSeconds(30)
			};

			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), $"HttpClient created with public key pinning for {(isProduction ? "Production" : "Sandbox")} environment");

			return httpClient;
		}

		//
		// Updates the token storage sub-folder, to make it possible to have distinct Dataset XML files for each dataset, without having to
		// prompt the user each time we switch a Dataset
		//
		public void UpdateTokenStorageLocation(string userID, Guid? datasetID)
		{
			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

			try
			{
				// Only the token folder changes; _userID, used by SageIdLogin and
				// SageCopilotAuthorize, stays the value given to the constructor.
				PrepareTokenStorage(userID, datasetID);
			}
			catch (Exception ex)
			{
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during token storage location update: " + LoggerHelper.ProcessExceptionForLog(ex));
				throw;
			}
		}

		private void PrepareTokenStorage(string userID, Guid? datasetID)
		{
			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

			try
			{
				string root = String.IsNullOrWhiteSpace(_tokenStorageLocationPath) ? Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) : _tokenStorageLocationPath;

				// A blank user ID maps to one fixed shared folder name instead of throwing.
				string folder = String.IsNullOrWhiteSpace(userID) ? "StoreToken " : userID;

				string tokenStorageLocation = Path.Combine(root, folder);

				if (datasetID.HasValue)
				{
					tokenStorageLocation = tokenStorageLocation + "_" + datasetID.Value.ToString();
				}

				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating new token storage with location " + tokenStorageLocation);

				// Only recreate if necessary
				if (_tokenStorage == null || _tokenStorage.StorageLocation != tokenStorageLocation)
				{
					// A new helper is built only for a different location, so any state held by
					// the old instance is dropped when switching user or dataset.
					_tokenStorage = new TokenStorageHelper(tokenStorageLocation);
				}
			}
			catch (Exception ex)
			{
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during token storage preparation: " + LoggerHelper.ProcessExceptionForLog(ex));
				throw;
			}
		}

		public async Task<SecureString> SageIdLogin(ClientSageIdInfoDTO clientSageIdInfoDTO, bool forceUserLogin, string defaultEmail)
		{
			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

			// Checked before the semaphore is acquired, so this early throw never leaves the lock
			// held.
			if (string.IsNullOrEmpty(_userID))
			{
				throw new ArgumentException("User ID parameter on Biz Rule creation is mandatory to perform SageID/SXS related operations");
			}

			// The wait covers the whole awaited login below, including any interactive window, and
			// the finally block releases it on success and on failure.
			await _lock.WaitAsync();
			try
			{
				// The scope, audience and base URL come from this instance's environment, and the
				// token store is whatever PrepareTokenStorage last set.
				return await SageIdServiceHelper.GetAccessTokenAsSecureString(
					clientSageIdInfoDTO.UserSageIdAppClientID,
					GetSageIDClientScope(),
					GetSageIDClientAudience(),
					SageIdServiceHelper.GetSageIDBaseURL(_sageCopilotEnvironment, clientSageIdInfoDTO),
					_tokenStorage,
					_textPersonalization.GetPersonalizedText(TextPersonalization.TextStringIDs.SAGEID_WINDOW_TITLE),
					forceUserLogin, defaultEmail, "", SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
					false, "",
					_webView2EnvironmentLocationPath, clientSageIdInfoDTO.UserSageIdLocale, _keepSessionOpenedWebView2);
			}
			catch (Exception ex)
			{
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during Sage ID login: " + LoggerHelper.ProcessExceptionForLog(ex));
				throw;
			}
			finally
			{
				_lock.Release();
			}
		}

		/// <summary>
		/// Throws ArgumentException at the first failing rule, checking text personalisation,
		/// account, company, client identity, user, licensing and subscription in that order. It
		/// also mutates the DTOs passed in, turning exact empty strings into null.
		/// allowEditableFieldsToBeEmpty relaxes only company Name, Line1And2 and Email, and
		/// allowEditableSageIDAccount relaxes only UserSageIdEmail.
		/// </summary>
		public void CheckMandatoryDataForSageCopilotAuthorize(ClientSageIdInfoDTO _clientSageIdInfoDTO, SageUserInfoDTO _SageUserInfoDTO, SuscriptionInfoDTO _suscriptionInfoDTO, LicensingInfoDTO _licensingInfoDTO, CompanyInfoDTO _companyInfoDTO, AccountInfoDTO _accountInfoDTO, bool allowEditableFieldsToBeEmpty = false, bool allowEditableSageIDAccount = false)
		{
			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

			try
			{
				// Check is valid
				if (_textPersonalization == null)
				{
					throw new ArgumentException("Text Personalization is mandatory");
				}

				if (_accountInfoDTO == null)
				{
					throw new ArgumentException("Account Info is mandatory");
				}
				else
				{
					// Only an exact empty string is converted; a whitespace-only value such as " "
					// is left as it is.
					if (_accountInfoDTO.ExternalID == string.Empty) _accountInfoDTO.ExternalID = null;
					if (_accountInfoDTO.ExternalSource == string.Empty) _accountInfoDTO.ExternalSource = null;
					if (_accountInfoDTO.AccountId == string.Empty) _accountInfoDTO.AccountId = null;
				}

				if (_companyInfoDTO == null)
				{
					throw new ArgumentException("Company Info is mandatory");
				}
				else
				{
					if (String.IsNullOrWhiteSpace(_companyInfoDTO.Name) && !allowEditableFieldsToBeEmpty)
					{
						throw new ArgumentException("Company Info Name is mandatory");
					}
					if (String.IsNullOrWhiteSpace(_companyInfoDTO.Type))
					{
						throw new ArgumentException("Company Info Type is mandatory");
					}
					if (String.IsNullOrWhiteSpace(_companyInfoDTO.Line1And2) && !allowEditableFieldsToBeEmpty)
					{
						throw new ArgumentException("Company Info Line1And2 is mandatory");
					}
					if (String.IsNullOrWhiteSpace(_companyInfoDTO.Email) && !allowEditableFieldsToBeEmpty)
					{
						throw new ArgumentException("Company Info Email is mandatory");
					}
					if (String.IsNullOrWhiteSpace(_companyInfoDTO.RegisteredCountry))
					{
						throw new ArgumentException("Company Info RegisteredCountry is mandatory");
					}
					if (String.IsNullOrWhiteSpace(_companyInfoDTO.Country))
					{
						throw new ArgumentException("Company Info Country is mandatory");
					}
					if (_companyInfoDTO.BusinessID == string.Empty) _companyInfoDTO.BusinessID = null;
					if (_companyInfoDTO.City == string.Empty) _companyInfoDTO.City = null;
					if (_companyInfoDTO.Country == string.Empty) _companyInfoDTO.Country = null;
					if (_companyInfoDTO.County == string.Empty) _companyInfoDTO.County = null;
					if (_companyInfoDTO.ExternalID == string.Empty) _companyInfoDTO.ExternalID = null;
					if (_companyInfoDTO.Mobile == string.Empty) _companyInfoDTO.Mobile = null;
					if (_companyInfoDTO.PostCode == string.Empty) _companyInfoDTO.PostCode = null;
					if (_companyInfoDTO.RegisteredLocation == string.Empty) _companyInfoDTO.RegisteredLocation = null;
					if (_companyInfoDTO.RegistrationNumber == string.Empty) _companyInfoDTO.RegistrationNumber = null;
					if (_companyInfoDTO.TaxNumber == string.Empty) _companyInfoDTO.TaxNumber = null;
					if (_companyInfoDTO.Telephone == string.Empty) _companyInfoDTO.Telephone = null;
					if (_companyInfoDTO.Website == string.Empty) _companyInfoDTO.Website = null;

					// Any single installation with a blank InstallationID rejects the whole
					// company; a null list is accepted.
					if (_companyInfoDTO != null && _companyInfoDTO.BusinessInstallations != null)
					{
						foreach (CompanyInstallationInfoDTO installation in _companyInfoDTO.BusinessInstallations)
						{
							if (String.IsNullOrWhiteSpace(installation.InstallationID))
							{
								throw new ArgumentException("Company Info Business Installations - InstallationID field is mandatory");
							}
						}
					}
				}

				if (_clientSageIdInfoDTO == null)
				{
					throw new ArgumentException("Client Sage Id Info is mandatory");
				}
				else
				{
					if (String.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdEmail) && !allowEditableSageIDAccount)
					{
						throw new ArgumentException("Client Sage Id Info UserSageIdEmail is mandatory");
					}
					if (String.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdAppClientID))
					{
						throw new ArgumentException("Client Sage Id Info Client ID is mandatory");
					}
					// A null UseBusinessToken counts as false, so neither business-token rule
					// applies.
					if (_clientSageIdInfoDTO.UseBusinessToken.GetValueOrDefault() == true)
					{
						// Both a missing value and Guid.Empty are rejected.
						if (_clientSageIdInfoDTO.BusinessIDForToken == null || _clientSageIdInfoDTO.BusinessIDForToken.Value == Guid.Empty)
						{
							throw new ArgumentException("Client Sage Id Info BusinessIDForToken is mandatory when UseBusinessToken is true");
						}
					}
					if (_clientSageIdInfoDTO.UseBusinessToken.GetValueOrDefault() == true && String.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdLocale))
					{
						throw new ArgumentException("Client Sage Id Info UserSageIdLocale is mandatory when UseBusinessToken is true");
					}
				}

				if (_SageUserInfoDTO == null)
				{
					throw new ArgumentException("Sage User Info is mandatory");
				}
				else
				{
					if (String.IsNullOrWhiteSpace(_SageUserInfoDTO.UserLastName))
					{
						throw new ArgumentException("Sage User Info UserLastName is mandatory");
					}
					if (String.IsNullOrWhiteSpace(_SageUserInfoDTO.UserLocale))
					{
						throw new ArgumentException("Sage User Info UserLocale is mandatory");
					}
					if (_SageUserInfoDTO.UserExternalId == string.Empty) _SageUserInfoDTO.UserExternalId = null;
					if (_SageUserInfoDTO.UserFirstName == string.Empty) _SageUserInfoDTO.UserFirstName = null;
					if (_SageUserInfoDTO.UserInitials == string.Empty) _SageUserInfoDTO.UserInitials = null;
				}

				if (_licensingInfoDTO == null)
				{
					throw new ArgumentException("Licensing Info is mandatory");
				}
				else
				{
					if (String.IsNullOrWhiteSpace(_licensingInfoDTO.Application))
					{
						throw new ArgumentException("Licensing Info Application is mandatory");
					}
					if (String.IsNullOrWhiteSpace(_licensingInfoDTO.AppVersion))
					{
						throw new ArgumentException("Licensing Info AppVersion is mandatory");
					}
					// A blank payload is allowed only for that one provider. Because this check
					// comes before the LicenceProvider check, a blank provider with a blank
					// payload reports the payload message.
					if (String.IsNullOrWhiteSpace(_licensingInfoDTO.LicenceDataPayload) && _licensingInfoDTO.LicenceProvider != "integrate.my.provider")
					{
						throw new ArgumentException("Licensing Info LicenceDataPayload is mandatory");
					}
					if (String.IsNullOrWhiteSpace(_licensingInfoDTO.LicenceProvider))
					{
						throw new ArgumentException("Licensing Info LicenceProvider is mandatory");
					}
					// Guards the later Where and foreach, which would throw on a null list.
					if (_licensingInfoDTO.Licenses == null || _licensingInfoDTO.Licenses.Count < 1)
					{
						throw new ArgumentException("Licensing Info Licenses is mandatory");
					}
					// Exactly one main-product license is required: zero or two entries with
					// IsMainProduct true both throw here.
					if (_licensingInfoDTO.Licenses.Where(L => L.IsMainProduct == true).Count() != 1)
					{
						throw new ArgumentException("Licensing Info Licenses need one and only one Main Product license");
					}

					foreach (IndividualProductLicenseDTO iPL in _licensingInfoDTO.Licenses)
					{
						if (String.IsNullOrWhiteSpace(iPL.Product))
						{
							throw new ArgumentException("Licensing Info Product in Licenses list is mandatory");
						}
						if (String.IsNullOrWhiteSpace(iPL.ProductLicenseType))
						{
							throw new ArgumentException("Licensing Info ProductLicenseType in Licenses list is mandatory");
						}
					}
					// A single valid main-product license passes the checks above but fails here,
					// because at least two licenses are required.
					if (_licensingInfoDTO.Licenses == null || _licensingInfoDTO.Licenses.Count < 2)
					{
						throw new ArgumentException("Licensing Info Licenses require minimum two licenses for Sage Copilot (Product+Copilot)");
					}
				}

				if (_suscriptionInfoDTO == null)
				{
					throw new ArgumentException("Suscription Info is mandatory");
				}
				else
				{
					if (String.IsNullOrWhiteSpace(_suscriptionInfoDTO.ManagingAccountId))
					{
						throw new ArgumentException("Suscription Info ManagingAccountId is mandatory");
					}
					if (String.IsNullOrWhiteSpace(_suscriptionInfoDTO.BackofficeId))
					{
						throw new ArgumentException("Suscription Info BackofficeId is mandatory");
					}
					if (String.IsNullOrWhiteSpace(_suscriptionInfoDTO.BackofficeSource))
					{
						throw new ArgumentException("Suscription Info BackofficeSource is mandatory");
					}
					if (String.IsNullOrWhiteSpace(_suscriptionInfoDTO.SuscriptionId))
					{
						throw new ArgumentException("Suscription Info SuscriptionId is mandatory");
					}
					// Origin is the only subscription field normalised; the four identifiers above
					// must be non-blank.
					if (_suscriptionInfoDTO.Origin == string.Empty) _suscriptionInfoDTO.Origin = null;
				}

				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Done checking");
			}
			catch (Exception ex)
			{
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during mandatory data check: " + LoggerHelper.ProcessExceptionForLog(ex));
				throw;
			}
		}

		/// <summary>
		/// Does not run the mandatory-data check itself; it builds a SageSXSLogic from this
		/// instance's environment, user, paths and flags, then returns that object's onboarding
		/// result.
		/// </summary>
		public async Task<SageSXSLogic.SageConnectedBridgeOnboardingResultInfo> SageCopilotAuthorize(ClientSageIdInfoDTO clientSageIdInfoDTO, SageUserInfoDTO sageUserInfoDTO, SuscriptionInfoDTO suscriptionInfoDTO, LicensingInfoDTO licensingInfoDTO, CompanyInfoDTO companyInfoDTO, AccountInfoDTO accountInfoDTO, UserManagementInfoDTO userManagementInfoDTO, Action<string> feedbackCallback, bool allowClientSageIDAuthenticationAtStart = false, bool forceSageIDAuthorisationAtEnd = true, bool showSageIDTokenExpirationWarning = false)
		{
			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

			if (string.IsNullOrEmpty(_userID))
			{
				throw new ArgumentException("User ID parameter on Biz Rule creation is mandatory to perform SageID/SXS related operations");
			}

			try
			{
				SageSXSLogic sageSXSLogic = new SageSXSLogic(_sageCopilotEnvironment, _userID, _textPersonalization, _tokenStorageLocationPath, _webView2EnvironmentLocationPath, _ignoreStatusCheck, _keepSessionOpenedWebView2);
				// The two positional null arguments are passed unchanged to
				// SageConnectedBridgeAuthorization in place of DTOs this class does not accept.
				return await sageSXSLogic.SageConnectedBridgeAuthorization(clientSageIdInfoDTO, null, sageUserInfoDTO, suscriptionInfoDTO, licensingInfoDTO, companyInfoDTO, null, accountInfoDTO, userManagementInfoDTO, feedbackCallback, allowClientSageIDAuthenticationAtStart, showSageIDTokenExpirationWarning);
			}
			catch (Exception ex)
			{
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during Sage Copilot authorisation: " + LoggerHelper.ProcessExceptionForLog(ex));
				// A bare throw rethrows the original exception with its stack trace after it has
				// been logged.
				throw;
			}
		}
	}
}
