/*
 * Tag selection modes for reports: Any, KnownWithAllTagsOnly or KnownOrTags.
 */
namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Reports  {
    public enum TagsSelectionMode {
		Any,
		KnownWithAllTagsOnly,
		KnownOrTags
    }
}
