namespace Quanelin.DomainResources
{
    /// <summary>
    /// Request to save layout inside layout group.
    /// </summary>
    public class LayoutSavingRequest
    {
        /// <summary>
        /// Starts as an empty layout so callers can fill it without creating one.
        /// </summary>
        private Layout _layoutToSave;
        private int _layoutGroupId;

        public LayoutSavingRequest()
        {
            // Group id 0 is the default until a caller assigns a group.
            _layoutGroupId = 0;
            _layoutToSave = new Layout();
        }

        /// <summary>
        /// Layout with all viewports and template
        /// </summary>
        public Layout LayoutToSave { get => _layoutToSave; set => _layoutToSave = value; }

        /// <summary>
        /// Id of layout group.
        /// </summary>
        public int LayoutGroupId { get => _layoutGroupId; set => _layoutGroupId = value; }
    }
}
