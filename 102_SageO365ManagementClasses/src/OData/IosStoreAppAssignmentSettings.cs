using System.CodeDom.Compiler;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [OriginalName("iosStoreAppAssignmentSettings")]
    public class IosStoreAppAssignmentSettings : MobileAppAssignmentSettings
    {
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property vpnConfigurationId in the schema.
        /// </summary>
        [OriginalName("vpnConfigurationId")]
        public string VpnConfigurationId
        {
            get
            {
                return this._VpnConfigurationId;
            }
            set
            {
                this._VpnConfigurationId = value;
                this.OnPropertyChanged("vpnConfigurationId");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _VpnConfigurationId;
    
        #endregion
    }
}
