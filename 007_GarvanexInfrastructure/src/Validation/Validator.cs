using System;
using System.Collections.Generic;
using System.Linq;

namespace Garvanex.Infrastructure.Validation
{
    /// <summary>
    /// Untyped validator; rules run in the order they were added.
    /// </summary>
    public class Validator : IValidator
    {
        private readonly List<ValidationRule> _rules = new List<ValidationRule>();

        /// <summary>
        /// Gets the list of validation rules
        /// </summary>
        /// <value>
        /// The rules.
        /// </value>
        public IList<ValidationRule> Rules
        {
            get { return _rules; }
        }

        /// <summary>
        /// Validates the specified instance.
        /// </summary>
        /// <param name="object">The instance.</param>
        /// <returns>The validation result</returns>
        /// <exception cref="ArgumentNullException">instance</exception>
        public ValidationResult Validate(object @object)
        {
            // Rules is the live list, so rules added or removed through it take effect on the next
            // call.
            return Validate(@object, Rules);
        }

        /// <summary>
        /// Validates a property on the specified instance.
        /// </summary>
        /// <param name="object">The instance.</param>
        /// <param name="propertyName">The name of the property to validate.</param>
        /// <returns>The validation result</returns>
        /// <exception cref="ArgumentNullException">instance</exception>
        public ValidationResult Validate(object @object, string propertyName)
        {
            // Property names are matched exactly with ==; a null name selects only rules whose
            // PropertyName is null.
            return Validate(@object, Rules.Where( x => x != null && x.PropertyName == propertyName ));
        }

        /// <summary>
        /// Adds the rule.
        /// </summary>
        /// <param name="rule">The validation rule.</param>
        public void AddRule(ValidationRule rule)
        {
            // Null is accepted here; the evaluator later skips it.
            _rules.Add(rule);
        }

        /// <summary>
        /// Removes the rule.
        /// </summary>
        /// <param name="rule">The validation rule.</param>
        /// <returns>Whether the rule was removed</returns>
        public bool RemoveRule(ValidationRule rule)
        {
            return _rules.Remove(rule);
        }

        /// <summary>
        /// Validates the specified instance.
        /// </summary>
        /// <param name="object">The instance.</param>
        /// <param name="rules">The rules.</param>
        /// <returns>The validation result</returns>
        private ValidationResult Validate(object @object, IEnumerable<ValidationRule> rules)
        {
            return ValidationRuleEvaluator.Evaluate(@object, rules);
        }
    }
}
