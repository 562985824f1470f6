/*
 * Holds a view port's overlay presenters in eight collections, one per place the view lays them
 * out, such as the top edge, the side panes or the toolbars. Callers fill or empty them in place.
 */
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The overlays of a view port by the place the view shows them in.
	/// </summary>
	public class OverlaysViewModel
	{
		/// <summary>
		/// Each property is getter-only with an initializer, so it returns the same collection for
		/// the object's lifetime and bindings never need to be replaced.
		/// </summary>
		public BindingCollection<OverlayPresenterViewModel> Top { get; } = new BindingCollection<OverlayPresenterViewModel>();

		public BindingCollection<OverlayPresenterViewModel> BelowTop { get; } = new BindingCollection<OverlayPresenterViewModel>();

		public BindingCollection<OverlayPresenterViewModel> Left { get; } = new BindingCollection<OverlayPresenterViewModel>();

		public BindingCollection<OverlayPresenterViewModel> Right { get; } = new BindingCollection<OverlayPresenterViewModel>();

		public BindingCollection<OverlayPresenterViewModel> Center { get; } = new BindingCollection<OverlayPresenterViewModel>();

		public BindingCollection<OverlayPresenterViewModel> RightPanes { get; } = new BindingCollection<OverlayPresenterViewModel>();

		public BindingCollection<OverlayPresenterViewModel> Toolbars { get; } = new BindingCollection<OverlayPresenterViewModel>();

		public BindingCollection<OverlayPresenterViewModel> LeftPanes { get; } = new BindingCollection<OverlayPresenterViewModel>();
	}
}
