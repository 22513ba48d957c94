namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Represents whether the user reported the alert as a true or false positive.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("alertFeedback")]
    public enum AlertFeedback
    {

        /// <summary>
        /// Unknown is 0, the value of an unset field.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknown")]
        Unknown = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("truePositive")]
        TruePositive = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("falsePositive")]
        FalsePositive = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("benignPositive")]
        BenignPositive = 3,

        /// <summary>
        /// Set to 127 rather than 4, so 4–126 match no member and print as plain numbers.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknownFutureValue")]
        UnknownFutureValue = 127,
    }
}
