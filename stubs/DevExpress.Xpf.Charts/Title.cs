// Stand-in for the DevExpress WPF chart titles (TitleBase, Title): content controls whose Visible
// flag shows or hides them, docked at the top of their chart or, with Dock Bottom, at its bottom.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Charts
{
	public abstract class TitleBase : ContentControl
	{
		public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(
			"Visible", typeof(bool), typeof(TitleBase), new FrameworkPropertyMetadata(true, OnVisibleChanged));

		public Dock Dock { get; set; } = Dock.Top;

		public bool Visible
		{
			get { return (bool)GetValue(VisibleProperty); }
			set { SetValue(VisibleProperty, value); }
		}

		private static void OnVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TitleBase)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
		}
	}

	public class Title : TitleBase
	{
	}
}
