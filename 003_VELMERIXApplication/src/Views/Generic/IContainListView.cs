/*
 * Exposes a contained WPF ListView through a read-only property.
 */
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Generic
{
    public interface IContainListView
    {
        ListView ContainedListView { get; }
    }
}
