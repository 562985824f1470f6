using VELMERIX.Application.Services.Resources;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using VELMERIX.Controls;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Generic.Resources
{
    /// <summary>
    /// Dialog providing possibility to select resources.
    /// </summary>
    public class MultipleResourceSelectionDialogViewModel : DialogViewModel
    {
        public MultipleResourceSelectionDialogViewModel(Dictionary<Server, List<IResource>> resourcesToSelect = null)
        {
            // The tree is built here, from currently connected servers. Server and resource nodes
            // are not rebuilt afterwards.
            Selection = new MultipleResourceSelectionViewModel(resourcesToSelect);
            SaveCommand = new RelayCommand(OnSave);
        }


        /// <summary>
        /// Reset selection button title.
        /// </summary>
        public string ResetTitle { get; set; }

        /// <summary>
        /// Reset selection button tool tip title.
        /// </summary>
        public string ResetToolTipTitle { get; set; }

        /// <summary>
        /// Reset selection button tool tip description.
        /// </summary>
        public string ResetToolTipDescription { get; set; }


        /// <summary>
        /// The source selection.
        /// </summary>
        public MultipleResourceSelectionViewModel Selection { get; private set; }

        /// <summary>
        /// Command for saving.
        /// </summary>
        public ICommand SaveCommand { get; private set; }

        /// <summary>
        /// Flag indicating whether selection in UI was reseted.
        /// </summary>
        public bool WasReseted => Selection.WasReseted;


        /// <summary>
        /// Gets selected resource roots. Either <see cref="Server"/> or <see cref="VisualGroup"/>.
        /// </summary>
        /// <returns>List of resources.</returns>
        public Dictionary<Server, HashSet<IResource>> GetSelectedRoots()
        {
            // The result is empty when nothing is selected. An empty set under a server means the
            // entire server is selected.
            return Selection.GetSelectedRoots();
        }

        /// <summary>
        /// Called for save command invoke.
        /// </summary>
        /// <param name="obj">Not used.</param>
        private void OnSave(object obj)
        {
            // This only marks the dialog as accepted. Callers then read GetSelectedRoots and
            // WasReseted.
            DialogResult = true;
        }

        /// <inheritdoc />
        /// <summary>
        /// Called when dialog description changes.
        /// </summary>
        protected override void OnDescriptionChanged(string description)
        {
            // The dialog's description is passed on so the selection view can show it.
            Selection.Description = description;
        }


        /// <inheritdoc />
        /// <summary>
        /// Creates default view.
        /// </summary>
        /// <returns>The default view.</returns>
        protected override FrameworkElement CreateDefaultView()
        {
            // This is the view used when no other view is supplied.
            return new MultipleResourceSelectionDialogView();
        }
    }
}
