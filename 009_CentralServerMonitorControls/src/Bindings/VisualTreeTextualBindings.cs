using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace VELMERIX.Controls.Bindings
{
    /// <summary>
    /// Knows which property of which element shows text, so that the text bound into a piece of
    /// UI, e.g. a cell template, can be found and read without showing it.
    /// </summary>
    public static class VisualTreeTextualBindings
    {
        private static readonly Dictionary<Type, DependencyProperty> Descriptions = new Dictionary<Type, DependencyProperty>
        {
            { typeof(TextBlock), TextBlock.TextProperty },
            { typeof(TextBox), TextBox.TextProperty }
        };

        public static void AddBindingDescription(Type elementType, DependencyProperty textProperty)
        {
            lock (Descriptions)
                Descriptions[elementType] = textProperty;
        }

        /// <summary>
        /// The binding of the first element, depth first from root, whose text property is bound;
        /// null when there is none.
        /// </summary>
        public static Binding FindBinding(DependencyObject root)
        {
            var property = GetTextProperty(root.GetType());
            var binding = property != null ? BindingOperations.GetBinding(root, property) : null;
            if (binding != null)
                return binding;
            foreach (var child in LogicalTreeHelper.GetChildren(root))
            {
                var element = child as DependencyObject;
                binding = element != null ? FindBinding(element) : null;
                if (binding != null)
                    return binding;
            }
            return null;
        }

        private static DependencyProperty GetTextProperty(Type type)
        {
            lock (Descriptions)
            {
                // A derived element, e.g. a TrimmedTextBlock, shows its text like its base.
                for (; type != null; type = type.BaseType)
                {
                    DependencyProperty property;
                    if (Descriptions.TryGetValue(type, out property))
                        return property;
                }
            }
            return null;
        }
    }
}
