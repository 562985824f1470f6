/*
 * Button actions numbered implicitly: None 0, Accept 1, Cancel 2.
 */
namespace QuanelinInput
{
    /// <summary>Button Actions.</summary> 
    public enum ButtonAction
    {
        None,

        Accept,

        Cancel
    };
}
