/*
 * Converts eContentAlignment values to and from display strings for a property grid, using each
 * enum field's DescriptionAttribute text. ConvertTo parses the incoming value's text back into an
 * eContentAlignment and formats it with __GetDescription. ConvertFrom goes the other way by
 * scanning the enum's fields with reflection. Only string is accepted as a source or destination
 * type.
 */
using System;

using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;

namespace brinoria.objetos.Widgets
{
    public class EnumConverterDescription : EnumConverter
    {
        public EnumConverterDescription()
            : base(typeof(eContentAlignment)) {
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            return sourceType == typeof(string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
            return ValueFromDescription<eContentAlignment>(value.ToString());
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            return destinationType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
            return ((eContentAlignment)Enum.Parse(typeof(eContentAlignment), value.ToString())).__GetDescription();
        }

        private T ValueFromDescription<T>(string description) {
            var type = typeof(T);
            if(!type.IsEnum)
                return default(T);
            // A field with a description matches only on that description, and one without matches
            // on its name; the comparison is exact and case-sensitive, and the first matching
            // field is returned.
            FieldInfo[] fields = type.GetFields();
            foreach(var field in fields) {
                DescriptionAttribute attribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
                if(attribute != null) {
                    if(attribute.Description == description)
                        return (T)field.GetValue(null);
                } else {
                    if(field.Name == description)
                        return (T)field.GetValue(null);
                }
            }
            // When no field matches, the result is default(T), the enum's zero value, so unknown
            // text does not raise an error.
            return default(T);
        }
    }
}
