/*
 * Holds two optional flags about real-owner reporting; a flag is written whether it is true or
 * false, and left out only while null.
 */
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used to represent AnnualAccountsRealOwnerIdentification entity
    /// </summary>
    [DataContract]
    public class AnnualAccountsRealOwnerIdentificationEntry
    {
        #region Public Properties

        [DataMember(Order = 70, EmitDefaultValue = false)]
        public bool? ForceToIndicatesRealOwner { get; set; }

        /// <summary>
        /// Shares Order 70 with the other flag; ties sort by name, so FirstSubmission is written
        /// before ForceToIndicatesRealOwner.
        /// </summary>
        [DataMember(Order = 70, EmitDefaultValue = false)]
        public bool? FirstSubmission { get; set; }

        #endregion Public Properties

        #region Constructor methods
        public AnnualAccountsRealOwnerIdentificationEntry()
        {
            // Set fields as null
            ForceToIndicatesRealOwner = null;
            FirstSubmission = null;
        }

        #endregion
    }
}
