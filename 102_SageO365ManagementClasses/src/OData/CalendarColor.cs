/*
 * Names the custom colors a calendar can take. The colors are numbered 0 to 8, plus MaxColor at 9
 * and Auto at -1; each maps to its camelCase attribute string when serialized.
 */
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Calendar custom color
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("calendarColor")]
    public enum CalendarColor
    {

        [Microsoft.OData.Client.OriginalNameAttribute("lightBlue")]
        LightBlue = 0,

        [Microsoft.OData.Client.OriginalNameAttribute("lightGreen")]
        LightGreen = 1,

        [Microsoft.OData.Client.OriginalNameAttribute("lightOrange")]
        LightOrange = 2,

        [Microsoft.OData.Client.OriginalNameAttribute("lightGray")]
        LightGray = 3,

        [Microsoft.OData.Client.OriginalNameAttribute("lightYellow")]
        LightYellow = 4,

        [Microsoft.OData.Client.OriginalNameAttribute("lightTeal")]
        LightTeal = 5,

        [Microsoft.OData.Client.OriginalNameAttribute("lightPink")]
        LightPink = 6,

        [Microsoft.OData.Client.OriginalNameAttribute("lightBrown")]
        LightBrown = 7,

        [Microsoft.OData.Client.OriginalNameAttribute("lightRed")]
        LightRed = 8,

        /// <summary>
        /// MaxColor sits one above the last color, so every named color lies from 0 up to MaxColor
        /// minus one.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("maxColor")]
        MaxColor = 9,

        /// <summary>
        /// Auto is negative, so a check of value &gt;= 0 excludes it, and a range check of 0 up to
        /// MaxColor leaves it out too. It maps to the string auto.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("auto")]
        Auto = -1,
    }
}
