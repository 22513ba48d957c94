using System;
using System.Reflection;
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Services;

namespace CallaBex.SII.Domain.Services.EnumParser
{
    /// <summary>
    /// Turns a value as the SII writes it (the XmlEnum name, e.g. "1.1" or "F1") or the member's
    /// own name into the member of the given enum.
    /// </summary>
    public class EnumParser : IEnumParser
    {
        public object Parse(Type enumType, string value)
        {
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var xmlEnum = (XmlEnumAttribute) Attribute.GetCustomAttribute(field, typeof(XmlEnumAttribute));
                if ((xmlEnum != null && xmlEnum.Name == value) || field.Name == value)
                    return field.GetValue(null);
            }
            throw new ArgumentException(string.Format("'{0}' is no value of '{1}'.", value, enumType.Name));
        }

        /// <summary>
        /// The enum is named by its full name, as the SII interfaces declare it, or
        /// assembly-qualified.
        /// </summary>
        public object ParseString(string enumType, string value)
        {
            Type type = typeof(IEnumParser).Assembly.GetType(enumType) ?? Type.GetType(enumType, true);
            return Parse(type, value);
        }
    }
}
