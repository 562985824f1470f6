/*
 * Attached Page property for a ListView: each change scrolls the list to its first shown motion
 * interval, unless an item is already selected. The page number itself is never read, and setting
 * the same value again raises no change, so it does not scroll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using VELMERIX.Application.Domains;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Views.Layouts.MotionExplorer
{
    public class BringPageToViewBehavior
    {
        public static readonly DependencyProperty PageProperty =
            DependencyProperty.RegisterAttached("Page", typeof(int), typeof(BringPageToViewBehavior),
                new FrameworkPropertyMetadata(0, OnPageChanged));

        public static int GetPage(ListView element)
        {
            return (int)element.GetValue(PageProperty);
        }

        public static void SetPage(ListView element, int value)
        {
            element.SetValue(PageProperty, value);
        }

        private static void OnPageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The scroll runs later on the domain dispatcher, not inside the property change
            // callback.
            DispatcherExtensions.BeginInvoke(CurrentDomain.Dispatcher, DispatcherPriority.Normal, new Action(() =>
            {
                var listView = (ListView)d;

                if (listView.SelectedItem != null)
                    return;

                var intervals = listView.ItemsSource as IList<MotionInterval>;

                if (intervals == null)
                    return;

                var activeInterval = intervals.FirstOrDefault(i => i.IsShown);

                if (activeInterval == null)
                    return;

                var scrollViewer = listView.FindChild<ScrollViewer>();

                // A ListView template without a ScrollViewer is treated as an error.
                if (scrollViewer == null)
                    throw new InvalidOperationException();

                // Scrolling to the bottom first makes ScrollIntoView, which moves only as far as
                // needed, bring the interval in from below so it lands at the top of the viewport.
                scrollViewer.ScrollToBottom();
                listView.ScrollIntoView(activeInterval);
            }));
        }
    }
}
