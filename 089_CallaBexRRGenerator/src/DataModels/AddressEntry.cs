/*
 * Describes a postal address, together with its phone, fax, e-mail and contact person details, as
 * a data contract whose members are all nullable. The serializer writes members in ascending Order
 * and breaks ties by member name. It skips any member that is null, so only the filled-in parts of
 * an address appear in the output.
 */
using System;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    /// <summary>
    /// Used for populate the Address entity
    /// </summary>
    [DataContract]
    public class AddressEntry
    {
        #region Public Properties

        [DataMember(Order = 10, EmitDefaultValue = false)]
        public string AddressType  { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string Address  { get; set; }

        [DataMember(Order = 30, EmitDefaultValue = false)]
        public string Line2  { get; set; }

        /// <summary>
        /// For exaple: 2A
        /// </summary>
        [DataMember(Order = 40, EmitDefaultValue = false)]
        public string Stair  { get; set; }

        /// <summary>
        /// Being nullable, Floor is skipped only while null; a floor stored as 0 is still written,
        /// because 0 is not the default value of int?.
        /// </summary>
        [DataMember(Order = 50, EmitDefaultValue = false)]
        public int? Floor { get; set; }

        [DataMember(Order = 60, EmitDefaultValue = false)]
        public string Door { get; set; }

        [DataMember(Order = 70, EmitDefaultValue = false)]
        public string PhoneNumber { get; set; }

        [DataMember(Order = 80, EmitDefaultValue = false)]
        public string MobileNumber { get; set; }

        [DataMember(Order = 90, EmitDefaultValue = false)]
        public string Fax { get; set; }

        [DataMember(Order = 100, EmitDefaultValue = false)]
        public string Zip { get; set; }

        [DataMember(Order = 110, EmitDefaultValue = false)]
        public string Province { get; set; }

        [DataMember(Order = 120, EmitDefaultValue = false)]
        public string City { get; set; }

        [DataMember(Order = 130, EmitDefaultValue = false)]
        public string Municipality { get; set; }

        [DataMember(Order = 140, EmitDefaultValue = false)]
        public int? MunicipalityCode { get; set; }

        [DataMember(Order = 150, EmitDefaultValue = false)]
        public string Type { get; set; }

        [DataMember(Order = 160, EmitDefaultValue = false)]
        public string NumberType { get; set; }


        [DataMember(Order = 170, EmitDefaultValue = false)]
        public string NumberQualifier { get; set; }

        [DataMember(Order = 180, EmitDefaultValue = false)]
        public string Block { get; set; }

        /// <summary>
        /// Order 19 sorts before Address at 20, so Portal is emitted second, right after
        /// AddressType.
        /// </summary>
        [DataMember(Order = 19, EmitDefaultValue = false)]
        public string Portal { get; set; }

        /// <summary>
        /// Shares Order 160 with NumberType; ties sort by name, so ContactPerson is written before
        /// NumberType.
        /// </summary>
        [DataMember(Order = 160, EmitDefaultValue = false)]
        public string ContactPerson { get; set; }

        /// <summary>
        /// Shares Order 170 with NumberQualifier and, sorting by name, is written before it; Block
        /// at 180 stays last.
        /// </summary>
        [DataMember(Order = 170, EmitDefaultValue = false)]
        public string Email { get; set; }
        #endregion Public Properties

        #region Constructor methods
        /// <summary>
        /// Sets most members to null, which they already are by default; NumberType,
        /// NumberQualifier, Block and Portal are not assigned here but also start as null. The data
        /// contract serializer creates instances without calling this constructor, so anything
        /// placed here does not run on deserialized objects.
        /// </summary>
        public AddressEntry() 
        { 
            // Set fields as null
            AddressType = null;
            Address = null;
            Line2 = null;
            Stair = null;
            Floor = null;
            Door = null;
            PhoneNumber = null;
            MobileNumber = null;
            Fax = null;
            Zip = null;
            Province = null;
            City = null;
            Municipality = null;
            MunicipalityCode = null;
            Type = null;
            Email = null;
            ContactPerson = null;
        }

        #endregion
    }
}
