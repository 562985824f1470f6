using System.Windows.Input;
using Microsoft.TeamFoundation.MVVM;
using VELMERIX.Shared.Visibility;
using ViewPortRendering;

namespace VELMERIX.Application.Views.Layouts.ViewPorts.Overlays
{
	/// <summary>
	/// The button that shows and hides the render source's motion grid; offered while the settings
	/// show the motion grid.
	/// </summary>
	public class MotionGridToggleViewModel : OverlayViewModel
	{
		private readonly ViewPortSource _renderSource;

		public MotionGridToggleViewModel(OverlayVisibilityController visibilityController, ViewPortSource renderSource)
			: base(OverlayType.MotionGridToggle)
		{
			_renderSource = renderSource;
			ToggleCommand = new RelayCommand(() => IsChecked = !IsChecked);
			visibilityController.Register(new OverlayVisibilityConsumer(OverlayType.MotionGrid, x => OverlayEnabled = x.IsShown));
		}

		public ICommand ToggleCommand { get; private set; }

		public bool IsChecked
		{
			get { return _renderSource.MotionGridVisible; }
			set
			{
				_renderSource.MotionGridVisible = value;
				RaisePropertyChanged(nameof(IsChecked));
			}
		}
	}
}
