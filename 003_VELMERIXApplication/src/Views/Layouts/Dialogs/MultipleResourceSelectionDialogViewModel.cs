/*
 * Backs a dialog in which resources grouped by server are picked. It wraps a
 * MultipleResourceSelectionViewModel that holds all selection state. It pushes the dialog
 * description into that view model, and reads the reset flag and selected roots back from it. The
 * save command closes the dialog with a positive result.
 */
using System.Collections.Generic;
using System.Windows;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Generic.Resources;
using System.Windows.Input;
using VELMERIX.Controls;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
    public class MultipleResourceSelectionDialogViewModel : DialogViewModel
    {
        #region Instance Construction and Destruction

        /// <summary>
        /// The dictionary, even when null, is passed unchanged to the selection view model, which
        /// alone decides what a null input shows.
        /// </summary>
        public MultipleResourceSelectionDialogViewModel(Dictionary<Server, List<IResource>> resourcesToSelect = null)
        {
            Selection = new MultipleResourceSelectionViewModel(resourcesToSelect);
            SaveCommand = new RelayCommand(OnSave);
        }
        #endregion

        #region Public Properties

        public string ResetTitle { get; set; }
        public string ResetToolTipTitle { get; set; }
        public string ResetToolTipDescription { get; set; }

        /// <summary>
        /// Gets the selection viewmodel.
        /// </summary>
        public MultipleResourceSelectionViewModel Selection { get; private set; }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        public ICommand SaveCommand { get; private set; }

        public bool WasReseted
        {
            get
            {
                return Selection.WasReseted;
            }
        }
        #endregion

        #region Public Methods

        public Dictionary<Server, HashSet<IResource>> GetSelectedRoots()
        {
            return Selection.GetSelectedRoots();
        }

        #endregion

        #region Private Methods
        private void OnSave(object obj)
        {
            // Only sets the result to true; the selection is neither checked nor copied at this
            // point.
            DialogResult = true;
        }

        protected override void OnDescriptionChanged(string description)
        {
            // Keeps the inner selection view model's description in step whenever the base class
            // reports a new one.
            Selection.Description = description;
        }

        protected override FrameworkElement CreateDefaultView()
        {
            return new MultipleResourceSelectionDialogView();
        }
        #endregion
    }
}
