using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using VELMERIX.Controls.Bindings;

namespace VELMERIX.Controls.Behaviors
{
    /// <summary>
    /// Filters the rows of a list view by a text: a row shows when the text of any of its columns,
    /// read through the column's binding, contains the filter text, ignoring case.
    /// </summary>
    public class DynamicListViewFilter
    {
        private ListView _listView;
        private string _text;

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                Update();
            }
        }

        /// <summary>
        /// Filters listView from now on; the previous list view, if any, shows all rows again.
        /// Null detaches the filter.
        /// </summary>
        public void SetControl(ListView listView)
        {
            if (_listView == listView)
                return;
            if (_listView != null)
                _listView.Items.Filter = null;
            _listView = listView;
            Update();
        }

        private void Update()
        {
            if (_listView == null)
                return;
            _listView.Items.Filter = string.IsNullOrEmpty(_text) ? null : new Predicate<object>(Accepts);
        }

        private bool Accepts(object item)
        {
            return GetTexts(item).Any(text => text != null && text.IndexOf(_text, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private IEnumerable<string> GetTexts(object item)
        {
            var gridView = _listView.View as GridView;
            if (gridView == null)
            {
                yield return item?.ToString();
                yield break;
            }
            foreach (var column in gridView.Columns)
            {
                var binding = column.DisplayMemberBinding as Binding;
                if (binding == null && column.CellTemplate != null)
                    binding = VisualTreeTextualBindings.FindBinding(column.CellTemplate.LoadContent());
                if (binding != null)
                    yield return Evaluate(binding, item);
            }
        }

        private static string Evaluate(Binding binding, object item)
        {
            var probe = new TextBlock();
            probe.SetBinding(TextBlock.TextProperty, new Binding
            {
                Path = binding.Path,
                Source = item,
                Converter = binding.Converter,
                ConverterParameter = binding.ConverterParameter,
                StringFormat = binding.StringFormat
            });
            return probe.Text;
        }
    }
}
