using System;

namespace Quanelin.DataProviders
{
    /// <summary>
    /// Ancestor class for data provider progress arguments.
    /// </summary>
    public class CompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Contains error information in case of some error occured.
        /// </summary>
        public Error Error { get; set; } = null;
    }
}
