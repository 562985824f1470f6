using System;

namespace Garvanex.Infrastructure.Validation.Generic
{
    /// <summary>
    /// Validation Rule for validating a specific type
    /// </summary>
    /// <typeparam name="T">Type being validated</typeparam>
    public class ValidationRule<T> : ValidationRule
    {
        /// <summary>
        /// Defaults keep the base delegates callable: the rule passes with a null message and
        /// Critical severity until functions are set.
        /// </summary>
        private Func<T, bool> _validationFunction = _ => true;
        private Func<T, string> _messageFunction = _ => null;
        private ValidationSeverity _severity = ValidationSeverity.Critical;

        /// <summary>
        /// The base delegates read the fields at call time, so they always use the current
        /// functions. The cast to T throws when the evaluator passes an object of another type; the
        /// evaluator reports that as a Critical error.
        /// </summary>
        public ValidationRule()
        {
            // set up the base delegates to call the ones for this type
            base.ValidationFunction = 
                o => _validationFunction((T)o);
            base.MessageFunction = 
                o => _messageFunction((T)o);
            SeverityFunction =
                () => _severity;
        }

        /// <summary>
        /// Gets or sets the validation function.
        /// </summary>
        /// <value>
        /// The validation function.
        /// </value>
        public new Func<T, bool> ValidationFunction
        {
            get { return _validationFunction; }
            set
            {
                // Assigning null restores the always-passing default rather than leaving a null
                // delegate.
                _validationFunction = value ?? (_ => true);

                // update base
                base.ValidationFunction =
                    o => _validationFunction((T)o);
            }
        }

        /// <summary>
        /// Gets or sets the message function.
        /// </summary>
        /// <value>
        /// The message function.
        /// </value>
        public new Func<T, string> MessageFunction
        {
            get { return _messageFunction; }
            set
            {
                // Assigning null restores the default, which yields a null message.
                _messageFunction = value ?? (_ => null);

                // update base
                base.MessageFunction =
                    o => _messageFunction((T)o);
            }
        }

        /// <summary>
        /// Gets or sets the severity.
        /// </summary>
        /// <value>
        /// The severity.
        /// </value>
        public ValidationSeverity Severity
        {
            get { return _severity; }
            set
            {
                _severity = value;

                // update the base
                SeverityFunction =
                    () => _severity;
            }
        }
    }
}
