/*
 * Builds its whole content in the constructor. It lists the names in the assembly's compiled
 * resources, keeps those ending in .png, and sorts them by name. Each one is shown as a 32 by 32
 * image above its name in a wrapping panel inside a scroll viewer.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace VELMERIX.Theme.Images
{
    /// <summary>
    /// Shows every image of the theme with its resource name, to look them over.
    /// </summary>
    public class ImagesPreview : UserControl
    {
        public ImagesPreview()
        {
            var assembly = typeof(ImagesPreview).Assembly;
            var assemblyName = assembly.GetName().Name;
            // WPF build resources sit in the assembly's resource set named with the ".g" suffix,
            // read here for the invariant culture; its keys are the resource paths.
            var resources = new ResourceManager(assemblyName + ".g", assembly).GetResourceSet(CultureInfo.InvariantCulture, true, true);
            var names = resources.Cast<DictionaryEntry>()
                .Select(entry => (string)entry.Key)
                .Where(name => name.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
                .OrderBy(name => name);

            var panel = new WrapPanel { Margin = new Thickness(8) };
            foreach (var name in names)
            {
                var item = new StackPanel { Width = 160, Margin = new Thickness(4) };
                // Each key becomes a pack URI into this assembly, so the image is loaded from the
                // same resource that was listed.
                item.Children.Add(new Image
                {
                    Source = new BitmapImage(new Uri("pack://application:,,,/" + assemblyName + ";component/" + name)),
                    Width = 32,
                    Height = 32
                });
                item.Children.Add(new TextBlock { Text = name, TextWrapping = TextWrapping.Wrap, TextAlignment = TextAlignment.Center });
                panel.Children.Add(item);
            }
            // The fixed width of 720 holds four 160-wide items with 4 of margin on each side (168
            // each, 672 in all) plus the panel's margins of 8, so four items fit on each line.
            // Content taller than 600 scrolls.
            Content = new ScrollViewer { Content = panel, MaxHeight = 600, Width = 720 };
        }
    }
}
