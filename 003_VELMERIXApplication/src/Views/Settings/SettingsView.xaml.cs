/*
 * Filters the settings pages by a search string. Typing in SearchTextBox schedules a delayed first
 * search, and once that has run, later edits search at once. The first search walks
 * SearchContent's visual tree and finds elements marked as search groups and search items. It
 * collapses everything in a group that is not an item and caches the item tree. Each search then
 * shows the items whose text blocks contain the string, ignoring case, and toggles SearchContent,
 * NothingFound and PageContent. Clearing the box cancels any pending search and shows PageContent
 * again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using VELMERIX.Application.Views.Settings;
using VELMERIX.Application.Views.Settings.General;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;

namespace VELMERIX.Application.Views.Settings
{
	/// <summary>
	/// Interaction logic for SettingsView.xaml
	/// </summary>
	public partial class SettingsView : UserControl
	{
		/// <summary>
		/// Wraps one element marked as a search item, together with the text blocks under it and
		/// any nested search items, all gathered once in the constructor.
		/// </summary>
		class SearchItem
		{
			public SearchItem(DependencyObject control)
			{
				Control = (UIElement)control;

				GetChildren(Control);
			}

			public List<DependencyObject> TextControls { get; } = new List<DependencyObject>();

			public UIElement Control { get; }

			public List<SearchItem> InnerItems { get; } = new List<SearchItem>();

			/// <summary>
			/// Returns whether this item ends up visible. A match in its own text shows it and its
			/// direct inner items without testing them; otherwise it is visible only if some inner
			/// item matches.
			/// </summary>
			public bool UpdateVisibility(string text)
			{
				foreach (var control in TextControls)
				{
					if (MatchControl(control, text))
					{
						Control.Visibility = Visibility.Visible;

						foreach(var innerItem in InnerItems)
						{
							innerItem.Control.Visibility = Visibility.Visible;
						}

						return true;
					}
				}

				var visible = false;

				foreach (var innerItem in InnerItems)
				{
					// Uses |= rather than || so every inner item runs UpdateVisibility and sets
					// its own visibility, even after one has already matched.
					visible |= innerItem.UpdateVisibility(text);
				}

				Control.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;

				return visible;
			}

			bool MatchControl(DependencyObject control, string text)
			{
				var controlText = string.Empty;

				if (control is TextBlock textBlock)
				{
					controlText = textBlock.Text;
				}

				if (string.IsNullOrEmpty(controlText))
				{
					return false;
				}

				return controlText.ContainsIgnoreCase(text);
			}

			bool IsTextControl(DependencyObject control)
			{
				if (control is TextBlock)
				{
					return true;
				}

				return false;
			}

			/// <summary>
			/// Text blocks are collected and not descended into. A nested search item becomes an
			/// inner item that owns its subtree, so its text does not count as a match for this
			/// item.
			/// </summary>
			void GetChildren(DependencyObject control)
			{
				foreach (var child in control.GetChildren())
				{
					if (IsTextControl(child))
					{
						TextControls.Add(child);
						continue;
					}
					else if (child.GetSearchMode() == SearchControlsMode.SearchItem)
					{
						InnerItems.Add(new SearchItem(child));

						continue;
					}

					GetChildren(child);
				}
			}
		}

		bool _searchContentLoaded;
		readonly DeferredDispatcherInvoker _updateInvoker;
		List<SearchItem> _topLevelSearchItems;

		public SettingsView()
		{
			InitializeComponent();

			Unloaded += OnUnloaded;

			SearchTextBox.TextChanged += OnSearchTextBoxTextChanged;

			_updateInvoker = new DeferredDispatcherInvoker(Dispatcher, DispatcherPriority.Input, TimeSpan.FromSeconds(1), OnUpdate);
		}

		void GetSearchGroups(DependencyObject control, List<DependencyObject> searchGroups)
		{
			// Descent stops at a group, so groups nested inside a group are not collected
			// separately.
			if (control.GetSearchMode() == SearchControlsMode.SearchGroup)
			{
				searchGroups.Add(control);
				return;
			}

			foreach (var child in control.GetChildren())
			{
				GetSearchGroups(child, searchGroups);
			}
		}

		List<DependencyObject> GetSearchGroups(DependencyObject control)
		{
			var searchGroups = new List<DependencyObject>();
			GetSearchGroups(control, searchGroups);
			return searchGroups;
		}

		List<SearchItem> GetTopLevelSearchItemsAndHideOther(DependencyObject control)
		{
			var searchItems = new List<SearchItem>();

			foreach (var searchGroup in GetSearchGroups(control))
			{
				((FrameworkElement)searchGroup).Margin = new Thickness();

				foreach (var searchGroupChild in searchGroup.GetChildren())
				{
					if (searchGroupChild.GetSearchMode() == SearchControlsMode.SearchItem)
					{
						searchItems.Add(new SearchItem(searchGroupChild));
					}
					else
					{
						// Non-item children stay collapsed for the life of the view, because this
						// runs once and its result is cached.
						if (searchGroupChild is UIElement element)
						{
							element.Visibility = Visibility.Collapsed;
						}
					}
				}
			}

			return searchItems;
		}

		void Search(string text)
		{
			if (_topLevelSearchItems == null)
			{
				_topLevelSearchItems = GetTopLevelSearchItemsAndHideOther(SearchContent);
			}

			var visible = false;

			foreach (var searchItem in _topLevelSearchItems)
			{
				visible |= searchItem.UpdateVisibility(text);
			}

			SearchContent.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
			NothingFound.Visibility = visible ? Visibility.Collapsed : Visibility.Visible;
		}

		void Search()
		{
			Search(SearchTextBox.Text);
		}

		void OnSearchTextBoxTextChanged(object sender, TextChangedEventArgs e)
		{
			if (string.IsNullOrEmpty(SearchTextBox.Text))
			{
				CancelUpdate();
				return;
			}

			// The first search goes through the one-second deferred invoker with the loading
			// indicator on; after that the item tree is cached and each edit searches directly.
			if (_searchContentLoaded == false)
			{
				BeginUpdate();
			}
			else
			{
				OnUpdate();
			}
		}

		void OnUnloaded(object sender, RoutedEventArgs e)
		{
			CancelUpdate();
		}

		void BeginUpdate()
		{
			SearchTextBox.IsLoading = true;

			if (SearchContent.Visibility == Visibility.Visible)
			{
				SearchContent.Visibility = Visibility.Hidden;
			}

			NothingFound.Visibility = Visibility.Collapsed;

			PageContent.Visibility = Visibility.Collapsed;

			_updateInvoker.BeginDeferredInvoke();
		}

		void CancelUpdate()
		{
			SearchTextBox.IsLoading = false;

			if (SearchContent.Visibility == Visibility.Visible)
			{
				SearchContent.Visibility = Visibility.Hidden;
			}

			NothingFound.Visibility = Visibility.Collapsed;

			PageContent.Visibility = Visibility.Visible;

			_updateInvoker.CancelDeferredInvoke();
		}

		void OnUpdate()
		{
			var text = SearchTextBox.Text;

			SearchTextBox.IsLoading = false;

			// Hidden, unlike Collapsed, lets SearchContent take part in layout while it stays
			// invisible.
			if (SearchContent.Visibility == Visibility.Collapsed)
			{
				SearchContent.Visibility = Visibility.Hidden;
			}

			PageContent.Visibility = Visibility.Collapsed;

			if (_searchContentLoaded == false)
			{
				// Posted at Loaded priority so the search runs after pending layout work; it reads
				// the box text at that moment, not the text captured above.
				Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
				{
					_searchContentLoaded = true;
					Search();
				}));
			}
			else
			{
				Search(text);
			}
		}
	}
}
