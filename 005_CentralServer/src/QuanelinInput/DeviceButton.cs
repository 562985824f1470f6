/*
 * Exposes a native button record that the internal constructor copies into the inherited data
 * block. Each property reads one field from that block at a fixed byte offset: ints and enums at
 * 0, 4, 8, 12 and 20, char pointers at 16 and 24. The two string properties build a new managed
 * string from the stored pointer on every read.
 */
using System;


namespace QuanelinInput
{
	public class DeviceButton : global::VMS.Shared.InputDeviceButtonHandle
	{
		public unsafe int Id => *(int*)(checked((nint)(int)(IntPtr)this.m_pData + 0L));

		public unsafe ButtonType Type => *(ButtonType*)(checked((nint)(int)(IntPtr)this.m_pData + 4L));

		public unsafe ButtonState State => *(ButtonState*)(checked((nint)(int)(IntPtr)this.m_pData + 8L));

		public unsafe ButtonAction Action => *(ButtonAction*)(checked((nint)(int)(IntPtr)this.m_pData + 20L));

		public unsafe string InputText => new string(*(char**)(checked((nint)(int)(IntPtr)this.m_pData + 24L)));

		public unsafe int ShiftIndex => *(int*)(checked((nint)(int)(IntPtr)this.m_pData + 12L));

		public unsafe string Title => new string(*(char**)(checked((nint)(int)(IntPtr)this.m_pData + 16L)));

		internal unsafe DeviceButton(CInputDeviceButton* Native)
		{
			bool flag = false;
			try
			{
				Module1.CopyInputDeviceButton(this.m_pData, Native);
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}
	}
}
