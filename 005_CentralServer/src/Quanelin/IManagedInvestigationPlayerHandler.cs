/*
 * Investigation player callbacks for time changes, play state and play time, boundary times,
 * notifications and geo position; the notification and geo position callbacks also carry a uint
 * cookie.
 */
using System;
using System.Runtime.InteropServices;

namespace Quanelin
{
    public interface IManagedInvestigationPlayerHandler
    {
        /// <summary>
        /// bStart crosses interop as a one-byte bool (U1).
        /// </summary>
        void OnTimeChanged([MarshalAs(UnmanagedType.U1)] bool bStart, DateTime time, object userData);
        void OnNotification(UInt32 cookie, Int32 error, InvestigationPlayerFlags flags);
        void OnGeoPositon(UInt32 cookie, Quanelin.GeoPositionUpdatingEventArgs args);
        void OnPlayStatus([MarshalAs(UnmanagedType.U1)] bool b);
        void OnPlayTime(DateTime time, object userData);
        void OnBoundaryTime(DateTime timeLeft, DateTime timeRight);
    }
    
}
