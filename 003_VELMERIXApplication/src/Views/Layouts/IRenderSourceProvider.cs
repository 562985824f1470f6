/*
 * Exposes a read-only ViewPortSource as the render source.
 */
using ViewPortRendering;

namespace VELMERIX.Application.Views.Layouts
{
    public interface IRenderSourceProvider
    {
        ViewPortSource RenderSource { get; }
    }
}
