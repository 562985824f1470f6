/*
 * Drives a native input device manager kept in the data block from NativeDeviceManagerBase.
 * Initialize and Terminate each fetch the manager from that block and forward to the native
 * routine, and Initialize passes the window handle through unchanged as an HWND. Dispose first
 * clears the stored manager and then, even if that throws, lets the base class free the block.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;


namespace QuanelinInput
{
	public partial class DeviceManager : NativeDeviceManagerBase
	{
		public unsafe void Initialize(nint hWindow)
		{
			CInputDeviceManager* instance = Module1.GetInputDeviceManager((NativeLists.NativeDeviceManagerHandle*)m_pData);
			void* hWindow2 = (void*)hWindow;
			Module1.InitializeInputDeviceManager(instance, (HWND__*)hWindow2);
		}

		public unsafe void Terminate()
		{
			Module1.TerminateInputDeviceManager(Module1.GetInputDeviceManager((NativeLists.NativeDeviceManagerHandle*)m_pData));
		}

		[HandleProcessCorruptedStateExceptions]
		protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				try
				{
					Module1.AssignInputDeviceManager((NativeLists.NativeDeviceManagerHandle*)m_pData, null);
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					Module1.AssignInputDeviceManager((NativeLists.NativeDeviceManagerHandle*)m_pData, null);
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
