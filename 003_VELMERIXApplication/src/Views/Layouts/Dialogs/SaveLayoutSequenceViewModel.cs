using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Common;
using VELMERIX.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CurrentDomain = VELMERIX.Application.Domains.CurrentDomain;
using RelayCommand = Microsoft.TeamFoundation.MVVM.RelayCommand;
using MessageBox = VELMERIX.Controls.MessageBox;

namespace VELMERIX.Application.Views.Layouts.Dialogs
{
	/// <summary>
	/// View model of layout sequence save dialog.
	/// </summary>
	public class SaveLayoutSequenceViewModel : DialogViewModel
	{
		private readonly ResourcesService _resourcesService;
		/// <summary>
		/// Identifier -1 marks a sequence not yet saved. The save path checks title clashes only
		/// for it. The sequence constructor replaces it.
		/// </summary>
		private readonly LayoutSequence _layoutSequence = new LayoutSequence(null) { Identifier = -1 };
		/// <summary>
		/// Unfiltered source list: local layouts first, then each server's layouts. Layouts shows a
		/// filtered subset of it.
		/// </summary>
		private readonly List<LayoutSequenceItemViewModel> _layoutList = new List<LayoutSequenceItemViewModel>();
		private readonly WindowService _windowService;

		private string _layoutSequenceName;
		private string _filter;

		/// <summary>
		/// Constructor.
		/// </summary>
		public SaveLayoutSequenceViewModel()
		{
			_resourcesService = CurrentDomain.ResolveService<ResourcesService>();
			_windowService = CurrentDomain.ResolveService<WindowService>();

			Title = Resources.STR_SaveLayoutSequenceViewModel_DefaultDialogTitle;

			Layouts = new BindingCollection<LayoutSequenceItemViewModel>();
			SequenceItemsList = new BindingCollection<LayoutSequenceItemViewModel>();

			// local layout sequence
			_layoutList.AddRange(_resourcesService.Layouts.Select(layout => new LayoutSequenceItem(layout)).Select(
				layoutSequenceItem => new LayoutSequenceItemViewModel(layoutSequenceItem)));

			// remote servers
			_layoutList.AddRange(_resourcesService.Servers.SelectMany(server => server.Layouts.Select(layout => new LayoutSequenceItem(layout)))
				.Select(layoutSequenceItem => new LayoutSequenceItemViewModel(layoutSequenceItem)));

			Layouts.AddRange(_layoutList);

			SaveCommand = new RelayCommand(OnExecuteSaveCommand, OnCanExecuteSaveCommand);
			AddLayoutToSequenceCommand = new RelayCommand(OnAddLayoutToSequenceCommand, CanAddLayoutToSequenceCommand);
			RemoveSequenceItemCommand = new RelayCommand(OnRemoveSequenceItemCommand, CanRemoveSequenceItemCommand);
		}

		/// <summary>
		/// Constructor that can be used for modifying existing layout sequence.
		/// </summary>
		/// <param name="layoutSequence">Layout sequence.</param>
		public SaveLayoutSequenceViewModel(LayoutSequence layoutSequence)
			: this()
		{
			_layoutSequence = layoutSequence;
			// Items are built from a clone, and the save path clones _layoutSequence again before
			// changing it.
			var clonedLayoutSequence = layoutSequence.Clone();
			foreach (var layoutItem in clonedLayoutSequence.Layouts.Select(l => new LayoutSequenceItemViewModel(l)))
			{
				// Items whose layout cannot be found stay visible, marked as missing, and are left
				// out on save.
				if (_resourcesService.FindLayout(layoutItem.ServerIdentifier, layoutItem.Identifier) == null)
				{
					// we will show layouts that are in sequence but are not connected to server/deleted.
					layoutItem.IsMissed = true;
				}
				SequenceItemsList.Add(layoutItem);
			}

			LayoutSequenceName = layoutSequence.Title;
		}

