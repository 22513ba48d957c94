/*
 * Holds the argument types a command expects, in order, with the count taken from the array
 * length.
 */
using System;

namespace CallaBex.S50.Addons
{
    public class ExpectedParameters
    {
        public int NumberOfParameters { get; }
        public Type[] Types { get; }

        public ExpectedParameters(params Type[] types)
        {
            NumberOfParameters = types.Length;
            Types = types;
        }
    }
}
