/*
 * Holds one failed validation rule as four settable parts. Equals and GetHashCode agree on those
 * parts, so errors can be compared and kept in hash sets or used as dictionary keys, and Clone
 * gives a shallow copy.
 */
using System;

namespace Garvanex.Infrastructure.Validation
{
    /// <summary>
    /// One failed rule: the object and property it concerns, the message and its severity. Two
    /// errors are equal when all four parts are equal.
    /// </summary>
    public class ValidationError : IEquatable<ValidationError>
    {
        public string PropertyName { get; set; }

        public string Message { get; set; }

        public object Source { get; set; }

        public ValidationSeverity Severity { get; set; }

        public ValidationError Clone()
        {
            // MemberwiseClone copies the fields shallowly, so the copy refers to the same Source
            // object as the original.
            return (ValidationError) MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ValidationError);
        }

        public bool Equals(ValidationError other)
        {
            // The two strings compare ordinally, so names or messages that differ only in case are
            // unequal. Source compares through object.Equals, so two null sources match.
            return other != null
                   && string.Equals(PropertyName, other.PropertyName, StringComparison.Ordinal)
                   && string.Equals(Message, other.Message, StringComparison.Ordinal)
                   && Equals(Source, other.Source)
                   && Severity == other.Severity;
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiplications by 397 wrap on overflow instead of throwing when
            // the build checks arithmetic.
            unchecked
            {
                // A null part hashes as 0, in line with Equals treating two nulls as equal.
                var hash = PropertyName != null ? PropertyName.GetHashCode() : 0;
                hash = hash * 397 ^ (Message != null ? Message.GetHashCode() : 0);
                hash = hash * 397 ^ (Source != null ? Source.GetHashCode() : 0);
                return hash * 397 ^ (int) Severity;
            }
        }
    }
}
