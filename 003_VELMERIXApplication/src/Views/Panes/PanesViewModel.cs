/*
 * Manages the side panel's panes. AddPanes and RemovePanes register panes, and SetVisiblePanes
 * chooses and orders the ones shown; a pane must be added before it is shown. Each shown pane's
 * IsVisibleChanged event triggers Update, which recomputes panel visibility, forced expansion and
 * the selection restored from the last remembered purpose. Expand state is kept per purpose in a
 * set, so it survives changes to the shown panes, and it is saved and restored with the mode,
 * selection and width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using VELMERIX.Application.Views.Panes.DataContracts;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.MVVM;
using Quanelin.Serialization;
using Ralsavel.Diagnostics;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Panes
{
	public class PanesViewModel : ViewModel
	{
		/// <summary>
		/// Wraps one pane with the view state the panel needs. Item.IsVisible mirrors the pane's
		/// visibility, and IsExpanded raises IsExpandedChanged so the owner can update its
		/// collapsed set.
		/// </summary>
		public class Item : NotifyPropertyChanged
		{
			private bool _isVisible;

			private bool _isExpanded = true;

			public PaneViewModel Pane { get; private set; }

			public Guid Purpose
			{
				get
				{
					return Pane.Purpose;
				}
			}

			public ICommand StateChangedCommand { get; private set; }

			public bool IsVisible
			{
				get
				{
					return _isVisible;
				}
				set
				{
					SetProperty(ref _isVisible, value, "IsVisible");
				}
			}

			public bool IsExpanded
			{
				get
				{
					return _isExpanded;
				}
				set
				{
					if (SetProperty(ref _isExpanded, value, "IsExpanded"))
					{
						OnIsExpandedChanged();
					}
				}
			}

			public event EventHandler IsExpandedChanged;

			public Item(PaneViewModel pane)
			{
				Pane = pane;
				StateChangedCommand = new RelayCommand(OnStateChanged);
			}

			private void OnStateChanged(object parameter)
			{
				// The command parameter must be a boxed bool; any other value throws an invalid
				// cast.
				bool isExpanded = (bool)parameter;
				IsExpanded = isExpanded;
			}

			private void OnIsExpandedChanged()
			{
				if (this.IsExpandedChanged != null)
				{
					this.IsExpandedChanged(this, EventArgs.Empty);
				}
			}
		}

		private bool _isPanesVisible;

		private bool _forceExpand;

		private bool _collapsed;

		private Item _selectedItem;

		/// <summary>
		/// Remembers the last non-null selection by purpose, so Update can select the same pane
		/// again after the items are rebuilt.
		/// </summary>
		private Guid _previousSelectedItemPurpose;

		private string _filter;

		private double _width = 240;

		private readonly Dictionary<PaneViewModel, Item> _itemsDictionary = new Dictionary<PaneViewModel, Item>();

		private readonly List<Item> _visibleItems = new List<Item>();

		/// <summary>
		/// Holds the purposes of collapsed panes rather than Item references, so expand state
		/// carries across item and pane changes and can be persisted.
		/// </summary>
		private readonly HashSet<Guid> _collapsedItemPurposes = new HashSet<Guid>();

		public BindingCollection<Item> Items { get; private set; }

		public bool ForceExpand
		{
			get
			{
				return _forceExpand;
			}
			set
			{
				SetProperty(ref _forceExpand, value, "ForceExpand");
			}
		}

		public ICommand ClearSelectionCommand { get; private set; }

		public bool IsPanesVisible
		{
			get
			{
				return _isPanesVisible;
			}
			set
			{
				SetProperty(ref _isPanesVisible, value, "IsPanesVisible");
			}
		}

		public bool Collapsed
		{
			get
			{
				return _collapsed;
			}
			set
			{
				// Leaving collapsed mode drops the selection and the remembered purpose.
				if (SetProperty(ref _collapsed, value, "Collapsed") && !_collapsed)
				{
					OnClearSelection();
				}
			}
		}

		public Item SelectedItem
		{
			get
			{
				return _selectedItem;
			}
			set
			{
				// Clearing the selection keeps the remembered purpose; only OnClearSelection
				// forgets it.
				if (SetProperty(ref _selectedItem, value, "SelectedItem") && _selectedItem != null)
				{
					_previousSelectedItemPurpose = _selectedItem.Purpose;
				}
			}
		}

		public string Filter
		{
			get
			{
				return _filter;
			}
			set
			{
				if (!SetProperty(ref _filter, value, "Filter"))
				{
					return;
				}
				// Forwarded to every registered pane, including panes not currently shown.
				foreach (PaneViewModel key in _itemsDictionary.Keys)
				{
					key.Filter = value;
				}
			}
		}

		public double Width
		{
			get
			{
				return _width;
			}
			set
			{
				SetProperty(ref _width, value, "Width");
			}
		}

		public PanesViewModel()
		{
			// In the designer Items and ClearSelectionCommand stay null.
			if (DesignerHelper.IsDesignMode)
			{
				return;
			}
			Items = new BindingCollection<Item>();
			ClearSelectionCommand = new RelayCommand(OnClearSelection);
		}

		public void AddPanes(IEnumerable<PaneViewModel> panes)
		{
			foreach (PaneViewModel pane in panes)
			{
				// A pane that is already registered is skipped, so each pane has exactly one Item.
				if (!_itemsDictionary.ContainsKey(pane))
				{
					Item item = new Item(pane);
					item.IsExpandedChanged += OnItemIsExpandedChanged;
					_itemsDictionary[pane] = item;
					Items.Add(item);
				}
			}
		}

		public void RemovePanes(IEnumerable<PaneViewModel> panes)
		{
			foreach (PaneViewModel pane in panes)
			{
				Item item = _itemsDictionary.TryGetOrNull(pane);
				if (item != null)
				{
					_itemsDictionary.Remove(pane);
					Items.Remove(item);
					item.IsExpandedChanged -= OnItemIsExpandedChanged;
				}
			}
		}

		/// <summary>
		/// Detaches and hides the previous set, then attaches each new pane in the given order.
		/// Each pane is moved to the front block; with Items [A,B,C] and panes [C,A], C moves to
		/// index 0 and A to index 1, giving [C,A,B].
		/// </summary>
		public void SetVisiblePanes(IEnumerable<PaneViewModel> panes)
		{
			foreach (Item visibleItem in _visibleItems)
			{
				visibleItem.IsVisible = false;
				visibleItem.Pane.IsVisibleChanged -= OnPaneIsVisibleChanged;
			}
			_visibleItems.Clear();
			int position = 0;
			foreach (PaneViewModel pane in panes)
			{
				Item item = _itemsDictionary.TryGetOrNull(pane);
				if (item == null)
				{
					// A pane that was never passed to AddPanes fails the assertion and is skipped.
					Trace.Assert(false);
					continue;
				}
				item.Pane.IsVisibleChanged += OnPaneIsVisibleChanged;
				item.IsVisible = item.Pane.IsVisible;
				// Setting this raises IsExpandedChanged on a change, which rewrites the same set
				// entry, so the set stays consistent.
				item.IsExpanded = !_collapsedItemPurposes.Contains(item.Purpose);
				_visibleItems.Add(item);
				Items.Move(Items.IndexOf(item), position++);
			}
			Update();
		}

		public void GetPersistentData(DataContractsStorage storage)
		{
			PanesViewModelDataContract panesViewModelDataContract = new PanesViewModelDataContract
			{
				PanesMode = (Collapsed ? PanesViewModelDataContract.Mode.MultiplePanes : PanesViewModelDataContract.Mode.SinglePane)
			};
			panesViewModelDataContract.SinglePaneModeData.SelectedPane = _previousSelectedItemPurpose;
			panesViewModelDataContract.MultiplePanesModeData.CollapsedPanes.AddRange(_collapsedItemPurposes);
			panesViewModelDataContract.PanesWidth = Width;
			storage.Add(panesViewModelDataContract);
		}

		public void SetPersistentData(DataContractsStorage storage)
		{
			PanesViewModelDataContract panesViewModelDataContract = storage.Get<PanesViewModelDataContract>();
			if (panesViewModelDataContract == null)
			{
				return;
			}
			if (panesViewModelDataContract.PanesMode == PanesViewModelDataContract.Mode.MultiplePanes)
			{
				// Only switches into collapsed mode; a stored SinglePane mode leaves the current
				// Collapsed value as it is.
				Collapsed = true;
			}
			_previousSelectedItemPurpose = panesViewModelDataContract.SinglePaneModeData.SelectedPane;
			_collapsedItemPurposes.Clear();
			_collapsedItemPurposes.AddRange(panesViewModelDataContract.MultiplePanesModeData.CollapsedPanes);
			foreach (Item visibleItem in _visibleItems)
			{
				visibleItem.IsExpanded = !_collapsedItemPurposes.Contains(visibleItem.Purpose);
			}
			// A stored width of zero or less keeps the current width, which starts at 240.
			if (panesViewModelDataContract.PanesWidth > 0.0)
			{
				Width = panesViewModelDataContract.PanesWidth;
			}
			Update();
		}

		private int GetVisibleItemsCount()
		{
			return _visibleItems.Count((Item item) => item.IsVisible);
		}

		private void Update()
		{
			int visibleItemsCount = GetVisibleItemsCount();
			IsPanesVisible = visibleItemsCount > 0;
			// A single visible pane is forced open; zero or two or more are not.
			ForceExpand = visibleItemsCount == 1;
			// The match is by purpose among the shown items, whatever their IsVisible flag; an
			// empty remembered purpose clears the selection.
			SelectedItem = ((_previousSelectedItemPurpose != Guid.Empty) ? _visibleItems.FirstOrDefault((Item item) => item.Purpose == _previousSelectedItemPurpose) : null);
		}

		private void OnPaneIsVisibleChanged(object sender, EventArgs e)
		{
			PaneViewModel paneViewModel = (PaneViewModel)sender;
			Item item = _itemsDictionary.TryGetOrNull(paneViewModel);
			if (item == null)
			{
				Trace.Assert(false);
			}
			else
			{
				item.IsVisible = paneViewModel.IsVisible;
				Update();
			}
		}

		private void OnClearSelection()
		{
			SelectedItem = null;
			// Also forgets the purpose, so later calls to Update keep nothing selected.
			_previousSelectedItemPurpose = Guid.Empty;
		}

		private void OnItemIsExpandedChanged(object sender, EventArgs e)
		{
			Item item = (Item)sender;
			// Keeps the collapsed set in step with the user's toggles, which GetPersistentData
			// later saves.
			if (item.IsExpanded)
			{
				_collapsedItemPurposes.Remove(item.Purpose);
			}
			else
			{
				_collapsedItemPurposes.Add(item.Purpose);
			}
		}
	}
}
