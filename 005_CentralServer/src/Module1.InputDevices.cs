using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

// Stands in for the native input device library (jog dials and keypads, reached through
// CInputDeviceManager and CInputDevice). A device is a host of its own:
// the manager finds the devices its setting, the environment variable VELMERIX_INPUT_DEVICES,
// names ("name=port;name=port", each port a UDP port of this machine), and a started, acquired
// device reports the button a datagram "<button> down" or "<button> up" on its port names to its
// event handler. A device has no buttons of its own to list, no axes, jog dial or shuttle.
internal partial class Module1
{
    internal const string InputDevicesSetting = "VELMERIX_INPUT_DEVICES";

    private sealed class InputDeviceHost
    {
        internal string Name;
        internal int Port;
        internal IntPtr NameText;
        /// <summary>The device (a CDeviceEventWrapper: its handler's handle at 36).</summary>
        internal IntPtr Device;
        /// <summary>The device data the manager hands out: the device pointer.</summary>
        internal IntPtr Data;
        internal volatile bool Acquired;
        internal UdpClient Listener;
        internal readonly Dictionary<int, QuanelinInput.ButtonState> States = new Dictionary<int, QuanelinInput.ButtonState>();
    }

    private static readonly List<InputDeviceHost> InputDeviceHosts = new List<InputDeviceHost>();

    internal static unsafe void InitializeInputDeviceManager(CInputDeviceManager* manager, HWND__* hWindow)
    {
        lock (InputDeviceHosts)
        {
            if (InputDeviceHosts.Count != 0)
                return;

            foreach (string entry in (Environment.GetEnvironmentVariable(InputDevicesSetting) ?? string.Empty).Split(';'))
            {
                int separator = entry.LastIndexOf('=');
                if (separator <= 0 || !int.TryParse(entry.Substring(separator + 1), out int port))
                    continue;

                var host = new InputDeviceHost { Name = entry.Substring(0, separator).Trim(), Port = port };
                host.NameText = Marshal.StringToHGlobalUni(host.Name);
                host.Device = Marshal.AllocHGlobal(40);
                *(int*)((byte*)host.Device + 36) = 0;
                AllocInputHandle((InputHandle*)((byte*)host.Device + 36));
                host.Data = Marshal.AllocHGlobal(IntPtr.Size);
                *(IntPtr*)host.Data = host.Device;
                InputDeviceHosts.Add(host);
            }
        }
    }

    internal static unsafe void TerminateInputDeviceManager(CInputDeviceManager* manager)
    {
        lock (InputDeviceHosts)
        {
            foreach (InputDeviceHost host in InputDeviceHosts)
            {
                host.Listener?.Close();
                FreeInputHandle((InputHandle*)((byte*)host.Device + 36));
                Marshal.FreeHGlobal(host.Device);
                Marshal.FreeHGlobal(host.Data);
                Marshal.FreeHGlobal(host.NameText);
            }
            InputDeviceHosts.Clear();
        }
    }

    internal static unsafe void AssignInputDeviceManager(NativeLists.NativeDeviceManagerHandle* handle, CInputDeviceManager* manager)
    {
        *(CInputDeviceManager**)handle = manager;
    }

    internal static unsafe void AssignInputDevice(NativeLists.NativeDeviceHandle* handle, CInputDevice* device)
    {
        *(CInputDevice**)handle = device;
    }

    /// <summary>1 when the device is one the manager found.</summary>
    internal static unsafe int SetInputDeviceAcquired(CInputDevice* device, int bValue)
    {
        InputDeviceHost host = FindInputDeviceHost(device);
        if (host == null)
            return 0;

        host.Acquired = bValue != 0;
        return 1;
    }

    private static unsafe InputDeviceHost FindInputDeviceHost(CInputDevice* device)
    {
        lock (InputDeviceHosts)
        {
            return InputDeviceHosts.Find(x => x.Device == (IntPtr)device);
        }
    }

    /// <summary>
    /// Listens on the device's port; each datagram "<button> down|up" goes to the device's
    /// handler while the device is acquired.
    /// </summary>
    private static void ListenInputDevice(InputDeviceHost host)
    {
        var thread = new Thread(() =>
        {
            var remote = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                string[] report;
                try
                {
                    report = Encoding.ASCII.GetString(host.Listener.Receive(ref remote)).Trim().Split(' ');
                }
                catch (Exception)
                {
                    return;
                }

                if (report.Length != 2 || !int.TryParse(report[0], out int button) || !host.Acquired)
                    continue;

                var state = string.Equals(report[1], "down", StringComparison.OrdinalIgnoreCase) ? QuanelinInput.ButtonState.Down : QuanelinInput.ButtonState.Up;
                host.States.TryGetValue(button, out QuanelinInput.ButtonState previous);
                host.States[button] = state;
                unsafe
                {
                    RaiseButtonStateChanged((QuanelinInput.CDeviceEventWrapper*)host.Device, button, (int)previous, (int)state);
                }
            }
        }) { IsBackground = true, Name = host.Name };
        thread.Start();
    }
}
