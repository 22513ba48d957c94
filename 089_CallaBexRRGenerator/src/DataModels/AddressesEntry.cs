/*
 * Holds an address of a contact person as a data contract, with fewer members than the general
 * address model and no e-mail, mobile or numbering details. Every member is nullable and omitted
 * from the output while null, and members are written in the ascending Order set on each one.
 */
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used to represent Addresses entity on the contact person model
    /// </summary>
    [DataContract]
    public class AddressesEntry
    {
        #region Public Properties

        [DataMember(Order = 10, EmitDefaultValue = false)]
        public string AddressType { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string Address { get; set; }

        /// <summary>
        /// Line2 is a nullable integer in this model, so only a number can be carried or read back
        /// for it; a value of 0 is still emitted.
        /// </summary>
        [DataMember(Order = 30, EmitDefaultValue = false)]
        public int? Line2 { get; set; }
        /// <summary>
        /// For exaple: 2A
        /// </summary>
        [DataMember(Order = 40, EmitDefaultValue = false)]
        public string Stair { get; set; }

        /// <summary>
        /// Floor is text in this model, so codes with letters fit, and an empty string is still
        /// written because only null is skipped.
        /// </summary>
        [DataMember(Order = 50, EmitDefaultValue = false)]
        public string Floor { get; set; }

        [DataMember(Order = 60, EmitDefaultValue = false)]
        public string Door { get; set; }

        [DataMember(Order = 70, EmitDefaultValue = false)]
        public string PhoneNumber { get; set; }

        [DataMember(Order = 80, EmitDefaultValue = false)]
        public string Fax { get; set; }

        [DataMember(Order = 90, EmitDefaultValue = false)]
        public string City { get; set; }

        [DataMember(Order = 100, EmitDefaultValue = false)]
        public string Province { get; set; }

        [DataMember(Order = 110, EmitDefaultValue = false)]
        public string Municipality { get; set; }

        [DataMember(Order = 120, EmitDefaultValue = false)]
        public int? MunicipalityCode { get; set; }


        [DataMember(Order = 130, EmitDefaultValue = false)]
        public string Zip { get; set; }

        #endregion Public Properties

        #region Constructor methods
        /// <summary>
        /// Leaves every member null, matching the defaults; deserialized instances are created
        /// without running this constructor.
        /// </summary>
        public AddressesEntry() 
        { 
            // Set fields as null
            AddressType = null;
            Address = null;
            Line2 = null;
            Stair = null;
            Floor = null;
            Door = null;
            PhoneNumber = null;
            Fax = null;
            City = null;
            Province = null;
            Municipality = null;
            MunicipalityCode = null;
            Zip = null;
        }

        #endregion
    }
}
