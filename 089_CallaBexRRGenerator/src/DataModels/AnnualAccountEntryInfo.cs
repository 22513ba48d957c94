/*
 * Wraps one annual-accounts entry under the member name annualAccounts, written exactly as cased.
 * The static TYPE_NAME label is not a data member and never appears in serialized output.
 */
using System.Runtime.Serialization;

namespace CallaBex.RRGenerator.DataModels
{
    [DataContract]
    public class AnnualAccountEntryInfo
    {
        #region Public properties
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public AnnualAccountEntry annualAccounts { get; set; }
        #endregion Public properties

        #region Public static readonly variables
        public static readonly string TYPE_NAME = "Annual accounts";
        #endregion Public static readonly variables

    }
}
