/*
 * Process exit codes. The gaps between the values leave room between the groups.
 */
namespace VELMERIX.Shared.Generic
{
    public enum ApplicationExitCode
    {
        Default = 0,
        Canceled = 1,
        AcceptedChanges = 10,
        Error = 100
    }
}
