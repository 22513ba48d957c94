// Stand-in for the ObjectBuilder2 library of the Unity 2 container, which no registry serves in a
// version that has it (NuGet serves Unity 5, which dropped it): the one extension the program
// calls, ForEach over any sequence.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ObjectBuilder2
{
    public static class EnumerableExtensions
    {
        /// <summary>Runs the action on each item of the sequence, in order.</summary>
        public static void ForEach<TItem>(this IEnumerable<TItem> sequence, Action<TItem> action)
        {
            foreach (TItem item in sequence)
                action(item);
        }
    }
}
