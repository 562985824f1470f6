using System;
using System.Reflection;
using System.ComponentModel.DataAnnotations;

namespace Quanelin.Localization
{
    /// <summary>
    /// Extension methods for showing enumeration values to users.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Returns the display name for an enum value, falling back to the member name when no
        /// display attribute is found.
        /// </summary>
        public static string GetDisplayName(this Enum value)
        {
            Type type = value.GetType();
            if (!type.IsEnum)
            {
                throw new ArgumentException(String.Format("Type \"{0}\" is not Enum", type));
            }
            //Tries to find a DisplayAttribute for the field value
            if (Enum.IsDefined(type, value))
            {
                string name = Enum.GetName(type, value);
                FieldInfo fi = type.GetField(name);

                //Support Quanelin.Localization.DisplayAttribute
                var attrs = fi.GetCustomAttributes(typeof(DisplayAttribute), false);
                // The Quanelin.Localization attribute is checked first, so when a member carries
                // both kinds it wins over the DataAnnotations one.
                if (attrs.Length > 0)
                {
                    // Only the first attribute found is used.
                    return ((DisplayAttribute)attrs[0]).ToString();
                }
                else
                {
                    //Support System.ComponentModel.DataAnnotations.DisplayAttribute
                    attrs = fi.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.DisplayAttribute), false);
                    if (attrs.Length > 0)
                    {
                        return ((System.ComponentModel.DataAnnotations.DisplayAttribute)attrs[0]).GetName();
                    }
                }

            }
            //If we have no display attribute for the value, just return the value's name
            return value.ToString();
        }

        /// <summary>
        /// The display name of an enum value given as <typeparamref name="T"/>, as
        /// <see cref="GetDisplayName(Enum)"/> gives it.
        /// </summary>
        public static string GetDisplayName<T>(T value) where T : Enum
        {
            return GetDisplayName((Enum)value);
        }
    }
}
