using System.Net;
using System.Net.Sockets;

// Stands in for the queries of the native input device library (see Module1.InputDevices.cs):
// the devices its setting names, with their names as titles and no buttons to list.
internal partial class Module1
{
    internal static unsafe int GetInputDeviceCount(CInputDeviceManager* manager)
    {
        lock (InputDeviceHosts)
        {
            return InputDeviceHosts.Count;
        }
    }

    internal static unsafe NativeLists.NativeDataHandle* GetInputDeviceData(CInputDeviceManager* manager, int index)
    {
        lock (InputDeviceHosts)
        {
            return (NativeLists.NativeDataHandle*)InputDeviceHosts[index].Data;
        }
    }

    internal static unsafe char* GetInputDeviceName(CInputDevice* device)
    {
        return (char*)FindInputDeviceHost(device).NameText;
    }

    internal static unsafe char* GetInputDeviceTitle(CInputDevice* device)
    {
        return (char*)FindInputDeviceHost(device).NameText;
    }

    internal static unsafe int GetInputDeviceButtonCount(CInputDevice* device, int bShifted)
    {
        return 0;
    }

    internal static unsafe QuanelinInput.CInputDeviceButton* GetInputDeviceButton(CInputDevice* device, int bShifted, int index)
    {
        return null;
    }

    /// <summary>The device keeps one handler, the last one added: 1 when the device is one the manager found.</summary>
    internal static unsafe int AddInputDeviceEventHandler(CInputDevice* device, QuanelinInput.IEventHandler handler)
    {
        if (FindInputDeviceHost(device) == null)
            return 0;

        SetInputHandler((InputHandle*)((byte*)device + 36), handler);
        return 1;
    }

    /// <summary>Opens the device's port on this machine; a port that can't be opened reports nothing.</summary>
    internal static unsafe void StartInputDevice(CInputDevice* device)
    {
        InputDeviceHost host = FindInputDeviceHost(device);
        if (host == null || host.Listener != null)
            return;

        try
        {
            host.Listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, host.Port));
        }
        catch (SocketException)
        {
            return;
        }
        ListenInputDevice(host);
    }

    internal static unsafe int IsInputDeviceAvailable(CInputDevice* device)
    {
        return FindInputDeviceHost(device) != null ? 1 : 0;
    }
}
