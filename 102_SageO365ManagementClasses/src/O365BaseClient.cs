/*
 * Holds a token client together with the access token and endpoint obtained through it. RenewToken
 * asks the token client for a new token, then finds the discovery entry whose resource id equals
 * the client id. When both exist, it stores the token and that entry's endpoint for later calls.
 */
using Sage.DriveManagement.Interfaces;
using Sage.O365Auth.Classes.Auth;
using Sage.O365Management.Properties;
using System;
using System.Linq;
using System.Net.Http;

namespace Sage.O365Management.Classes
{
    public class O365BaseClient
    {
        #region Propierties

        protected string _baseEndpointUri;
        protected string _accessToken;
        protected IService[] _servicesUris;
        protected O365AuthTokenClient _tokenClient;

        protected HttpClient _httpClient;
        #endregion

        #region Constructor
        public O365BaseClient(O365AuthTokenClient tokenClient)
        {
            _tokenClient = tokenClient;
            _httpClient = new HttpClient();
        }
        #endregion

        #region Methods
        /// <summary>
        /// ClientId is also the key matched against each discovery's serviceResourceId; on any
        /// failure the stored token and endpoint keep their previous values.
        /// </summary>
        public void RenewToken(string ClientId, string RefreshToken)
        {
            try
            {
                //Renew access token
                _tokenClient.GetAccessToken(ClientId, RefreshToken, null);

                //Get root service
                var service = GetServicesByDiscoveries(ClientId);

                if (service != null)
                {
                    // A missing token raises the token client's error message, or a no-connection
                    // message when that is empty.
                    if (_tokenClient != null && _tokenClient.Token != null)
                    {
                        _accessToken = _tokenClient.Token.AccessToken;
                        _baseEndpointUri = service.serviceEndpointUri;
                    }
                    else
                        throw new Exception(_tokenClient == null || string.IsNullOrEmpty(_tokenClient.ErrorMessage) ? "No connection to Internet." : _tokenClient.ErrorMessage);
                }
                else
                {
                    throw new Exception(string.Format("Resource Id '{0}' not found in IManagement.ServiceResourceIds", ClientId));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        public O365AuthDiscovery GetServicesByDiscoveries(string serviceResourceId)
        {
            O365AuthDiscovery response = null;

            if (_tokenClient.Discoveries != null)
            {
                // Returns the first match or null; null also results when the discovery list is
                // absent.
                response = _tokenClient.Discoveries.Where(x => x.serviceResourceId == serviceResourceId).FirstOrDefault();
            }

            return response;
        }
        #endregion
    }
}
