// STAND-IN for Microsoft.OData.Client (the OData client library, served by NuGet only for
// net8.0): key segments and literals as OData writes them in a request address.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Microsoft.OData.Client
{
    public static class Serializer
    {
        /// <summary>
        /// The key segment of an address: "('v')" for one key, "(a='v',b=2)" for several.
        /// </summary>
        public static string GetKeyString(DataServiceContext context, IDictionary<string, object> keys)
        {
            if (keys == null || keys.Count == 0)
                throw new ArgumentException("No key values were given.", nameof(keys));
            if (keys.Count == 1)
                return "(" + GetLiteral(keys.Values.First()) + ")";
            return "(" + string.Join(",", keys.Select(k => k.Key + "=" + GetLiteral(k.Value))) + ")";
        }

        internal static string GetLiteral(object value)
        {
            if (value == null)
                return "null";
            if (value is string s)
                return "'" + Uri.EscapeDataString(s.Replace("'", "''")) + "'";
            if (value is bool b)
                return b ? "true" : "false";
            if (value is DateTimeOffset dto)
                return dto.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz", CultureInfo.InvariantCulture);
            if (value is Guid g)
                return g.ToString();
            if (value is Enum)
                return "'" + value + "'";
            if (value is IFormattable f)
                return f.ToString(null, CultureInfo.InvariantCulture);
            return "'" + Uri.EscapeDataString(value.ToString()) + "'";
        }

        /// <summary>The type-cast segment of a type: its namespace and its model name.</summary>
        internal static string GetTypeSegment(Type type)
        {
            OriginalNameAttribute name = type.GetCustomAttribute<OriginalNameAttribute>();
            return type.Namespace + "." + (name != null ? name.OriginalName : type.Name);
        }
    }
}
