using System;
using System.Collections.Generic;

namespace Quanelin.DataProviders
{
    /// <summary>
    /// Base class for objects that represent data provider's request items.
    /// </summary>
	public class Request
	{
        /// <summary>
        /// Identifier of data provider.
        /// </summary>
        public string ProviderId { get; set; } = null;

        /// <summary>
        /// Identifiers of request resources participated in request.
        /// </summary>
        public List<Int32> Resources { get; set; } = null;

        /// <summary>
        /// Storage server identifier.
        /// </summary>
        public Int32 ServerId { get; set; } = 0;
	}
}
