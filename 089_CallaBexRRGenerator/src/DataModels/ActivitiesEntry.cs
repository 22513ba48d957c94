/*
 * Holds one activity record of the annual accounts as a data contract of five optional strings.
 * Each member is written under its own property name and left out of the output while it is null,
 * so a new instance serializes with no child elements.
 */
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used to represent Activities entry on AnnualAccounts model
    /// </summary>
    [DataContract]
    public class ActivitiesEntry
    {
        #region Public properties

        [DataMember(Order = 10, EmitDefaultValue = false)]
        public string ActivityKey { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string ActivityCode { get; set; }

        [DataMember(Order = 30, EmitDefaultValue = false)]
        public string ApplicableLaw { get; set; }

        [DataMember(Order = 40, EmitDefaultValue = false)]
        public string MainActivity { get; set; }

        /// <summary>
        /// Shares Order 40 with MainActivity; the serializer breaks such ties by member name, so
        /// CNAE is written before MainActivity.
        /// </summary>
        [DataMember(Order = 40, EmitDefaultValue = false)]
        public string CNAE { get; set; }

        #endregion Public properties

        #region Public methods

        /// <summary>
        /// Constructor method
        /// </summary>
        public ActivitiesEntry()
        { 
            // Set internal properties as null
            ActivityKey = null;
            ActivityCode = null;
            ApplicableLaw = null;
            MainActivity = null;
            CNAE = null;
        }

        #endregion Public methods
    }
}
