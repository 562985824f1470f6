namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	/// <summary>
	/// How a pane scales its picture; values are explicit, so keep them stable if persisted.
	/// </summary>
	public enum AspectRatioMode
	{
		/// <summary>
		/// As media defines.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Non-uniformly scale.
		/// </summary>
		Stretch = 1,

		/// <summary>
		/// Uniformly scale, maintain aspect ratio.
		/// </summary>
		Maintain = 2
	}
}
