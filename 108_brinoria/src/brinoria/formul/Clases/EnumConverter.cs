/*
 * Converts between an enum and text for property grids, using DescriptionAttribute texts.
 * ConvertFrom first tries Enum.TryParse, then matches a field's description case-insensitively,
 * and otherwise defers to the base converter. ConvertTo for strings formats the value, finds the
 * field with that name and returns its description. Fields without a description and other target
 * types fall through to the base.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace brinoria.formul.Clases
{
	public class EnumConverter<TEnum> : TypeConverter where TEnum : struct
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string strValue = string.Format(culture, "{0}", value);
			TEnum outValue;
			// Enum.TryParse also accepts numeric text, so "3" converts even when no field has that
			// value.
			if (Enum.TryParse<TEnum>(strValue, out outValue))
			{
				return outValue;
			}
			foreach (FieldInfo fieldInfo in typeof(TEnum).GetFields(BindingFlags.Static | BindingFlags.Public))
			{
				object[] attributes = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);
				// Only the first DescriptionAttribute of each field is compared, ignoring case.
				if (attributes != null && attributes.Length > 0 && string.Compare(((DescriptionAttribute)attributes[0]).Description, strValue, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return fieldInfo.GetValue(null);
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				// A combined flags value formats as "A, B", matches no single field name and falls
				// through to the base converter.
				string strValue = string.Format(culture, "{0}", value);
				foreach (FieldInfo fieldInfo in typeof(TEnum).GetFields(BindingFlags.Static | BindingFlags.Public))
				{
					object[] attributes = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);
					if (attributes != null && attributes.Length > 0 && string.Compare(fieldInfo.Name, strValue, StringComparison.OrdinalIgnoreCase) == 0)
					{
						return ((DescriptionAttribute)attributes[0]).Description;
					}
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
