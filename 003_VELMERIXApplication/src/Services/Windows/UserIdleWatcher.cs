using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Views.Settings.Enums;

namespace VELMERIX.Application.Services.Windows
{
	/// <summary>
	/// Acts on the user's idleness as the general settings ask (WindowService's
	/// DisconnectOnUserIdleTimeout and UserIdleReactionMode): the servers disconnect once no input
	/// came for the timeout, and BlockScreenSaver keeps the screen saver off.
	/// </summary>
	public sealed class UserIdleWatcher : IDisposable
	{
		private static readonly TimeSpan CheckInterval = TimeSpan.FromSeconds(5);
		private const uint ES_CONTINUOUS = 0x80000000;
		private const uint ES_DISPLAY_REQUIRED = 0x00000002;

		private readonly Func<TimeSpan> _timeout;
		private readonly Func<UserIdleReactionType> _reaction;
		private readonly DispatcherTimer _timer;
		private bool _isScreenSaverBlocked;

		[StructLayout(LayoutKind.Sequential)]
		private struct LASTINPUTINFO
		{
			public uint cbSize;
			public uint dwTime;
		}

		[DllImport("user32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool GetLastInputInfo(ref LASTINPUTINFO info);

		[DllImport("kernel32.dll")]
		private static extern uint SetThreadExecutionState(uint flags);

		public UserIdleWatcher(Func<TimeSpan> timeout, Func<UserIdleReactionType> reaction)
		{
			_timeout = timeout;
			_reaction = reaction;
			_timer = new DispatcherTimer(CheckInterval, DispatcherPriority.Background, OnTimer, Dispatcher.CurrentDispatcher);
		}

		public void Dispose()
		{
			_timer.Stop();
			BlockScreenSaver(false);
		}

		/// <summary>
		/// idle: how long the user has given no input. Past a set timeout every server the user
		/// connected is disconnected, as the connections' Disconnect does.
		/// </summary>
		public void Check(TimeSpan idle)
		{
			BlockScreenSaver(_reaction() == UserIdleReactionType.BlockScreenSaver);

			TimeSpan timeout = _timeout();
			if (timeout == TimeSpan.Zero || idle < timeout)
			{
				return;
			}

			foreach (Server server in CurrentDomain.ResolveService<ResourcesService>().Servers.Where(x => x.Connect).ToList())
			{
				server.Connect = false;
			}
		}

		private void OnTimer(object sender, EventArgs e)
		{
			var info = new LASTINPUTINFO { cbSize = (uint)Marshal.SizeOf(typeof(LASTINPUTINFO)) };
			if (GetLastInputInfo(ref info))
			{
				// Tick counts wrap after 49 days; the unsigned difference stays right across it.
				Check(TimeSpan.FromMilliseconds(unchecked((uint)Environment.TickCount - info.dwTime)));
			}
		}

		/// <summary>
		/// While blocked, the display counts as in use, so the screen saver does not start.
		/// </summary>
		private void BlockScreenSaver(bool block)
		{
			if (_isScreenSaverBlocked == block)
			{
				return;
			}

			_isScreenSaverBlocked = block;
			SetThreadExecutionState(block ? ES_CONTINUOUS | ES_DISPLAY_REQUIRED : ES_CONTINUOUS);
		}
	}
}
