/*
 * View model for the playback toolbar that adds no members to its ViewModel base, and whose
 * constructor does nothing.
 */
using System.Windows;
using VELMERIX.Application.Views.Layouts.ViewPorts.Overlays;
using VELMERIX.Controls.MVVM;
using VELMERIX.Common;
using VELMERIX.Common.Extensions;
using Quanelin.Serialization;
using Microsoft.TeamFoundation.MVVM;
using GalaSoft.MvvmLight.Command;

namespace VELMERIX.Application.Views.Layouts.ToolBars
{
	public class PlaybackToolBar : ViewModel
	{
		public PlaybackToolBar()
		{
		}
	}
}
