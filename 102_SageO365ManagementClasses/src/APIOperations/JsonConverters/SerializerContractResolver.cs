// Written for the build: the contract resolver that O365Client names and the first commit lacks.
// It leaves the named properties of a type out of the JSON it writes.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Sage.O365Management.Classes.APIOperations.JsonConverters
{
    public class SerializerContractResolver : DefaultContractResolver
    {
        private readonly Dictionary<Type, HashSet<string>> _ignores = new Dictionary<Type, HashSet<string>>();

        /// <summary>
        /// Leaves the property of this type (and of the types derived from it) out of the JSON.
        /// </summary>
        public void IgnoreProperty(Type type, params string[] propertyNames)
        {
            if (!_ignores.ContainsKey(type))
                _ignores[type] = new HashSet<string>();
            foreach (var propertyName in propertyNames)
                _ignores[type].Add(propertyName);
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            foreach (var ignore in _ignores)
            {
                if (ignore.Key.IsAssignableFrom(property.DeclaringType) && ignore.Value.Contains(member.Name))
                {
                    property.ShouldSerialize = i => false;
                    property.Ignored = true;
                }
            }
            return property;
        }
    }
}
