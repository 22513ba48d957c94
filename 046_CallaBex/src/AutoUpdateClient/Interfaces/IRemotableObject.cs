/*
 * Defines the contract a remote update service object exposes, with nearly every argument and
 * result passed as an XML string. ClientRemoting gets a proxy of this interface for each call and
 * invokes exactly one member on it. The members cover entity and plugin management, update checks,
 * downloads and installs, file and proxy queries, and pausing, resuming and querying the service.
 */
using System.Collections.Generic;
using System.Resources;

namespace CallaBex.AutoUpdateClient.Interfaces
{
    /// <summary>
    /// Specifies the methods for plugins that can be remoted.
    /// </summary>
    public interface IRemotableObject
    {

        #region Methods for Create/Update/Delete Entities
        string GetDefaultConfigurationWizard();

        string GetEntities();

        void SetEntities(string xmlEntitiesConfiguration);

        string GetLogService();

        string GetDefaultConfiguration();

        void SetDefaultConfiguration(string xmlDefaultConfiguration);

        void CreateEntity(string xmlEntity);

        void CreateEntities(string xmlEntities);

        /// <summary>
        /// Overload that also carries a mask string; ClientRemoting reaches it only through its
        /// two-payload InvokeRemoteMethod.
        /// </summary>
        void CreateEntities(string xmlEntities, string mask);

        void UpdateEntities(string xmlEntities);

        void DeleteEntity(string xmlEntity);

        string CheckUpdatesForEntities(string xmlEntitiesConfiguration);

        void RegisterPlugIn(string xmlPlugIn);
        
        void UnRegisterPlugIn(string xmlPlugIn);

        string GetAllPlugInVersion();

        void WriteToLogService(string log);
        #endregion

        #region Methods for call plugins

        /// <summary>
        /// Method to invoke to plugins.
        /// </summary>
        /// <param name="xmlEntityConfiguration"></param>
        /// 
        string CheckForUpdates(string xmlEntityConfiguration);

        bool CheckAndDownload(string xmlEntityConfiguration);

        bool ManualCheckAndDownload(string xmlEntityConfiguration);

        bool Install(string xmlEntityConfiguration);

        bool ManualInstall(string xmlEntityConfiguration);

        string GetInfoEntity(string xmlEntity);

        /// <summary>
        /// The only member whose result is a collection rather than a string, bool or nothing.
        /// </summary>
        List<string> GetUpdatesPending();
        #endregion

        #region Auxiliar methods

        string GetProxyConfig();

        void SetProxyConfig(string xmlProxyConfig);

        bool FileExists(string keyFile);

        bool IsKeyFileInUse(string keyFile);

        void SetMarkWizard(bool mark);
        bool GetMarkWizard();
        #endregion


        #region Methods related service operations

        string GetVersionService();
        void PauseService();
        void ResumeService();
        string GetStateService();
        #endregion 

    }
}
