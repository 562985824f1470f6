/*
 * Contract for a list of user buttons that can be read, toggled through AddRemoveUserButton and
 * watched through UserButtonsChanged. A view port hands it out.
 */
using System;
using System.Collections.Generic;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	public interface IUserButtons
	{
		event EventHandler UserButtonsChanged;

		List<UserButton> GetUserButtons();

		void AddRemoveUserButton(UserButton button);
	}

	public interface IViewPortUserButtonsAware
	{
		IUserButtons GetUserButtons();
	}
}
