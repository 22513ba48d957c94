using System;

namespace Instalador
{
    /// <summary>
    /// Type of assemblies to load. See documentation for the available choices.
    /// </summary>
    public enum AssemblyType
    {
        /// <summary>
        /// Each member chooses how an assembly is loaded.
        /// </summary>
        SameDomain,
        FromFile,
        AnotherDomain,
        ReflectionOnlyLoadFrom
    }
}
