/*
 * Code-behind for the server view that only loads its XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Panes
{
    public partial class ServerView : UserControl
    {
        public ServerView() => InitializeComponent();
    }
}
