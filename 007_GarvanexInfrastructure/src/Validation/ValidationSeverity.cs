namespace Garvanex.Infrastructure.Validation
{
    /// <summary>
    /// How serious a validation error is; only Critical makes a result invalid.
    /// </summary>
    public enum ValidationSeverity
    {
        None,
        Critical,
        Warning,
        SecurityWarning
    }
}
