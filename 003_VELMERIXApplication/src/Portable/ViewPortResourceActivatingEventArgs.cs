using System;

namespace VELMERIX.Application.Portable
{
    /// <summary>
    /// IsAllowed starts false, so a drop is refused unless a ResourceActivating handler sets it to
    /// true.
    /// </summary>
    public class ViewPortResourceActivatingEventArgs : EventArgs
    {
        /// <summary>
        ///     Resource which is being activated. Due to the lack of current activation behaviour, resource is currently only passed 
        ///     during resource dragdrop actions. This is expected to change.
        /// </summary>
        public object Resource { get; set; }

        /// <summary>
        ///     Boolean indicating whether resource activation is allowed. Use this, if viewport supports any type of resources, but
        ///     doesn't want to allow all.
        /// </summary>
        public bool IsAllowed { get; set; }
    }

}
