using System.Windows.Media;
using VELMERIX.Common.Extensions;
using VELMERIX.Controls.MVVM;
using Quanelin;
using Quanelin.Localization;

namespace VELMERIX.Application.Views.Settings.VideoAnalytics
{
	/// <summary> The <see cref="ObjectClassColor"/> class. </summary>
	public class ObjectClassColor : ViewModel
	{
		#region Private Fields

		private Color _color;
		/// <summary>
		/// Starts as random, so a class counts as random until the settings say otherwise.
		/// </summary>
		private bool _isRandom = true;

		#endregion

		#region Public Events

		/// <summary> Gets called when <see cref="IsRandom"/> has changed. </summary>
		public event System.EventHandler IsRandomChanged;

		#endregion

		#region Constructors

		/// <summary> Creates a new instance of <see cref="ObjectClassColor"/>. </summary>
		public ObjectClassColor(CentralServer.VideoAnalyticsObjectClass objectClass)
		{
			ObjectClass = objectClass;

			var displayAttribute = ObjectClass.GetAttribute<DisplayAttribute>();
			if (displayAttribute == null) {
				// Every object class value needs a DisplayAttribute. The analytics page creates
				// one instance per enum value, so a single missing attribute stops that page from
				// being built.
				throw new System.InvalidOperationException($"{nameof(DisplayAttribute)} is not provided for {objectClass} value");
			}

			Title = displayAttribute.Name;
			Description = displayAttribute.Description;

			// setup color

			var colorAttribute = ObjectClass.GetAttribute<ColorAttribute>();
			// ColorAttribute is optional. Without it, DefaultColor keeps default(Color).
			if (colorAttribute != null) {
				DefaultColor = colorAttribute.Color;
			}
		}

		#endregion

		#region Public Properties

		/// <summary> Gets the class. </summary>
		public CentralServer.VideoAnalyticsObjectClass ObjectClass { get; }

		/// <summary> Gets the default color. </summary>
		public Color DefaultColor { get; }

		/// <summary> Use a random color, e.g. the <see cref="DefaultColor"/> of this class instance. </summary>
		public bool IsRandom
		{
			get => _isRandom;
			set
			{
				if (SetProperty(ref _isRandom, value)) {
					// Raised only on a real change. The analytics page relies on it to recompute
					// the "all" checkbox.
					IsRandomChanged?.Invoke(this, System.EventArgs.Empty);
				}
			}
		}

		/// <summary> Gets or sets a specific color. Only used when <see cref="IsRandom"/> is set to false. </summary>
		public Color Color
		{
			get => _color;
			set => SetProperty(ref _color, value);
		}

		#endregion
	}
}
