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
		}

		public IUserButtons UserButtons { get; private set; }
	}
}
