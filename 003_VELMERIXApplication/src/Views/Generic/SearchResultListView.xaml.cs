/*
 * Hosts a search result list and wires whichever ListView it contains into export and filtering.
 * When ResultListView changes, the contained ListView is found and handed to a default export
 * provider and, while the control is loaded, to a text filter driven by ItemsFilterText.
 * ExportEventEntriesProvider falls back to that default provider by coercion, and each change of
 * it is copied into the owned ExportEventEntriesViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VELMERIX.Application.Views.Generic.Export.EventEntries;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.Behaviors;
using VELMERIX.Application.Views.Generic.Search;

namespace VELMERIX.Application.Views.Generic
{
    /// <summary>
    /// Interaction logic for SearchResultListView.xaml
    /// </summary>
    public partial class SearchResultListView : UserControl
    {
        /// <summary>
        /// Accepts an IContainListView, a ListView, or any element whose visual children include a
        /// ListView.
        /// </summary>
        public static readonly DependencyProperty ResultListViewProperty =
            DependencyProperty.Register("ResultListView", typeof (object), typeof (SearchResultListView),
                new UIPropertyMetadata(OnSearchResultListViewChanged));

        public static readonly DependencyProperty FooterProperty =
            DependencyProperty.Register("Footer", typeof (object), typeof (SearchResultListView),
                new UIPropertyMetadata());

        public static readonly DependencyProperty ItemsTitleProperty =
            DependencyProperty.Register("ItemsTitle", typeof (string), typeof (SearchResultListView),
                new UIPropertyMetadata("item(s)"));

        /// <summary>
        /// A count change only asks WPF to re-query command availability.
        /// </summary>
        public static readonly DependencyProperty ItemsCountProperty = DependencyProperty.Register("ItemsCount",
            typeof (int), typeof (SearchResultListView), new PropertyMetadata(0, OnCountChanged));

        public static readonly DependencyProperty SearchResultProperty = DependencyProperty.Register("SearchResult",
            typeof (object), typeof (SearchResultListView), new PropertyMetadata());

        public static readonly DependencyProperty ExportEventEntriesViewModelProperty = DependencyProperty.Register(
            "ExportEventEntriesViewModel", typeof (ExportEventEntriesViewModel), typeof (SearchResultListView),
            new PropertyMetadata());

        /// <summary>
        /// Registered as an attached property, though it is read and written here through the
        /// instance wrapper; a null value is coerced to the default provider.
        /// </summary>
        public static readonly DependencyProperty ExportEventEntriesProviderProperty =
            DependencyProperty.RegisterAttached("ExportEventEntriesProvider",
                typeof (IExportEventEntriesProvider), typeof (SearchResultListView),
                new PropertyMetadata(null, OnExportEventEntriesProviderChanged,
                    OnExportEventEntriesProviderCoerce));

        public static readonly DependencyProperty ItemsFilterTextProperty = DependencyProperty.Register(
            "ItemsFilterText", typeof(string), typeof(SearchResultListView), new PropertyMetadata(null, OnItemsFilterTextChanged));

        /// <summary>
        /// The view model has to exist before CoerceValue, because coercing the starting null to
        /// the default provider changes the value. That change runs the callback that writes into
        /// ExportEventEntriesViewModel.EntriesProvider.
        /// </summary>
        public SearchResultListView()
        {
            InitializeComponent();
            SetCurrentValue(ExportEventEntriesViewModelProperty, new ExportEventEntriesViewModel());
            CoerceValue(ExportEventEntriesProviderProperty);
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this provider exists when the
        /// constructor's coercion reads it. It follows the ListView found in ResultListView.
        /// </summary>
        private readonly ListViewExportEventEntriesProvider _defaultEntriesProvider = new ListViewExportEventEntriesProvider();
        private readonly DynamicListViewFilter _listViewFilter = new DynamicListViewFilter();

        public object ResultListView
        {
            get { return GetValue(ResultListViewProperty); }
            set { SetValue(ResultListViewProperty, value); }
        }

        public object Footer
        {
            get { return GetValue(FooterProperty); }
            set { SetValue(FooterProperty, value); }
        }

        public string ItemsTitle
        {
            get { return (string) GetValue(ItemsTitleProperty); }
            set { SetValue(ItemsTitleProperty, value); }
        }

        public int ItemsCount
        {
            get { return (int) GetValue(ItemsCountProperty); }
            set { SetValue(ItemsCountProperty, value); }
        }

        public object SearchResult
        {
            get { return GetValue(SearchResultProperty); }
            set { SetValue(SearchResultProperty, value); }
        }

        public IExportEventEntriesProvider ExportEventEntriesProvider
        {
            get { return (IExportEventEntriesProvider) GetValue(ExportEventEntriesProviderProperty); }
            set { SetValue(ExportEventEntriesProviderProperty, value); }
        }

        public ExportEventEntriesViewModel ExportEventEntriesViewModel
        {
            get { return (ExportEventEntriesViewModel) GetValue(ExportEventEntriesViewModelProperty); }
            set { SetValue(ExportEventEntriesViewModelProperty, value); }
        }

        public string ItemsFilterText
        {
            get { return (string)GetValue(ItemsFilterTextProperty); }
            set { SetValue(ItemsFilterTextProperty, value); }
        }

        /// <summary>
        /// Loaded and Unloaded both re-evaluate the filter target, which UpdateListViewFilter
        /// chooses from IsLoaded.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            UpdateListViewFilter();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            UpdateListViewFilter();
        }

        private static void OnCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Case order matters: an IContainListView is asked for its list before the ListView case
        /// or a child search is tried. Null or a non-DependencyObject gives null.
        /// </summary>
        private ListView GetListView(object obj)
        {
            switch (obj)
            {
                case IContainListView _:
                    return ((IContainListView) obj).ContainedListView;
                case ListView _:
                    return (ListView) obj;
                case DependencyObject _:
                    return ((DependencyObject) obj).FindChild<ListView>();
            }
            return null;
        }

        /// <summary>
        /// The default provider moves its item subscription to the new list, and the filter is
        /// retargeted under the same loaded rule.
        /// </summary>
        private void OnSearchResultListViewChanged(DependencyPropertyChangedEventArgs e)
        {
            _defaultEntriesProvider.ListView = GetListView(e.NewValue);
            UpdateListViewFilter();
        }

        private static void OnSearchResultListViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SearchResultListView) d).OnSearchResultListViewChanged(e);
        }

        private static void OnExportEventEntriesProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SearchResultListView) d).ExportEventEntriesViewModel.EntriesProvider =
                (IExportEventEntriesProvider) e.NewValue;
        }

        /// <summary>
        /// Clearing the property therefore restores the default provider instead of leaving the
        /// view model without one.
        /// </summary>
        private object OnExportEventEntriesProviderCoerce(object baseValue)
        {
            return baseValue ?? _defaultEntriesProvider;
        }

        private static object OnExportEventEntriesProviderCoerce(DependencyObject d, object baseValue)
        {
            return ((SearchResultListView) d).OnExportEventEntriesProviderCoerce(baseValue);
        }

        /// <summary>
        /// Null filter text is passed through as null.
        /// </summary>
        private void OnItemsFilterTextChanged(DependencyPropertyChangedEventArgs e)
        {
            _listViewFilter.Text = e.NewValue?.ToString();
        }

        private static void OnItemsFilterTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SearchResultListView)d).OnItemsFilterTextChanged(e);
        }

        private void UpdateListViewFilter()
        {
            // Detaches the filter by passing null when the control is not loaded, so the filter
            // holds the list only while this control is loaded.
            _listViewFilter.SetControl(IsLoaded ? GetListView(ResultListView) : null);
        }
    }
}
