/*
 * Base for a view model that holds a list of selected resources and edits it through the selection
 * dialog. Derived classes supply the roots and fill the scheme. The list is replaced only when the
 * dialog is confirmed.
 */
using System;
using System.Collections;
using System.Windows;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Controls.MVVM;
using VELMERIX.Theme;

namespace VELMERIX.Application.Views.Generic.Resources
{
	public abstract class ResourcesSelectionViewModel : ViewModel
	{

		public ResourcesSelectionTreeScheme Scheme { get; set; } = new ResourcesSelectionTreeScheme();

		public event EventHandler SelectedResourcesChanged;

		public bool IgnoreRootSelection { get; set; }

		public WindowRelayCommand EditSelectedResourcesCommand { get; }

		public BindingCollection<object> SelectedResources { get; } = new BindingCollection<object>();


		protected ResourcesSelectionViewModel()
		{
			EditSelectedResourcesCommand = new WindowRelayCommand(OnEditSelectedResources);
		}

		protected abstract IEnumerable GetRoots();

		protected virtual void OnSelectedResourcesChanged()
		{
			SelectedResourcesChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnEditSelectedResources(object sender, object args)
		{
			var vm = new ResourcesSelectionDialogViewModel { Scheme = Scheme, IgnoreRootSelection = IgnoreRootSelection };
			// The selection is set before the roots, as the tree requires. The same Scheme
			// instance is passed, not a copy.
			vm.SetSelection(SelectedResources);
			vm.SetRoots(GetRoots());

			// A cancelled dialog leaves SelectedResources unchanged and raises no event.
			if (!vm.ShowDialog(sender))
			{
				return;
			}

			// The new contents include selected objects that the tree never found.
			SelectedResources.Reset(vm.GetSelection());

			OnSelectedResourcesChanged();
		}
	}
}
