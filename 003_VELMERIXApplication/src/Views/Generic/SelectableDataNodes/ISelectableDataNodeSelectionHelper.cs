/*
 * Tri-state checkbox helper: one method determines a nullable state with a lock flag, the other
 * applies a state.
 */
namespace VELMERIX.Application.Views.Generic.SelectableDataNodes
{
    public interface ISelectableDataNodeSelectionHelper
    {
        bool? DetermineCheckBoxState(object instance, out bool locked);
        void ApplyCheckBoxState(object instance, bool? isChecked);
    }
}
