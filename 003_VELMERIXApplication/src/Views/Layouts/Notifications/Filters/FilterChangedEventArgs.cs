/*
 * Event data that carries a FilterData value when a filter changes.
 */
using System;

namespace VELMERIX.Application.Views.Layouts.Notifications.Filters
{
    public class FilterChangedEventArgs : EventArgs
    {
        public FilterData FilterData { get; set; }
    }
}
