using System;

namespace VELMERIX.Application.Portable
{
    /// <summary>
    /// The close overlay raises this with Resource left null; a drop sets it to the dropped data.
    /// </summary>
    public class ViewPortResourceActivatedEventArgs : EventArgs
    {
        /// <summary>
        /// Resource which was activated. Due to the lack of current activation behaviour, resource is currently only passed 
        /// during resource dragdrop actions. This is expected to change.
        /// </summary>
        public object Resource { get; set; }
    }

}
