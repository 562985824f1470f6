/*
 * Describes one entry in an overlay settings list: its type, optional group, icon, title and
 * description, which of the four visibility modes may be offered, and the mode currently chosen.
 * Assigning VisibilityMode raises VisibilityModeChanged only when SetProperty reports that the
 * value actually changed.
 */
using System;
using VELMERIX.Controls.MVVM;
using VELMERIX.Shared.Visibility;

namespace VELMERIX.Application.Views.Settings.ViewPortOverlays
{
	public class OverlayViewModel : ViewModel
	{
		#region Private Fields

		private OverlayVisibilityMode _visibilityMode;

		#endregion

		#region Public Events

		public event EventHandler VisibilityModeChanged;

		#endregion

		#region Constructors

		public OverlayViewModel(OverlayType type, OverlayGroupViewModel group, string icon, string title, string description)
		{
			// Name is the type's ToString text, so each entry is named after its enum member.
			Name = type.ToString();

			Type = type;
			Group = group;

			Icon = icon;
			Title = title;
			Description = description;
		}

		/// <summary>
		/// Used for ungrouped lists such as the video analytics overlays, which pass a null group.
		/// </summary>
		public OverlayViewModel(OverlayType type, string icon, string title, string description)
			: this(type, null, icon, title, description)
		{
		}

		#endregion

		#region Private Methods

		private void OnVisibilityModeChanged()
		{
			VisibilityModeChanged?.Invoke(this, EventArgs.Empty);
		}

		#endregion

		#region  Public Properties

		public OverlayType Type { get; }

		public OverlayGroupViewModel Group { get; }

		/// <summary>
		/// All four mode flags start as true; callers turn modes off through object initializers,
		/// as the MaximizeChannel entry does.
		/// </summary>
		public bool IsAlwaysOnModeEnabled { get; set; } = true;

		public bool IsIfSelectedModeEnabled { get; set; } = true;

		public bool IsMaximizedOnlyModeEnabled { get; set; } = true;
        
		public bool IsAlwaysOffModeEnabled { get; set; } = true;

		public OverlayVisibilityMode VisibilityMode
		{
			get { return _visibilityMode; }
			set
			{
				// The early return keeps repeated assignments of the same mode from raising
				// VisibilityModeChanged.
				if(!SetProperty(ref _visibilityMode, value)) {
					return;
				}

				OnVisibilityModeChanged();
			}
		}

		#endregion
	}
}
