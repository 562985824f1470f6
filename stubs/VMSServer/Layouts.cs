// Stand-in for the product's server: deleting one of its layouts. The server drops the layout
// from the layouts it serves and tells every connection that is up that it was removed.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace VMSServer
{
	[ComVisible(true)]
	[Guid("40d6ac51-fa57-4788-b42b-dba9205036f3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ILayouts
	{
		/// <summary>Deletes the layout: OK; E_WAIT_CONNECTION before the connection is up.</summary>
		int DeleteLayout(int layoutId);
	}

	public sealed partial class Domain : ILayouts
	{
		public int DeleteLayout(int layoutId)
		{
			Server server = _connection.Server;
			if (server == null)
				return ResultCodes.WaitConnection;
			server.DeleteLayout(layoutId);
			return ResultCodes.OK;
		}
	}

	public sealed partial class Server
	{
		/// <summary>The connections that are up.</summary>
		internal readonly List<Connection> Connections = new List<Connection>();

		/// <summary>A layout it serves is gone from its layouts, and every connection hears so.</summary>
		internal void DeleteLayout(int layoutId)
		{
			List<Connection> connections;
			lock (Connections)
			{
				if (_settings.Resources.Layouts.RemoveAll(l => (int)l["Id"] == layoutId) == 0)
					return;
				connections = Connections.ToList();
			}
			connections.ForEach(c => c.HearLayoutRemoved(layoutId));
		}
	}
}
