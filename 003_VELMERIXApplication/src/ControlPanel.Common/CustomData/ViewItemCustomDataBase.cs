using System.Collections.Generic;
using ControlPanel.Common.Enums;
using ControlPanels.Managed;
using Newtonsoft.Json;

namespace ControlPanel.Common.CustomData
{
    /// <summary>
    /// The settings a view item keeps beside its items (the backlight of a number, for instance).
    /// </summary>
    public abstract class ViewItemCustomDataBase
    {
        /// <summary>
        /// The custom data the settings' JSON holds; none without settings.
        /// </summary>
        public static ViewItemCustomDataBase CreateCustomData(string customSettings, ViewItemCustomDataFactory factory)
        {
            if (string.IsNullOrEmpty(customSettings))
                return null;

            var customData = factory.Create();
            JsonConvert.PopulateObject(customSettings, customData);
            return customData;
        }

        /// <summary>
        /// The default custom data of an item shown without settings: numeric data for a value
        /// that is a number (state or percentage), none for a switch.
        /// </summary>
        public static ViewItemCustomDataBase CreateCustomDataByViewItemType(ViewItemType viewItemType, ItemType itemType,
            ItemValueClass itemValueClass, string title, ViewItemCustomDataFactory factory)
        {
            return itemValueClass == ItemValueClass.EventSwitch ? null : factory.Create();
        }
    }

    public class ViewItemCustomDataFactory
    {
        public virtual ViewItemCustomDataBase Create()
        {
            return new NumericViewItemCustomData();
        }
    }

    /// <summary>
    /// A number's backlight: the colour of the first range whose MaxValue is at or above the value.
    /// </summary>
    public class NumericViewItemCustomData : ViewItemCustomDataBase
    {
        public bool IsBacklightEnabled { get; set; }

        public List<ColorRange> ColorRanges { get; set; } = new List<ColorRange>();
    }

    public class ColorRange
    {
        public double MaxValue { get; set; }

        /// <summary>
        /// "#RRGGBB" or "#AARRGGBB"; empty keeps the item's colour.
        /// </summary>
        public string Color { get; set; }
    }
}
