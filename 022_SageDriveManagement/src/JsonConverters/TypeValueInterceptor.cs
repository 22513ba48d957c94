/*
 * Uses reflection to set an object's Type property from the facet keys on its JSON token.
 */
using System;
using Newtonsoft.Json.Linq;
using Sage.DriveManagement.Interfaces;

namespace Sage.DriveManagement.JsonConverters
{
    public class TypeValueInterceptor
    {
        private String[] _types = { "folder", "album", "file" };

        public object Intercept(JToken token, object result, Type classType)
        {
            foreach (var type in _types)
            {
                // Later keys overwrite earlier ones, so a token holding both folder and file ends
                // as "file". If no key is present, Type is unchanged.
                if (token[type] != null)
                    classType.GetProperty("Type").SetValue(result, type, null);
            }
            return result;
        }
    }
}
