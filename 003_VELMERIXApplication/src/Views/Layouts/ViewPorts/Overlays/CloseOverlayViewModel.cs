using System;
using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The close button of a view port; its command asks the view port to close.
	/// </summary>
	public class CloseOverlayViewModel : OverlayViewModel
	{
		public CloseOverlayViewModel()
			: base(OverlayType.Close)
		{
			CloseCommand = new RelayCommand(() => CloseRequested?.Invoke(this, EventArgs.Empty));
		}

		public event EventHandler CloseRequested;

		public ICommand CloseCommand { get; private set; }
	}
}
