using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using VELMERIX.Common;

namespace VELMERIX.Controls.MVVM
{
    /// <summary>
    /// The items of a source collection whose text contains FilterText, ignoring case, in the
    /// order of the comparer. It follows the changes of the source when the source tells of them.
    /// </summary>
    public class FilteredCollection<T> : BindingCollection<T>
    {
        private readonly IEnumerable<T> _source;
        private readonly Func<T, string> _textSelector;
        private readonly IComparer<T> _comparer;
        private string _filterText;

        public FilteredCollection(IEnumerable<T> source, Func<T, string> textSelector, IComparer<T> comparer)
        {
            _source = source ?? throw new ArgumentNullException(nameof(source));
            _textSelector = textSelector;
            _comparer = comparer ?? Comparer<T>.Default;
            if (source is INotifyCollectionChanged notifying)
                notifying.CollectionChanged += OnSourceCollectionChanged;
            Update();
        }

        public string FilterText
        {
            get { return _filterText; }
            set
            {
                if (_filterText == value)
                    return;
                _filterText = value;
                Update();
            }
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Update();
        }

        private void Update()
        {
            Reset(_source.Where(IsMatch).OrderBy(item => item, _comparer).ToList());
        }

        private bool IsMatch(T item)
        {
            if (string.IsNullOrEmpty(_filterText))
                return true;
            var text = _textSelector(item);
            return text != null && text.IndexOf(_filterText, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
