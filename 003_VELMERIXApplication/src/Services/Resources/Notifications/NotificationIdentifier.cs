using System;

namespace VELMERIX.Application.Services.Resources.Notifications
{
	/// <summary>
	/// Names a notification of one server connection (the connection's cookie and the server's
	/// identifier); the derived identifiers add what names it within the server.
	/// </summary>
	public class NotificationIdentifier
	{
		public NotificationIdentifier(int serverCookie, Guid serverIdentifier)
		{
			ServerCookie = serverCookie;
			ServerIdentifier = serverIdentifier;
		}

		public int ServerCookie { get; }

		public Guid ServerIdentifier { get; }

		public override bool Equals(object obj)
		{
			var other = obj as NotificationIdentifier;
			return other != null && other.GetType() == GetType() && other.ServerCookie == ServerCookie && other.ServerIdentifier == ServerIdentifier;
		}

		public override int GetHashCode()
		{
			return ServerCookie ^ ServerIdentifier.GetHashCode();
		}
	}
}
