using System;
using ControlPanels.Managed;
using VELMERIX.Common;

namespace ControlPanel.Common.Items
{
    /// <summary>
    /// One item of a server's control panel, with the last value the server pushed for it.
    /// </summary>
    public abstract class ControlPanelItemBase : NotifyPropertyChanged
    {
        private DateTime _timeStamp;
        private string _backgroundColor = "#00000000";

        /// <summary>
        /// The identifier of the panel the item belongs to.
        /// </summary>
        public int Id { get; set; }

        public string ItemId { get; set; }

        public string Title { get; set; }

        public string Icon { get; set; }

        public int Index { get; set; }

        public ItemType ItemType { get; set; }

        public ItemValueClass ItemValueClass { get; set; }

        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { SetProperty(ref _timeStamp, value, nameof(TimeStamp)); }
        }

        /// <summary>
        /// A colour as "#AARRGGBB".
        /// </summary>
        public string BackgroundColor
        {
            get { return _backgroundColor; }
            set { SetProperty(ref _backgroundColor, value, nameof(BackgroundColor)); }
        }
    }
}
