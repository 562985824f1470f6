/*
 * Cardholder image states; Loading comes first and is therefore zero by default.
 */
namespace VELMERIX.Application.Views.Layouts.AccessControls
{
    public enum CardholderImageState
    {
        Loading,
        Unavailable,
        Completed
    }
}
