// Native enums of the C++ video analytics renderer.

namespace Vca
{
    /// <summary>Kinds of analytics drawables a render handler shows; values follow Quanelin.VcaDrawableType.</summary>
    public enum CVcaDrawableType
    {
    }
}
