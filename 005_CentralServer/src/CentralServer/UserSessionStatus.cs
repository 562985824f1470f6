/*
 * Describes one connected user session: its connection type, user id, start time, remote address,
 * shown video wall screens, product version and a performance snapshot. All members are plain
 * get/set properties, and only the screen list is created by the constructor, so ProductVersion,
 * PerformanceStatus and the strings stay null until a caller sets them.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Contains status information about user clients (only with CONNECTION_TYPE_CLIENT).
/// </summary>
namespace CentralServer
{
    public class UserSessionStatus
    {
        private UserConnectionTypes _eConnectionType;
        private int _UserId;
        private DateTime _StartTime;
        private string _RemoteAddress;
        private List<VideoWallScreenStatus> _VideoWallScreens;
        private Version _ProductVersion;
        private string _ProductVersionInfo;
        private PerformanceServerStatus _PerformanceStatus;

        public UserConnectionTypes ConnectionType { get => _eConnectionType; set => _eConnectionType = value; }
        public int UserId { get => _UserId; set => _UserId = value; }
        public DateTime StartTime { get => _StartTime; set => _StartTime = value; }
        public string RemoteAddress { get => _RemoteAddress; set => _RemoteAddress = value; }
        public List<VideoWallScreenStatus> VideoWallScreens { get => _VideoWallScreens; set => _VideoWallScreens = value; }
        public Version ProductVersion { get => _ProductVersion; set => _ProductVersion = value; }
        public string ProductVersionInfo { get => _ProductVersionInfo; set => _ProductVersionInfo = value; }
        public PerformanceServerStatus PerformanceStatus { get => _PerformanceStatus; set => _PerformanceStatus = value; }

        public UserSessionStatus(){
            // Starting with an empty list lets callers add screens without a null check, and a
            // session that shows no video wall keeps it empty.
            _VideoWallScreens = new List<VideoWallScreenStatus>();
        }
    }
}
