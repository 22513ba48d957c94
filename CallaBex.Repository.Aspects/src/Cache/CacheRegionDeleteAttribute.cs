using System;

namespace CallaBex.Repository.Aspects.Cache
{
    /// <summary>
    /// Marks a method that changes what the cache region RegionName holds, so the region is to be
    /// emptied after it runs. No weaver applies the aspect in this build (nothing is cached).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CacheRegionDeleteAttribute : Attribute
    {
        public string RegionName { get; set; }
    }
}
