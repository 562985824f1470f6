/*
 * Runs each rule against one instance and collects a ValidationError for every rule that fails or
 * throws, then wraps them in a ValidationResult. Both the plain and the generic Validator delegate
 * their rule lists here.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garvanex.Infrastructure.Validation
{
    internal static class ValidationRuleEvaluator
    {
        public static ValidationResult Evaluate(object instance, IEnumerable<ValidationRule> rules)
        {
            var results = new List<ValidationError>();

            // A null rule list is treated as empty, and null entries are skipped.
            foreach (var rule in rules ?? Enumerable.Empty<ValidationRule>())
            {
                if (rule == null)
                {
                    continue;
                }

                try
                {
                    // A rule with no validation function counts as passing; only an explicit false
                    // records an error.
                    if (rule.ValidationFunction?.Invoke(instance) ?? true)
                    {
                        continue;
                    }

                    // Source falls back to the validated instance when the rule sets none, and
                    // severity falls back to Critical when no severity function is set.
                    results.Add(new ValidationError
                    {
                        PropertyName = rule.PropertyName,
                        Message = rule.MessageFunction?.Invoke(instance),
                        // ReSharper disable once PossibleUnintendedReferenceComparison
                        Source = rule.Source ?? instance,
                        Severity = rule.SeverityFunction?.Invoke() ?? ValidationSeverity.Critical
                    });
                }
                catch (Exception)
                {
                    // An exception from any of the rule's functions becomes a Critical error with
                    // a fixed message, so the remaining rules still run.
                    results.Add(
                        new ValidationError
                        {
                            PropertyName = rule.PropertyName,
                            Message = string.IsNullOrWhiteSpace(rule.PropertyName) ? 
                                "Validation failed." :
                                "{FieldName} validation failed.",
                            // ReSharper disable once PossibleUnintendedReferenceComparison
                            Source = rule.Source ?? instance,
                            Severity = ValidationSeverity.Critical
                        });
                }
            }

            // The constructor adds each error through AddError, so the result holds clones rather
            // than these objects.
            return new ValidationResult(results);
        }
    }
}
