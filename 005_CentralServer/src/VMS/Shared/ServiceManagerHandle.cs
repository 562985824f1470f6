/*
 * Holds a COM interface pointer that starts as null; Release hands each stored pointer to
 * Marshal.Release once, and Destroy, CleanUp and both Dispose methods all route to Release.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared;

public partial class ServiceManagerHandle : IDisposable
{
	private unsafe WindowsTime.CServiceManager* m_pInterface;

	public unsafe ServiceManagerHandle()
	{
		m_pInterface = null;
	}

	private void Destroy()
	{
		Release();
	}

	public unsafe WindowsTime.CServiceManager* GetPtr()
	{
		return m_pInterface;
	}

	private void CleanUp()
	{
		Release();
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		Release();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	public unsafe void Release()
	{
		WindowsTime.CServiceManager* p = m_pInterface;
		if (p != null)
		{
			// The field is cleared before Marshal.Release, so a repeat call, such as Dispose after
			// Release, sees null and skips it.
			m_pInterface = null;
			System.Runtime.InteropServices.Marshal.Release((System.IntPtr)p);
		}
	}

	public unsafe WindowsTime.CServiceManager* op_MemberSelection()
	{
		return m_pInterface;
	}
}
