/*
 * Carries one MotionInterval as event data; it is set at construction and handlers can only read
 * it.
 */
using System;

namespace VELMERIX.Application.Views.Layouts.MotionExplorer
{
    public class MotionIntervalEventArgs : EventArgs
    {
        public MotionInterval Interval { get; private set; }

        public MotionIntervalEventArgs(MotionInterval interval)
        {
            Interval = interval;
        }
    }
}
