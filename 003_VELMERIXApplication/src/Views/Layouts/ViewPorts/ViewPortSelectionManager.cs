/*
 * Holds one application-wide selected viewport behind static members backed by a single private
 * instance. Changing the selection clears Selected on the old viewport's container, sets it on the
 * new one, moves the ViewModelChanged subscription to the new container and raises
 * SelectedViewPortChanged; setting the same viewport again does nothing. When the selected
 * container swaps its view model, the selection follows to the new one, or becomes null if it is
 * empty.
 */
using System;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class SelectedViewPortChangedEventArgs : EventArgs
    {
        public ViewPortViewModel ViewPort;
    }

    public class ViewPortSelectionManager
    {
        private static readonly ViewPortSelectionManager Instance = new ViewPortSelectionManager();

        private ViewPortSelectionManager()
        {
        }

        /// <summary>
        /// Handlers are stored on the static instance, which is never released, so subscribers stay
        /// referenced until they remove themselves.
        /// </summary>
        public static event EventHandler<SelectedViewPortChangedEventArgs> SelectedViewPortChanged
        {
            add { Instance.InternalSelectedViewPortChanged += value; }
            remove { Instance.InternalSelectedViewPortChanged -= value; }
        }

        public static ViewPortViewModel SelectedViewPort
        {
            get { return Instance.GetSelectedViewPort(); }
            set
            {
                Instance.SetSelectedViewPort(value);
            }
        }

        private void SetSelectedViewPort(ViewPortViewModel vp)
        {
            if (_selectedViewPort == vp)
                return;

            if (_selectedViewPort != null)
            {
                // Unsubscribes before clearing the flag, so later view-model swaps in the old
                // container no longer move the selection.
                _selectedViewPort.Container.ViewModelChanged -= OnSelectedContainerViewModelChanged;
                _selectedViewPort.Container.Selected = false;
            }

            _selectedViewPort = vp;

            if (_selectedViewPort != null)
            {
                _selectedViewPort.Container.ViewModelChanged += OnSelectedContainerViewModelChanged;
                _selectedViewPort.Container.Selected = true;
            }

            OnSelectedViewPortChanged(new SelectedViewPortChangedEventArgs { ViewPort = _selectedViewPort });
        }

        private ViewPortViewModel GetSelectedViewPort()
        {
            return _selectedViewPort;
        }

        private void OnSelectedContainerViewModelChanged(object sender, ViewPortContainerViewModel.ViewModelChangedEventArgs e)
        {
            var container = (ViewPortContainerViewModel)sender;
            SetSelectedViewPort(container.ViewModel.IsEmpty ? null : container.ViewModel);
        }

        private ViewPortViewModel _selectedViewPort;
        private event EventHandler<SelectedViewPortChangedEventArgs> InternalSelectedViewPortChanged;

        private void OnSelectedViewPortChanged(SelectedViewPortChangedEventArgs e)
        {
            if (InternalSelectedViewPortChanged != null)
                InternalSelectedViewPortChanged(this, e);
        }
    }
}
