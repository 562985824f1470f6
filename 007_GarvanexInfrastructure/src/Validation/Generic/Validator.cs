using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace Garvanex.Infrastructure.Validation.Generic
{
    /// <summary>
    /// Class Validator.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Validator<T> : IValidator
    {
        private readonly List<ValidationRule<T>> _rules = new List<ValidationRule<T>>();

        /// <summary>
        /// Gets the list of validation rules
        /// </summary>
        /// <value>
        /// The rules.
        /// </value>
        public IList<ValidationRule<T>> Rules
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
            // The cast throws InvalidCastException when the object is not a T. It also throws for
            // null when T is a value type.
            return Validate((T) @object);
        }


        /// <summary>
        /// Same cast rules as Validate(object).
        /// </summary>
        public ValidationResult Validate(object @object, string propertyName)
        {
            return Validate((T)@object, propertyName);
        }

        /// <summary>
        /// Adds the rule.
        /// </summary>
        /// <typeparam name="TProp">The type of the prop.</typeparam>
        /// <param name="propertySelector">The property selector expression.</param>
        /// <param name="validationFunction">The validation function.</param>
        /// <param name="messageFunction">The message function.</param>
        /// <param name="validationSeverity">The validationSeverity.</param>
        /// <exception cref="System.ArgumentException">The body must be a member expression</exception>
        public void AddRule<TProp>(
            Expression<Func<T, TProp>> propertySelector,
            Func<T, bool> validationFunction,
            Func<T, string> messageFunction,
            ValidationSeverity validationSeverity = ValidationSeverity.Critical)
        {
            // check the property selector is valid
            var memberExpression = propertySelector.Body as MemberExpression;

            // Only direct member access such as x => x.Name works. A conversion such as x =>
            // (object)x.Id has a Convert body and is rejected here.
            if (memberExpression == null)
            {
                throw new ArgumentException("The body must be a member expression");
            }

            // add the rule
            AddRule(memberExpression.Member.Name, validationFunction, messageFunction, validationSeverity);
        }

        /// <summary>
        /// Adds the rule.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="validationFunction">The validation function.</param>
        /// <param name="messageFunction">The message function.</param>
        /// <param name="validationSeverity">The validationSeverity.</param>
        public void AddRule(
            [Localizable(false)] string propertyName,
            Func<T, bool> validationFunction,
            Func<T, string> messageFunction,
            ValidationSeverity validationSeverity = ValidationSeverity.Critical)
        {
            // The severity is fixed when the rule is added, and the rule's Source is left null, so
            // errors report the validated instance as their source.
            var rule = new ValidationRule<T>
                       {
                           PropertyName = propertyName,
                           ValidationFunction = validationFunction,
                           MessageFunction = messageFunction,
                           Severity = validationSeverity
                       };

            _rules.Add(rule);
        }

        /// <summary>
        /// Validates the specified instance.
        /// </summary>
        /// <param name="object">The instance.</param>
        /// <returns>The validation result</returns>
        /// <exception cref="System.ArgumentNullException">instance</exception>
        public ValidationResult Validate(T @object)
        {
            return Validate(@object, Rules);
        }

        /// <summary>
        /// Validates a specific property on the specified instance.
        /// </summary>
        /// <param name="object">The instance.</param>
        /// <param name="propertyName">The property name to validate.</param>
        /// <returns>The validation result</returns>
        /// <exception cref="System.ArgumentNullException">instance</exception>
        public ValidationResult Validate(T @object, string propertyName)
        {
            return Validate(@object, Rules.Where(x => x.PropertyName == propertyName));
        }

        /// <summary>
        /// Validates a specific property on the specified instance.
        /// </summary>
        /// <param name="object">The instance.</param>
        /// <param name="propertySelector">The property selector</param>
        /// <returns>The validation result</returns>
        /// <exception cref="System.ArgumentNullException">instance</exception>
        public ValidationResult Validate<TProp>(T @object, Expression<Func<T, TProp>> propertySelector)
        {
            // check the property selector is valid
            var memberExpression = propertySelector.Body as MemberExpression;

            // Same restriction as AddRule: the selector body must be a plain member access.
            if (memberExpression == null)
            {
                throw new ArgumentException("The body must be a member expression");
            }

            // Only the member name is used, so rules for equally named members on different nested
            // objects all match.
            return Validate(@object, memberExpression.Member.Name);
        }

        /// <summary>
        /// Validates the specified instance.
        /// </summary>
        /// <param name="object">The object.</param>
        /// <param name="rules">The rules.</param>
        /// <returns>The validation result</returns>
        private ValidationResult Validate(T @object, IEnumerable<ValidationRule<T>> rules)
        {
            // ReSharper disable once RedundantEnumerableCastCall (safe for re-sharper to say this, as it will compile ok)
            return ValidationRuleEvaluator.Evaluate(@object, rules.Cast<ValidationRule>());
        }
    }
}
