namespace VELMERIX.Application.Services.Accelerators
{
    /// <summary>
    /// The group a command is listed under in the key bindings; each has a text
    /// AcceleratorCommandGroup_{name} in the resources.
    /// </summary>
    public enum AcceleratorCommandGroup
    {
        None,
        Window,
        Layout,
        Playback,
        PlaybackNavigation,
        DeviceControl
    }
}
