/*
 * Shows the resources selection tree in a dialog. The view model owns one tree view model and
 * forwards the scheme, the root-selection flag, the selection and the roots to it, and its Reset
 * command clears the tree's selection. The tree throws unless SetSelection comes before SetRoots
 * and the scheme has children accessors, so callers must keep that order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ralsavel.Diagnostics;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Generic.Resources
{
	/// <summary>
	/// Interaction logic for ResourcesSelectionDialogView.xaml
	/// </summary>
	public partial class ResourcesSelectionDialogView : UserControl
	{

		public ResourcesSelectionDialogView()
		{
			InitializeComponent();
		}
	}

	public class ResourcesSelectionDialogViewModel : Controls.DialogViewModel
	{
		public ResourcesSelectionTreeViewModel Selection { get; } = new ResourcesSelectionTreeViewModel();

		public ResourcesSelectionDialogViewModel()
		{
			Title = Properties.Resources.STR_ResourcesSelectionDialogViewModel_Title;
			// ResetSelection also drops selected objects that were never found in the tree.
			ResetCommand = new RelayCommand(Selection.ResetSelection);
		}

		public ResourcesSelectionTreeScheme Scheme
		{
			get => Selection.Scheme;
			set => Selection.Scheme = value;
		}

		public bool IgnoreRootSelection
		{
			get => Selection.IgnoreRootSelection;
			set => Selection.IgnoreRootSelection = value;
		}

		public ICommand ResetCommand { get; }

		public void SetSelection(IEnumerable selectedObjects)
		{
			Selection.SetSelection(selectedObjects);
		}

		public HashSet<object> GetSelection()
		{
			return Selection.GetSelection();
		}

		public void SetRoots(IEnumerable roots)
		{
			Selection.SetRoots(roots);
		}

		protected override FrameworkElement CreateDefaultView()
		{
			return new ResourcesSelectionDialogView();
		}
	}
}
