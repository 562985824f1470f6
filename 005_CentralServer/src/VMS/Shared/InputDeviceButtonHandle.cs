/*
 * Owns a native input-device button object: Free runs its destructor, frees the memory and clears
 * m_pData, and Destroy and both Dispose methods all go through Free.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using QuanelinInput;
using DataHelpers;

namespace VMS.Shared;

public class InputDeviceButtonHandle : IDisposable
{
	protected unsafe QuanelinInput.CInputDeviceButton* m_pData;

	private void Destroy()
	{
		Free();
	}

	internal unsafe QuanelinInput.CInputDeviceButton* GetData()
	{
		return m_pData;
	}

	private unsafe void Free()
	{
		QuanelinInput.CInputDeviceButton* ptr = m_pData;
		if (ptr != null)
		{
			QuanelinInput.CInputDeviceButton* ptr2 = ptr;
			Module1.DestructInputDeviceButton(ptr2);
			Module1.delete(ptr2, 28u);
			// Clearing the pointer makes repeated Free or Dispose calls do nothing.
			m_pData = null;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		Free();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
