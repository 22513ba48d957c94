/*
 * Converts between text and int for a property grid: strings are parsed, non-string sources go to
 * the base TypeConverter, and any value is rendered as text through ToString.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace brinoria.objetos.Widgets
{
    public class IntConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if(sourceType == typeof(string))
                return true;
            else
                return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {

            if(value is string) {
                int conv;
                // TryParse only guards the conversion, and Convert.ToInt32 parses again. For
                // example, "12" gives 12, while "abc" or an overflowing "99999999999" gives 0
                // instead of an error.
                if(Int32.TryParse((string)value, out conv)){
                    return Convert.ToInt32(value);
                }
                return 0;
            } else {
                return base.ConvertFrom(context, culture, value);
            }
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if(destinationType == typeof(string))
                return value.ToString();

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
