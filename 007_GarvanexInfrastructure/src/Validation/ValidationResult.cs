using System;
using System.Collections.Generic;
using System.Linq;

namespace Garvanex.Infrastructure.Validation
{
    public class ValidationResult : IEquatable<ValidationResult>
    {
        /// <summary>
        /// Lower index means higher priority; GetSeverityPriority returns the index, so this order
        /// decides which error wins in GetError and GetErrorCounts.
        /// </summary>
        private static readonly ValidationSeverity[] SeverityPriority =
        {
            ValidationSeverity.Critical,
            ValidationSeverity.Warning,
            ValidationSeverity.SecurityWarning,
            ValidationSeverity.None
        };

        public ValidationResult()
        {
            ValidationErrors = new List<ValidationError>();
        }

        /// <summary>
        /// Errors are cloned on the way in, so later changes to the caller's instances do not reach
        /// this result.
        /// </summary>
        public ValidationResult(IEnumerable<ValidationError> validationErrors)
        {
            ValidationErrors = new List<ValidationError>();
            AddErrors(validationErrors);
        }

        public static ValidationResult Combine(IEnumerable<ValidationResult> validationResults)
        {
            var result = new ValidationResult();

            // A null sequence and null entries are both skipped, so Combine never throws on
            // missing results and may return an empty, valid result.
            foreach (var validationResult in validationResults ?? Enumerable.Empty<ValidationResult>())
            {
                result.AddErrors(validationResult?.ValidationErrors);
            }

            return result;
        }

        public static ValidationResult Combine(params ValidationResult[] validationResults)
        {
            return Combine((IEnumerable<ValidationResult>) validationResults);
        }

        /// <summary>
        ///     Gets whether or not this validation result is valid
        /// </summary>
        public bool IsValid
        {
            // Only Critical errors make a result invalid; a result holding only warnings still
            // reports valid.
            get { return ValidationErrors.All(x => x.Severity != ValidationSeverity.Critical); }
        }

        /// <summary>
        ///     Gets a list of validation errors
        /// </summary>
        public IList<ValidationError> ValidationErrors { get; }

        /// <summary>
        ///     Adds a new validation error to this validation result
        /// </summary>
        /// <param name="validationError">The validation error to add</param>
        public void AddError(ValidationError validationError)
        {
            if (validationError == null)
            {
                return;
            }

            // A clone is stored rather than the caller's instance, so the stored error is
            // decoupled from the one passed in.
            ValidationErrors.Add(validationError.Clone());
        }

        /// <summary>
        ///     Adds a collection of validation errors to this validation result
        /// </summary>
        /// <param name="validationErrors">The collection of validation errors to add</param>
        public void AddErrors(IEnumerable<ValidationError> validationErrors)
        {
            foreach (var validationError in validationErrors ?? Enumerable.Empty<ValidationError>())
            {
                AddError(validationError);
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ValidationResult);
        }

        public bool Equals(ValidationResult other)
        {
            // Equality is order-sensitive and compares errors one by one, so the same errors added
            // in a different order are not equal.
            return other != null && ValidationErrors.SequenceEqual(other.ValidationErrors);
        }

        /// <summary>
        ///     Gets a combined validation error
        /// </summary>
        /// <returns>The combined validation error</returns>
        public ValidationError GetCombinedError()
        {
            // set the seuverity to the highest severity present
            foreach (
                var severity in
                    SeverityPriority.Where(x => x != ValidationSeverity.None))
            {
                // get the validation errors with this severity
                var validationErrors =
                    ValidationErrors
                        .Where(x => x.Severity == severity)
                        .ToArray();

                // if we have any validation errors with this severity
                if (validationErrors.Length == 0)
                {
                    // Severities are walked from highest priority down, so the first severity that
                    // has any errors is the one returned; lower ones are dropped entirely.
                    continue;
                }

                // combine them into a single error
                return new ValidationError()
                       {
                           // with this severity
                           Severity = severity,
                           Message =
                               string.Join(Environment.NewLine, validationErrors.Select(x => x.Message)
                           )
                       };
            }

            // Null when there are no errors, or only errors of severity None.
            return null;
        }

        /// <summary>
        /// Gets the first error for a specified property name
        /// </summary>
        /// <param name="propertyName">The property name to get the error for</param>
        /// <returns>The first error for the specified property</returns>
        public ValidationError GetError(string propertyName)
        {
            return GetError(null, propertyName);
        }

        /// <summary>
        /// Gets the first error for a specified property name
        /// </summary>
        /// <param name="source">A specific source to get the validation error for</param>
        /// <param name="propertyName">The property name to get the error for</param>
        /// <returns>The first error for the specified property</returns>
        public ValidationError GetError(object source, string propertyName)
        {
            var validationErrors = ValidationErrors
                .Where(x => string.Equals(x.PropertyName, propertyName, StringComparison.Ordinal));

            // A null source means "any source", so the single-argument overload matches errors
            // from every source.
            if (source != null)
            {
                validationErrors = validationErrors.Where(x => Equals(x.Source, source));
            }

            // Among matches, the highest-priority severity wins; errors with equal priority keep
            // their insertion order because OrderBy is stable.
            return validationErrors.OrderBy(x => GetSeverityPriority(x.Severity)).FirstOrDefault();
        }

        /// <summary>
        /// Gets a dictionary of validation errors by severity
        /// </summary>
        /// <returns>The errors by severity</returns>
        public Dictionary<ValidationSeverity, int> GetErrorCounts()
        {
            var errorCounts = new Dictionary<ValidationSeverity, int>
                              {
                                  {ValidationSeverity.Critical, 0},
                                  {ValidationSeverity.Warning, 0},
                                  {ValidationSeverity.SecurityWarning, 0}
                              };

            // Counts are per source and property pair, not per error: three errors on one property
            // of one object count once, under their highest severity.
            var errorsBySource =
                ValidationErrors
                    .GroupBy(x => new { x.Source, x.PropertyName });

            foreach (var errorBySource in errorsBySource)
            {
                var severity = errorBySource.OrderBy(x => GetSeverityPriority(x.Severity)).First().Severity;
                // A group whose best severity is None has no preset key, so it is not counted.
                if (errorCounts.ContainsKey(severity))
                {
                    errorCounts[severity]++;
                }
            }

            return errorCounts;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hash = 17;

                foreach (var validationError in ValidationErrors)
                {
                    // Order-dependent combination, consistent with the order-sensitive Equals.
                    hash = hash * 397 ^ (validationError != null ? validationError.GetHashCode() : 0);
                }

                return hash;
            }
        }

        private static int GetSeverityPriority(ValidationSeverity severity)
        {
            for (var i = 0; i < SeverityPriority.Length; i++)
            {
                if (SeverityPriority[i] == severity)
                {
                    return i;
                }
            }

            // Severities not in the table sort after all known ones.
            return int.MaxValue;
        }
    }
}
