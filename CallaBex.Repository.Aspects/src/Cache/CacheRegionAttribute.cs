using System;

namespace CallaBex.Repository.Aspects.Cache
{
    /// <summary>
    /// Marks a method whose results belong to the cache region RegionName. No weaver applies the
    /// aspect in this build, so the marked methods run every time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class CacheRegionAttribute : Attribute
    {
        public string RegionName { get; set; }
    }
}
