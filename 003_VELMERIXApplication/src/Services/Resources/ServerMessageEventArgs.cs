using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// A message a server sends, with the flags that say where it is shown.
	/// </summary>
	public class ServerMessageEventArgs : ServerEventArgs
	{
		public ServerMessageEventArgs(Server server, ShowMessageCommand command)
			: base(server)
		{
			Command = command;
		}

		public ShowMessageCommand Command { get; }
	}
}
