using System.Windows.Input;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Windows;
using Quanelin.Serialization;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
    public class ViewPortResourceActivator
    {
        public ViewPortResourceActivator(ViewPortViewModel vp, Server server)
        {
            ViewPort = vp;
            Server = server;
        }

        /// <summary>
        /// The order matters. A user button always runs, Ctrl forces a pop-up, and a locked
        /// viewport appends to its layout. Only otherwise is the viewport's resource replaced.
        /// Unknown ids are ignored.
        /// </summary>
        public void Activate(int resourceIdentifier)
        {
            var resource = Server.FindResource(resourceIdentifier);
            if (resource == null)
                return;

            // If resource is a user button then activate it
            var userButton = resource as UserButton;
            if (userButton != null)
            {
                // The returned task is not awaited, so its failures are not observed here.
                userButton.ActivateAsync();
                return;
            }

            // If Control is pressed then popup a device in device pop-up
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                CurrentDomain.ResolveService<WindowService>().ShowTriggeredPopup(resource, new MediaPopupArgs());
                return;
            }

            // If the viewport is popped up append the device into its layout.
            if (ViewPort.IsLocked)
            {
                ViewPort.Container.Layout.PopupObject(resource, new MediaPopupArgs());
                return;
            }
            
            // If the viewport is hosted in a layout in control panel then activate the resource in the viewport.
            OnSetResource(resource);
        }

        protected ViewPortViewModel ViewPort
        {
            get;
        }

        protected Server Server
        {
            get;
        }

        protected virtual void OnSetResource(IResource resource)
        {
            // The viewport's current persistent state is captured and handed to SetResource
            // together with the new resource.
            var dataContractsStorage = new DataContractsStorage();
            ViewPort.GetPersistentData(dataContractsStorage, LayoutPersistentFlags.None);
            ViewPort.Container.SetResource(resource, dataContractsStorage);
        }
    }
}
