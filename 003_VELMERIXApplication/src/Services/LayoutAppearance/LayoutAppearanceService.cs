using System;
using System.Collections.Generic;
using System.Linq;
using Quanelin.Serialization;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.LayoutAppearance.DataContracts;
using VELMERIX.Shared.DataContracts;
using VELMERIX.Shared.Visibility;
using VideoClient;

namespace VELMERIX.Application.Services.LayoutAppearance
{
	/// <summary>
	/// How layouts and their view ports look: the visibility mode of each overlay and the
	/// appearance settings, kept in the domain's persistent data (a
	/// <see cref="LayoutAppearanceServicePersistentDataContract"/>).
	/// </summary>
	/// <remarks>
	/// An overlay the user may not overwrite (<see cref="OverlayTypeExtension.CanUserOverwrite"/>)
	/// keeps the administrator's mode, or its default; the user's data does not change it.
	/// </remarks>
	public class LayoutAppearanceService : PersistentDomainService
	{
		private LayoutAppearanceServicePersistentDataContract _data = new LayoutAppearanceServicePersistentDataContract();
		private readonly Dictionary<OverlayType, OverlayVisibilityMode> _administratorModes = new Dictionary<OverlayType, OverlayVisibilityMode>();

		public event EventHandler<OverlayVisibilityModeChangedEventArgs> OverlayVisibilityModeChanged;

		public event EventHandler IsVideoWallLiveVideoEnabledChanged;

		/// <summary>
		/// The stored mode, else the administrator's, else the default of the type's attribute.
		/// </summary>
		public OverlayVisibilityMode GetOverlayVisibilityMode(OverlayType type)
		{
			if (type.CanUserOverwrite() && _data.OverlayVisibilityModes.TryGetValue((int)type, out var mode))
			{
				return (OverlayVisibilityMode)mode;
			}
			if (_administratorModes.TryGetValue(type, out var administratorMode))
			{
				return administratorMode;
			}

			return OverlayTypeAttribute.Get(type).DefaultVisibilityMode;
		}

		public void SetOverlayVisibilityMode(OverlayType type, OverlayVisibilityMode mode)
		{
			if (!type.CanUserOverwrite() || GetOverlayVisibilityMode(type) == mode)
			{
				return;
			}

			_data.OverlayVisibilityModes[(int)type] = (int)mode;
			OverlayVisibilityModeChanged?.Invoke(this, new OverlayVisibilityModeChangedEventArgs(type, mode));
			OnPersistentDataChanged();
		}

		/// <summary>
		/// Whether the overlay (or the command it stands for) is shown at all.
		/// </summary>
		public bool GetAppearanceEnabled(OverlayType type)
		{
			return GetOverlayVisibilityMode(type) != OverlayVisibilityMode.Hidden;
		}

		public bool MaintainAspectRatio
		{
			get { return _data.MaintainAspecRatio; }
			set { SetData(ref _data.MaintainAspecRatio, value); }
		}

		/// <summary>
		/// In seconds.
		/// </summary>
		public int InstantPlaybackDuration
		{
			get { return _data.InstantPlaybackDuration; }
			set { SetData(ref _data.InstantPlaybackDuration, value); }
		}

		/// <summary>
		/// In seconds: how long before its time an instant playback starts.
		/// </summary>
		public int InstantPlaybackOffset => _data.InstantPlaybackOffset;

		/// <summary>
		/// Whether an instant playback starts paused.
		/// </summary>
		public bool IsInstantPlaybackPaused => _data.IsInstantPlaybackPaused;

		public PlayerTimelinePresentationMode PlayerTimelinePresentationMode
		{
			get { return (PlayerTimelinePresentationMode)_data.PlayerTimelinePresentationMode; }
		}

		public bool TurnOffDigitalPtzWhenRestored
		{
			get { return _data.TurnOffDigitalPtzWhenRestored; }
			set { SetData(ref _data.TurnOffDigitalPtzWhenRestored, value); }
		}

		public bool IsHideDisconnectedServersEnabled
		{
			get { return _data.IsHideDisconnectedServersEnabled; }
			set { SetData(ref _data.IsHideDisconnectedServersEnabled, value); }
		}

		/// <summary>
		/// Whether a configuration export may be written unprotected without asking; while it is
		/// not, the export asks for a password to protect the file with.
		/// </summary>
		public bool IsUnencryptedPasswordsExportAllowed
		{
			get { return _data.IsUnencryptedPasswordsExportAllowed; }
		}

		public bool IsVideoWallLiveVideoEnabled
		{
			get { return _data.IsVideoWallLiveVideoEnabled; }
			set
			{
				if (SetData(ref _data.IsVideoWallLiveVideoEnabled, value))
				{
					IsVideoWallLiveVideoEnabledChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// A new object on each read; the settings change only when one is set.
		/// </summary>
		public VcaDrawingSettings VcaDrawingSettings
		{
			get
			{
				var settings = new VcaDrawingSettings { Opacity = _data.VcaDrawingOpacity };
				foreach (var classColor in _data.VcaDrawingClassColors)
				{
					settings.ClassColors[(CentralServer.VideoAnalyticsObjectClass)classColor.Key] = classColor.Value.Color;
				}
				return settings;
			}
			set
			{
				_data.VcaDrawingOpacity = value.Opacity;
				_data.VcaDrawingClassColors = new Dictionary<int, ColorDataContract>();
				foreach (var classColor in value.ClassColors)
				{
					_data.VcaDrawingClassColors[(int)classColor.Key] = new ColorDataContract(classColor.Value);
				}
				RaisePropertyChanged(nameof(VcaDrawingSettings));
				OnPersistentDataChanged();
			}
		}

		protected override DataContractsStorage OnGetPersistentData(PersistentDataGroup groups)
		{
			var storage = new DataContractsStorage();
			if (groups.HasFlag(PersistentDataGroup.Settings))
			{
				storage.Add(_data);
			}

			return storage;
		}

		/// <summary>
		/// The administrator's data gives the modes of the overlays (its own contract or the
		/// shared <see cref="VisibilityDataContract"/>); the user's data replaces the settings.
		/// </summary>
		protected override void OnSetPersistentData(DataContractsStorage storage, PersistentDataSource source, PersistentDataGroup groups)
		{
			if (!groups.HasFlag(PersistentDataGroup.Settings))
			{
				return;
			}

			var data = storage.Get<LayoutAppearanceServicePersistentDataContract>();
			if (source == PersistentDataSource.Administrator)
			{
				var visibility = storage.Get<VisibilityDataContract>();
				foreach (var modes in new[] { data?.OverlayVisibilityModes, visibility?.OverlayVisibilityModes }.Where(x => x != null))
				{
					foreach (var mode in modes)
					{
						_administratorModes[(OverlayType)mode.Key] = (OverlayVisibilityMode)mode.Value;
					}
				}
			}

			if (data != null)
			{
				_data = data;
			}
		}

		private bool SetData<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			if (!SetProperty(ref field, value, propertyName))
			{
				return false;
			}

			OnPersistentDataChanged();
			return true;
		}
	}
}
