namespace Sage.O365Management.Classes.OData
{
    using global::Microsoft.OData.Client;
    using System;
    using System.CodeDom.Compiler;

    #region Entities
    #region Complex Types
    /// <summary>
    /// There are no comments for MicrosoftGraph.locationConstraintItem in the schema.
    /// </summary>
    [OriginalNameAttribute("locationConstraintItem")]
    public class LocationConstraintItem : Location
    {
        #region Primitive Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.resolveAvailability in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<bool> _ResolveAvailability;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("resolveAvailability")]
        public Nullable<bool> ResolveAvailability
        {
            get
            {
                return _ResolveAvailability;
            }
            set
            {
                _ResolveAvailability = value;
                OnPropertyChanged("resolveAvailability");
            }
        }
        #endregion
    }
    #endregion
    #endregion
}
