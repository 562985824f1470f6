/*
 * Wraps one boxed enum value for binding: Name yields the member identifier, while ToString passes
 * the value to an external display-name helper.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VELMERIX.Common
{
  public class EnumItem : NotifyPropertyChanged
  {
    public static T GetValue<T>(object enumItem)
    {
      // Both casts throw if enumItem is not an EnumItem or T does not match the boxed value.
      return (T)((EnumItem)enumItem).Value;    
    }

    public EnumItem(object value)
    {
      Value = value;
    }

    public object Value { get; private set; }

    public string Name
    {
      get { return Value.ToString(); }
    }

    public override string ToString()
    {
      return Quanelin.Localization.EnumExtensions.GetDisplayName<Enum>((Enum)Value);      
    }

  }
}