		/// <summary>
		/// Command for saving layout sequence
		/// </summary>
		public ICommand SaveCommand { get; private set; }

		/// <summary>
		/// Command to add layout to sequence
		/// </summary>
		public ICommand AddLayoutToSequenceCommand { get; private set; }

		/// <summary>
		/// Binding collection of available layouts (local and all connected remote).
		/// </summary>
		public BindingCollection<LayoutSequenceItemViewModel> Layouts { get; private set; }

		/// <summary>
		/// Binding collection of layuts in selected sequence.
		/// </summary>
		public BindingCollection<LayoutSequenceItemViewModel> SequenceItemsList { get; private set; }
		
		/// <summary>
		/// Command for removing the layout from sequence
		/// </summary>
		public ICommand RemoveSequenceItemCommand { get; private set; }

		/// <summary>
		/// Layout sequence name.
		/// </summary>
		public string LayoutSequenceName
		{
			get { return _layoutSequenceName; }
			set { SetProperty(ref _layoutSequenceName, value); }
		}

		/// <summary>
		/// Filter text for filtering the list.
		/// </summary>
		public string Filter
		{
			get { return _filter; }
			set
			{
				if (SetProperty(ref _filter, value))
				{
					// Matching is case-insensitive on Title only, with the untrimmed text: "hall"
					// matches "Main Hall", but " hall" needs the leading space. A whitespace-only
					// filter shows everything.
					if (string.IsNullOrWhiteSpace(_filter.TrimStart()) == false)
					{
						Layouts.Reset(_layoutList.Where(p => p.Title.ToLower().Contains(_filter.ToLower())));
					}
					else
					{
						// filter is empty, add all items
						Layouts.Reset(_layoutList);
					}
				}
			}
		}

		/// <summary>
		/// Return true if its possible to save layout sequence.
		/// </summary>
		/// <param name="obj">Not used.</param>
		/// <returns>Return true if its possible to save layout sequence.</returns>
		private bool OnCanExecuteSaveCommand(object obj)
		{
			// Saving needs at least one item, a non-blank name and a pause above zero on every
			// item, including missing ones.
			if (SequenceItemsList.Count > 0 && !string.IsNullOrWhiteSpace(LayoutSequenceName))
			{
				// setting does not allow to create layout sequence with zero time pause.
				return SequenceItemsList.All(s => s.Pause > 0);
			}

			return false;
		}

		/// <summary>
		/// Save layout sequence.
		/// </summary>
		/// <param name="obj">Not used</param>
		private void OnExecuteSaveCommand(object obj)
		{
			var layoutSequence = _layoutSequence.Clone();
			// Missing items are left out, and each remaining item is converted to a
			// LayoutSequenceItem, without its server title or missing flag.
			layoutSequence.Layouts.Reset(SequenceItemsList.Where(l => !l.IsMissed).Select(x => x.ToLayoutSequenceItem()).ToList());
			layoutSequence.Title = LayoutSequenceName;

			// Only a new sequence is checked for a title clash. An edited sequence keeps its own
			// identifier whatever its title.
			if (layoutSequence.Identifier == -1)
			{
				// The title must match exactly, including case.
				var existingLayoutSequence = _resourcesService.LayoutSequences.Find(x => x.Title == LayoutSequenceName);
				if (existingLayoutSequence != null)
				{
					MessageBoxResult result = MessageBox.Show(_windowService.MainFrame,
						Resources.STR_SaveLayoutSequenceViewModel_OverwriteMessage, Resources.STR_SaveLayoutSequenceViewModel_OverwriteCaption,
						MessageBoxButton.YesNoCancel, MessageBoxImage.Warning, null);
					// Yes reuses the existing identifier so the save replaces that sequence. No
					// closes the dialog with false and saves nothing. Cancel keeps the dialog
					// open.
					if (result == MessageBoxResult.Yes)
					{
						layoutSequence.Identifier = existingLayoutSequence.Identifier;
					}
					else if (result == MessageBoxResult.No)
					{
						DialogResult = false;
						return;
					}
					else
					{
						return;
					}
				}
			}

			_resourcesService.SaveLayoutSequence(layoutSequence);
			_windowService.CheckExecutedLayoutSequence(layoutSequence);
			DialogResult = true;
		}

