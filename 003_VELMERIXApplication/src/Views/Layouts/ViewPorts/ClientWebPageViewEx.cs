/*
 * Content control that rebuilds its content whenever RequestContextSource changes.
 */
using System.Windows;
using System.Windows.Controls;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Layouts.ViewPorts;

public class ClientWebPageViewEx : ContentControl
{
    public static readonly DependencyProperty RequestContextSourceProperty;

    static ClientWebPageViewEx()
    {
        DefaultStyleKeyProperty.OverrideMetadata(
            typeof(ClientWebPageViewEx),
            new FrameworkPropertyMetadata(typeof(ClientWebPageViewEx)));

        RequestContextSourceProperty = DependencyProperty.Register(
            "RequestContextSource",
            typeof(object),
            typeof(ClientWebPageViewEx),
            new PropertyMetadata(OnRequestContextSourceChanged));
    }

    public object RequestContextSource
    {
        get => GetValue(RequestContextSourceProperty);
        set => SetValue(RequestContextSourceProperty, value);
    }

    /// <summary>
    /// Any change, including to null, replaces Content with a new ClientWebPageView and drops the
    /// previous view; the new value itself is never read.
    /// </summary>
    private static void OnRequestContextSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var clientWebPageViewEx = (ClientWebPageViewEx)d;

        clientWebPageViewEx.Content = new ClientWebPageView();
    }
}
