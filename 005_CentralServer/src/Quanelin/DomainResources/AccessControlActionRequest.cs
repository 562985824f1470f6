using System;
using System.Collections.Generic;
using CentralServer;
using VMS.Shared;
using Quanelin;

namespace Quanelin.DomainResources
{
    /// <summary>
    /// Represents access control action request parameters.
    /// </summary>
    public class AccessControlActionRequest
    {
        /// <summary>
        /// Identifier of item to request.
        /// </summary>
        public Int32 ItemId { get; set; } = 0;

        /// <summary>
        /// Identifier of action to request.
        /// </summary>
        public String Token { get; set; } = null;

        /// <summary>
        /// Collection of parameters required to perform action request.
        /// </summary>
        public Dictionary<String, String> Parameters { get; set; } = null;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AccessControlActionRequest()
        {
            // Created empty so parameters can be added straight away.
            Parameters = new Dictionary<String, String>();
        }
    }
}
