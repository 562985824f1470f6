using System;
using System.Collections.Generic;
using System.Linq;

namespace VELMERIX.Controls
{
    /// <summary>
    /// Serves IDataErrorInfo for a view model: each property has a handler that returns its error
    /// text, or null or empty when the value is valid.
    /// </summary>
    public class DataErrorInfoHandler
    {
        private readonly Dictionary<string, Func<string>> _handlers = new Dictionary<string, Func<string>>();

        /// <summary>
        /// Told the overall validity after each check, e.g. to enable an OK button.
        /// </summary>
        public Action<bool> IsValidHandler { get; set; }

        /// <summary>
        /// True when no registered property has an error.
        /// </summary>
        public bool IsValid
        {
            get { return _handlers.Values.All(handler => string.IsNullOrEmpty(handler())); }
        }

        public void RegisterHandler(string propertyName, Func<string> handler)
        {
            _handlers[propertyName] = handler;
        }

        /// <summary>
        /// Returns the error of the property, null for a property without a handler.
        /// </summary>
        public string CheckError(string propertyName)
        {
            Func<string> handler;
            var error = _handlers.TryGetValue(propertyName, out handler) ? handler() : null;
            IsValidHandler?.Invoke(IsValid);
            return error;
        }
    }
}
