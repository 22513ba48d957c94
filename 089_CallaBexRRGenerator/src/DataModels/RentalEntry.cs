/*
 * Data contract for a rental location: a nullable integer location type, a cadastral reference,
 * and an address broken into parts from street type through postal code. Members serialize in
 * Order 10 to 170, and any left null is omitted, so a partly filled address produces only its
 * filled parts. SourceEntry carries one of these in its Rental member.
 */
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract()]
    public class RentalEntry
    {
        /// <summary>
        /// Nullable so that an unset type is omitted; 0 is not the default of int?, so a location
        /// type of 0 is still emitted.
        /// </summary>
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public int? LocationType { get; set; }

        [DataMember(Order = 20, EmitDefaultValue = false)]
        public string CadastralReference { get; set; }


        [DataMember(Order = 30, EmitDefaultValue = false)]
        public string AddressType { get; set; }

        [DataMember(Order = 40, EmitDefaultValue = false)]
        public string Address { get; set; }

        [DataMember(Order = 50, EmitDefaultValue = false)]
        public string NumberType { get; set; }

        [DataMember(Order = 60, EmitDefaultValue = false)]
        public string Number { get; set; }

        [DataMember(Order = 70, EmitDefaultValue = false)]
        public string NumberQualifier { get; set; }

        [DataMember(Order = 80, EmitDefaultValue = false)]
        public string Block { get; set; }

        [DataMember(Order = 90, EmitDefaultValue = false)]
        public string Portal { get; set; }

        [DataMember(Order = 100, EmitDefaultValue = false)]
        public string Stair { get; set; }

        [DataMember(Order = 110, EmitDefaultValue = false)]
        public string Floor { get; set; }

        [DataMember(Order = 120, EmitDefaultValue = false)]
        public string Door { get; set; }

        [DataMember(Order = 130, EmitDefaultValue = false)]
        public string Complement { get; set; }

        [DataMember(Order = 140, EmitDefaultValue = false)]
        public string City { get; set; }

        [DataMember(Order = 150, EmitDefaultValue = false)]
        public string MunicipalityCode { get; set; }

        [DataMember(Order = 160, EmitDefaultValue = false)]
        public string Municipality { get; set; }

        [DataMember(Order = 170, EmitDefaultValue = false)]
        public string Zip { get; set; }

        /// <summary>
        /// These assignments repeat the defaults. The data contract serializers do not run this
        /// constructor when they deserialize, so members absent from the input end up null there as
        /// well.
        /// </summary>
        public RentalEntry()
        {
            LocationType = null;
            CadastralReference = null;
            AddressType = null;
            Address = null;
            NumberType = null;
            Number = null;
            NumberQualifier = null;
            Block = null;
            Portal = null;
            Stair = null;
            Floor = null;
            Door = null;
            Complement = null;
            City = null;
            MunicipalityCode = null;
            Municipality = null;
            Zip = null;
        }
    }
}
