/*
 * Holds the personal details of one assimilated real owner, with the same name, identification,
 * birth date, nationality and residence fields as the above-25-percent owner entry but no
 * participation percentages. Null members are left out of the output.
 */
using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used to represent AnnualAccountsRealOwnerAssimilated entity
    /// </summary>
    [DataContract]
    public class AnnualAccountsRealOwnerAssimilatedEntry
    {
        #region Public Properties

        [DataMember(Order = 10, EmitDefaultValue = false)]
        public string Name { get;  set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string Identification { get; set; }

        /// <summary>
        /// A DateTime? is written with its time of day, so whatever time part is passed in also
        /// appears in the output.
        /// </summary>
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public DateTime? DateOfBirth { get; set; }

        [DataMember(Order = 40, EmitDefaultValue = false)]
        public string NationalityCode { get; set; }

        [DataMember(Order = 50, EmitDefaultValue = false)]
        public string ResidenceCountryCode { get; set; }

        #endregion Public Properties

        #region Constructor methods
        public AnnualAccountsRealOwnerAssimilatedEntry()
        {
            // Set fields as null
            Name = null;
            Identification = null;
            DateOfBirth = null;
            NationalityCode = null;
            ResidenceCountryCode = null;
        }

        #endregion
    }
}
