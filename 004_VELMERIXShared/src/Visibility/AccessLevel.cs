/*
 * Levels of user access to an overlay; only ReadWrite allows overwriting.
 */
namespace VELMERIX.Shared.Visibility
{
    public enum AccessLevel
    {
        ReadWrite = 0,
        ReadOnly = 1,
        NoAccess = 2
    }
}
