/*
 * Data contracts that persist layout appearance settings: a color stored as ARGB bytes, the
 * timestamp overlay appearance, and the layout appearance service's settings record. Defaults come
 * from an Initialize method that both the constructor and an OnDeserializing callback call. Data
 * contract deserialization does not run constructors, so this keeps any member missing from stored
 * data at its default. Members are written in ascending Order, and members that share an Order are
 * sorted by name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;
using Quanelin.Serialization;

namespace VELMERIX.Application.Services.LayoutAppearance.DataContracts
{
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123", Name = "Color")]
	public class ColorDataContract
	{
		/// <summary>
		/// All four channels share Order 0, so they are serialized alphabetically: A, B, G, R.
		/// </summary>
		[DataMember(Order = 0)] public byte A;
		[DataMember(Order = 0)] public byte R;
		[DataMember(Order = 0)] public byte G;
		[DataMember(Order = 0)] public byte B;

		public ColorDataContract()
		{
		}

		/// <summary>
		/// Copies each channel, so the Color property rebuilds an equal value; for example,
		/// Colors.Red gives A=255, R=255, G=0, B=0.
		/// </summary>
		public ColorDataContract(Color color)
		{
			A = color.A;
			R = color.R;
			G = color.G;
			B = color.B;
		}

		public Color Color
		{
			get { return Color.FromArgb(A, R, G, B); }
		}
	}

	/// <summary>
	/// Timestamp overlay settings, held by the service record as an optional nested member.
	/// </summary>
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123", Name = "TimestampAppearance")]
	public class TimestampAppearanceDataContract
	{
		[DataMember(Order = 0)]
		public bool ShowTime;

		[DataMember(Order = 0)]
		public bool ShowMilliseconds;

		[DataMember(Order = 0)]
		public bool ShowDecoderInformation;

		[DataMember(Order = 0)]
		public ColorDataContract FontColor;

		[DataMember(Order = 0)]
		public float FontSize;

		[DataMember(Order = 0)]
		public bool TextWrapping;

		[DataMember(Order = 0)]
		public int Position;

		[DataMember(Order = 0)]
		public Rect CustomPosition;

		[DataMember(Order = 0)]
		public int CustomVerticalAlignment;

		[DataMember(Order = 0)]
		public int CustomHorizontalAlignment;

		public TimestampAppearanceDataContract()
		{
			Initialize();
		}

		private void Initialize()
		{
			ShowTime = true;
			ShowMilliseconds = false;
			ShowDecoderInformation = false;
			FontColor = new ColorDataContract(Colors.Red);
			FontSize = 12;
			TextWrapping = true;
			Position = 2;
			// A rectangle at origin 0,0 with width 1 and height 1.
			CustomPosition = new Rect(new Size(1, 1));
			CustomVerticalAlignment = 0;
			CustomHorizontalAlignment = 1;
		}

		/// <summary>
		/// Runs before stored members are read, so members absent from the data keep the defaults
		/// rather than zero or null.
		/// </summary>
		[OnDeserializing]
		private void OnDeserializing(System.Runtime.Serialization.StreamingContext context)
		{
			Initialize();
		}
	}

	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
	[DataContractIdentifier("{8AAE2952-C66E-40B9-858B-7D57CF4CB198}")]
	public sealed class LayoutAppearanceServicePersistentDataContract
	{
		/// <summary>
		/// Order values run from 0 to 33; a reader fills these members in that order.
		/// </summary>
		[DataMember(Order = 0)] public bool MaintainAspecRatio;
		[DataMember(Order = 0)] public Dictionary<int, int> OverlayVisibilityModes;
		[DataMember(Order = 1)] public bool IsPlayerTimelineSummaryShown;
		[DataMember(Order = 1)] public bool IsSubstreamPlaybackPreferred;
		[DataMember(Order = 1)] public bool IsDisableDecodingWhenViewPortMaximized;

		[DataMember(Order = 2)] public int InstantPlaybackDuration;
		[DataMember(Order = 2)] public int InstantPlaybackOffset;

		[DataMember(Order = 3)] public int PlayerTimelinePresentationMode;

		[DataMember(Order = 4)] public Guid TimeZoneSource;

		[DataMember(Order = 5)] public int DefaultDigitalPtzMode;

		[DataMember(Order = 6)] public int DefaultArchiveCalendarSource;

		[DataMember(Order = 7)] public bool IsInstantPlaybackPaused;

		[DataMember(Order = 8)] public bool IsLayoutSharedBetweenModes;

		
		[DataMember(Order = 9)] public bool ShowExternalServiceNotificationImages;
		[DataMember(Order = 9)] public int NotificationPanelFontSize;
		[DataMember(Order = 10)] public bool ShowMilliseconds;
		[DataMember(Order = 11)] public double ExternalServiceEventBackgroundOpacity;
		[DataMember(Order = 12)] public List<ColorDataContract> RecentBookmarkColors;
		[DataMember(Order = 12)] public List<ColorDataContract> RecentThemeColors;
		[DataMember(Order = 13)] public int PlayerTimelineTooltipAppearanceMode;
		[DataMember(Order = 14)] public bool IsAutoExpandServerNodesEnabled;
		[DataMember(Order = 14)] public bool IsAutoExpandVisualGroupsEnabled;
		[DataMember(Order = 15)] public bool ShowTime;
		[DataMember(Order = 15)] public bool ShowDecoderInformation;
		[DataMember(Order = 16)] public bool IsLivePreviewOnMapEnabled;
		[DataMember(Order = 17)] public bool IsAutoTrackSelectionEnabled;
		[DataMember(Order = 17)] public int AutoTrackSelectionStreams;
		[DataMember(Order = 18)] public bool IsShowLiveNotificationsPanesEnabled;
		[DataMember(Order = 19)] public bool IsDisableSubscriptionWhenViewPortMaximized;
		[DataMember(Order = 20)] public double VcaDrawingOpacity;
		[DataMember(Order = 21)] public int DefaultSubstreamMode;
		/// <summary>
		/// Keyed by an int; it starts empty, so a missing member gives an empty dictionary rather
		/// than null.
		/// </summary>
		[DataMember(Order = 22)] public Dictionary<int, ColorDataContract> VcaDrawingClassColors;
		/// <summary>
		/// Defaults to null, so readers must handle its absence; when it is present, its own
		/// OnDeserializing supplies defaults for any of its missing members.
		/// </summary>
		[DataMember(Order = 23)] public TimestampAppearanceDataContract TimestampAppearance;
		[DataMember(Order = 24)] public bool IsAutoLayoutTemplateForVisualGroupsEnabled;
		[DataMember(Order = 25)] public bool IsVideoWallLiveVideoEnabled;
		[DataMember(Order = 26)] public bool IsShowLiveNotificationsPanesInAllTabsEnabled;
		[DataMember(Order = 27)] public uint MaxFrameRate;
		[DataMember(Order = 28)] public bool TurnOffDigitalPtzWhenRestored;
		[DataMember(Order = 29)] public int PortablePlayerArchitecture;
		[DataMember(Order = 30)] public bool IsHideDisconnectedServersEnabled;
		[DataMember(Order = 31)] public bool IsServerTitleShownInViewPort;

		[DataMember(Order = 32)] public bool IsAntiAliasingEnabled;
		[DataMember(Order = 33)] public bool IsUnencryptedPasswordsExportAllowed;


		public LayoutAppearanceServicePersistentDataContract()
		{
			Initialize();
		}

		/// <summary>
		/// MaintainAspecRatio and IsUnencryptedPasswordsExportAllowed are not assigned here, so
		/// they stay false unless stored data sets them.
		/// </summary>
		private void Initialize()
		{
			// Collections are created here so that code reading an old record finds empty
			// collections instead of null.
			OverlayVisibilityModes = new Dictionary<int, int>();
			IsPlayerTimelineSummaryShown = true;
			IsSubstreamPlaybackPreferred = false;
			IsDisableDecodingWhenViewPortMaximized = false;
			// 5 * 60 gives 300 and 1 * 60 gives 60.
			InstantPlaybackDuration = 5 * 60;
			InstantPlaybackOffset = 1 * 60;
			PlayerTimelinePresentationMode = 0;
			TimeZoneSource = Guid.Empty;
			DefaultDigitalPtzMode = 0;
			DefaultArchiveCalendarSource = 1;
			IsInstantPlaybackPaused = false;
			IsLayoutSharedBetweenModes = true;
			ShowExternalServiceNotificationImages = true;
			NotificationPanelFontSize = 14;
			ShowMilliseconds = false;
			ExternalServiceEventBackgroundOpacity = 0.3;
			RecentBookmarkColors = new List<ColorDataContract>();
			RecentThemeColors = new List<ColorDataContract>();
			PlayerTimelineTooltipAppearanceMode = 1;
			IsAutoExpandServerNodesEnabled = true;
			IsAutoExpandVisualGroupsEnabled = false;
			ShowTime = true;
			ShowDecoderInformation = false;
			IsLivePreviewOnMapEnabled = true;
			IsAutoTrackSelectionEnabled = false;
			AutoTrackSelectionStreams = 31;
			IsShowLiveNotificationsPanesEnabled = false;
			IsDisableSubscriptionWhenViewPortMaximized = false;
			VcaDrawingOpacity = 0.3;
			DefaultSubstreamMode = 0;
			VcaDrawingClassColors = new Dictionary<int, ColorDataContract>();
			TimestampAppearance = null;
			IsAutoLayoutTemplateForVisualGroupsEnabled = false;
			IsVideoWallLiveVideoEnabled = true;
			IsShowLiveNotificationsPanesInAllTabsEnabled = false;
			MaxFrameRate = 30;
			TurnOffDigitalPtzWhenRestored = false;
			// 1 when the current process is 64-bit, otherwise 0; this is evaluated on the machine
			// that creates or deserializes the record.
			PortablePlayerArchitecture = Environment.Is64BitProcess ? 1 : 0;
			IsHideDisconnectedServersEnabled = false;
			IsServerTitleShownInViewPort = false;
			IsAntiAliasingEnabled = false;
		}

		/// <summary>
		/// Resets every default before the stored values are applied over them.
		/// </summary>
		[OnDeserializing]
		private void OnDeserializing(System.Runtime.Serialization.StreamingContext context)
		{
			Initialize();
		}
	}
}
