using System.CodeDom.Compiler;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [OriginalName("iosVppAppAssignmentSettings")]
    public class IosVppAppAssignmentSettings : MobileAppAssignmentSettings
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new IosVppAppAssignmentSettings object.
        /// </summary>
        /// <param name="useDeviceLicensing">Initial value of useDeviceLicensing.</param>
        public static IosVppAppAssignmentSettings CreateIosVppAppAssignmentSettings(bool useDeviceLicensing)
        {
            return new IosVppAppAssignmentSettings
            {
                UseDeviceLicensing = useDeviceLicensing,
            };
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property useDeviceLicensing in the schema.
        /// </summary>
        [OriginalName("useDeviceLicensing")]
        public bool UseDeviceLicensing
        {
            get
            {
                return this._UseDeviceLicensing;
            }
            set
            {
                this._UseDeviceLicensing = value;
                this.OnPropertyChanged("useDeviceLicensing");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _UseDeviceLicensing;
    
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
