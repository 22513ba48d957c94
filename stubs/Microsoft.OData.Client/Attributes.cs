// STAND-IN for Microsoft.OData.Client (the OData client library, served by NuGet only for
// net8.0): the attributes the generated Graph client puts on its types and members.
using System;

namespace Microsoft.OData.Client
{
    /// <summary>The name a type or member has in the service's model.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class OriginalNameAttribute : Attribute
    {
        public OriginalNameAttribute(string originalName)
        {
            OriginalName = originalName;
        }

        public string OriginalName { get; }
    }

    /// <summary>The key properties of an entity type.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class KeyAttribute : Attribute
    {
        public KeyAttribute(params string[] keyNames)
        {
            KeyNames = keyNames;
        }

        public string[] KeyNames { get; }
    }

    /// <summary>The entity set an entity type belongs to.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class EntitySetAttribute : Attribute
    {
        public EntitySetAttribute(string entitySet)
        {
            EntitySet = entitySet;
        }

        public string EntitySet { get; }
    }
}

namespace Microsoft.OData.Client
{
    /// <summary>Marks an entity type that has a media stream.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class HasStreamAttribute : Attribute
    {
    }
}
