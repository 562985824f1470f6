/*
 * Turns an enum value into display text for WPF bindings. The static Convert looks up the value's
 * member by name. It uses a Quanelin DisplayAttribute through GetDisplayName first, then a
 * DataAnnotations DisplayAttribute name, then ToString. The binding Convert casts to Enum and
 * delegates, and ConvertBack always throws.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Windows.Data;
using Quanelin.Localization;

namespace VELMERIX.Controls.Converters
{
	//--------------------------------------------------------------------------
	public class EnumToStringConverter : IValueConverter
	//--------------------------------------------------------------------------
	{
		//----------------------------------------------------------------------
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		//----------------------------------------------------------------------
		{
			// A non-enum value throws InvalidCastException here, while null passes the cast and
			// fails at GetType in the static method.
			return Convert((Enum)value);
		}

		//----------------------------------------------------------------------
		public static string Convert(Enum value)
		//----------------------------------------------------------------------
		{
			var eValue = value;
			Type type = value.GetType();
			if (!type.IsEnum)
				throw new ArgumentException($"Type '{type}' is not Enum");
			// A member is found only when ToString yields one defined name, so a combined flags
			// value such as "Read, Write" or an undefined number such as 42 throws.
			var members = type.GetMember(value.ToString());
			if (members.Length == 0)
				throw new ArgumentException($"Member '{value}' not found in type '{type.Name}'");
			// The localized Quanelin attribute takes precedence over the DataAnnotations one, and the
			// plain member name is the last fallback.
			var attributes = members[0].GetCustomAttributes(typeof(Quanelin.Localization.DisplayAttribute), false);
			if (attributes.Length > 0)
			{
				return eValue.GetDisplayName();
			}
			attributes = members[0].GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.DisplayAttribute), false);
			if (attributes.Length > 0)
			{
				var description = (System.ComponentModel.DataAnnotations.DisplayAttribute)attributes[0];
				return description.GetName();
			}
			return eValue.ToString();
		}

		//----------------------------------------------------------------------
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		//----------------------------------------------------------------------
		{
			throw new NotImplementedException();
		}
	}
}
