/*
 * Backs the save-query dialog. It shows a list whose first item stands for a new query, followed
 * by the existing queries sorted by title, plus an editable title. Choosing an item copies a title
 * into QueryTitle. Validation through IDataErrorInfo rejects an empty title or one used by any
 * other list item, and the result drives CanAccept.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
    public class TimeSeriesDatabaseSaveQueryDialogViewModel : DialogViewModel, IDataErrorInfo
    {
        /// <summary>
        /// Tag is null on the first item and holds the TimeSeriesDatabaseQuery on every other item.
        /// </summary>
        public BindingCollection<ViewModel> Items { get; } = new BindingCollection<ViewModel>();
        public DataErrorInfoHandler DataErrorInfoHandler { get; } = new DataErrorInfoHandler();

        public TimeSeriesDatabaseSaveQueryDialogViewModel(IEnumerable<TimeSeriesDatabaseQuery> queries,
                TimeSeriesDatabaseQuery selectedQuery)
        {
            Title = Resources.STR_TimeSeriesDatabaseSaveQueryDialogViewModel_Title;
            var itemToSelect = new ViewModel { Title = Resources.STR_TimeSeriesDatabaseSaveQueryDialogViewModel_NewQueryItem };
            Items.Add(itemToSelect);
            foreach (var query in queries.OrderBy(x => x.Title))
            {
                var item = new ViewModel
                {
                    Title = query.Title,
                    Tag = query
                };
                // If no query matches selectedQuery under ==, the new-query item stays selected.
                if (query == selectedQuery)
                {
                    itemToSelect = item;
                }
                Items.Add(item);
            }
            SelectedItem = itemToSelect;

            DataErrorInfoHandler.RegisterHandler(nameof(QueryTitle), QueryTitleErrorHandler);
            // Each validation outcome is copied to CanAccept, which enables or disables accepting
            // the dialog.
            DataErrorInfoHandler.IsValidHandler = x => CanAccept = x;
        }

        private ViewModel _selectedItem;

        public ViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                // The title is rewritten only when the selection actually changes. Selecting an
                // existing query copies its title; selecting the new-query item resets the title
                // to the default new-query text.
                if (!SetProperty(ref _selectedItem, value))
                {
                    return;
                }
                QueryTitle = _selectedItem.Tag != null ? _selectedItem.Title : Resources.STR_TimeSeriesDatabase_NewQuery;
            }
        }

        /// <summary>
        /// Null while the new-query item is selected; OnSave in the save/load view model relies on
        /// this to decide whether to reuse an identifier.
        /// </summary>
        public TimeSeriesDatabaseQuery Query => SelectedItem.Tag as TimeSeriesDatabaseQuery;

        private string _queryTitle;

        public string QueryTitle
        {
            get => _queryTitle;
            set => SetProperty(ref _queryTitle, value);
        }

        public string Error => null;

        public string this[string columnName] => DataErrorInfoHandler.CheckError(columnName);

        protected override FrameworkElement CreateDefaultView() => new TimeSeriesDatabaseSaveQueryDialogView();

        private string QueryTitleErrorHandler()
        {
            if (string.IsNullOrEmpty(QueryTitle))
            {
                return Resources.STR_TimeSeriesDatabaseSaveQueryDialogViewModel_EmptyTitleError;
            }
            // The selected item is excluded, so overwriting a query keeps its own title valid.
            // Example: with items for a new query, A and B, and A selected, title A passes but
            // title B fails. The new-query item's title also counts, and the comparison is ordinal
            // and case-sensitive.
            return Items.Except(SelectedItem).Any(x => x.Title == QueryTitle)
                ? Resources.STR_TimeSeriesDatabaseSaveQueryDialogViewModel_DuplicatedTitleError : null;
        }
    }
}
