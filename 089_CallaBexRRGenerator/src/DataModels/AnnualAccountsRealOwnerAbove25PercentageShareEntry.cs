/*
 * Identifies one real owner in the above-25-percent share section by name, identification, birth
 * date, nationality, residence country, and direct and indirect participation percentages. Owners
 * are collected in a list on the annual-accounts model, and each null member is left out of that
 * owner's element.
 */
using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used to represent AnnualAccountsRealOwnerAbove25PercentageShare entity
    /// </summary>
    [DataContract]
    public class AnnualAccountsRealOwnerAbove25PercentageShareEntry
    {
        #region Public Properties

        [DataMember(Order = 10, EmitDefaultValue = false)]
        public string Name { get; set; }
        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string Identification { get; set; }

        [DataMember(Order = 30, EmitDefaultValue = false)]
        public DateTime? DateOfBirth { get; set; }

        [DataMember(Order = 40, EmitDefaultValue = false)]
        public string NationalityCode { get; set; }

        [DataMember(Order = 50, EmitDefaultValue = false)]
        public string ResidenceCountryCode { get; set; }


        /// <summary>
        /// Direct and indirect percentages are held separately as decimals; nothing here adds them
        /// together or checks them against 25.
        /// </summary>
        [DataMember(Order = 60, EmitDefaultValue = false)]
        public decimal? DirectParticipationPercentage { get; set; }


        [DataMember(Order = 70, EmitDefaultValue = false)]
        public decimal? IndirectParticipationPercentage { get; set; }

        #endregion Public Properties

        #region Constructor methods
        /// <summary>
        /// Leaves every member null, so an owner serializes to an empty element until its members
        /// are filled in.
        /// </summary>
        public AnnualAccountsRealOwnerAbove25PercentageShareEntry()
        {
            // Set fields as null
            Name = null;
            Identification = null;
            DateOfBirth = null;
            NationalityCode = null;
            ResidenceCountryCode = null;
            DirectParticipationPercentage = null;
            IndirectParticipationPercentage = null;
            IndirectParticipationPercentage = null;
        }

        #endregion
    }
}
