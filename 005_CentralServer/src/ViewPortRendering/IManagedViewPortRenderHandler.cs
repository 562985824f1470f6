/*
 * Callbacks a view port renderer makes: initialize and deinitialize, a pre-render check and the
 * render itself, background color, digital PTZ position get and set, and tiled screen mode.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace ViewPortRendering
{
    public interface IManagedViewPortRenderHandler
    {
        void OnRenderInitialize(IntPtr renderingTarget, IntPtr factory2);
        /// <summary>
        /// The bool results and flags here cross interop as one byte (U1).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool OnPreRender(IntPtr renderingTarget, Rect rect, Rect clip, [MarshalAs(UnmanagedType.U1)] bool forced);
        [return: MarshalAs(UnmanagedType.U1)]
        bool OnRender(IntPtr renderingTarget, IntPtr factory2, Rect rect, Rect clip);
        void OnRenderDeinitialize();
        void OnSetBackgroundColor(float r, float g, float b);

        void OnSetDPtzPosition(PtzPosition position);
        PtzPosition OnGetDPtzPosition();

        void OnSetTiledScreen([MarshalAs(UnmanagedType.U1)] bool bTiledScreen);
    }
}
