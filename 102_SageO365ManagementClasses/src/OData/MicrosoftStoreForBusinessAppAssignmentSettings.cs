using System.CodeDom.Compiler;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [OriginalName("microsoftStoreForBusinessAppAssignmentSettings")]
    public class MicrosoftStoreForBusinessAppAssignmentSettings : MobileAppAssignmentSettings
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new MicrosoftStoreForBusinessAppAssignmentSettings object.
        /// </summary>
        /// <param name="useDeviceContext">Initial value of useDeviceContext.</param>
        public static MicrosoftStoreForBusinessAppAssignmentSettings CreateMicrosoftStoreForBusinessAppAssignmentSettings(bool useDeviceContext)
        {
            return new MicrosoftStoreForBusinessAppAssignmentSettings
            {
                UseDeviceContext = useDeviceContext,
            };
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property useDeviceContext in the schema.
        /// </summary>
        [OriginalName("useDeviceContext")]
        public bool UseDeviceContext
        {
            get
            {
                return this._UseDeviceContext;
            }
            set
            {
                this._UseDeviceContext = value;
                this.OnPropertyChanged("useDeviceContext");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _UseDeviceContext;

        #endregion
    }

}
