using System;
using System.Windows;
using System.Windows.Interop;

namespace VELMERIX.Common
{
  /// <summary>
  /// The native handle of the WPF window that holds an element, for Windows Forms and shell
  /// dialogs that take their owner as a handle.
  /// </summary>
  public class Win32WindowWrapper : System.Windows.Forms.IWin32Window
  {
    /// <summary>
    /// owner is the window or any element inside it; without a window the handle is zero and
    /// the dialog has no owner.
    /// </summary>
    public Win32WindowWrapper(object owner)
    {
      Window window = owner as Window ?? (owner is DependencyObject element ? Window.GetWindow(element) : null);
      Handle = window != null ? new WindowInteropHelper(window).Handle : IntPtr.Zero;
    }

    public IntPtr Handle { get; }
  }
}
