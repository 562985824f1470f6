/*
 * Builds bindable lists holding one item per value Enum.GetValues returns for an enum type, either
 * plain EnumItem wrappers or ExtendedEnumItem wrappers that add an Enabled flag and start enabled.
 */
using System;

namespace VELMERIX.Common
{
  public static class EnumToCollection
  {
    public static BindingCollection<EnumItem> CreateCollection(Type enumType)
    {
      BindingCollection<EnumItem> returnCollection = new BindingCollection<EnumItem>();

      // Values come sorted by unsigned magnitude rather than declaration order, and aliased
      // members yield repeated values.
      Array enumValues = Enum.GetValues(enumType);

      foreach (object enumValue in enumValues)
      {
        returnCollection.Add(new EnumItem(enumValue));
      }

      return returnCollection;
    }

    public static BindingCollection<ExtendedEnumItem> CreateExtendedCollection(Type enumType)
    {
      BindingCollection<ExtendedEnumItem> returnCollection = new BindingCollection<ExtendedEnumItem>();

      Array enumValues = Enum.GetValues(enumType);

      foreach (object enumValue in enumValues)
      {
        returnCollection.Add(new ExtendedEnumItem(enumValue));

      }

      return returnCollection;
    }
  }


  public class ExtendedEnumItem : EnumItem
  {
    public ExtendedEnumItem(object value, bool enabled = true) : base(value)
    {
      Enabled = enabled;
    }

    private bool _enabled;
    /// <summary>
    /// Sets and gets the Enabled property.
    /// </summary>
    public bool Enabled
    {
      get { return _enabled; }
      // The field goes by ref so the base-class SetProperty can store the new value in it.
      set { SetProperty(ref _enabled, value); }
    }
  }
}
