using System;
using System.Collections.Generic;
using CallaBex.SII.Interfaces.Entities.COM;

namespace CallaBex.SII.Domain.Entities.Common.Extensions
{
    /// <summary>
    /// Lets a mapper fill a domain list inside an object initializer.
    /// </summary>
    public static class ListCreateExtensions
    {
        /// <summary>
        /// Adds the items the function builds to the list, in their order, and returns the list.
        /// </summary>
        public static TList Map<TList, I>(this TList list, Func<IEnumerable<I>> items) where TList : IListCreate<I>
        {
            foreach (I item in items())
                list.Add(item);
            return list;
        }
    }
}
