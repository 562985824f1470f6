/*
 * Code-behind for a results list control that exposes three dependency properties, so a parent can
 * bind the event items, the selected event and the column definitions; IContainListView is met by
 * handing out the ListView named in the XAML.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using VELMERIX.Application.Views.Generic;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public partial class ExternalServiceResultsView : UserControl, IContainListView
	{
		public IEnumerable ItemsSource
		{
			get => (IEnumerable)GetValue(ItemsSourceProperty);
			set => SetValue(ItemsSourceProperty, value);
		}

		public object SelectedItem
		{
			get => GetValue(SelectedItemProperty);
			set => SetValue(SelectedItemProperty, value);
		}

		public IEnumerable<ExternalServiceEventDataColumn> ColumnsSource
		{
			get => (IEnumerable<ExternalServiceEventDataColumn>)GetValue(ColumnsSourceProperty);
			set => SetValue(ColumnsSourceProperty, value);
		}

		public ListView ContainedListView => ListView;

		public ExternalServiceResultsView()
		{
			InitializeComponent();
		}

		public static readonly DependencyProperty ItemsSourceProperty =
			DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ExternalServiceResultsView), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// SelectedItem binds two-way by default, so a selection made in the list flows back to the
		/// bound source without the binding having to ask for it.
		/// </summary>
		public static readonly DependencyProperty SelectedItemProperty =
			DependencyProperty.Register("SelectedItem", typeof(object), typeof(ExternalServiceResultsView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty ColumnsSourceProperty =
			DependencyProperty.Register("ColumnsSource", typeof(IEnumerable<ExternalServiceEventDataColumn>), typeof(ExternalServiceResultsView), new FrameworkPropertyMetadata(null));
	}
}
