/*
 * Wraps a native input device kept in the data block owned by NativeDeviceBase. The internal
 * constructor stores the device pointer into that block, and if storing throws it frees the block
 * at once. SetAcquired looks the device back up, passes the flag down as 0 or 1, and reports
 * success when the native call returns nonzero. Dispose clears the stored device before the base
 * class frees the block, on both dispose paths.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;


namespace QuanelinInput
{
	public partial class Device : NativeDeviceBase
	{
		protected Device()
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool RemoveEventHandler(IEventHandler Handler)
		{
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetAcquired([MarshalAs(UnmanagedType.U1)] bool bValue)
		{
			CInputDevice* device = Module1.GetInputDevice((NativeLists.NativeDeviceHandle*)m_pData);
			int bValue2;
			if (!bValue)
			{
				bValue2 = 0;
			}
			else
			{
				bValue2 = 1;
			}
			return Module1.SetInputDeviceAcquired(device, bValue2) != 0;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				try
				{
					Module1.AssignInputDevice((NativeLists.NativeDeviceHandle*)m_pData, null);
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
					Module1.AssignInputDevice((NativeLists.NativeDeviceHandle*)m_pData, null);
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		internal unsafe Device(NativeLists.NativeDataHandle* pDevice)
		{
			bool bFinalizing = false;
			try
			{
				// pDevice is read as a pointer to a CInputDevice pointer, and it is that inner
				// pointer that gets stored.
				Module1.AssignInputDevice((NativeLists.NativeDeviceHandle*)m_pData, *(CInputDevice**)pDevice);
				bFinalizing = true;
			}
			finally
			{
				if (!bFinalizing)
				{
					base.Dispose(true);
				}
			}
		}
	}
}
