/*
 * Image smoothing bits: a Direct2D linear option, a DirectX linear option, and DirectX anisotropic
 * levels 1 to 16 at bits 0x04 to 0x40.
 */
using System;

namespace VideoClient
{
    [Flags]
    public enum ImageRenderingSmoothingFlags
    {
        None = 0,
        Direct2DLinear = 0x01,
        DirectXLinear = 0x02,
        DirectXAnisotropic1 = 0x04,
        DirectXAnisotropic2 = 0x08,
        DirectXAnisotropic4 = 0x10,
        DirectXAnisotropic8 = 0x20,
        DirectXAnisotropic16 = 0x40,
    }
}
