/*
 * Layout source contract; GetLayout defaults its flags argument to Sources only.
 */
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts
{
    public interface ILayoutSource
    {
        Layout GetLayout(LayoutPersistentFlags flags = LayoutPersistentFlags.Sources);
    }
}
