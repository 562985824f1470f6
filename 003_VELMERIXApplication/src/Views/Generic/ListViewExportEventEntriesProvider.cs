/*
 * Exports the rows of a GridView-based ListView as event entries by reading which data paths its
 * cells are bound to. The first generated row's cells are searched for a Text or Value binding,
 * and each binding found is paired with its column header. Every object in ItemsSource is then
 * read along those paths with reflection, and each value is formatted and stored as a named
 * additional field. The ListView setter keeps a collection-change subscription on the current list
 * so commands can re-query HaveExportEventEntries.
 */
using VELMERIX.Application.Views.Generic.Export.EventEntries;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.Behaviors;
using Ralsavel.Diagnostics;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using VELMERIX.Common;
using VELMERIX.Controls;
using System.Windows.Input;
using Quanelin.Export;

namespace VELMERIX.Application.Views.Generic
{
    internal class ListViewExportEventEntriesProvider : IExportEventEntriesProvider
    {
        private ListView _listView;
        /// <summary>
        /// Only these element types and properties count as bound cell content; a column whose cell
        /// has none of them as a direct child is left out of the export.
        /// </summary>
        private static readonly Dictionary<Type, DependencyProperty> KnownBindingProperties = new Dictionary<Type, DependencyProperty>
        {
            {typeof (TextBlock), TextBlock.TextProperty},
            {typeof (DateTimeBlock), DateTimeBlock.ValueProperty}
        };

        public string ExportTitle { get; set; }
        public bool HaveExportEventEntries => _listView != null && _listView.HasItems;

        EventEntriesExportData IExportEventEntriesProvider.GetExportEventEntries()
        {
            return GetExportEventEntries();
        }

        public ListView ListView
        {
            get => _listView;
            set
            {
                // The subscription moves from the old list's Items to the new one, so only the
                // current list notifies this provider; the requery then refreshes anything that
                // depends on HaveExportEventEntries.
                if (_listView == value)
                    return;

                if (_listView != null)
                    ((INotifyCollectionChanged)_listView.Items).CollectionChanged -= OnListViewItemsCollectionChanged;

                _listView = value;

                if (_listView != null)
                    ((INotifyCollectionChanged)_listView.Items).CollectionChanged += OnListViewItemsCollectionChanged;
                CommandManager.InvalidateRequerySuggested();
            }
        }

        private GridView GridView => (GridView)_listView.View;

        private void OnListViewItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Looks only one level down, at the direct visual children of a cell, and returns the
        /// first binding found on a known property, or null.
        /// </summary>
        private static Binding FindBinding(DependencyObject d)
        {
            var count = VisualTreeHelper.GetChildrenCount(d);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(d, i);
                foreach (var item in KnownBindingProperties)
                {
                    if (!item.Key.IsInstanceOfType(child))
                        continue;
                    var binding = BindingOperations.GetBinding(child, item.Value);
                    if (binding != null)
                        return binding;
                }
            }
            return null;
        }

        /// <summary>
        /// Needs at least one generated ListViewItem, because bindings are read from its visual
        /// tree; without one, or without a row presenter, both lists come back empty. A column
        /// without a known binding is skipped in both lists together, so paths and headers stay
        /// aligned by index.
        /// </summary>
        private List<string> GetBindings(out List<string> headers)
        {
            var result = new List<string>();
            headers = new List<string>();

            var item = ListView.FindChild<ListViewItem>();
            if (item == null)
            {
                Trace.Assert(false);
                return result;
            }

            var presenter = item.FindChild<GridViewRowPresenter>();
            if (presenter == null)
            {
                Trace.Assert(false);
                return result;
            }

            var cells = VisualTreeHelperEx.FindAllChildren<ContentPresenter>(presenter, false);
            Trace.Assert(cells.Count == GridView.Columns.Count);

            var count = GridView.Columns.Count;
            for (var i = 0; i < count; i++)
            {
                var binding = FindBinding(cells[i]);
                if (binding == null)
                    continue;
                result.Add(binding.Path.Path);
                headers.Add(GridView.Columns[i].Header.ToString());
            }

            return result;
        }

        /// <summary>
        /// Splits one bracketed index off a path segment: for "Tags[Host]" prop becomes "Tags" and
        /// "Host" is returned. Without '[' it returns null and leaves prop unchanged; any text
        /// after the first ']' is dropped.
        /// </summary>
        private static string RemovePropIndex(ref string prop)
        {
            var begin = prop.IndexOf('[');
            if (begin < 0)
                return null;

            var end = prop.IndexOf(']');
            if (end < 0 || begin > end)
            {
                Trace.Assert(false);
                return null;
            }

            var index = prop.Substring(begin + 1, end - begin - 1);
            prop = prop.Substring(0, begin);
            return index;
        }

        /// <summary>
        /// Replaces obj with the value of its public property name, passing index as the single
        /// indexer argument when given; returns false and leaves obj unchanged if no such property
        /// exists.
        /// </summary>
        private static bool GetPropValue(ref object obj, string name, string index = null)
        {
            var property = obj.GetType().GetProperty(name);
            if (property == null)
                return false;

            obj = property.GetValue(obj, index != null ? new object[1] {index} : null);
            return true;
        }

        /// <summary>
        /// Walks a binding path segment by segment: "Source.Tags[Host]" reads Source, then Tags,
        /// then the Item indexer of Tags with the string "Host". A missing property or a null
        /// anywhere along the way yields null.
        /// </summary>
        private static object GetPropValue(object obj, string name)
        {
            var parts = name.Split('.');
            foreach (var part in parts)
            {
                var p = part;
                var index = RemovePropIndex(ref p);

                if (!GetPropValue(ref obj, p) || obj == null)
                    return null;

                if (index != null)
                {
                    if (!GetPropValue(ref obj, "Item", index) || obj == null)
                        return null;
                }
            }

            return obj;
        }

        /// <summary>
        /// DateTime values are converted with the list's time zone before formatting; null becomes
        /// an empty string.
        /// </summary>
        private static string FormatValue(object value, Quanelin.ITimeZone timeZone)
        {
            if (value is DateTime)
                return timeZone.ToLocal((DateTime)value).ToDateTimeString();
            return value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Throws when no list is set. The title, source and time columns stay empty, and every
        /// exported value goes into AdditionalFields under its column header.
        /// </summary>
        private EventEntriesExportData GetExportEventEntries()
        {
            if (ListView == null)
                throw new InvalidOperationException();

            var timeZone = DateTimePresentation.GetTimeZone(ListView);
            var bindings = GetBindings(out var headers);
            if (bindings.Count != headers.Count)
                throw new InvalidOperationException();

            var result = new EventEntriesExportData
            {
                TitleColumn = string.Empty,
                SourceColumn = string.Empty,
                TimeColumn = string.Empty
            };

            if (bindings.Count > 0)
            {
                // Rows come from ItemsSource rather than Items, so they follow the source
                // collection's order and content; i keeps the header index in step with each
                // binding.
                foreach (var o in ListView.ItemsSource)
                {
                    var entry = new EventEntryExportData();
                    var i = 0;
                    foreach (var bind in bindings)
                    {
                        var value = FormatValue(GetPropValue(o, bind), timeZone);
                        entry.AdditionalFields.Add(new EventEntryExportData.AdditionaField(headers[i++], value));
                    }
                    result.Add(entry);
                }
            }
            else
                Trace.Assert(false);

            return result;
        }
    }
}
