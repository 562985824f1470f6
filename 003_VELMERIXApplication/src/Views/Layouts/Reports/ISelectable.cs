/*
 * Flag shared by report items that the user can tick.
 */
namespace VELMERIX.Application.Views.Layouts.Reports
{
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
