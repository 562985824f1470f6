/*
 * Code-behind for the incident stories host control; its constructor only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.IncidentStories;

public partial class IncidentStoriesView : UserControl
{
    public IncidentStoriesView()
    {
        InitializeComponent();
    }
}
