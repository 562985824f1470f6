using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace QuanelinInput
{
	/// <summary>
	/// What the application asks of a device (VELMERIX.Application's InputDevice): its name and
	/// title, its buttons, its events and whether it is there. Each is one call of the native
	/// input device library.
	/// </summary>
	public partial class Device
	{
		public unsafe string GetName()
		{
			return new string(Module1.GetInputDeviceName(Module1.GetInputDevice((NativeLists.NativeDeviceHandle*)m_pData)));
		}

		public unsafe string GetTitle()
		{
			return new string(Module1.GetInputDeviceTitle(Module1.GetInputDevice((NativeLists.NativeDeviceHandle*)m_pData)));
		}

		/// <param name="bShifted">Whether the buttons of the shifted layer are listed too.</param>
		public unsafe List<DeviceButton> GetButtons([MarshalAs(UnmanagedType.U1)] bool bShifted)
		{
			CInputDevice* device = Module1.GetInputDevice((NativeLists.NativeDeviceHandle*)m_pData);
			var buttons = new List<DeviceButton>();
			int count = Module1.GetInputDeviceButtonCount(device, bShifted ? 1 : 0);
			for (int i = 0; i < count; i++)
			{
				buttons.Add(new DeviceButton(Module1.GetInputDeviceButton(device, bShifted ? 1 : 0, i)));
			}
			return buttons;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AddEventHandler(IEventHandler Handler)
		{
			return Module1.AddInputDeviceEventHandler(Module1.GetInputDevice((NativeLists.NativeDeviceHandle*)m_pData), Handler) != 0;
		}

		public unsafe void Start()
		{
			Module1.StartInputDevice(Module1.GetInputDevice((NativeLists.NativeDeviceHandle*)m_pData));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsAvailable()
		{
			return Module1.IsInputDeviceAvailable(Module1.GetInputDevice((NativeLists.NativeDeviceHandle*)m_pData)) != 0;
		}
	}

	public partial class DeviceManager
	{
		/// <summary>
		/// The devices the manager found on Initialize, each wrapped anew.
		/// </summary>
		public unsafe IEnumerable GetDevices()
		{
			CInputDeviceManager* manager = Module1.GetInputDeviceManager((NativeLists.NativeDeviceManagerHandle*)m_pData);
			var devices = new ArrayList();
			int count = Module1.GetInputDeviceCount(manager);
			for (int i = 0; i < count; i++)
			{
				devices.Add(new Device(Module1.GetInputDeviceData(manager, i)));
			}
			return devices;
		}
	}
}
