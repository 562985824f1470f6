/*
 * Base view model holding a title, tooltip texts, availability and enabled state, each setter
 * notifying property changes through SetProperty. Title changes also raise TitleChanged, and
 * SetTitleSource can link Title to a property of another notifying object through a
 * PropertyForwarder, releasing any earlier forwarder first.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using VELMERIX.Common;

namespace VELMERIX.Controls.MVVM
{
    /// <summary>
    /// Carries the new title; the parameterless constructor leaves Title null.
    /// </summary>
    public class TitleChangedEventArgs : EventArgs
    {
        public TitleChangedEventArgs()
        {
        }
        public TitleChangedEventArgs(string title)
        {
            Title = title;
        }

        public string Title { get; set; }
    }

    /// <summary>
    /// Base class for all view models.
    /// </summary>
    public class ViewModel : NotifyPropertyChanged
    {
        private string _title = "";
        private bool _isEnabled = true;
        private object _tag;
        private string _toolTipTitle;
        private string _toolTipDescription;
        private bool _isAvailable = true;
        private PropertyForwarder _titlePropertyForwarder;

        /// <summary>
        /// Explicit accessors over the private delegate field em, which OnTitleChanged invokes.
        /// </summary>
        public event EventHandler<TitleChangedEventArgs> TitleChanged
        {
            add { em += value; }
            remove { em -= value; }
        } EventHandler<TitleChangedEventArgs> em;

        /// <summary>
        /// Name defaults to the runtime type name with every occurrence of ViewModel removed, so
        /// PlaybackViewModel gives Playback even when the constructor runs for a subclass.
        /// </summary>
        public ViewModel()
        {
            // Set default values
            Name = GetType().Name.Replace("ViewModel", "");
        }

        public string Title
        {
            get { return _title; }
            // TitleChanged is raised only when SetProperty returns true, carrying the value just
            // set.
            set { if (SetProperty(ref _title, value, "Title")) OnTitleChanged(new TitleChangedEventArgs(value)); }
        }

        public string Name { get; protected set; }
        public string Icon { get; set; }
        public string Description { get; protected set; }

        /// <summary>
        /// Any value the owner keeps with the item, e.g. the enum value behind a choice in a list.
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { SetProperty(ref _tag, value, "Tag"); }
        }

        public string ToolTipTitle
        {
            get { return _toolTipTitle; }
            set { SetProperty(ref _toolTipTitle, value, "ToolTipTitle"); }
        }

        public string ToolTipDescription
        {
            get { return _toolTipDescription; }
            set { SetProperty(ref _toolTipDescription, value, "ToolTipDescription"); }
        }

        /// <summary>
        /// Whether what the view model shows can be used now (a search panel without any source
        /// to search is not).
        /// </summary>
        public bool IsAvailable
        {
            get { return _isAvailable; }
            set { SetProperty(ref _isAvailable, value, "IsAvailable"); }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { if (SetProperty(ref _isEnabled, value, "IsEnabled")) OnIsEnabledChanged(); }
        }

        public virtual void Select()
        {
        }

        /// <summary>
        /// A null source releases any forwarder and resets Title to empty. Otherwise the old
        /// forwarder is released and a new one is created from the source property to this Title,
        /// so only the latest forwarder is kept.
        /// </summary>
        public void SetTitleSource<TSource, TValue>(TSource source, Expression<Func<TSource, TValue>> sourceProperty)
            where TSource : class, INotifyPropertyChanged
        {
            if (source == null)
            {
                if (_titlePropertyForwarder != null)
                {
                    _titlePropertyForwarder.Release();
                    _titlePropertyForwarder = null;
                }
                Title = "";
            }
            else
            {
                // The old forwarder is released first, so the previous source stops writing Title.
                if (_titlePropertyForwarder != null)
                {
                    _titlePropertyForwarder.Release();
                }
                _titlePropertyForwarder = PropertyForwarder.Create(
                    source, sourceProperty,
                    this, () => Title);
            }
        }

        public override string ToString()
        {
            // Title starts as an empty string, so a fresh view model prints as empty text.
            return Title;
        }

        /// <summary>
        /// Overrides that skip calling the base leave TitleChanged subscribers unnotified.
        /// </summary>
        protected virtual void OnTitleChanged(TitleChangedEventArgs e)
        {
            if (em != null) em(this, e);
        }

        /// <summary>
        /// Empty hook for subclasses to override; the IsEnabled setter calls it only when the value
        /// actually changes.
        /// </summary>
        protected virtual void OnIsEnabledChanged()
        {
        }
    }
}
