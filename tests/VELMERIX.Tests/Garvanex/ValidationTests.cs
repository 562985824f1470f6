/*
 * Tests Validator<T> and ValidationResult with a Camera that needs a name of at most ten
 * characters and a positive port. CreateValidator adds three rules in order. Each failing rule
 * yields one ValidationError in that order, and a rule that throws becomes a Critical error with a
 * generic message. Results for several objects can be combined, counted per source and property,
 * queried, or merged into one error.
 */
using Garvanex.Infrastructure.Validation;
using Garvanex.Infrastructure.Validation.Generic;
using Xunit;

namespace VELMERIX.Tests.Garvanex
{
    public class ValidationTests
    {
        class Camera
        {
            public string Name { get; set; }
            public int Port { get; set; }
        }

        /// <summary>
        /// The rule order matters, because the tests pick errors by their index.
        /// </summary>
        static Validator<Camera> CreateValidator()
        {
            var validator = new Validator<Camera>();
            validator.AddRule(x => x.Name, x => !string.IsNullOrEmpty(x.Name), x => "Name is required");
            // Throws for a null name: the evaluator turns that into a Critical error.
            validator.AddRule(x => x.Name, x => x.Name.Length <= 10, x => "Name is long", ValidationSeverity.Warning);
            validator.AddRule(x => x.Port, x => x.Port > 0, x => "Port must be positive", ValidationSeverity.Warning);
            return validator;
        }

        [Fact]
        public void ValidatorReportsEveryFailedRuleAndAThrowingRuleAsCritical()
        {
            var camera = new Camera();

            var result = CreateValidator().Validate(camera);

            Assert.False(result.IsValid);
            // A new Camera has a null name and port 0. Rule one fails, rule two throws and rule
            // three fails, so there are three errors and the thrown one is at index 1.
            Assert.Equal(3, result.ValidationErrors.Count);
            var thrown = result.ValidationErrors[1];
            // The thrown rule's error carries a template with a {FieldName} placeholder rather
            // than any rule's own text.
            Assert.Equal("{FieldName} validation failed.", thrown.Message);
            Assert.Equal(ValidationSeverity.Critical, thrown.Severity);
            Assert.Same(camera, thrown.Source);
            Assert.Equal("Port must be positive", result.GetError("Port").Message);
            // "Gate" has 4 characters and port 80 is positive, so no rule fails.
            Assert.Empty(CreateValidator().Validate(new Camera { Name = "Gate", Port = 80 }).ValidationErrors);
        }

        [Fact]
        public void ErrorCountsArePerSourceAndPropertyUnderTheHighestSeverity()
        {
            var validator = CreateValidator();
            var first = new Camera();
            // "A long camera name" has 18 characters, more than 10, so only the warning rule fails
            // on its name.
            var second = new Camera { Name = "A long camera name" };

            // Combine accepts the null among its results.
            var result = ValidationResult.Combine(validator.Validate(first), null, validator.Validate(second));
            var counts = result.GetErrorCounts();

            // first: Name twice (Critical) and Port (Warning); second: Name (Warning) and Port (Warning).
            Assert.Equal(1, counts[ValidationSeverity.Critical]);
            Assert.Equal(3, counts[ValidationSeverity.Warning]);
            // SecurityWarning reads 0 even though no rule uses it.
            Assert.Equal(0, counts[ValidationSeverity.SecurityWarning]);
            Assert.Equal("Name is long", result.GetError(second, "Name").Message);
            // Without a source, the first Name error in combined order is returned, which is
            // first's "Name is required".
            Assert.Equal("Name is required", result.GetError("Name").Message);
        }

        [Fact]
        public void ErrorsOfSeverityNoneAreNotCounted()
        {
            var validator = new Validator<Camera>();
            validator.AddRule(x => x.Port, x => x.Port > 0, x => "Port is not set", ValidationSeverity.None);

            var counts = validator.Validate(new Camera()).GetErrorCounts();

            // An error of severity None adds to none of the three counts.
            Assert.Equal(0, counts[ValidationSeverity.Critical] + counts[ValidationSeverity.Warning] + counts[ValidationSeverity.SecurityWarning]);
        }

        [Fact]
        public void CombinedResultIsValidWithWarningsOnlyAndEqualOnlyInTheSameOrder()
        {
            var warnings = CreateValidator().Validate(new Camera { Name = "Gate" });
            var critical = CreateValidator().Validate(new Camera { Name = "Gate", Port = 80 }, "Port");
            critical.AddError(new ValidationError { PropertyName = "Name", Message = "Taken", Severity = ValidationSeverity.Critical });

            // Only the port warning fails here, and warnings alone leave the result valid.
            Assert.True(warnings.IsValid);
            Assert.False(ValidationResult.Combine(warnings, critical).IsValid);

            var combined = ValidationResult.Combine(warnings, critical).GetCombinedError();
            Assert.Equal(ValidationSeverity.Critical, combined.Severity);
            // The merged error takes the highest severity present, with the message of that error.
            Assert.Equal("Taken", combined.Message);
            Assert.Equal(ValidationResult.Combine(warnings, critical), ValidationResult.Combine(warnings, critical));
            // Equality compares errors in sequence, so reversing the combine order makes the
            // results unequal.
            Assert.NotEqual(ValidationResult.Combine(critical, warnings), ValidationResult.Combine(warnings, critical));
        }
    }
}
