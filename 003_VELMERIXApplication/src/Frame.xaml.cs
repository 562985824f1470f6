using System.Windows;
using VELMERIX.Application.Services.Accelerators;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Application.Views.Layouts;
using VELMERIX.Controls.Windows;

namespace VELMERIX.Application
{
	/// <summary>
	/// A window of the application: the main frame (no parent frame), or a child frame on another
	/// display. Its view model is what the window shows: menu, panes and foregrounds.
	/// </summary>
	public partial class Frame : WindowEx, IChildWindow<WindowServiceMessage>
	{
		private bool _fullScreen;
		private WindowState _windowStateBeforeFullScreen;
		private WindowStyle _windowStyleBeforeFullScreen;
		private FullScreenMouseHandler _fullScreenMouseHandler;

		public Frame(IMediaViewModel viewModel, Frame parentFrame)
		{
			InitializeComponent();

			ViewModel = viewModel;
			ParentFrame = parentFrame;
			Owner = parentFrame;
			DataContext = viewModel;
		}

		public IMediaViewModel ViewModel { get; }

		public Frame ParentFrame { get; }

		public bool IsPrimary => ParentFrame == null;

		/// <summary>
		/// The frame's stored data (startup layout, video wall screen); the window service gives it.
		/// </summary>
		internal FrameDataViewModel FrameData { get; set; }

		public FrameDataViewModel GetFrameData() => FrameData;

		/// <summary>
		/// Full screen hides the window's frame and covers the display; a one-pixel strip at
		/// the top of the display (FullScreenMouseHandler) offers the way back.
		/// </summary>
		public bool FullScreen
		{
			get { return _fullScreen; }
			set
			{
				if (_fullScreen == value)
				{
					return;
				}

				_fullScreen = value;
				if (_fullScreen)
				{
					_windowStateBeforeFullScreen = WindowState;
					_windowStyleBeforeFullScreen = WindowStyle;

					// A maximized window keeps its frame when only the style changes: go through
					// Normal so that the maximized window covers the task bar too.
					WindowState = WindowState.Normal;
					WindowStyle = WindowStyle.None;
					WindowState = WindowState.Maximized;

					_fullScreenMouseHandler = new FullScreenMouseHandler(this);
					_fullScreenMouseHandler.Show();
				}
				else
				{
					_fullScreenMouseHandler?.Close();
					_fullScreenMouseHandler = null;

					WindowStyle = _windowStyleBeforeFullScreen;
					WindowState = _windowStateBeforeFullScreen;
				}
			}
		}

		public void SendMessage(WindowServiceMessage message)
		{
			ReceiveMessage(message);
		}

		public void ReceiveMessage(WindowServiceMessage message)
		{
			switch (message.Type)
			{
				case WindowServiceMessageType.CloseWindow:
					Close();
					break;
				case WindowServiceMessageType.FullScreen:
				case WindowServiceMessageType.ExclusiveMode:
					FullScreen = true;
					break;
				case WindowServiceMessageType.NormalMode:
					FullScreen = false;
					break;
			}
		}

		/// <summary>
		/// The accelerator service runs the commands of the keys itself; the frame keeps no bindings.
		/// </summary>
		public void SetKeyboardBindings(InputKeyBindingCollection bindings)
		{
		}

		protected override void OnClosed(System.EventArgs e)
		{
			_fullScreenMouseHandler?.Close();
			_fullScreenMouseHandler = null;

			base.OnClosed(e);
		}
	}
}
