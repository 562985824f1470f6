using System;
using System.Globalization;
using ControlPanel.Common.Enums;
using ControlPanels.Managed;

namespace ControlPanel.Common.Helpers
{
    public static class ControlPanelItemValueHelper
    {
        /// <summary>
        /// The value as the user reads it: a percentage (a fraction) times 100 with "%" when the view
        /// item shows percent, any other value with the unit the server gave.
        /// </summary>
        public static string ConvertItemValueToText(object value, ItemValueType type, ItemValueClass valueClass,
            string measurementUnit, MeasurementUnitType viewMeasurementUnit)
        {
            if (value == null)
                return string.Empty;

            if (valueClass == ItemValueClass.EventPercentage && type == ItemValueType.Double &&
                viewMeasurementUnit == MeasurementUnitType.Percent)
                return ((double)value * 100).ToString("0.##", CultureInfo.CurrentCulture) + " %";

            var text = Convert.ToString(value, CultureInfo.CurrentCulture);
            return string.IsNullOrEmpty(measurementUnit) ? text : text + " " + measurementUnit;
        }
    }
}
