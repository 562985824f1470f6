namespace VELMERIX.Controls.MVVM
{
    /// <summary>
    /// A view model that hands a drag source the data to drag in its place.
    /// </summary>
    public interface IDragDataAware
    {
        /// <summary>
        /// Returns the data to drag; null lets the caller drag the view model itself.
        /// </summary>
        object GetDragData();
    }
}
