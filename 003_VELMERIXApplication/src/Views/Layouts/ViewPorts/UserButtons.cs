using System;
using System.Collections.Generic;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	/// <summary>
	/// The user buttons a view port shows for its resource (a web page, a control panel): none at
	/// first; each one the user picks is added, and picked again, taken away.
	/// </summary>
	public class UserButtons : IUserButtons
	{
		private readonly List<UserButton> _buttons = new List<UserButton>();

		public UserButtons(Resource resource)
		{
		}

		/// <summary>
		/// The buttons of a channel: those its server links to it (none without a channel).
		/// </summary>
		public UserButtons(ResourcesService resourcesService, Channel channel)
		{
			var server = channel != null ? resourcesService.FindServer(channel.ServerIdentifier) : null;
			if (server == null)
				return;
			foreach (int identifier in channel.PredefinedUserButtonIdentifiers)
			{
				if (server.FindResource(identifier) is UserButton button)
					_buttons.Add(button);
			}
		}

		public event EventHandler UserButtonsChanged;

		public List<UserButton> GetUserButtons()
		{
			return new List<UserButton>(_buttons);
		}

		public void AddRemoveUserButton(UserButton button)
		{
			if (!_buttons.Remove(button))
				_buttons.Add(button);
			UserButtonsChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
