using System;
using System.Runtime.InteropServices;
using CentralServer;
using ClientSessions;
using VMS.Shared;
using Quanelin.DomainResources.AccessControls;
using Quanelin.DomainResources.AccessControls.Localization;

namespace Quanelin.DomainResources
{
    /// <summary>
    /// Represents access control action parameter
    /// </summary>
    public class AccessControlItemActionParameter
    {
        /// <summary>
        /// Parameter token.
        /// </summary>
        public String Token { get; set; } = null;

        /// <summary>
        /// Parameter name or caption.
        /// </summary>
        public String Title { get; set; } = null;

        /// <summary>
        /// Parameter description.
        /// </summary>
        public String Description { get; set; } = null;

        /// <summary>
        /// Parameter type.
        /// </summary>
        public AccessControlItemActionParameterType Type { get; set; }

        /// <summary>
        /// Parameter flags.
        /// </summary>
        public ParameterFlags Flags { get; set; } = ParameterFlags.None;

        /// <summary>
        /// Is required.
        /// </summary>
        public Boolean IsRequired
        {
            // True only when the Required bit (1) is set in Flags.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Flags.HasFlag(ParameterFlags.Required); }
        }

        /// <summary>
        ///  Action parameter flags.
        /// </summary>
        [Flags]
        public enum ParameterFlags
        {
            /// <summary>
            /// Clean parameter
            /// </summary>
            None,

            /// <summary>
            /// This part of action requires.
            /// </summary>
            Required = (1 << 0),
        };
    }
}
