/*
 * Kinds of access control action parameter: Text is 0, and Password is implicitly 1.
 */
namespace Quanelin.DomainResources
{
    public enum AccessControlItemActionParameterType
    {
        Text = 0,
        Password,
    }
}
