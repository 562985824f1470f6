// Stand-in for the enums of CefSharp (CefSharp.dll) that the application uses, which no package
// registry serves.
using System;

namespace CefSharp
{
    public enum CefErrorCode
    {
    }

    public enum CefJsDialogType
    {
        Alert,
        Confirm,
        Prompt
    }

    public enum CefFileDialogMode
    {
        Open,
        OpenMultiple,
        OpenFolder,
        Save
    }

    public enum WindowOpenDisposition
    {
    }

    public enum PopupCreation
    {
        Continue,
        Cancel
    }

    [Flags]
    public enum MediaAccessPermissionType
    {
        DeviceAudioCapture = 1,
        DeviceVideoCapture = 2,
        DesktopAudioCapture = 4,
        DesktopVideoCapture = 8
    }
}
