using System.Threading.Tasks;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Services.Resources
{
	public partial class Server
	{
		/// <summary>
		/// Deletes a layout of this server: the server removes it and tells every connection, whose
		/// server then drops it from its layouts. A request that fails (or finds no connection) is
		/// traced.
		/// </summary>
		public Task DeleteLayoutAsync(Layout layout)
		{
			try
			{
				if (Domain == null)
				{
					CentralServer.CSException.Throw((int)CentralServer.ServerErrorCode.E_WAIT_CONNECTION);
				}
				Domain.DeleteLayout(layout.Identifier);
			}
			catch (CentralServer.CSException e)
			{
				Trace.Write("{0} ({1}): {2}", Properties.Resources.STR_DeleteLayoutAsyncRequest_Error, layout.Title, e.Message);
			}
			return Task.CompletedTask;
		}

		/// <summary>
		/// Sends a door command (lock, unlock, temporary unlock) to the door's access control. The
		/// connection layer has no request for it (the server's door commands are not in the
		/// tree), so it is reported as failed.
		/// </summary>
		public Task SendDoorCommandAsync(AccessControlDoor door, Quanelin.DomainResources.DoorCommandTypes command)
		{
			Trace.Write("{0} ({1}, {2}): {3}", Properties.Resources.STR_SendAccessControlActionRequest_Error, door.Title, command, "no door command request");
			return Task.CompletedTask;
		}
	}
}
