/*
 * Reads an attribute of a requested type from the enum field that declares a given value.
 */
using System;
using System.Linq;

namespace Sage.O365Management.Classes
{
    public static class EnumExtensions
    {
        public static TAttribute GetAttribute<TAttribute>(this Enum value)
            where TAttribute : Attribute
        {
            var enumType = value.GetType();
            var name = Enum.GetName(enumType, value);
            // SingleOrDefault yields null when the field lacks the attribute and throws when it
            // carries more than one.
            return enumType.GetField(name)
                           .GetCustomAttributes(false)
                           .OfType<TAttribute>()
                           .SingleOrDefault();
        }
    }
}
