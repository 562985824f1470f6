/*
 * Specializes the generic multiple resource selection dialog for choosing notification filter
 * sources: it passes the preselection map to the base unchanged and fills the dialog's title,
 * description and reset button texts from localized resources.
 */
using VELMERIX.Application.Services.Resources;
using System.Collections.Generic;

namespace VELMERIX.Application.Views.Layouts.Notifications.Filters.Sources
{
    /// <summary>
    /// View model responsible for managing enabled sources.
    /// </summary>
    class SourceSelectionDialogViewModel : Generic.Resources.MultipleResourceSelectionDialogViewModel
    {
        /// <summary>
        /// A null map leaves nothing preselected, while a server mapped to an empty list has its
        /// whole server node selected by the base selection view model.
        /// </summary>
        public SourceSelectionDialogViewModel(Dictionary<Server, List<IResource>> resourcesToSelect = null)
            : base(resourcesToSelect)
        {   //Configure
            Title = Properties.Resources.STR_Notifications_Filters_SourceSelectionDialogViewModel_Title;
            Description = Properties.Resources.STR_Notifications_Filters_SourceSelectionDialogViewModel_Description;

            ResetTitle = Properties.Resources.STR_Notifications_Filters_SourceSelectionDialogViewModel_ResetTitle;
            ResetToolTipTitle = Properties.Resources.STR_Notifications_Filters_SourceSelectionDialogViewModel_Reset_ToolTipTitle;
            ResetToolTipDescription = Properties.Resources.STR_Notifications_Filters_SourceSelectionDialogViewModel_Reset_ToolTipDescription;
        }
    }
}
