/*
 * Holds the representative list that BusinessTaxInfo.ExtractBusinessTaxInfo puts onto the business
 * entry it builds.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract]
    public class BusinessRepresentativesEntry
    {
        [DataMember(Order=10, EmitDefaultValue=false)]
        public List<RepresentativeEntry> Representative { get; set; }
    }
}
