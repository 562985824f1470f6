// Stands in for the queries of the native input device library (see Module1.InputDevicesN4.cs),
// which is not in the tree: the manager finds no device, so none of the device queries is reached.
internal partial class Module1
{
    /// <summary>No device is found: 0.</summary>
    internal static unsafe int GetInputDeviceCount(CInputDeviceManager* manager)
    {
        return 0;
    }

    internal static unsafe NativeLists.NativeDataHandle* GetInputDeviceData(CInputDeviceManager* manager, int index)
    {
        return null;
    }

    internal static unsafe char* GetInputDeviceName(CInputDevice* device)
    {
        return null;
    }

    internal static unsafe char* GetInputDeviceTitle(CInputDevice* device)
    {
        return null;
    }

    internal static unsafe int GetInputDeviceButtonCount(CInputDevice* device, int bShifted)
    {
        return 0;
    }

    internal static unsafe QuanelinInput.CInputDeviceButton* GetInputDeviceButton(CInputDevice* device, int bShifted, int index)
    {
        return null;
    }

    /// <summary>No device takes a handler: 0.</summary>
    internal static unsafe int AddInputDeviceEventHandler(CInputDevice* device, QuanelinInput.IEventHandler handler)
    {
        return 0;
    }

    internal static unsafe void StartInputDevice(CInputDevice* device)
    {
    }

    internal static unsafe int IsInputDeviceAvailable(CInputDevice* device)
    {
        return 0;
    }
}
