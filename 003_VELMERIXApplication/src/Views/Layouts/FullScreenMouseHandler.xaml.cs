/*
 * Maintains a thin strip window that belongs to a parent Frame and lies across the top edge of the
 * monitor showing that frame: it spans the full screen width and is one pixel high. It is
 * repositioned when its native handle is created and again on each DPI change. Activation is
 * passed back to the parent, and releasing the left mouse button on it turns the parent's full
 * screen off.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media.Animation;

using VELMERIX.Common;

namespace VELMERIX.Application.Views.Layouts {
	/// <summary>
	/// Interaction logic for FullScreenMouseHandler.xaml
	/// </summary>
	public partial class FullScreenMouseHandler {
		/// <summary>
		/// Win32 SetWindowPos flags: keep the current Z order and do not activate the window while
		/// moving it.
		/// </summary>
		private const uint SwpNoZOrder = 0x0004;
		private const uint SwpNoActivate = 0x0010;

		public FullScreenMouseHandler(Frame parentFrame) {
			InitializeComponent();

			Owner = parentFrame;
		}

		public Frame ParentFrame => (Frame)Owner;

		protected override void OnSourceInitialized(EventArgs e) {
			base.OnSourceInitialized(e);
			UpdatePosition();
		}

		protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi) {
			base.OnDpiChanged(oldDpi, newDpi);
			UpdatePosition();
		}

		protected override void OnActivated(EventArgs e) {
			base.OnActivated(e);

			// Hands activation back to the owner so focus never stays on the strip itself.
			if (ParentFrame is not null) {
				ParentFrame.Activate();
			}
		}

		private void OnExitMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			ParentFrame.FullScreen = false;
		}

		private void UpdatePosition() {
			var handle = new WindowInteropHelper(this).Handle;
			// Before the native window exists there is nothing to move; OnSourceInitialized calls
			// this again once it does.
			if (handle == IntPtr.Zero) {
				return;
			}

			var screen = Screen.FromHandle(new WindowInteropHelper(ParentFrame).Handle);

			NativeMethods.SetWindowPos(handle, IntPtr.Zero, screen.Bounds.Left, screen.Bounds.Top, screen.Bounds.Width, 1, SwpNoZOrder | SwpNoActivate);
		}
	}
}
