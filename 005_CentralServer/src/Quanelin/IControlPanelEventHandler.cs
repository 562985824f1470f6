/*
 * Handler that receives each control panel update as ControlPanelUpdateArgs.
 */
namespace Quanelin
{
    public interface IControlPanelEventHandler
    {
        void OnUpdateReceived(ControlPanelUpdateArgs args);
    }
}
