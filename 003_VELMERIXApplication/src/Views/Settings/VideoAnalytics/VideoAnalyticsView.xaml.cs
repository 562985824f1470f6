using System.Windows.Controls;

namespace VELMERIX.Application.Views.Settings.VideoAnalytics
{
	/// <summary> The <see cref="VideoAnalyticsView"/> class. </summary>
	public partial class VideoAnalyticsView : UserControl
	{
		#region Constructors

		/// <summary> Creates a new instance of <see cref="VideoAnalyticsView"/>. </summary>
		public VideoAnalyticsView()
		{
			// Loads the XAML. The view has no logic of its own.
			InitializeComponent();
		}

		#endregion
	}
}
