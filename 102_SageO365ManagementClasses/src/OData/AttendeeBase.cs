namespace Sage.O365Management.Classes.OData
{
    using global::Microsoft.OData.Client;
    using System;
    using System.CodeDom.Compiler;

    #region Entities
    #region Complex Types
    /// <summary>
    /// There are no comments for MicrosoftGraph.attendeeBase in the schema.
    /// </summary>
    [OriginalNameAttribute("attendeeBase")]
    public class AttendeeBase : Recipient
    {
        #region Primitive Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.type in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<AttendeeType> _Type;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("type")]
        public Nullable<AttendeeType> Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
                OnPropertyChanged("type");
            }
        }
        #endregion
    }
    #endregion
    #endregion
}
