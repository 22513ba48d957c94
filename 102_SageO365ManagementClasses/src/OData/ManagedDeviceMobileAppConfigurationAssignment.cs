using System.CodeDom.Compiler;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no media properties defined for this entity.
    /// </summary>
    [Key("id")]
    [OriginalName("managedDeviceMobileAppConfigurationAssignment")]
    public class ManagedDeviceMobileAppConfigurationAssignment : Entity
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ManagedDeviceMobileAppConfigurationAssignment object.
        /// </summary>
        public static ManagedDeviceMobileAppConfigurationAssignment CreateManagedDeviceMobileAppConfigurationAssignment(string ID)
        {
            return new ManagedDeviceMobileAppConfigurationAssignment
            {
                Id = ID,
            };
        }
        #endregion
        #region Related Entity Properties
    
        [OriginalName("target")]
        public DeviceAndAppManagementAssignmentTarget Target
        {
            get
            {
                return this._Target;
            }
            set
            {
                this._Target = value;
                this.OnPropertyChanged("target");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DeviceAndAppManagementAssignmentTarget _Target;

        #endregion
    }
}
