/*
 * Video wall callbacks for a whole layout or for one indexed viewport, each naming an initiator.
 */
namespace VELMERIX.Application.Services.Resources
{
    public interface IVideoWallCommandHandler
    {
        void OnLayoutUpdated(Layout layout, bool sequenceRunning, string initiator);
        void OnLayoutViewPortUpdated(int index, ViewPortData viewPort, string initiator);
    }
}
