/*
 * Code-behind for the stories list control; its constructor only loads the control's markup
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELMERIX.Application.Views.Layouts.IncidentStories;

public partial class IncidentStoriesListView : UserControl
{
    public IncidentStoriesListView()
    {
        InitializeComponent();
    }
}
