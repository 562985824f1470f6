/*
 * Builds context menu entries whose leaves target a frame or a video wall screen.
 * CreateDisplayOnMenuItem and CreateSetAsStartupMenuItem both go through CreateFramesMenuItem and
 * differ only in title and item names. CreateVideoWallMenuItem builds a two-level menu of walls
 * and their screens. Each leaf stores its target in Data and wraps the caller's action in its own
 * RelayCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows.VideoWall;
using VELMERIX.Common;
using VELMERIX.Controls.ContextMenuButton;
using Microsoft.TeamFoundation.MVVM;

namespace VELMERIX.Application.Views.Panes
{
	public static class ContextMenuHelper
	{
		public static string GetFrameTitle(Frame frame)
		{
			// The primary frame uses a localized label rather than its window title.
			if (frame.IsPrimary)
			{
				return Resources.MenuItem_DisplayOn_PrimaryWindow_Title;
			}
			return ((Window)frame).Title;
		}

		public static ContextAction CreateFramesMenuItem(IEnumerable<Frame> frames, string title, string name, string subName, Action<object> actionCommand)
		{
			ContextAction contextAction = new ContextAction
			{
				Title = title,
				Name = name,
				SubItems = new BindingCollection<ContextAction>()
			};
			// An empty frame sequence still returns a parent with no sub-items, unlike the video
			// wall menu.
			foreach (Frame frame in frames)
			{
				contextAction.SubItems.Add(new ContextAction
				{
					Title = GetFrameTitle(frame),
					Name = subName,
					Data = frame,
					ActionCommand = new RelayCommand(actionCommand)
				});
			}
			return contextAction;
		}

		public static ContextAction CreateDisplayOnMenuItem(IEnumerable<Frame> frames, Action<object> actionCommand)
		{
			return CreateFramesMenuItem(frames, Resources.MenuItem_DisplayOn_Title, "DisplayOn", "Display", actionCommand);
		}

		public static ContextAction CreateSetAsStartupMenuItem(IEnumerable<Frame> frames, Action<object> actionCommand)
		{
			return CreateFramesMenuItem(frames, Resources.MenuItem_SetAsStartup_Title, "SetAsStartupOn", "SetAsStartup", actionCommand);
		}

		public static ContextAction CreateVideoWallMenuItem(IEnumerable<VideoWallViewModel> videoWalls, Action<object> actionCommand)
		{
			// With no video walls the whole entry is omitted, so callers must handle null.
			if (!videoWalls.Any())
			{
				return null;
			}
			ContextAction contextAction = new ContextAction
			{
				Title = Resources.MenuItem_VideoWall_Title,
				Name = "VideoWalls",
				SubItems = new BindingCollection<ContextAction>()
			};
			// Walls are sorted by their display text with LogicalStringComparer and copied to a
			// list before the menu is built.
			foreach (VideoWallViewModel videoWall in videoWalls.OrderBy((VideoWallViewModel x) => x.ToString(), new LogicalStringComparer()).ToList())
			{
				// The wall entry has no command of its own; only its screen entries act.
				ContextAction videoWallAction = new ContextAction
				{
					Title = videoWall.ToString(),
					Name = "VideoWallItem",
					Data = videoWall
				};
				foreach (VideoWallScreen screen in videoWall.Screens)
				{
					videoWallAction.SubItems.Add(new ContextAction
					{
						Title = screen.Title,
						Name = $"VideoWallDisplay_{screen.Title}",
						Data = screen,
						ActionCommand = new RelayCommand(actionCommand)
					});
				}
				contextAction.SubItems.Add(videoWallAction);
			}
			return contextAction;
		}
	}
}