		/// <summary>
		/// Method to determine whether it is possible to add the layout to sequence.
		/// Used by command bindings.
		/// </summary>
		/// <param name="param">Command parameter. Expecting LayoutSequenceItemViewModel</param>
		/// <returns>Return true if it is possible to add layout to sequence.</returns>
		private static bool CanAddLayoutToSequenceCommand(object param)
		{
			// The parameter is the list's selected items. A null or non-IList value throws. Only
			// the first item is checked.
			var collection = (IList) param;
			if (collection.Count == 0)
			{
				return false;
			}

			return collection[0] is LayoutSequenceItemViewModel;
		}

		/// <summary>
		/// Command to add layout to sequence
		/// </summary>
		/// <param name="param">Command parameter. Expecting LayoutSequenceItemViewModel</param>
		private void OnAddLayoutToSequenceCommand(object param)
		{
			var selectedItem = (LayoutSequenceItemViewModel)((IList)param)[0];
			// A clone is added so the same layout can appear several times, each with its own
			// pause.
			var item = selectedItem.Clone();
			SequenceItemsList.Add(item);
		}

		/// <summary>
		/// Method to determine whether it is possible to remove layout from sequence.
		/// Used by command bindings
		/// </summary>
		/// <param name="param">Command parameter. Expecting LayoutSequenceItemViewModel</param>
		/// <returns>Return true if it is possible to remove in sequence</returns>
		private static bool CanRemoveSequenceItemCommand(object param)
		{
			var collection = (IList) param;
			if (collection.Count == 0)
			{
				return false;
			}

			return collection[0] is LayoutSequenceItemViewModel;
		}

		/// <summary>
		/// Command for removing selected item from sequence
		/// </summary>
		/// <param name="param">Command commandParameter</param>
		private void OnRemoveSequenceItemCommand(object param)
		{
			var selectedItem = ((IList) param)[0];
			// Removes only the first selected item, matched by reference.
			SequenceItemsList.Remove((LayoutSequenceItemViewModel) selectedItem);
		}
	}

	/// <summary>
	/// Layout sequence item.
	/// </summary>
	public class LayoutSequenceItemViewModel : NotifyPropertyChanged, ICloneable
	{
		/// <summary>
		/// Local identifier of layout.
		/// </summary>
		private int _identifier;

		/// <summary>
		/// Title of layout.
		/// </summary>
		private string _title;

		/// <summary>
		/// Identifier of server where layout is defined.
		/// </summary>
		private Guid _serverIdentifier = Guid.Empty;

		/// <summary>
		/// Name of server.
		/// </summary>
		private string _serverTitle;

		/// <summary>
		/// Time in seconds that should be waited before going to the next layout item.
		/// </summary>
		private int _pause;
		/// <summary>
		/// Applies only to the parameterless constructor. Items built from a LayoutSequenceItem
		/// take its pause, even if that pause is zero.
		/// </summary>
		private const int DefaultLayoutSequencePause = 15;
		private bool _isMissed;

