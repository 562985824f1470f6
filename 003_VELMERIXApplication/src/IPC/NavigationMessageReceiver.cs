using System;
using System.Windows;
using System.Windows.Interop;
using Newtonsoft.Json;
using Ralsavel.Diagnostics;
using VELMERIX.Common.IPC;

namespace VELMERIX.Application.IPC
{
	/// <summary>
	/// The running instance's side of NavigationMessage: watches the main window for the
	/// WM_COPYDATA string that a second instance sends (CopyData.SendString to the main window
	/// handle) and hands the message read from its JSON to the callback, on the UI thread. The
	/// owner of the main window creates it with the handler that navigates.
	/// </summary>
	public sealed class NavigationMessageReceiver : IDisposable
	{
		private const int WM_COPYDATA = 0x004A;

		private readonly HwndSource _source;
		private readonly Action<NavigationMessage> _onMessage;

		public NavigationMessageReceiver(Window window, Action<NavigationMessage> onMessage)
		{
			this._onMessage = onMessage;
			this._source = HwndSource.FromHwnd(new WindowInteropHelper(window).EnsureHandle());
			this._source.AddHook(this.WndProc);
		}

		public void Dispose()
		{
			this._source.RemoveHook(this.WndProc);
		}

		private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			if (msg != WM_COPYDATA)
			{
				return IntPtr.Zero;
			}

			handled = true;
			try
			{
				string json = CopyData.ReadString(lParam);
				Trace.Write("Received message: {0}", json);

				// The sender waits until this returns, so the navigation runs after it.
				NavigationMessage message = JsonConvert.DeserializeObject<NavigationMessage>(json);
				this._source.Dispatcher.BeginInvoke(new Action(() => this._onMessage(message)));
			}
			catch (Exception ex)
			{
				Trace.Write(ex);
			}

			return new IntPtr(1);
		}
	}
}
