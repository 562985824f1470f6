using System.Linq;
using System.Windows;
using Quanelin.DomainResources;

namespace Quanelin
{
	/// <summary>
	/// The video wall requests, which the native library has none of: the domain hands them to the
	/// server as its other requests go. What a command changes comes back to the screen's
	/// subscribers through DispatchVideoWallCommands.
	/// </summary>
	public partial class Domain
	{
		private unsafe VMSServer.IVideoWalls VideoWalls => NativeModule.FromServerPointer<VMSServer.IVideoWalls>(m_pDomain.GetPtr());

		/// <summary>
		/// The screens whose commands this connection hears from now on (the request's screens);
		/// each screen new to it hands it its state: its layout, then its view ports.
		/// </summary>
		public void SubscribeVideoWallScreens(VideoWallSubscriptionRequest request)
		{
			VideoWalls.SubscribeVideoWallScreens(request.Screens.Select(s => (object)new object[] { s.VideoWallId, s.ScreenId }).ToArray());
		}

		/// <summary>
		/// Sends a screen's command: a layout, a layout sequence (its layouts), one view port (its
		/// index, resource and lock) or a resource popped up (its identifier and type).
		/// </summary>
		public void SendVideoWallCommand(VideoWallCommand command)
		{
			object[] data = command.DataObject switch
			{
				Layout layout => ToVideoWallRecord(layout),
				LayoutSequence sequence => sequence.SequenceLayouts.Select(s => (object)ToVideoWallRecord(s.Layout)).ToArray(),
				ViewPortVideoWallCommandData viewPort => new object[] { viewPort.ViewPortIndex, viewPort.ViewPort.ObjectId, viewPort.ViewPort.IsLocked ? 1 : 0 },
				PopupObjectVideoWallCommandData popup => new object[] { popup.ObjectId, (int)popup.ResourceType },
				_ => new object[0]
			};
			CentralServer.CSException.ThrowIfFailed(VideoWalls.SendVideoWallCommand(command.VideoWallId, command.ScreenId, (int)command.Type, data));
		}

		/// <summary>
		/// Makes the screen's current layout or layout sequence the one it starts with.
		/// </summary>
		public void SaveVideoWallScreenState(int videoWallId, int screenId)
		{
			CentralServer.CSException.ThrowIfFailed(VideoWalls.SaveVideoWallScreenState(videoWallId, screenId));
		}

		/// <summary>
		/// Stops the layout sequence that runs on the screen; its layout stays.
		/// </summary>
		public void StopVideoWallLayoutSequence(int videoWallId, int screenId)
		{
			CentralServer.CSException.ThrowIfFailed(VideoWalls.StopVideoWallLayoutSequence(videoWallId, screenId));
		}

		/// <summary>
		/// A layout's form: columns, rows and view ports (resource, lock, X, Y, width, height).
		/// </summary>
		private static object[] ToVideoWallRecord(Layout layout)
		{
			return new object[]
			{
				layout.ColumnCount, layout.RowCount,
				layout.ViewPorts.Select(v => (object)new object[] { v.ObjectId, v.IsLocked ? 1 : 0, v.Rect.X, v.Rect.Y, v.Rect.Width, v.Rect.Height }).ToArray()
			};
		}

		private static Layout ToVideoWallLayout(object[] record)
		{
			return new Layout
			{
				ColumnCount = (int)record[0],
				RowCount = (int)record[1],
				ViewPorts = ((object[])record[2]).Cast<object[]>().Select(v => new LayoutViewPort
				{
					ObjectId = (int)v[0],
					IsLocked = (int)v[1] != 0,
					Rect = new Rect((double)v[2], (double)v[3], (double)v[4], (double)v[5])
				}).ToList()
			};
		}
	}
}
