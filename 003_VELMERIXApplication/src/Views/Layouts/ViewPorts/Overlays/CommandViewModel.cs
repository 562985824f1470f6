using System.Windows.Input;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// An overlay button that runs a command its owner gives it.
	/// </summary>
	public class CommandViewModel : OverlayViewModel
	{
		private ICommand _command;

		public CommandViewModel(OverlayType overlayType)
			: base(overlayType)
		{
		}

		public ICommand Command
		{
			get { return _command; }
			set { SetProperty(ref _command, value); }
		}
	}
}
