/*
 * Four recurrence periods numbered 0 to 3; the type is marked Obsolete.
 */
using System;

namespace CallaBex.AutoUpdateClient.Enums
{
    [Obsolete]
    public enum PeriodTime
    {
        EveryDay = 0,
        OnceAWeek = 1,
        TwiceAMonth = 2,
        OnceAMonth = 3,
    }
}
