using System;
using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The lock button of a view port: it shows the lock state the view port sets and asks the
	/// view port to toggle it.
	/// </summary>
	public class LockOverlayViewModel : OverlayViewModel
	{
		private bool _isLocked;

		public LockOverlayViewModel()
			: base(OverlayType.Lock)
		{
			ToggleLockCommand = new RelayCommand(() => LockToggled?.Invoke(this, EventArgs.Empty));
		}

		public event EventHandler LockToggled;

		public ICommand ToggleLockCommand { get; private set; }

		public bool IsLocked
		{
			get { return _isLocked; }
			set { SetProperty(ref _isLocked, value); }
		}
	}
}
