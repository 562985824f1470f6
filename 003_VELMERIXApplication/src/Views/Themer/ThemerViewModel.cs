using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using VELMERIX.Controls;
using VELMERIX.Controls.MVVM;
using Resources = VELMERIX.Application.Properties.Resources;

namespace VELMERIX.Application.Views.Themer
{
    /// <summary>
    /// The colour picker of the File menu: the theme's colour brushes of the application's resources,
    /// by name. A colour changed here replaces the brush of that name in the application's resources,
    /// so every view that takes it as a dynamic resource shows the new colour at once.
    /// </summary>
    public class ThemerViewModel : DialogViewModel, IBrushUpdateCallback
    {
        public ThemerViewModel()
        {
            Title = Resources.STR_Themer_Title;
            CanClose = true;
            IsResizable = true;

            var brushes = new Dictionary<string, SolidColorBrush>();
            if (System.Windows.Application.Current != null)
            {
                CollectBrushes(System.Windows.Application.Current.Resources, brushes);
            }
            Brushes = brushes.OrderBy(x => x.Key, StringComparer.OrdinalIgnoreCase)
                .Select(x => new ThemerBrushViewModel(x.Key, x.Value.Color, this))
                .ToList();
        }

        public IList<ThemerBrushViewModel> Brushes { get; }

        public void OnBrushUpdated(string brushName, SolidColorBrush brush)
        {
            System.Windows.Application.Current.Resources[brushName] = brush;
        }

        /// <summary>
        /// The merged dictionaries first, so that a brush the dictionary itself holds wins, as in a lookup.
        /// </summary>
        private static void CollectBrushes(ResourceDictionary dictionary, Dictionary<string, SolidColorBrush> brushes)
        {
            foreach (ResourceDictionary merged in dictionary.MergedDictionaries)
            {
                CollectBrushes(merged, brushes);
            }
            foreach (object key in dictionary.Keys)
            {
                if (key is string name && dictionary[key] is SolidColorBrush brush)
                {
                    brushes[name] = brush;
                }
            }
        }
    }

    /// <summary>
    /// One brush of the themer: its name and colour as text (#AARRGGBB or a colour name).
    /// </summary>
    public class ThemerBrushViewModel : ViewModel
    {
        private readonly IBrushUpdateCallback _callback;
        private Color _color;
        private string _colorText;

        public ThemerBrushViewModel(string name, Color color, IBrushUpdateCallback callback)
        {
            Name = name;
            _color = color;
            _colorText = color.ToString();
            _callback = callback;
        }

        public string Name { get; }

        public Color Color
        {
            get => _color;
            private set => SetProperty(ref _color, value);
        }

        /// <summary>
        /// A text that is no colour keeps the brush as it is.
        /// </summary>
        public string ColorText
        {
            get => _colorText;
            set
            {
                if (!SetProperty(ref _colorText, value))
                {
                    return;
                }
                Color color;
                try
                {
                    color = (Color)ColorConverter.ConvertFromString(value);
                }
                catch (FormatException)
                {
                    return;
                }
                Color = color;
                var brush = new SolidColorBrush(color);
                brush.Freeze();
                _callback.OnBrushUpdated(Name, brush);
            }
        }
    }
}
