/*
 * Hosts the templated browser part and hands its reload command to whichever of the two web page
 * view models is the DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using VELMERIX.Application.Views.Layouts.VideoWalls;

namespace VELMERIX.Application.Views.Layouts.ViewPorts;

public class ClientWebPageView : Control
{
    private ClientWebPageBrowser _browser;

    static ClientWebPageView()
    {
        DefaultStyleKeyProperty.OverrideMetadata(
            typeof(ClientWebPageView),
            new FrameworkPropertyMetadata(typeof(ClientWebPageView)));
    }

    public ClientWebPageView()
    {
        DataContextChanged += OnDataContextChanged;
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        // The hard cast throws if PART_Browser has another type; a missing part leaves _browser
        // null, and UpdateCommands then does nothing.
        _browser = (ClientWebPageBrowser)GetTemplateChild("PART_Browser");

        if (_browser != null) 
            _browser.CleanupElement = this;

        // Called both here and on DataContext change, since either the template or the data
        // context can come first; other DataContext types are ignored.
        UpdateCommands();
    }

    private void UpdateCommands()
    {
        if (_browser == null) 
            return;

        switch (DataContext)
        {
            case ClientWebPageViewModel cwpvm:
            { 
                cwpvm.ReloadCommand = _browser.ReloadCommand;
                break;
            }  
            case ClientWebPageViewPortViewModel cwpvpvm:
            {
                cwpvpvm.ReloadCommand = _browser.ReloadCommand;
                break;
            }
        }
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        UpdateCommands();
    }
}
