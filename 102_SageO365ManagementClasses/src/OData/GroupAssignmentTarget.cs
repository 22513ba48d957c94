using System.CodeDom.Compiler;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [OriginalName("groupAssignmentTarget")]
    public class GroupAssignmentTarget : DeviceAndAppManagementAssignmentTarget
    {
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Property groupId in the schema.
        /// </summary>
        [OriginalName("groupId")]
        public string GroupId
        {
            get
            {
                return this._GroupId;
            }
            set
            {
                this._GroupId = value;
                this.OnPropertyChanged("groupId");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _GroupId;
    
        #endregion
    }
}
