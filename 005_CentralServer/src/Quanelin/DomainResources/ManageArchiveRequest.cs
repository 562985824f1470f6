/*
 * Carries the parameters of an archive management request: target server, cookie, track, time
 * range and the operation kind, all starting unset.
 */
using System;
using CentralServer;
using ClientSessions;
using VMS.Shared;
using Quanelin.DomainResources.AccessControls;
using Quanelin.DomainResources.AccessControls.Localization;

namespace Quanelin.DomainResources
{
    public class ManageArchiveRequest
    {
        public Int32 ServerId { get; set; } = 0;
        public String Cookie { get; set; } = null;
        public String TrackId { get; set; } = null;
        public DateTime TimeFrom { get; set; } = DateTime.MinValue;
        public DateTime TimeTo { get; set; } = DateTime.MinValue;
        /// <summary>
        /// Values are explicit and not in declaration order, Delete being 2, so reordering members
        /// keeps their numbers; Invalid, 0, is the default.
        /// </summary>
        public enum Type
        {
            Invalid = 0,
            Protect = 1,
            RemoveProtection = 4,
            GetProtectedIntervals = 5,
            Delete = 2
        }
        public Type RequestType { get; set; } = Type.Invalid;
    }

}
