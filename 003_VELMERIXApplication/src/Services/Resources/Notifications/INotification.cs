/*
 * Notification contract that exposes only a read-only UpdateTime timestamp.
 */
using System;

namespace VELMERIX.Application.Services.Resources.Notifications
{
    public interface INotification
    {
        DateTime UpdateTime { get; }
    }
}
