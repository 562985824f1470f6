/*
 * Cloud connection modes, numbered from 0 (Auto) through 6 (Restreaming).
 */
namespace VMS
{
    public enum CloudConnectionMode
    {
        Auto = 0,
        Redirect = 1,
        HolePunching = 2,
        Reverse = 3,
        ReverseUpnp = 4,
        Local = 5,
        Restreaming = 6,
    }
}
