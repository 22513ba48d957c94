namespace Sage.O365Management.Classes.OData
{
    #pragma warning disable 1591

    /// <summary>
    /// Class containing all the generated operations for getting a single deviceInstallState.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("deviceInstallStateSingle")]
    public class DeviceInstallStateSingle : Microsoft.OData.Client.DataServiceQuerySingle<DeviceInstallState>
    {
        /// <summary>
        /// Initializes a new DeviceInstallStateSingle instance.
        /// </summary>
        /// <param name="context">The <see cref="T:Microsoft.OData.Client.DataServiceContext" /> in which the entity resides.</param>
        /// <param name="path">The path for the entity.</param>
        public DeviceInstallStateSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initializes a new DeviceInstallStateSingle instance.
        /// </summary>
        /// <param name="context">The <see cref="T:Microsoft.OData.Client.DataServiceContext" /> in which the entity resides.</param>
        /// <param name="path">The path for the entity.</param>
        /// <param name="isComposable">Specifies whether the resulting query is composable.</param>
        public DeviceInstallStateSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initializes a new DeviceInstallStateSingle instance.
        /// </summary>
        /// <param name="query">The query to be executed.</param>
        public DeviceInstallStateSingle(Microsoft.OData.Client.DataServiceQuerySingle<DeviceInstallState> query) : 
                base(query)
        {
        }
    }
}
#pragma warning restore 1591
