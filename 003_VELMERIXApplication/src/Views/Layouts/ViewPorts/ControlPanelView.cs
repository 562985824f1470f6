/*
 * WPF control that hosts an AvaloniaControlPanel template part. It acts as the screenshot exporter
 * for whichever ExportControlPanelSnapshotCommand is bound to it.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using VELMERIX.Application.Components;
using VELMERIX.Application.Services.Libraries.Commands;

namespace VELMERIX.Application.Views.Layouts.ViewPorts;

public class ControlPanelView : System.Windows.Controls.Control, IExportControlPanelScreenshot
{
    public static readonly DependencyProperty ExportSnapshotCommandProperty;

    static ControlPanelView()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(ControlPanelView), new FrameworkPropertyMetadata(typeof(ControlPanelView)));

        ExportSnapshotCommandProperty = DependencyProperty.Register(
            "ExportSnapshotCommand",
            typeof(ExportControlPanelSnapshotCommand),
            typeof(ControlPanelView),
            new FrameworkPropertyMetadata(OnExportSnapshotCommandChanged));
    }

    private AvaloniaControlPanel _controlPanel;

    public ExportControlPanelSnapshotCommand ExportSnapshotCommand
    {
        get => (ExportControlPanelSnapshotCommand)GetValue(ExportSnapshotCommandProperty);
        set => SetValue(ExportSnapshotCommandProperty, value);
    }
    
    public BitmapSource ExportScreenshot()
    {
        // Returns null when the template is not applied yet, or when the part is missing or of
        // another type, because the as cast then leaves _controlPanel null.
        return _controlPanel?.ExportScreenshot();
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        _controlPanel = GetTemplateChild("ControlPanelInstance") as AvaloniaControlPanel;
    }

    /// <summary>
    /// Detaches the old command before attaching the new one, so a command moved to another view
    /// stops exporting from this one; a null new value only detaches.
    /// </summary>
    private static void OnExportSnapshotCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (e.OldValue is ExportControlPanelSnapshotCommand oldCommand)
            oldCommand.ScreenshotExporter = null;
        if (e.NewValue is ExportControlPanelSnapshotCommand newCommand)
        {
            var controlPanelView = (ControlPanelView)d;
            newCommand.ScreenshotExporter = controlPanelView;
        }
    }
}
