/*
 * Render contract to set a render handler and to request rendering.
 */
using System.Windows;

namespace ViewPortRendering
{
    public interface IManagedViewPortRender
    {
        void SetManagedViewPortRenderHandler(IManagedViewPortRenderHandler renderingHandler);
        void RequestRendering();
    }
}
