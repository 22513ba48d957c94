/*
 * Enum of Miracast channels bound to service names; UserDefined is 0, so One to Eleven take 1 to
 * 11 implicitly and match their channel numbers.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("miracastChannel")]
    public enum MiracastChannel
    {
        [OriginalName("userDefined")]
        UserDefined,
        [OriginalName("one")]
        One,
        [OriginalName("two")]
        Two,
        [OriginalName("three")]
        Three,
        [OriginalName("four")]
        Four,
        [OriginalName("five")]
        Five,
        [OriginalName("six")]
        Six,
        [OriginalName("seven")]
        Seven,
        [OriginalName("eight")]
        Eight,
        [OriginalName("nine")]
        Nine,
        [OriginalName("ten")]
        Ten,
        [OriginalName("eleven")]
        Eleven,
        /// <summary>
        /// From here values are explicit and equal the channel number: ThirtySix is 36 up to
        /// OneHundredSixtyFive at 165, leaving gaps such as 12 to 35 with no named member.
        /// </summary>
        [OriginalName("thirtySix")]
        ThirtySix = 36,
        [OriginalName("forty")]
        Forty = 40,
        [OriginalName("fortyFour")]
        FortyFour = 44,
        [OriginalName("fortyEight")]
        FortyEight = 48,
        [OriginalName("oneHundredFortyNine")]
        OneHundredFortyNine = 149,
        [OriginalName("oneHundredFiftyThree")]
        OneHundredFiftyThree = 153,
        [OriginalName("oneHundredFiftySeven")]
        OneHundredFiftySeven = 157,
        [OriginalName("oneHundredSixtyOne")]
        OneHundredSixtyOne = 161,
        [OriginalName("oneHundredSixtyFive")]
        OneHundredSixtyFive = 165,
    }
}
