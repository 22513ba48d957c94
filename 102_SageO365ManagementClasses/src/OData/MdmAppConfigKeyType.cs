/*
 * Enum of value types for app configuration keys, mapped to service names; StringType is 0 and
 * TokenType is 4.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("mdmAppConfigKeyType")]
    public enum MdmAppConfigKeyType
    {
        [OriginalName("stringType")]
        StringType,
        [OriginalName("integerType")]
        IntegerType,
        [OriginalName("realType")]
        RealType,
        [OriginalName("booleanType")]
        BooleanType,
        [OriginalName("tokenType")]
        TokenType,
    }
}
