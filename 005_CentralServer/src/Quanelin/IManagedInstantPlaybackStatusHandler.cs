/*
 * Instant playback status callback with an error code, a time, and a from-to range.
 */
using System;
using System.Linq;
using System.Windows;

using Quanelin.DomainResources;
using CentralServer;

namespace Quanelin
{
    public interface IManagedInstantPlaybackStatusHandler
    {
        void OnInstantPlaybackStatusStatusChanged(int errorCode, DateTime time, DateTime from, DateTime to);
    }
}
