using System;
using CentralServer;
using Quanelin.DomainResources;

namespace VELMERIX.Application.Services.Resources
{
	/// <summary>
	/// What a server sends the operator: its messages, its requests for a text (a user
	/// confirmation) and the client upgrade it offers.
	/// </summary>
	public partial class ResourcesService
	{
		public event EventHandler<ServerMessageEventArgs> MessageReceived;

		public event EventHandler<UserConfirmationEventArgs> UserConfirmationRequested;

		public event EventHandler<ServerUpgradeOfferedEventArgs> UpgradeOffered;

		internal void OnShowMessageCommand(Server server, ShowMessageCommand command)
		{
			MessageReceived?.Invoke(this, new ServerMessageEventArgs(server, command));
			if (command.Flags.HasFlag(ShowMessageCommandFlags.RequestText))
			{
				UserConfirmationRequested?.Invoke(this, new UserConfirmationEventArgs(server, new UserConfirmationRequest(command)));
			}
		}

		internal void OnUpgradeOffered(ClientUpgradeData upgradeData)
		{
			UpgradeOffered?.Invoke(this, new ServerUpgradeOfferedEventArgs { UpgradeData = upgradeData });
		}
	}
}
