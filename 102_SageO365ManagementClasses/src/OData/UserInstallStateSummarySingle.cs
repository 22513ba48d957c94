namespace Sage.O365Management.Classes.OData
{
    #pragma warning disable 1591

    /// <summary>
    /// Class containing all the generated operations for getting a single userInstallStateSummary.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("userInstallStateSummarySingle")]
    public class UserInstallStateSummarySingle : Microsoft.OData.Client.DataServiceQuerySingle<UserInstallStateSummary>
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceInstallState> _DeviceStates;

        /// <summary>
        /// Initializes a new UserInstallStateSummarySingle instance.
        /// </summary>
        /// <param name="context">The <see cref="T:Microsoft.OData.Client.DataServiceContext" /> in which the entity resides.</param>
        /// <param name="path">The path for the entity.</param>
        public UserInstallStateSummarySingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initializes a new UserInstallStateSummarySingle instance.
        /// </summary>
        /// <param name="context">The <see cref="T:Microsoft.OData.Client.DataServiceContext" /> in which the entity resides.</param>
        /// <param name="path">The path for the entity.</param>
        /// <param name="isComposable">Specifies whether the resulting query is composable.</param>
        public UserInstallStateSummarySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initializes a new UserInstallStateSummarySingle instance.
        /// </summary>
        /// <param name="query">The query to be executed.</param>
        public UserInstallStateSummarySingle(Microsoft.OData.Client.DataServiceQuerySingle<UserInstallStateSummary> query) : 
                base(query)
        {
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStates")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceInstallState> DeviceStates
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStates == null))
                {
                    this._DeviceStates = this.Context.CreateQuery<DeviceInstallState>(this.GetPath("deviceStates"));
                }
                return this._DeviceStates;
            }
        }
    }
}
#pragma warning restore 1591
