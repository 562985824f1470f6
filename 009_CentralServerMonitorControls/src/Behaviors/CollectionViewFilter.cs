using System.ComponentModel;

namespace VELMERIX.Controls.Behaviors
{
    /// <summary>
    /// Filters the items of a collection view by a text: with an empty text every item shows,
    /// otherwise the items of type T that Filter accepts.
    /// </summary>
    public abstract class CollectionViewFilter<T>
    {
        private string _text;
        private ICollectionView _collectionView;

        public string Text
        {
            get { return _text; }
            set
            {
                if (_text == value)
                    return;
                _text = value;
                OnTextChanged();
                _collectionView?.Refresh();
            }
        }

        /// <summary>
        /// The view that is filtered; setting another one leaves the previous one unfiltered.
        /// </summary>
        public ICollectionView CollectionView
        {
            get { return _collectionView; }
            set
            {
                if (_collectionView != null)
                    _collectionView.Filter = null;
                _collectionView = value;
                if (_collectionView != null)
                    _collectionView.Filter = Accepts;
            }
        }

        public bool Accepts(object item)
        {
            if (string.IsNullOrEmpty(Text))
                return true;
            return item is T && Filter(Text, (T)item);
        }

        /// <summary>
        /// Called once per change of Text, before the items are filtered again.
        /// </summary>
        protected virtual void OnTextChanged()
        {
        }

        protected abstract bool Filter(string text, T item);
    }
}
