/*
 * Contract for popping up an object with media popup arguments.
 */
using VELMERIX.Application.Services.Windows;

namespace VELMERIX.Application.Views.Layouts
{
    public interface IPopupSelectedObject
    {
        void PopupObject(object item, MediaPopupArgs args);
    }
}
