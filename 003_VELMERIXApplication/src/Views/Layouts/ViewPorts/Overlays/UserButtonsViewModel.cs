using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The user buttons of a view port (see <see cref="IUserButtons"/>).
	/// </summary>
	public class UserButtonsViewModel : OverlayViewModel
	{
		public UserButtonsViewModel(IUserButtons userButtons)
			: base(OverlayType.UserButtons)
		{
			UserButtons = userButtons;
			ActivateCommand = new RelayCommand(p => ((UserButton)p).ActivateAsync());
			userButtons.UserButtonsChanged += (sender, e) => RaisePropertyChanged(nameof(Buttons));
		}

		public IUserButtons UserButtons { get; private set; }

		public List<UserButton> Buttons => UserButtons.GetUserButtons();

		/// <summary>
		/// Runs the user button given as parameter.
		/// </summary>
		public ICommand ActivateCommand { get; private set; }
	}
}
