// Stands in for the native input device library (jog dials and keypads, reached through
// CInputDeviceManager and CInputDevice), which is not in the tree: no manager is created, so no
// device is found or acquired.
internal partial class Module1
{
    internal static unsafe void InitializeInputDeviceManager(CInputDeviceManager* manager, HWND__* hWindow)
    {
    }

    internal static unsafe void TerminateInputDeviceManager(CInputDeviceManager* manager)
    {
    }

    internal static unsafe void AssignInputDeviceManager(NativeLists.NativeDeviceManagerHandle* handle, CInputDeviceManager* manager)
    {
        *(CInputDeviceManager**)handle = manager;
    }

    internal static unsafe void AssignInputDevice(NativeLists.NativeDeviceHandle* handle, CInputDevice* device)
    {
        *(CInputDevice**)handle = device;
    }

    /// <summary>A device is never acquired: 0.</summary>
    internal static unsafe int SetInputDeviceAcquired(CInputDevice* device, int bValue)
    {
        return 0;
    }
}
