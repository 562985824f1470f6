/*
 * Collects, from a query's condition tree, the text values searched for in each field, so result
 * columns can highlight them. Group nodes are walked recursively. Each text node adds its
 * non-empty value to a set keyed by field id. GetColumnHighlights joins a field's values into a
 * comma-separated string.
 */
using System.Collections.Generic;
using VELMERIX.Common;
using VMSTimeSeriesDatabases.Serialization;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Views.Layouts.TimeSeriesDatabases
{
    public class TimeSeriesDatabaseTextHighlights
    {
        private readonly Dictionary<string, HashSet<string>> _highlights = new Dictionary<string, HashSet<string>>();

        public TimeSeriesDatabaseTextHighlights(QueryRequest request)
        {
            UpdateHighlights(request.QueryRoot);
        }

        public string GetColumnHighlights(string id)
        {
            var strings = _highlights.TryGetOrNull(id);
            // Unknown field ids give an empty string rather than null.
            return strings == null ? string.Empty : CommaSeparatedStringHelper.Join(strings);
        }

        private void UpdateHighlights(Node node)
        {
            // Node types other than group and text nodes are ignored.
            switch (node)
            {
                case GroupNode groupNode:
                {
                    foreach (var operand in groupNode.Operands)
                    {
                        UpdateHighlights(operand);
                    }
                    break;
                }
                case TextNode textNode:
                {
                    // The entry is created even for an empty value, so the field becomes known but
                    // contributes no text.
                    var strings = _highlights.GetOrCreate(textNode.FieldId);
                    if (!string.IsNullOrEmpty(textNode.Value))
                    {
                        strings.Add(textNode.Value);
                    }
                    break;
                }
            }
        }
    }
}
