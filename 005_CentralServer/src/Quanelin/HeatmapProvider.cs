namespace Quanelin
{
	public partial class HeatmapProvider
	{
		/// <summary>
		/// Releases the server's heatmap provider; the handle then holds nothing.
		/// </summary>
		private void ReleaseProvider()
		{
			m_pHeatmapProvider.Release();
		}
	}
}
