/*
 * Holds how the text drawn on exported pictures looks, and stores it through data contract
 * serialization. The three System.Windows.Media colours are kept as plain fields. Each one is
 * written and read through a private ColorDataContract property that carries the field's own name,
 * so stored data is keyed by the field names. The copy constructor gives SnapshotExportSettings an
 * independent copy of these settings.
 */
using System.Drawing;
using System.Runtime.Serialization;
using Quanelin.Export;
using VELMERIX.Application.Services.LayoutAppearance.DataContracts;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;

namespace VELMERIX.Application.Services.Libraries
{
	/// <summary>
	/// The text written on exported pictures: its mask ($(StreamTitle), $(DateTime),
	/// $(ServerDateTime), $(ClientDateTime)), font, colours and position.
	/// </summary>
	[DataContract(Namespace = "http://schemas.vms.com/garvanex/velmerix/20160123")]
	public class SubtitlesExportSettings
	{
		[DataMember(Order = 0)] public string TextMask = "$(StreamTitle) $(DateTime)";
		[DataMember(Order = 0)] public string FontName = "Arial";
		[DataMember(Order = 0)] public int FontSize = 12;
		[DataMember(Order = 0)] public FontStyle FontStyle = FontStyle.Regular;
		[DataMember(Order = 0)] public byte FontCharset = 1;
		[DataMember(Order = 0)] public ExportSubtitlesPosition Position = ExportSubtitlesPosition.BottomLeft;

		/// <summary>
		/// These colour fields are not data members themselves; only the matching private
		/// properties below store them, so a new colour field also needs such a property.
		/// </summary>
		public Color FontForegroundColor = Colors.White;
		public Color FontBackgroundColor = Colors.Transparent;
		public Color FontShadowColor = Colors.Black;

		public SubtitlesExportSettings()
		{
		}

		/// <summary>
		/// Every field is copied, the colours included, and Color is a value type, so the new
		/// object shares no state with the source.
		/// </summary>
		public SubtitlesExportSettings(SubtitlesExportSettings settings)
		{
			TextMask = settings.TextMask;
			FontName = settings.FontName;
			FontSize = settings.FontSize;
			FontStyle = settings.FontStyle;
			FontCharset = settings.FontCharset;
			Position = settings.Position;
			FontForegroundColor = settings.FontForegroundColor;
			FontBackgroundColor = settings.FontBackgroundColor;
			FontShadowColor = settings.FontShadowColor;
		}

		[DataMember(Order = 0, Name = "FontForegroundColor")]
		private ColorDataContract FontForegroundColorData
		{
			get { return new ColorDataContract(FontForegroundColor); }
			set { FontForegroundColor = value.Color; }
		}

		[DataMember(Order = 0, Name = "FontBackgroundColor")]
		private ColorDataContract FontBackgroundColorData
		{
			get { return new ColorDataContract(FontBackgroundColor); }
			set { FontBackgroundColor = value.Color; }
		}

		[DataMember(Order = 0, Name = "FontShadowColor")]
		private ColorDataContract FontShadowColorData
		{
			get { return new ColorDataContract(FontShadowColor); }
			set { FontShadowColor = value.Color; }
		}
	}
}
