/*
 * Monitor description with a bindable Selected flag and a free Tag. It is built either as a copy
 * of another MonitorInfo or from a video wall screen.
 */
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Services.Resources;
using System.Drawing;

namespace VELMERIX.Application.Views.MultiWindow
{
    public class SelectableMonitorInfo : MonitorInfo
    {
        public SelectableMonitorInfo() => Selected = false;

        /// <summary>
        /// A null IsAvailable on the source is copied as true.
        /// </summary>
        public SelectableMonitorInfo(MonitorInfo info) : base(info.DisplayName, info.DisplayIdentifier, info.Bounds, info.PhysicalArea, info.Primary, info.IsAvailable.GetValueOrDefault(true))
        {
            Selected = false;
            Title = info.Title;
            Position = info.Position;
        }
        /// <summary>
        /// X and width are scaled by 10000, and Y and height by 5000, with truncation, for both
        /// rectangles. For example, X 0.5 and width 0.25 give left 5000 and width 2500. The screen
        /// title serves as both name and identifier.
        /// </summary>
        public SelectableMonitorInfo(VideoWallScreen scr) : base(scr.Title, scr.Title,
                                                                 new Rectangle((int)(scr.X * 10000d), (int)(scr.Y * 5000d), (int)(scr.Width * 10000d), (int)(scr.Height * 5000d)),
                                                                 new Rectangle((int)(scr.X * 10000d), (int)(scr.Y * 5000d), (int)(scr.Width * 10000d), (int)(scr.Height * 5000d)),
                                                                 false, true) => Selected = false;

        private const int ZoomX = 10000;
        private const int ZoomY = 5000;

        private bool _selected;
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                SetProperty(ref _selected, value, nameof(Selected));
            }
        }

        public object Tag { get; set; }
    }
}
