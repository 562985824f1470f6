using System;
using CentralServer;
using ClientSessions;
using VMS.Shared;
using Quanelin.DomainResources.AccessControls;
using Quanelin.DomainResources.AccessControls.Localization;

namespace Quanelin.DomainResources
{
    /// <summary>
    /// Represents access control status element.
    /// </summary>
    public class AccessControlItemStatus
    {
        /// <summary>
        /// Status token.
        /// </summary>
        public String Token { get; set; } = null;

        /// <summary>
        /// Status name or caption.
        /// </summary>
        public String Title { get; set; } = null;

        /// <summary>
        /// Localized status caption/caption. 
        /// </summary>
        public String LocalizedTitle
        {
            get
            {
                // Cached on first read just like the action title, so later changes to the fields
                // do not show here.
                if (_localizedTitle == null)
                {
                    if (Flags.HasFlag(Flag.ForceTitle))
                    {
                        _localizedTitle = Title;
                    }
                    else
                    {
                        _localizedTitle = AccessControlsLocalization.GetStatusTitle(InternalId, Title);
                    }
                }
                return _localizedTitle;
            }
        }
        private String _localizedTitle = null;

        /// <summary>
        /// Access control identifier.
        /// </summary>
        public Int32 AccessControlId { get; set; } = 0;

        /// <summary>
        /// Access control type.
        /// </summary>
        public ResourceType Type { get; set; }

        /// <summary>
        /// Access control subsystem depended internal identifier for use in subsystem depended processing.
        /// </summary>
        public string InternalId { get; set; } = null;

        /// <summary>
        /// Access control subsystem depended status bit identifier for use in subsystem depended processing.
        /// </summary>
        public int Bit { get; set; } = 0;

        /// <summary>
        /// Status element state severity.
        /// </summary>
        /// <remarks>
        ///  This one could be used for representing current status state by colors and icons
        /// </remarks>
        public AccessControlSeverities Severity { get; set; }

        /// <summary>
        /// Status item flags.
        /// </summary>
        public Flag Flags { get; set; } = Flag.None;

        /// <summary>
        /// AccessControlItemStatus flags.
        /// </summary>
        [Flags]
        public enum Flag
        {
            /// <summary>
            /// Status item has no flag.
            /// </summary>
            None = 0,

            /// <summary>
            /// Title that access control sent should be used, not the translated one.
            /// </summary>
            ForceTitle = 1,
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AccessControlItemStatus() : base()
        {
        }

        /// <summary>
        /// Creates unique status element identifier.
        /// </summary>
        /// <remarks>
        /// Unique status element identifier consists of access control identifier, type and token: Id-Type-Token
        /// </remarks>
        /// <returns>Unique identifier.</returns>
        public String GetUniqueIdentifier()
        {
            // Same Id-Type-Token form as the action identifier, with the type as a number.
            return String.Format("{0}-{1}-{2}", AccessControlId, (Int32)Type, Token);
        }

        /// <summary>
        /// Layout: id at 4, type at 8, token at 12, title at 16, bit at 20, internal id at 24,
        /// severity at 28, flags at 32.
        /// </summary>
        internal unsafe void Init(CSecurityStatus* Data)
        {
            char* token = (char*)*(int*)((long)Data + 12);
            Token = new string(token);
            char* title = (char*)*(int*)((long)Data + 16);
            Title = new string(title);
            AccessControlId = *(int*)((long)Data + 4);
            Type = (ResourceType)(*(int*)((long)Data + 8));
            char* internalId = (char*)*(int*)((long)Data + 24);
            InternalId = new string(internalId);
            Bit = *(int*)((long)Data + 20);
            Severity = (AccessControlSeverities)(*(int*)((long)Data + 28));

            Flags = (AccessControlItemStatus.Flag)(*(int*)((long)Data + 32));
        }
    }
}
