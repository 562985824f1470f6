using System;

namespace Quanelin.DomainResources
{
    /// <summary>
    /// Represents object used to send command to the storage server.
    /// </summary>
	public class ExternalServiceCommand
	{
        /// <summary>
        /// Fields are unset by default; no defaults are given for the id, command or data.
        /// </summary>
        public Int32 ExternalServiceId { get; set; }
        public String Command { get; set; }
        public String Data { get; set; }
	}
}
