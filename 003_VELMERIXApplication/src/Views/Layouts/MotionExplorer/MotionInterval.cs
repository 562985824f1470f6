using System;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Layouts.MotionExplorer
{
    /// <summary>
    /// One detected motion interval of an archive track. IsShown marks the interval a tile
    /// currently shows.
    /// </summary>
    public class MotionInterval : NotifyPropertyChanged
    {
        private bool _isShown;

        public MotionInterval(DateTime beginning, DateTime ending)
        {
            Beginning = beginning;
            Ending = ending;
        }

        public DateTime Beginning { get; }

        public DateTime Ending { get; }

        public bool IsShown
        {
            get { return _isShown; }
            set { SetProperty(ref _isShown, value); }
        }
    }
}
