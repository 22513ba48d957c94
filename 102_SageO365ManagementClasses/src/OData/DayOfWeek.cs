namespace Sage.O365Management.Classes.OData
{
    #region Using Directives

    using Microsoft.OData.Client;
    using System.Xml.Serialization;

    #endregion

    /// <summary>Defines days of the week using a zero-based offset from Sunday, that is, Sunday = 0, Monday = 1, and so on.</summary>
    [OriginalName("dayOfWeek")]
    public enum DayOfWeek
    {
        /// <summary>Sunday.</summary>
        [OriginalName("sunday")]
        Sunday,
        /// <summary>Monday.</summary>
        [OriginalName("monday")]
        Monday,
        /// <summary>Tuesday.</summary>
        [OriginalName("tuesday")]
        Tuesday,
        /// <summary>Wednesday.</summary>
        [OriginalName("wednesday")]
        Wednesday,
        /// <summary>Thursday.</summary>
        [OriginalName("thursday")]
        Thursday,
        /// <summary>Friday.</summary>
        [OriginalName("friday")]
        Friday,
        /// <summary>Saturday.</summary>
        [OriginalName("saturday")]
        Saturday,
    }
}
