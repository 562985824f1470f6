/*
 * Audit severity: Info is 0, Critical is 5, and 1 to 4 have no name.
 */
namespace CentralServer.Audit
{
    public enum Severity
    {
        Info,
        Critical = 5
    }
}
