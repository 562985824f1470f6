namespace Garvanex.Infrastructure.Validation
{
    /// <summary>
    /// Validates an object as a whole or one of its properties.
    /// </summary>
    public interface IValidator
    {
        ValidationResult Validate(object @object);

        ValidationResult Validate(object @object, string propertyName);
    }
}
