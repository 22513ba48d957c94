/*
 * Base for Office 365 management classes that holds the client id, its capability, the configured
 * services and the refresh token, and checks them before work starts. CheckMissingMemberParams
 * normalizes the service list and has to run before ManageRenewToken, because the retry looks
 * services up in the list it fills. ManageRenewToken runs a request once. If that throws, it
 * renews the token of the service matching the capability and runs the request one more time.
 */
using Sage.O365Auth.Classes.Auth;
using Sage.O365Management.Classes;
using Sage.O365Management.Classes.Utils;
using System;
using System.Collections; 
using Sage.DriveManagement.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Sage.O365Management.Classes
{
    public abstract class O365ManagementBase : AssemblyLoader 
    {
        protected O365AuthTokenClient _O365TokenClient;
        protected IClient _O365Client;

      

        public O365ManagementBase()
        {
            _O365Client = null;
            _O365TokenClient = null;
        }

        public virtual string ClientId { get; set; }

        public virtual string ClientIdCapability { get; set; }

        public virtual object [] ServiceResourceIds { get; set;}

        public virtual string ServiceResourceIdsJson { get; set; }

        public virtual string RefreshToken { get; set; }

        /// <summary>
        /// Filled only by SetClientsId. While it is null, the retry wrappers find no service and
        /// retry without renewing.
        /// </summary>
        private List<IService> servicesUris { get; set; }

        private void SetClientsId()
        {
            if (ServiceResourceIds != null)
            {
                // Each element is cast to IService, so either an IService[] or an object[] of
                // services is accepted.
                servicesUris = ServiceResourceIds.Cast<IService>().ToList();
            }

            // A bare ClientId becomes a single service whose capability defaults to MyFiles. When
            // neither is set, ServiceResourceIds ends up null.
            if (!string.IsNullOrEmpty(ClientId) && servicesUris == null)
            {
                servicesUris = new List<IService>();
                servicesUris.Add(new O365Service(ClientIdCapability ?? CapabilityType.MyFiles.ToString(), ClientId, ""));
            }
            this.ServiceResourceIds = servicesUris?.ToArray();
        }

        protected void CheckMissingMemberParams()
        {
            CheckMissingMemberParams(null);
        }

        /// <summary>
        /// Normalizes the services first, so a ClientId alone satisfies the check. It then requires
        /// at least one service and a non-blank refresh token. Any htMissingMember entry with a
        /// blank key throws ArgumentNullException naming that entry's value.
        /// </summary>
        protected void CheckMissingMemberParams(Hashtable htMissingMember)
        {
            SetClientsId();

            if (ServiceResourceIds == null || ServiceResourceIds.Count() == 0)
            {
                throw new System.MissingMemberException("ServiceResourceIds");
            }
            if (string.IsNullOrWhiteSpace(RefreshToken))
            {
                throw new System.MissingMemberException("RefreshToken");
            }

            if (htMissingMember != null && htMissingMember.Count > 0)
            {
                foreach (DictionaryEntry member in htMissingMember)
                {
                    if (member.Key == null || string.IsNullOrWhiteSpace(member.Key.ToString()))
                    {
                        throw new System.ArgumentNullException(string.Format("Missing argument '{0}'.", member.Value.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// It renews the service token if not valid. Retry the request again.
        /// </summary>
        protected void ManageRenewToken(Action request, CapabilityType capability = CapabilityType.MyFiles)
        {
            try
            {
                // Any exception from the first attempt triggers renewal, not only an authorization
                // failure. A failure on the retry propagates to the caller.
                try
                {
                    request();
                }
                catch (Exception)
                {
                    var service = GetServiceByCapability(servicesUris, capability.ToString());
                    if (service != null)
                    {
                        // _O365Client must be set by the time a service is found, since renewal
                        // goes through it.
                        this._O365Client.RenewToken(service.serviceResourceId, this.RefreshToken);
                    }

                    request();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected T ManageRenewToken<T>(Func<T> FuncRequest, CapabilityType capability = CapabilityType.MyFiles)
        {
            try
            {
                try
                {
                    return FuncRequest();
                }
                catch (Exception)
                {
                    var service = GetServiceByCapability(servicesUris, capability.ToString());
                    if (service != null)
                    {
                        this._O365Client.RenewToken(service.serviceResourceId, this.RefreshToken);

                        // Unlike the void overload, this one also switches ClientId and its
                        // capability to the renewed service.
                        this.ClientId = service.serviceResourceId;
                        this.ClientIdCapability = capability.ToString();
                    }

                    return FuncRequest();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public IService GetServiceByCapability(List<IService> services, string capability)
        {
            IService service = null;
            if (services != null)
            {
                // Matches capability by exact, case-sensitive comparison and returns the first
                // match. It returns null when nothing matches or the list is null.
                service = services.Where(x => x.capability == capability).FirstOrDefault();
            }
            else
            {
                services = new List<IService>();
                services.Add(new O365Service(this.ClientIdCapability, ClientId, ""));
            }
            return service;
        }
    }
}
