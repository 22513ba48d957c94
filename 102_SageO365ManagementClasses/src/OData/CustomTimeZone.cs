namespace Sage.O365Management.Classes.OData
{
    using global::Microsoft.OData.Client;
    using System;
    using System.CodeDom.Compiler;

    #region Entities
    #region Complex Types
    /// <summary>
    /// There are no comments for MicrosoftGraph.customTimeZone in the schema.
    /// </summary>
    [OriginalNameAttribute("customTimeZone")]
    public class CustomTimeZone : TimeZoneBase
    {
        #region Primitive Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.bias in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<int> _Bias;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("bias")]
        public Nullable<int> Bias
        {
            get
            {
                return _Bias;
            }
            set
            {
                _Bias = value;
                OnPropertyChanged("bias");
            }
        }
        #endregion

        #region Complex Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.standardOffset in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private StandardTimeZoneOffset _StandardOffset;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("standardOffset")]
        public StandardTimeZoneOffset StandardOffset
        {
            get
            {
                return _StandardOffset;
            }
            set
            {
                _StandardOffset = value;
                OnPropertyChanged("standardOffset");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.daylightOffset in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DaylightTimeZoneOffset _DaylightOffset;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("daylightOffset")]
        public DaylightTimeZoneOffset DaylightOffset
        {
            get
            {
                return _DaylightOffset;
            }
            set
            {
                _DaylightOffset = value;
                OnPropertyChanged("daylightOffset");
            }
        }
        #endregion
    }
    #endregion
    #endregion
}
