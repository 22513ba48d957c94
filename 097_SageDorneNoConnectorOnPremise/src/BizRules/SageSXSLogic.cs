/*
 * Wraps the setup, connectivity checks and Sage ID sign-in for one bridge environment, and
 * validates the DTOs needed to authorize against the bridge. The constructor checks network
 * reachability and, unless told to skip it, the service health endpoint, before it stores its
 * settings, so a failed check leaves no instance. Private URL getters map the stored environment
 * to production or sandbox endpoints, and SageIdLogin feeds those values to SageIdServiceHelper
 * while holding _lock. CheckMandatoryDataForSageConnectedBridgeAuthorize checks the caller's DTOs
 * in place and turns some empty strings into null. Dispose releases the HTTP client and any
 * handler made by CreateSecureHttpClient.
 */
using Newtonsoft.Json;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using Sage.DorneNo.Connector.OnPremise.BizRules.Helpers;
using Sage.DorneNo.Connector.OnPremise.BizRules.Models;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Sage.DorneNo.Connector.OnPremise.BizRules
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class SageSXSLogic : IDisposable
    {
		private Helpers.TokenStorageHelper _tokenStorage;
		private DorneNoConnectorTextPersonalizationBaseSXS _textPersonalization;
		private string _tokenStorageLocationPath;
		private string _webView2EnvironmentLocationPath;
		private bool _keepSessionOpenedWebView2;
		private HttpClient _httpClient;
		private HttpClientHandler _httpClientHandler;
		/// <summary>
		/// Of these three, only MAX_DELAY_MS is read in this file, as the timeout in milliseconds
		/// for both reachability probes.
		/// </summary>
		private const int MAX_RETRY_ATTEMPTS = 30;
		private const int INITIAL_DELAY_MS = 500;
		private const int MAX_DELAY_MS = 4000;
		private SageSXSEnvironment _sageConnectedBridgeEnvironment;
		private Models.ProvisionAccountResponseModel _lastProvisionAccountResponseModel;
		private int _postProvisionAccountDelayMilliseconds = 5000;
		private int _postProvisionForbiddenRetryAttempts = 2;

		/// <summary>
		/// Negative values are clamped to zero by the setter, so assigning -100 stores 0; this
		/// holds for both this property and the next.
		/// </summary>
		public int PostProvisionAccountDelayMilliseconds
		{
			get { return _postProvisionAccountDelayMilliseconds; }
			set { _postProvisionAccountDelayMilliseconds = Math.Max(value, 0); }
		}

		public int PostProvisionForbiddenRetryAttempts
		{
			get { return _postProvisionForbiddenRetryAttempts; }
			set { _postProvisionForbiddenRetryAttempts = Math.Max(value, 0); }
		}

		/// <summary>
		/// The connectivity and service checks run before any field is assigned, so an IOException
		/// from them stops construction and no instance is returned.
		/// </summary>
		public SageSXSLogic(SageSXSEnvironment sageConnectEnvironment, string userID, DorneNoConnectorTextPersonalizationBaseSXS textPersonalization, string tokenStorageLocationPath = "", string webView2EnvironmentLocationPath = "", bool ignoreServiceStatusCheck = false, bool keepSessionOpenedWebView2 = true)
		{
			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Creating new Biz Rule instance for environment " + sageConnectEnvironment.ToString());

			CheckInternetConnection();

			if (ignoreServiceStatusCheck)
			{
				// The warning reads from the textPersonalization parameter because the field is
				// not set yet. The modal box blocks until the user presses OK, and the health
				// check is then skipped entirely.
				MessageBox.Show(textPersonalization.GetPersonalizedText(TextStringIDs.WARNING_SKIP_SERVICE_STATUS_CHECK), textPersonalization.GetPersonalizedText(TextStringIDs.GENERIC_MESSAGE_TITLE).ToUpper(), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
			else
			{
				CheckSXSService(sageConnectEnvironment);
			}

			_textPersonalization = textPersonalization;
			_tokenStorageLocationPath = tokenStorageLocationPath;
			_webView2EnvironmentLocationPath = webView2EnvironmentLocationPath;
			_keepSessionOpenedWebView2 = keepSessionOpenedWebView2;
			// The path and WebView2 fields are assigned first, so any use of them inside
			// PrepareTokenStorage sees the caller's values rather than defaults.
			PrepareTokenStorage(userID);

			_sageConnectedBridgeEnvironment = sageConnectEnvironment;
			// This client is the one Dispose releases. Its 30-second timeout applies to each
			// request sent through it.
			_httpClient = new HttpClient()
			{
				Timeout = TimeSpan.FromSeconds(30)
			};
		}

		public static void CheckInternetConnection()
		{
			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

			// Two stages: a cheap local check for any network interface, then a real HTTP request,
			// since an interface can be up with no route to the internet.
			if (!NetworkInterface.GetIsNetworkAvailable())
			{
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Error: No network available");
				throw new IOException("No internet connection");
			}
			
			const string url = "http://www.gstatic.com/generate_204";	// GOOGLE Server used to check Internet connectivity
			const int timeout = MAX_DELAY_MS;							// Too low can throw false negatives - Google Check used only to check Internet Connectivity
			
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.KeepAlive = false;
				request.Timeout = timeout;

				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Pinging Google");
				// The response is opened only to prove the request completed and is disposed at
				// once. GetResponse throws a WebException on error statuses and on timeouts, and
				// the catch below maps that to IOException.
				using (var _ = (HttpWebResponse)request.GetResponse())
				{
				}
			}
			catch
			{
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Error: No connection to Google");
				throw new IOException("No internet connection");
			}
		}

		public static void CheckSXSService(SageSXSEnvironment _env)
		{
			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

			// The endpoint depends on the environment. The same 4000 ms timeout used by
			// CheckInternetConnection applies here.
			var url = GetSXSServiceStatusCheckURL(_env);
			const int timeout = MAX_DELAY_MS;

			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.KeepAlive = false;
				request.Timeout = timeout;

				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Pinging " + url);

				using (var _ = (HttpWebResponse)request.GetResponse())
				{
				}
			}
			catch (Exception e)
			{
				// An HTTP 401 reply still proves the service is up and answering, so it counts as
				// success. For example, a WebException carrying 401 returns normally, while a
				// timeout (no Response) or a 500 reply throws IOException.
				if (e is WebException && (e as WebException).Response != null &&
					((e as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized)
				{
					return;
				}
				else
				{
					LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Error: No connection to Server");
					throw new IOException("No connection to the Sage Connected Bridge");
				}


			}
		}

		private string GetConnectedBridgeBaseURL()
		{
			return GetConnectedBridgeBaseURLStatic(_sageConnectedBridgeEnvironment);
		}

		private static string GetConnectedBridgeBaseURLStatic(SageSXSEnvironment _env)
		{
			// Every value other than Production falls to the discard arm, so any non-production
			// environment uses the sandbox host. The other URL getters below follow the same rule.
			return _env switch
			{
				SageSXSEnvironment.Production => "https://api.production.example/bridge/v4",
				_ => "https://api.sandbox.example/bridge/v4"
			};
		}

		private string GetConnectedBridgeV1BaseURL()
		{
			return _sageConnectedBridgeEnvironment switch
			{
				SageSXSEnvironment.Production => "https://api.production.example/bridge/v1",
				_ => "https://api.sandbox.example/bridge/v1",
			};
		}

		private static string GetSXSServiceStatusCheckURL(SageSXSEnvironment _env)
		{
			return _env switch
			{
				SageSXSEnvironment.Production => "https://status.production.example/connectors/erp/health",
				_ => "https://status.sandbox.example/connectors/erp/health",
			};
		}

		private string GetSXSApiBaseURL()
		{
			return _sageConnectedBridgeEnvironment switch
			{
				SageSXSEnvironment.Production => "https://api.production.example/organisation/v1",
				_ => "https://api.sandbox.example/organisation/v1",
			};
		}

		private string GetAccessControlServiceBaseURL()
		{
			return _sageConnectedBridgeEnvironment switch
			{
				SageSXSEnvironment.Production => "https://api.production.example/access-control/v1",
				_ => "https://api.sandbox.example/access-control/v1",
			};
		}

		private string GetSageIDClientScope()
		{
			return "openid email profile offline_access user:full";
		}

		private string GetSageIDClientAudience()
		{
			// The two audience strings differ only in letter case; which one is sent depends only
			// on whether the environment is Production.
			return _sageConnectedBridgeEnvironment switch
			{
				SageSXSEnvironment.Production => "SBCDS/Global",
				_ => "SBCDS/global",
			};
		}

		/// <summary>
		/// Creates a secure HttpClient with public key pinning for SSL/TLS certificate validation
		/// </summary>
		private HttpClient CreateSecureHttpClient()
		{
			LoggerHelper.WriteDebugLine(nameof(CreateSecureHttpClient), "Creating secure HttpClient with public key pinning");

			// Determine if this is production environment to enforce strict validation
			bool isProduction = _sageConnectedBridgeEnvironment == SageSXSEnvironment.Production;

			// Create HttpClientHandler with custom certificate validation
			_httpClientHandler = new HttpClientHandler()
			{
				ServerCertificateCustomValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
					Helpers.CertificatePinningHelper.ValidatePublicKeyPin(sender, certificate, chain, sslPolicyErrors, isProduction)
			};

			var httpClient = new HttpClient(_httpClientHandler)
			{
				Timeout = TimeSpan.FromSeconds(30)
			};

			LoggerHelper.WriteDebugLine(nameof(CreateSecureHttpClient), $"HttpClient created with public key pinning for {(isProduction ? "Production" : "Sandbox")} environment");
			
			return httpClient;
		}

		/// <summary>
		/// Disposes of HTTP resources to prevent connection pool exhaustion.
		/// Call this method when done with the SageSXSLogic instance.
		/// </summary>
		public void Dispose()
		{
			// Each field is set to null after disposal, so calling Dispose a second time does
			// nothing.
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

		public async Task<SecureString> SageIdLogin(ClientSageIdInfoDTO clientSageIdInfoDTO, bool forceUserLogin, string defaultEmail)
		{
			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");
			// The lock is taken before the helper call and released in finally, so it is given
			// back whether the login succeeds or throws.
			await _lock.WaitAsync();
			try
			{
				// The helper receives the app client ID, scope and audience from the getters
				// above, the environment-specific Sage ID base URL, the token storage and a
				// localized window title. forceUserLogin and defaultEmail pass straight through,
				// the empty-string and false arguments are fixed, and the WebView2 path, locale
				// and keep-session flag come from the DTO or the constructor.
				return await SageIdServiceHelper.GetAccessTokenAsSecureString(clientSageIdInfoDTO.UserSageIdAppClientID,
							GetSageIDClientScope(),
							GetSageIDClientAudience(),
							SageIdServiceHelper.GetSageIDBaseURL(_sageConnectedBridgeEnvironment, clientSageIdInfoDTO),
							_tokenStorage,
							_textPersonalization.GetPersonalizedText(TextStringIDs.SAGEID_WINDOW_TITLE),
							forceUserLogin, defaultEmail, "",
							SageIdServiceHelper.GetContextHintForBusinessTokenIfRequested(clientSageIdInfoDTO),
							false, "",
							_webView2EnvironmentLocationPath,
							clientSageIdInfoDTO.UserSageIdLocale,
							_keepSessionOpenedWebView2);
			}
			catch (Exception ex)
			{
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during Sage ID login: " + LoggerHelper.ProcessExceptionForLog(ex));
				// A bare throw keeps the original exception and stack trace after logging.
				throw;
			}
			finally
			{
				_lock.Release();
			}
		}

        public void CheckMandatoryDataForSageConnectedBridgeAuthorize(ClientSageIdInfoDTO _clientSageIdInfoDTO, SageUserInfoDTO _SageUserInfoDTO, SuscriptionInfoDTO _suscriptionInfoDTO, LicensingInfoDTO _licensingInfoDTO, CompanyInfoDTO _companyInfoDTO, AccountInfoDTO _accountInfoDTO, bool allowEditableFieldsToBeEmpty = false, bool allowEditableSageIDAccount = false)
        {
			LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Starting");

			// The checks run in order and the first failure throws an ArgumentException, so a
			// caller sees only one problem at a time. Besides validating, the method rewrites the
			// caller's DTOs in place: a field equal to exactly string.Empty becomes null, while
			// whitespace such as " " is left as it is.
			try
			{
				if (_textPersonalization == null) throw new ArgumentException("Text Personalization is mandatory");
				
				#region Account checks

				if (_accountInfoDTO == null) throw new ArgumentException("Account Info is mandatory");
				// Account fields are only normalized, never rejected, so an account object with
				// every field empty passes once it is non-null.
				if (_accountInfoDTO.ExternalID == string.Empty) _accountInfoDTO.ExternalID = null;
				if (_accountInfoDTO.ExternalSource == string.Empty) _accountInfoDTO.ExternalSource = null;
				if (_accountInfoDTO.AccountId == string.Empty) _accountInfoDTO.AccountId = null;

				#endregion

				#region Company checks

				if (_companyInfoDTO == null) throw new ArgumentException("Company Info is mandatory");
				// allowEditableFieldsToBeEmpty relaxes only Name, Line1And2 and Email; Type,
				// RegisteredCountry and Country are required in every case.
				if (string.IsNullOrWhiteSpace(_companyInfoDTO.Name) && !allowEditableFieldsToBeEmpty) throw new ArgumentException("Company Info Name is mandatory");
				if (string.IsNullOrWhiteSpace(_companyInfoDTO.Type)) throw new ArgumentException("Company Info Type is mandatory");
				if (string.IsNullOrWhiteSpace(_companyInfoDTO.Line1And2) && !allowEditableFieldsToBeEmpty) throw new ArgumentException("Company Info Line1And2 is mandatory");
				if (string.IsNullOrWhiteSpace(_companyInfoDTO.Email) && !allowEditableFieldsToBeEmpty) throw new ArgumentException("Company Info Email is mandatory");
				if (string.IsNullOrWhiteSpace(_companyInfoDTO.RegisteredCountry)) throw new ArgumentException("Company Info RegisteredCountry is mandatory");
				if (string.IsNullOrWhiteSpace(_companyInfoDTO.Country)) throw new ArgumentException("Company Info Country is mandatory");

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

				if (_companyInfoDTO != null && _companyInfoDTO.BusinessInstallations != null)
				{
					// Each installation must carry a non-blank InstallationID; an empty list
					// passes, and a null list skips the loop.
					foreach (CompanyInstallationInfoDTO _companyInstallationInfoDTO in _companyInfoDTO.BusinessInstallations)
					{
						if (string.IsNullOrWhiteSpace(_companyInstallationInfoDTO.InstallationID)) throw new ArgumentException("Company Info Business Installations - InstallationID field is mandatory");
					}
				}

				#endregion

				#region SageID checks

				if (_clientSageIdInfoDTO == null) throw new ArgumentException("Client Sage Id Info is mandatory");
				// allowEditableSageIDAccount lifts only the email requirement; the app client ID
				// is always required because SageIdLogin passes it on as the client ID.
				if (string.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdEmail) && !allowEditableSageIDAccount) throw new ArgumentException("Client Sage Id Info UserSageIdEmail is mandatory");
				if (string.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdAppClientID)) throw new ArgumentException("Client Sage Id Info Client ID is mandatory");

				// A null UseBusinessToken counts as false. When it is true, BusinessIDForToken
				// must be a non-empty Guid and UserSageIdLocale must be non-blank; both are
				// checked only in that case.
				if (_clientSageIdInfoDTO.UseBusinessToken.GetValueOrDefault())
				{
					if (_clientSageIdInfoDTO.BusinessIDForToken == null ||
						_clientSageIdInfoDTO.BusinessIDForToken == Guid.Empty)
					{
						throw new ArgumentException("Client Sage Id Info BusinessIDForToken is mandatory when UseBusinessToken is true");
					}
				}

				if (_clientSageIdInfoDTO.UseBusinessToken.GetValueOrDefault() &&
					string.IsNullOrWhiteSpace(_clientSageIdInfoDTO.UserSageIdLocale))
				{
					throw new ArgumentException("Client Sage Id Info UserSageIdLocale is mandatory when UseBusinessToken is true");
				}

				#endregion

				#region User Info

				if (_SageUserInfoDTO == null) throw new ArgumentException("Sage User Info is mandatory");
				if (string.IsNullOrWhiteSpace(_SageUserInfoDTO.UserLastName)) throw new ArgumentException("Sage User Info UserLastName is mandatory");
				// Last name and locale are required; first name, initials and external ID may be
				// empty and are turned into null.
				if (string.IsNullOrWhiteSpace(_SageUserInfoDTO.UserLocale)) throw new ArgumentException("Sage User Info UserLocale is mandatory");

				if (_SageUserInfoDTO.UserExternalId == string.Empty) _SageUserInfoDTO.UserExternalId = null;
				if (_SageUserInfoDTO.UserFirstName == string.Empty) _SageUserInfoDTO.UserFirstName = null;
				if (_SageUserInfoDTO.UserInitials == string.Empty) _SageUserInfoDTO.UserInitials = null;

				#endregion

				#region Licensing checks

				if (_licensingInfoDTO == null) throw new ArgumentException("Licensing Info is mandatory");
				if (string.IsNullOrWhiteSpace(_licensingInfoDTO.Application)) throw new ArgumentException("Licensing Info Application is mandatory");
				if (string.IsNullOrWhiteSpace(_licensingInfoDTO.AppVersion)) throw new ArgumentException("Licensing Info AppVersion is mandatory");
                // The payload may be blank only when the provider equals this literal. This test
                // runs before the provider check, so a blank payload with a null provider fails
                // with the payload message, not the provider one.
                if (string.IsNullOrWhiteSpace(_licensingInfoDTO.LicenceDataPayload) && _licensingInfoDTO.LicenceProvider != "integrate.my.provider") throw new ArgumentException("Licensing Info LicenceDataPayload is mandatory");
				if (string.IsNullOrWhiteSpace(_licensingInfoDTO.LicenceProvider)) throw new ArgumentException("Licensing Info LicenceProvider is mandatory");
				if (_licensingInfoDTO.Licenses == null || _licensingInfoDTO.Licenses.Count < 1) throw new ArgumentException("Licensing Info Licenses is mandatory");
				// Exactly one license must be flagged IsMainProduct: two flagged or none flagged
				// both throw, and one flagged among several licenses passes.
				if (_licensingInfoDTO.Licenses.Count(L => L.IsMainProduct) != 1) throw new ArgumentException("Licensing Info Licenses need one and only one Main Product license");
				foreach (IndividualProductLicenseDTO _individualProductLicense in _licensingInfoDTO.Licenses)
				{
					if (string.IsNullOrWhiteSpace(_individualProductLicense.Product)) throw new ArgumentException("Licensing Info Product in Licenses list is mandatory");
					// The ProductExpires property is read into a discard and not checked, so any
					// value it returns is accepted here.
					var _ = _individualProductLicense.ProductExpires;
					if (string.IsNullOrWhiteSpace(_individualProductLicense.ProductLicenseType)) throw new ArgumentException("Licensing Info ProductLicenseType in Licenses list is mandatory");
				}

				#endregion

				#region Subscription Info

				if (_suscriptionInfoDTO == null) throw new ArgumentException("Suscription Info is mandatory");
				if (string.IsNullOrWhiteSpace(_suscriptionInfoDTO.ManagingAccountId)) throw new ArgumentException("Suscription Info ManagingAccountId is mandatory");
				if (string.IsNullOrWhiteSpace(_suscriptionInfoDTO.BackofficeId)) throw new ArgumentException("Suscription Info BackofficeId is mandatory");
				if (string.IsNullOrWhiteSpace(_suscriptionInfoDTO.BackofficeSource)) throw new ArgumentException("Suscription Info BackofficeSource is mandatory");
				if (string.IsNullOrWhiteSpace(_suscriptionInfoDTO.SuscriptionId)) throw new ArgumentException("Suscription Info SuscriptionId is mandatory");
				// Origin is the only subscription field that is normalized rather than required.
				if (_suscriptionInfoDTO.Origin == string.Empty) _suscriptionInfoDTO.Origin = null;

				#endregion

				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Done checking");
            }
            catch (Exception ex)
            {
				// Logging and then rethrowing lets the ArgumentException messages above reach the
				// caller unchanged.
				LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(), "Unexpected exception during mandatory data check: " + LoggerHelper.ProcessExceptionForLog(ex));
				throw;
            }
		}
	}
}
