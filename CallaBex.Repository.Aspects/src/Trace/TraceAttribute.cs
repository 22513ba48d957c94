using System;

namespace CallaBex.Repository.Aspects.Trace
{
    /// <summary>
    /// Marks a class whose method calls are to be traced. No weaver applies the aspect in this
    /// build, so the class traces only what it writes itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public class TraceAttribute : Attribute
    {
    }
}
