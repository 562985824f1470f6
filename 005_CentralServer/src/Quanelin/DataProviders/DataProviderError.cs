using System;
using System.Collections.Generic;
using CentralServer;

namespace Quanelin.DataProviders
{
    /// <summary>
    /// Represents error information.
    /// </summary>
    public class Error
    {
        /// <summary>
        /// Error code.
        /// </summary>
        public ServerErrorCode ErrorCode { get; set; } = ServerErrorCode.OK;

        /// <summary>
        /// Error description.
        /// </summary>
        public string ErrorDescription { get; set; } = null;
    }

    /// <summary>
    /// Ancestor class for data provider error arguments.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// List of errors.
        /// </summary>
        public List<Error> Errors { get; set; } = null;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ErrorEventArgs() : base()
        {
            // Created empty so handlers can add to or enumerate Errors without a null check.
            Errors = new List<Error>();
        }
    }
}
