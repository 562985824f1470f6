using System;

namespace Garvanex.Infrastructure.Validation
{
    /// <summary>
    /// Validation Rule for validation
    /// </summary>
    public class ValidationRule
    {
        /// <summary>
        /// Gets or sets the source of the rule.
        /// </summary>
        /// <value>
        /// The source of the rule.
        /// </value>
        public object Source { get; set; }

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        /// <value>
        /// The name of the property.
        /// </value>
        public string PropertyName { get; set; }

        /// <summary>
        /// Gets or sets the validation function.
        /// </summary>
        /// <value>
        /// The validation function.
        /// </value>
        public Func<object, bool> ValidationFunction { get; set; }

        /// <summary>
        /// Gets or sets the message function.
        /// </summary>
        /// <value>
        /// The message function.
        /// </value>
        public Func<object, string> MessageFunction { get; set; }

        /// <summary>
        /// Gets or sets the severity function.
        /// </summary>
        /// <value>
        /// The severity function.
        /// </value>
        public Func<ValidationSeverity> SeverityFunction { get; set; }
    }
}
