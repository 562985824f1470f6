/*
 * Four one-way WPF value converters turn a bound monitor collection into numbers that size a
 * monitor layout. Each one scans every monitor's PhysicalArea to find the bounding box that
 * encloses them all: the smallest X and Y, and the largest right (X + Width) and bottom (Y +
 * Height) edges. Two converters return that box's width-to-height ratio, one for MonitorInfo and
 * one for SelectableMonitorInfo collections. The other two return the box's height or width
 * divided by 15. Each converter throws unless the target is double and the value's runtime type is
 * exactly the expected BindingCollection.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.MultiWindow
{
    /// <summary>
    /// Returns the aspect ratio of the box that encloses every MonitorInfo, or 1 when the
    /// collection is empty.
    /// </summary>
    public class MonitorsInfoAspectConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The result is a double, so a binding to a property of any other type is rejected.
            if (targetType != typeof(double))
            {
                throw new ArgumentException();
            }

            // The check compares exact runtime types, so a subclass of
            // BindingCollection<MonitorInfo> is rejected too. A null value throws
            // NullReferenceException here, not ArgumentException.
            if (value.GetType() != typeof(BindingCollection<MonitorInfo>))
            {
                throw new ArgumentException();
            }

            BindingCollection<MonitorInfo> monitors = (BindingCollection<MonitorInfo>)value;

            // Null means no monitor has been seen yet. The first monitor therefore sets all four
            // bounds.
            int? monitorsMinWidth = null;
            int? monitorsMinHeight = null;
            int? monitorsMaxWidth = null;
            int? monitorsMaxHeight = null;

            // Example: one monitor at X 0 with width 1920 and one at X 1920 with width 1280 give a
            // minimum of 0 and a maximum of 3200. The box is 3200 wide, however far apart the
            // monitors are.
            foreach (var monitor in monitors)
            {
                if (monitorsMinWidth == null || monitorsMinWidth > monitor.PhysicalArea.X)
                {
                    monitorsMinWidth = monitor.PhysicalArea.X;
                }

                if (monitorsMinHeight == null || monitorsMinHeight > monitor.PhysicalArea.Y)
                {
                    monitorsMinHeight = monitor.PhysicalArea.Y;
                }

                if (monitorsMaxWidth == null || monitorsMaxWidth < monitor.PhysicalArea.X + monitor.PhysicalArea.Width)
                {
                    monitorsMaxWidth = monitor.PhysicalArea.X + monitor.PhysicalArea.Width;
                }

                if (monitorsMaxHeight == null || monitorsMaxHeight < monitor.PhysicalArea.Y + monitor.PhysicalArea.Height)
                {
                    monitorsMaxHeight = monitor.PhysicalArea.Y + monitor.PhysicalArea.Height;
                }
            }

            // The bounds stay null only when the collection is empty.
            if (monitorsMinWidth != null && monitorsMaxWidth != null && monitorsMinHeight != null &&
                monitorsMaxHeight != null)
            {
                // Example: a box 3200 wide and 1080 tall gives 3200 / 1080 ≈ 2.96. A box of zero
                // height gives infinity or NaN, because this is double division and does not
                // throw.
                return (double)(monitorsMaxWidth.Value - monitorsMinWidth.Value) /
                       (double)(monitorsMaxHeight.Value - monitorsMinHeight.Value);
            }

            return 1d;
        }

        /// <summary>
        /// Only one-way bindings are supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Returns the height of the box that encloses every monitor, divided by 15, or 0 when the
    /// collection is empty.
    /// </summary>
    public class MonitorsInfoHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(double))
            {
                throw new ArgumentException();
            }

            if (value.GetType() != typeof(BindingCollection<MonitorInfo>))
            {
                throw new ArgumentException();
            }

            // Only the vertical bounds are tracked, from Y and Y + Height.
            BindingCollection<MonitorInfo> monitors = (BindingCollection<MonitorInfo>)value;
            int? monitorsMinHeight = null;
            int? monitorsMaxHeight = null;

            foreach (var monitor in monitors)
            {
                if (monitorsMinHeight == null || monitorsMinHeight > monitor.PhysicalArea.Y)
                {
                    monitorsMinHeight = monitor.PhysicalArea.Y;
                }

                if (monitorsMaxHeight == null || monitorsMaxHeight < monitor.PhysicalArea.Y + monitor.PhysicalArea.Height)
                {
                    monitorsMaxHeight = monitor.PhysicalArea.Y + monitor.PhysicalArea.Height;
                }
            }

            // Example: monitors covering Y 0 to 2160 give 2160 / 15 = 144.
            if (monitorsMinHeight != null && monitorsMaxHeight != null)
            {
                // Be weary of the scalingfactor used here
                return (monitorsMaxHeight.Value - monitorsMinHeight.Value) / 15d;
            }

            return 0d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
    /// <summary>
    /// Returns the width of the enclosing box divided by 15, in the same way as the height
    /// converter, or 0 when the collection is empty.
    /// </summary>
    public class MonitorsInfoWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(double))
            {
                throw new ArgumentException();
            }

            if (value.GetType() != typeof(BindingCollection<MonitorInfo>))
            {
                throw new ArgumentException();
            }

            BindingCollection<MonitorInfo> monitors = (BindingCollection<MonitorInfo>)value;
            int? monitorsMinWidth = null;
            int? monitorsMaxWidth = null;

            foreach (var monitor in monitors)
            {
                if (monitorsMinWidth == null || monitorsMinWidth > monitor.PhysicalArea.X)
                {
                    monitorsMinWidth = monitor.PhysicalArea.X;
                }

                if (monitorsMaxWidth == null || monitorsMaxWidth < monitor.PhysicalArea.X + monitor.PhysicalArea.Width)
                {
                    monitorsMaxWidth = monitor.PhysicalArea.X + monitor.PhysicalArea.Width;
                }
            }

            // Example: monitors covering X -1920 to 1920 give 3840 / 15 = 256.
            if (monitorsMinWidth != null && monitorsMaxWidth != null)
            {
                // Be weary of the scalingfactor used here
                return (monitorsMaxWidth.Value - monitorsMinWidth.Value) / 15d;
            }

            return 0d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Works like MonitorsInfoAspectConverter but reads a
    /// BindingCollection&lt;SelectableMonitorInfo&gt;. It returns 1 when the collection is empty.
    /// </summary>
    public class SelectableMonitorsInfoAspectConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(double))
            {
                throw new ArgumentException();
            }

            if (value.GetType() != typeof(BindingCollection<SelectableMonitorInfo>))
            {
                throw new ArgumentException();
            }

            BindingCollection<SelectableMonitorInfo> monitors = (BindingCollection<SelectableMonitorInfo>)value;

            int? monitorsMinWidth = null;
            int? monitorsMinHeight = null;
            int? monitorsMaxWidth = null;
            int? monitorsMaxHeight = null;

            foreach (var monitor in monitors)
            {
                if (monitorsMinWidth == null || monitorsMinWidth > monitor.PhysicalArea.X)
                {
                    monitorsMinWidth = monitor.PhysicalArea.X;
                }

                if (monitorsMinHeight == null || monitorsMinHeight > monitor.PhysicalArea.Y)
                {
                    monitorsMinHeight = monitor.PhysicalArea.Y;
                }

                if (monitorsMaxWidth == null || monitorsMaxWidth < monitor.PhysicalArea.X + monitor.PhysicalArea.Width)
                {
                    monitorsMaxWidth = monitor.PhysicalArea.X + monitor.PhysicalArea.Width;
                }

                if (monitorsMaxHeight == null || monitorsMaxHeight < monitor.PhysicalArea.Y + monitor.PhysicalArea.Height)
                {
                    monitorsMaxHeight = monitor.PhysicalArea.Y + monitor.PhysicalArea.Height;
                }
            }

            if (monitorsMinWidth != null && monitorsMaxWidth != null && monitorsMinHeight != null &&
                monitorsMaxHeight != null)
            {
                return (double)(monitorsMaxWidth.Value - monitorsMinWidth.Value) /
                       (double)(monitorsMaxHeight.Value - monitorsMinHeight.Value);
            }

            return 1d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
