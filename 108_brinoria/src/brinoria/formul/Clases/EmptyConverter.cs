/*
 * Type converter that shows every value as an empty string, whatever the target type.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace brinoria.formul.Clases
{
	public class EmptyConverter : TypeConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			return string.Empty;
		}
	}
}
