using System;

namespace Quanelin.DataProviders
{
    /// <summary>
    /// Ancestor class for data provider response arguments.
    /// </summary>
    public class ResponseEventArgs : EventArgs
    {
        /// <summary>
        /// Storage server identifier.
        /// </summary>
        public Int32 ServerId { get; set; } = 0;

        /// <summary>
        /// data provider response item.
        /// </summary>
        public Response Response { get; set; } = null;
    }
}
