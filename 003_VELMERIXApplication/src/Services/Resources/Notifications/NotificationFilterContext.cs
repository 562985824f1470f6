using System.Collections.Generic;

namespace VELMERIX.Application.Services.Resources.Notifications
{
	/// <summary>
	/// What filters may look up beside the notification: the resource relations of each server
	/// connection, by its cookie.
	/// </summary>
	public class NotificationFilterContext
	{
		private readonly Dictionary<int, ServerRelations> _relations = new Dictionary<int, ServerRelations>();

		public ServerRelations GetServerRelations(int serverCookie)
		{
			return _relations.TryGetValue(serverCookie, out var relations) ? relations : null;
		}

		internal void UpdateServerRelations(ServerRelationsDelta delta)
		{
			if (!_relations.TryGetValue(delta.ServerCookie, out var relations))
			{
				_relations[delta.ServerCookie] = relations = new ServerRelations(delta.ServerCookie);
			}
			relations.Update(delta);
		}

		internal void RemoveServerRelations(int serverCookie)
		{
			_relations.Remove(serverCookie);
		}
	}
}
