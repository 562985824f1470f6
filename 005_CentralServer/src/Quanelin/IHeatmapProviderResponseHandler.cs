/*
 * Heatmap request callbacks: progress as a double, and an int status together with the Heatmap.
 */
namespace Quanelin
{
    public interface IHeatmapProviderResponseHandler
    {
        void OnProgressChanged(double progress);
        void OnResponseReceived(int status, Heatmap heatmap);
    }
}