		/// <summary>
		/// Constructor.
		/// </summary>
		public LayoutSequenceItemViewModel()
		{
			Pause = DefaultLayoutSequencePause;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="layoutItem">Layout item.</param>
		public LayoutSequenceItemViewModel(LayoutSequenceItem layoutItem)
		{
			Title = layoutItem.Title;
			ServerIdentifier = layoutItem.ServerIdentifier;
			Identifier = layoutItem.Identifier;
			Pause = layoutItem.Pause;

			// Guid.Empty marks a local layout. A server that cannot be found gives an empty server
			// title.
			if (ServerIdentifier == Guid.Empty)
			{
				ServerTitle = Resources.STR_LayoutViewModel_DefaultLocalTitle;
			}
			else
			{
				Server server = CurrentDomain.ResolveService<ResourcesService>().FindServer(ServerIdentifier);
				ServerTitle = (server != null) ? server.Title : "";
			}
		}

		/// <summary>
		/// Local identifier of layout.
		/// </summary>
		public int Identifier
		{
			get { return _identifier; }
			set { SetProperty(ref _identifier, value); }
		}

		/// <summary>
		/// Title of layout.
		/// </summary>
		public string Title
		{
			get { return _title; }
			set { SetProperty(ref _title, value); }
		}

		/// <summary>
		/// Name of layout with server.
		/// </summary>
		public string Name
		{
			// For example, server "Main" and title "Hall" give "layout_Main_Hall".
			get { return string.Format("layout_{0}_{1}", _serverTitle, _title); }
		}

		/// <summary>
		/// Identifier of server where layout is defined.
		/// </summary>
		public Guid ServerIdentifier
		{
			get { return _serverIdentifier; }
			set { SetProperty(ref _serverIdentifier, value); }
		}

		/// <summary>
		/// Name of server.
		/// </summary>
		public string ServerTitle
		{
			get { return _serverTitle; }
			set { SetProperty(ref _serverTitle, value); }
		}

		/// <summary>
		/// Time in seconds that should be waited before going to the next layout item.
		/// </summary>
		public int Pause
		{
			get { return _pause; }
			set { SetProperty(ref _pause, value); }
		}

		/// <summary>
		/// Is layout still missing. Layout sequence contains layout but it's not active (not available).
		/// </summary>
		public bool IsMissed
		{
			get { return _isMissed; }
			set { SetProperty(ref _isMissed,value);}
		}

		/// <summary>
		/// Returns full path of layout item (server title + layout title)
		/// </summary>
		public string FullPath
		{
			get { return string.Format(Resources.STR_LayoutSequenceItem_FullPath_Format, ServerTitle, Title); }
		}

		/// <summary>
		/// Cloning layout sequence item.
		/// </summary>
		/// <returns>Cloned layout sequence item.</returns>
		public LayoutSequenceItemViewModel Clone()
		{
			// The pause set by the parameterless constructor is overwritten. The server title is
			// copied, not looked up again.
			return new LayoutSequenceItemViewModel
			{
				Identifier = Identifier,
				Title = Title,
				ServerIdentifier = ServerIdentifier,
				ServerTitle = ServerTitle,
				Pause = Pause,
				IsMissed = IsMissed
			};
		}

		/// <summary>
		/// Return full path of layout item.
		/// </summary>
		/// <returns>Full path of layout item.</returns>
		public override string ToString()
		{
			return FullPath;
		}

		/// <summary>
		/// Clone layout sequence item.
		/// </summary>
		/// <returns>Cloned layout sequence item.</returns>
		object ICloneable.Clone()
		{
			return Clone();
		}
	}

	/// <summary>
	/// Extension class
	/// </summary>
	public static class LayoutSequenceItemViewModelExtension
	{
		/// <summary>
		/// Create layout sequence item from view model item.
		/// </summary>
		/// <param name="layoutSequenceItemViewModel">View model item.</param>
		/// <returns>Layout sequence item.</returns>
		public static LayoutSequenceItem ToLayoutSequenceItem(this LayoutSequenceItemViewModel layoutSequenceItemViewModel)
		{
			return new LayoutSequenceItem
			{
				Identifier = layoutSequenceItemViewModel.Identifier,
				Title = layoutSequenceItemViewModel.Title,
				ServerIdentifier = layoutSequenceItemViewModel.ServerIdentifier,
				Pause = layoutSequenceItemViewModel.Pause
			};
		}
	}
}
