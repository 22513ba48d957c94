/*
 * Copies public property values between objects by reflection.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace CallaBex.BankingCloud
{
    [ComVisible(false)]
    public static class BcEsFunctions
    {
        public static void CopyPropertyValues(Object objsource, Object objdest)
        {
            // Properties are read from the source's runtime type, so the destination needs them
            // too.
            foreach (var prop in objsource.GetType().GetProperties())
                prop.SetValue(objdest, prop.GetValue(objsource, null), null);
        }
    }
}
