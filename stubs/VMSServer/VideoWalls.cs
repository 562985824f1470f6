// Stand-in for the product's server: the state of its video walls' screens, kept in memory while
// it runs, from the "VideoWallCommands" of VMSServer.json on: a screen's layout (grid and view
// ports, what each shows), who changed it last and whether a layout sequence runs on it (a
// sequence shows its first layout; the stand-in switches none). A client's command changes a
// screen's state and reaches every connection subscribed to the screen, the sender's too; a
// connection that subscribes to a screen hears its state: its layout, then its view ports. Each
// command travels as a record: wall, screen, initiator, flags, type, data.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace VMSServer
{
	/// <summary>Numbered as the client's VideoWallCommandTypes.</summary>
	public enum VideoWallCommandType
	{
		PopupObject = 1,
		CustomLayout = 2,
		ViewPortUpdate = 4,
		LayoutSequence = 6
	}

	[ComVisible(true)]
	[Guid("c4a7e2d9-5b18-4f3a-9e60-2d8b1f7c3a95")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IVideoWalls
	{
		/// <summary>
		/// The screens (records: wall, screen) whose commands the connection hears from now on;
		/// each screen it did not hear before hands it its state.
		/// </summary>
		void SubscribeVideoWallScreens(object[] screens);

		/// <summary>
		/// A command of the connection's user for a screen: a layout (columns, rows, view ports:
		/// object, locked, X, Y, width, height each), a view port (index, object, locked), a
		/// resource popped up (object, type: the first empty view port shows it) or a layout
		/// sequence (its layouts). E_WAIT_CONNECTION before the connection is up.
		/// </summary>
		int SendVideoWallCommand(int videoWallId, int screenId, int type, object[] data);

		/// <summary>
		/// Takes the screen's state as the one it starts with: OK; the stand-in keeps none apart,
		/// as it starts from its settings.
		/// </summary>
		int SaveVideoWallScreenState(int videoWallId, int screenId);

		/// <summary>Stops the screen's layout sequence: its layout stays, the subscribers hear it.</summary>
		int StopVideoWallLayoutSequence(int videoWallId, int screenId);
	}

	public sealed partial class Domain : IVideoWalls
	{
		public void SubscribeVideoWallScreens(object[] screens)
		{
			_connection.Server?.Subscribe(_connection, screens.Cast<object[]>().Select(s => new Server.ScreenKey((int)s[0], (int)s[1])).ToList());
		}

		public int SendVideoWallCommand(int videoWallId, int screenId, int type, object[] data)
		{
			Server server = _connection.Server;
			if (server == null)
				return ResultCodes.WaitConnection;
			server.Send(new Server.ScreenKey(videoWallId, screenId), _connection.User, (VideoWallCommandType)type, data);
			return ResultCodes.OK;
		}

		public int SaveVideoWallScreenState(int videoWallId, int screenId)
		{
			return _connection.Server == null ? ResultCodes.WaitConnection : ResultCodes.OK;
		}

		public int StopVideoWallLayoutSequence(int videoWallId, int screenId)
		{
			Server server = _connection.Server;
			if (server == null)
				return ResultCodes.WaitConnection;
			server.Send(new Server.ScreenKey(videoWallId, screenId), _connection.User, VideoWallCommandType.CustomLayout, null);
			return ResultCodes.OK;
		}
	}

	public sealed partial class Server
	{
		internal struct ScreenKey
		{
			internal readonly int VideoWallId, ScreenId;

			internal ScreenKey(int videoWallId, int screenId)
			{
				VideoWallId = videoWallId;
				ScreenId = screenId;
			}
		}

		private sealed class ScreenState
		{
			/// <summary>Columns, rows and view ports (object, locked, X, Y, width, height each); null before the screen has one.</summary>
			internal object[] Layout;

			internal string Initiator;

			/// <summary>1 while a layout sequence runs on the screen.</summary>
			internal int Flags;
		}

		private readonly Dictionary<ScreenKey, ScreenState> _screens = new Dictionary<ScreenKey, ScreenState>();

		private readonly List<KeyValuePair<Connection, ScreenKey>> _subscriptions = new List<KeyValuePair<Connection, ScreenKey>>();

		/// <summary>The screens' state at the start: the settings' commands, each as its initiator's.</summary>
		private void LoadScreens()
		{
			foreach (object[] command in _settings.Resources.VideoWallCommands.Select(ToRecord))
			{
				Apply(new ScreenKey((int)command[0], (int)command[1]), (string)command[2], (VideoWallCommandType)(int)command[3], (object[])command[4]);
			}
		}

		/// <summary>The connection hears the screens from now on; the ones new to it hand it their state.</summary>
		internal void Subscribe(Connection connection, List<ScreenKey> screens)
		{
			List<object[]> state = new List<object[]>();
			lock (_screens)
			{
				List<ScreenKey> heard = _subscriptions.Where(s => s.Key == connection).Select(s => s.Value).ToList();
				_subscriptions.RemoveAll(s => s.Key == connection || s.Key.Server != this);
				_subscriptions.AddRange(screens.Select(s => new KeyValuePair<Connection, ScreenKey>(connection, s)));
				foreach (ScreenKey key in screens.Except(heard))
				{
					ScreenState screen;
					if (_screens.TryGetValue(key, out screen) && screen.Layout != null)
					{
						state.Add(Command(key, screen, VideoWallCommandType.CustomLayout, screen.Layout));
						object[] viewPorts = (object[])screen.Layout[2];
						state.AddRange(viewPorts.Select((v, i) => Command(key, screen, VideoWallCommandType.ViewPortUpdate, new object[] { i, ((object[])v)[0], ((object[])v)[1] })));
					}
				}
			}
			state.ForEach(connection.Hear);
		}

		/// <summary>A command changes the screen's state; what changed reaches its subscribers.</summary>
		internal void Send(ScreenKey key, string initiator, VideoWallCommandType type, object[] data)
		{
			object[] command;
			List<Connection> subscribers;
			lock (_screens)
			{
				command = Apply(key, initiator, type, data);
				subscribers = _subscriptions.Where(s => s.Key.Server == this && s.Value.Equals(key)).Select(s => s.Key).ToList();
			}
			if (command != null)
				subscribers.ForEach(s => s.Hear(command));
		}

		/// <summary>
		/// The screen's state after a command (a layout command without data stops its sequence), and
		/// the command its subscribers hear: its layout or one view port; null for a view port it
		/// does not have.
		/// </summary>
		private object[] Apply(ScreenKey key, string initiator, VideoWallCommandType type, object[] data)
		{
			ScreenState screen;
			if (!_screens.TryGetValue(key, out screen))
				_screens[key] = screen = new ScreenState();
			if (type == VideoWallCommandType.PopupObject && screen.Layout == null)
			{
				type = VideoWallCommandType.CustomLayout;
				data = new object[] { 1, 1, new object[] { new object[] { data[0], 0, 0.0, 0.0, 1.0, 1.0 } } };
			}
			else if (type == VideoWallCommandType.PopupObject)
			{
				object[] viewPorts = (object[])screen.Layout[2];
				type = VideoWallCommandType.ViewPortUpdate;
				data = new object[] { System.Math.Max(0, System.Array.FindIndex(viewPorts, v => (int)((object[])v)[0] == 0)), data[0], 0 };
			}
			if (type == VideoWallCommandType.ViewPortUpdate)
			{
				int index = (int)data[0];
				if (screen.Layout == null || index >= ((object[])screen.Layout[2]).Length)
					return null;
				object[] viewPort = (object[])((object[])screen.Layout[2])[index];
				viewPort[0] = data[1];
				viewPort[1] = data[2];
			}
			else
			{
				screen.Flags = type == VideoWallCommandType.LayoutSequence ? 1 : 0;
				screen.Layout = (type == VideoWallCommandType.LayoutSequence ? (object[])data.FirstOrDefault() : data) ?? screen.Layout;
				if (screen.Layout == null)
					return null;
				type = VideoWallCommandType.CustomLayout;
				data = screen.Layout;
			}
			screen.Initiator = initiator;
			return Command(key, screen, type, data);
		}

		private static object[] Command(ScreenKey key, ScreenState screen, VideoWallCommandType type, object[] data)
		{
			return new object[] { key.VideoWallId, key.ScreenId, screen.Initiator, screen.Flags, (int)type, data };
		}
	}
}
