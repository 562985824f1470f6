/*
 * Toolbar view model for live layouts. It reads the bookmark-icon overlay mode once in the
 * constructor and sets OverlayVisible unless that mode is Hidden, so later changes to the mode are
 * not reflected. SaveLayoutCommand is copied from the layout at construction, while
 * HistoryViewModel is read from the layout on every access.
 */
using System.Windows;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Windows.Threading;
using VELMERIX.Application.Objects;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Visibility;
using Microsoft.TeamFoundation.MVVM;

using VELMERIX.Application.Domains;
using VELMERIX.Application.Domains.Time;

namespace VELMERIX.Application.Views.Layouts.ToolBars
{
	public class LiveViewToolBar : ViewModel
	{
		private readonly LayoutViewModel _layout;

		public LiveViewToolBar(LayoutViewModel layout)
		{
			_layout = layout;

            LayoutAppearanceService layoutAppearance = CurrentDomain.ResolveService<LayoutAppearanceService>();

			OverlayVisible = layoutAppearance.GetOverlayVisibilityMode(OverlayType.BookmarkIcon) != OverlayVisibilityMode.Hidden;

			SaveLayoutCommand = _layout.SaveLayoutCommand;
		}

		public bool OverlayVisible { get; private set; }

		public ICommand SaveLayoutCommand { get; private set; }

		public LayoutHistoryViewModel HistoryViewModel
		{
			get { return _layout.HistoryViewModel; }
		}
	}
}
