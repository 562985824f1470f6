using System;
using System.Windows;

namespace VELMERIX.Controls.Windows
{
    /// <summary>
    /// The base of the product's windows: they take part in the z-order kept by
    /// <see cref="WindowZOrderManager"/>.
    /// </summary>
    public class WindowEx : Window
    {
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            WindowZOrderManager.Instance.Register(this);
        }
    }
}
